/*
 * Edits the list of constructions aggregated under one representative construction. The header
 * shows the representative's contractor, code, name, branch business and status. The user picks a
 * construction in a selection dialog, and after validation it is added to the grid; checked rows
 * can then be deleted and the list saved through the view model. Every edit works on the view
 * model's AggregatedConstructionSlaveDataList, which this form never shrinks: deleted items are
 * only hidden by DisplayFlag, and after each change the grid is rebound to a fresh list of the
 * displayed items. A save runs in the view model and reports back through a delegated event that
 * is marshalled onto the UI thread, while _canCloseForm routes every close through CloseForm so
 * that unsaved changes are offered for saving first.
 */
using NLog;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using RensaRix.View.Helper;
using BrisaTra;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// Lifecycle: Load fills the header text boxes, Shown loads and binds the grid, button clicks
    /// then edit the list, and FormClosing decides whether the window may really close.
    /// </summary>
    public class MultipleConstructionAggregationForm : SizableBaseForm
    {
        #region Define
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Upper limit on displayed aggregated constructions. AddselectedConstruction checks it
        /// before both its restore path and its new-add path, and it counts only items with
        /// DisplayFlag set, so hidden items do not use up the limit.
        /// </summary>
        private const int MaxSlaveCount = 100;

        /// <summary>
        /// 操作コントロールのイベント
        /// </summary>
        private enum ControlEventEnum
        {
            /// <summary>
            /// Each value names the step after which SetEnableControl is called. Only Initialize
            /// and SelectedConstruction change the selection and add buttons; every value also
            /// recomputes the delete button.
            /// </summary>
            Initialize
            , SelectedConstruction
            , AddedSelectedConstruction
            , DeletedRow
            , ButtonSaveComplete
        }
        #endregion

        #region Member
        /// <summary>
        /// Holds CurrentCondition (the representative construction and contractor) and
        /// AggregateConstructionMasterData with the aggregated item list; it also runs the loads
        /// and the save whose results come back through CallBackDelegatedEvent.
        /// </summary>
        private readonly MultipleConstructionAggregationFormViewModel _viewModel;
        /// <summary>
        /// Starts false, so FormClosing cancels every close and hands it to CloseForm. CloseForm
        /// sets it to true just before closing the top stacked form, which lets the second
        /// FormClosing through.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Add and delete give it a new ToList() snapshot of the displayed items rather than the
        /// live list, so the grid only reflects a change once DataSource is reassigned.
        /// </summary>
        private BindingSource _customersBindingSource = new BindingSource();

        /// <summary>
        /// 選択された工事情報
        /// </summary>
        private AggregateConstructionSlaveData _selectedConstructionData = new AggregateConstructionSlaveData();

        /// <summary>
        /// フラグ：簡易マニュアル表示フラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// タイトルには出さないが、ユーザーが変更した（画面情報が初期表示から変えた）か？
        /// </summary>
        private bool _isDirty;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Button uiButtonManual;
        private Label uiTitleSeparater;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private TextBox uiTextConstructionCode;
        private Label uiLabelConstructionCodeKizon;
        private TextBox uiTextConstructionName;
        private Label label4;
        private Label label6;
        private TextBox uiTextKyosaiKeiyakuName;
        private Label label1;
        internal DataGridView uiGridConstructionAggregation;
        private TextBox uiTextConstructionSelection;
        private Label uiLabelGuide01;
        private Label uiLabelGuide03;
        private Label uiLabelGuide02;
        private Label label2;
        private Button uiButtonConstructionSelection;
        private Button uiButtonConstructionAdd;
        private Button uiButtonDeleteRow;
        private Button uiButtonSave;
        private TextBox uiTextBranchBusinessCode;
        private Label label3;
        private TextBox uiTextBranchBusinessName;
        private Label label5;
        private TextBox uiTextConstructionStatus;
        private Label label7;
        private Label label8;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MultipleConstructionAggregationForm"/> class.
        /// Constructor.
        /// </summary>
        public MultipleConstructionAggregationForm()
        {
            // The designer controls have to exist before LoadForm and the event handlers touch
            // them.
            InitializeComponent();
            this._viewModel = new MultipleConstructionAggregationFormViewModel();


            CancelFirstFlag();
            // The subscription is made in the constructor, before any save can start, so every
            // result the view model raises reaches this form.
            this.InitializeDelegatedAction();
        }

        /// <summary>
        /// MultipleConstructionAggregationForm Load.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void MultipleConstructionAggregationForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.MultipleConstructionAggregationForm_Load ");

            try
            {
                // Only the header text boxes are filled here; the grid is loaded later in the
                // Shown handler.
                LoadForm();	// フォーム読込
            }
            catch (Exception ex)
            {
                // Any exception is fatal: the error is logged, E0001 is shown, the close path
                // runs, and the process ends with exit code 1. With _isDirty set, CloseForm first
                // asks whether to save, and a Yes only starts an asynchronous save before the
                // process exits.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// MultipleConstructionAggregationForm Shown.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void MultipleConstructionAggregationForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.MultipleConstructionAggregationForm_Shown ");

            try
            {
                // Order matters: the item list has to be loaded before ShowDataGrid binds it, and
                // SetEnableControl reads the same list to decide whether the delete button is
                // enabled.
                this._viewModel.InitializeGridData();    // 被集約データの読込
                ShowDataGrid();	// グリッド描画
                SetEnableControl(ControlEventEnum.Initialize);  // 画面コントロールの制御
            }
            catch (Exception ex)
            {
                // Same fatal handling as in the Load handler.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// MultipleConstructionAggregationForm FormClosing.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">FormClosingEventArgs.</param>
        private void MultipleConstructionAggregationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.MultipleConstructionAggregationForm_FormClosing ");

            try
            {
                // While the flag is false the close is cancelled and CloseForm decides what
                // happens: it can stop, start a save, or set the flag and close again, in which
                // case this handler runs a second time and lets the close proceed.
                if (this._canCloseForm == false)
                {
                    e.Cancel = true;
                    CloseForm();
                }

            }
            catch (Exception ex)
            {
                // An exception here also goes through CloseForm before the process exits.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }
        #region Event_Button

        /// <summary>
        /// UiButtonManual Click.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonManual_Click ");

            try
            {
                // 簡易マニュアル表示切替
                ToggleGuideLabel();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// UiButtonClose Click.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonClose_Click ");

            try
            {
                // Close raises FormClosing, which routes through CloseForm and its unsaved-change
                // prompt.
                this.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// UiButtonSave Click.
        /// </summary>
        /// <param name="sender">object.</param>
        /// <param name="e">EventArgs.</param>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonSave_Click ");

            try
            {
                // false means a normal save that first asks for confirmation and, on success,
                // leaves the form open.
                SaveData(false);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// uiButtonConstructionSelection_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonConstructionSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonConstructionSelection_Click ");

            try
            {
                // Opens the modal selection dialog and stores the chosen construction as the
                // pending selection.
                CallConstructionSelectView();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// uiButtonConstructionAdd_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAddConstruction_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonAddConstruction_Click ");

            try
            {
                // Validates the pending selection and adds it to the list, or shows it again if it
                // had been removed.
                AddselectedConstruction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        /// <summary>
        /// uiButtonDeleteRow_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonDeleteRow_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MultipleConstructionAggregationForm.UiButtonDeleteRow_Click ");

            try
            {
                // Hides all checked items after the user confirms.
                DeleteSelectedRows();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                System.Environment.Exit(1);
            }
        }

        #endregion

        #region "Method-自動生成抜き"

        /// <summary>
        /// ダイレゲートイベント生成
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // CallBackDelegatedEvent is the only path by which save progress and save results
                // reach this form.
                this._viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch
            {
                Console.WriteLine(""); // ブレークポイント用：例外情報表示用
                // Rethrows with the original stack, so the failure reaches the constructor's
                // caller.
                throw;
            }
        }

        /// <summary>
        /// ダイレゲートイベント：コールバックされるメソッドの実装
        /// </summary>
        /// <param name="e">MyEventArgs</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The view model raises this during a save, and the handlers may run off the UI
            // thread. Every case except 2 therefore closes the wait dialog on the UI thread first
            // and then marshals its handler onto the UI thread with Invoke.
            switch (e.DelegateNumber)
            {
                // 保存中のメッセージ
                case 2:
                    // The wait dialog is queued onto the UI thread with BeginInvoke so this
                    // callback returns at once, and the later close runs after it in the same
                    // queue.
                    this.BeginInvoke(new MethodInvoker(this.OperateDelegateOpenWaitDialog));
                    return;
                // 「データ更新成功」
                case 6001:
                    // Invoke waits until the wait dialog has been closed on the UI thread before
                    // the next line runs.
                    this.Invoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    // Running the result handler as a second Invoke means its message box appears
                    // only after the wait dialog has been closed.
                    this.Invoke(new MethodInvoker(this.OperateDelegatedAction_DataUpdateSuccess));
                    return;

                // 「保存して閉じる時、データ更新成功」
                case 6002:
                    this.Invoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    // Result of a save started from CloseForm: the handler clears _isDirty and
                    // calls CloseForm again, and this time it closes the form.
                    this.Invoke(new MethodInvoker(this.OperateDelegatedAction_SaveAndCloseDataUpdateSuccess));
                    return;

                // 「データ更新エラー」
                case 7001:
                    this.Invoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    // After a failure _isDirty stays set, so the edits remain and a later close
                    // prompts again.
                    this.Invoke(new MethodInvoker(this.OperateDelegatedAction_DataUpdateFailure));
                    return;

                // 「API通信エラー」
                default:
                    // Any number not listed above, including unknown ones, is handled as a
                    // communication error that ends the process.
                    this.Invoke(new MethodInvoker(() => CommonTools.CloseWaitDialog()));
                    this.Invoke(new MethodInvoker(this.OperateDelegatedAction_TransmitErrorWithSystemError));
                    return;
            }
        }

        /// <summary>
        /// 更新中待機画面を表示する。
        /// </summary>
        /// <param name="message">表示する文字列</param>
        private void OpenWaitDialog(string message)
        {
            // If called off the UI thread, the call has to be invoked on the UI thread that owns
            // the form.
            if (InvokeRequired)
            {
                // Form methods have to run on the thread that owns the form, so an off-thread call
                // is forwarded with Invoke and then returns.
                this.Invoke(new MethodInvoker(() => CommonTools.OpenWaitDialog(this, message)));
                return;
            }

            // This is the path taken when the call arrives through the BeginInvoke in
            // CallBackDelegatedEvent, which already runs on the UI thread.
            CommonTools.OpenWaitDialog(this, message);
        }

        /// <summary>
        /// Form Load時の設定を行います。
        /// </summary>
        private void LoadForm()
        {
            // タイトル
            this.Text =
                this._viewModel.GetReportingCompanyInformationWithScreenTitle("複数工事集約", true);

            // 元請会社
            var kyosaiCorporateNumber = this._viewModel.GetCorporateNumber(this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode, this._viewModel.CurrentCondition.SelectedContractorBranchCode);
            // The contractor line combines the kyosai keiyaku code, formatted by
            // GetKyosaiKeiyakuCodeWithHyphenOrMikanyu with the corporate number fetched above,
            // with the branch code, name and alias from CurrentCondition.
            uiTextKyosaiKeiyakuName.Text =
                ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode, kyosaiCorporateNumber),
                    this._viewModel.CurrentCondition.SelectedContractorBranchCode, this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName,
                    this._viewModel.CurrentCondition.SelectedContractorCompanyNameAlias, kyosaiCorporateNumber, "", true, false);

            // 代表工事コード
            this.uiTextConstructionCode.Text =
                string.IsNullOrEmpty(this._viewModel.CurrentCondition.SelectedApplicationConstructionCode)
                ? this._viewModel.CurrentCondition.SelectedConstructionCode
                : this._viewModel.CurrentCondition.SelectedApplicationConstructionCode;

            // 代表工事名
            this.uiTextConstructionName.Text =
                string.IsNullOrEmpty(this._viewModel.CurrentCondition.SelectedConstructionNameAlias)
                ? this._viewModel.CurrentCondition.SelectedConstructionName
                : this._viewModel.CurrentCondition.SelectedConstructionNameAlias;

            // 支店事業を取得
            var branchBusinessCodeAndName = this._viewModel.GetConstructionBranchBusiness();
            // The view model returns the branch business as a key/value pair: Key is shown as the
            // code and Value as the name.
            this.uiTextBranchBusinessCode.Text = branchBusinessCodeAndName.Key;
            this.uiTextBranchBusinessName.Text = branchBusinessCodeAndName.Value;

            // 工事の区分
            var constructionStatus = this._viewModel.GetDataRowConstructionDataOne().Field<string>("construction_status");
            // The representative's construction_status code is looked up among the classification
            // entries whose category is construction_status, and the first match supplies the text
            // shown.
            var constructionStatusInfo = CommonViewHelper.ClassificationInfoList.Where(x => x.CategoryCode == ColumnNameConstants.CategoryCodeEnum.construction_status.ToString() && x.ClassCode == constructionStatus).FirstOrDefault();
            uiTextConstructionStatus.Text = constructionStatusInfo.ClassName;

            // 選択された工事の表示
            this.uiTextConstructionSelection.Text = string.Empty;
        }


        /// <summary>
        /// フォームを閉じます。
        /// </summary>
        private void CloseForm()
        {
            // A prompt appears only when there are unsaved changes. Cancel keeps the form open,
            // Yes starts a save and returns without closing, and No falls through to close and
            // discards the edits.
            if (this._isDirty == true)
            {
                // 「画面に変更がありますが、保存しますか？」
                var confirm = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                // Returning without setting _canCloseForm keeps the close cancelled by
                // FormClosing.
                if (confirm == DialogResult.Cancel) return; // キャンセルの場合は保存しない
                if (confirm == DialogResult.Yes)
                {
                    // 「はい」が選択された場合は保存処理
                    this.SaveData(true);
                    // The close continues only if the view model later reports 6002, whose handler
                    // clears _isDirty and calls CloseForm again; any other result leaves the form
                    // open.
                    return;
                }
            }

            // The flag is set before the close, so the FormClosing raised by the close passes
            // instead of routing back here.
            this._canCloseForm = true;
            // Closing goes through FormHandling's form stack (closing its top form) rather than
            // through this form's own Close.
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアルオン・オフ
        /// </summary>
        private void ToggleGuideLabel()
        {
            // ガイド表示オン・オフ
            this._guideFlag = !this._guideFlag;

            // ガイドボタンテキスト変更
            if (this._guideFlag)
            {
                // The guide labels start hidden in the designer and _guideFlag starts false, so
                // the first press shows them and switches the caption to the hide text.
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }

            // All three guide labels always follow the flag together.
            this.uiLabelGuide01.Visible = this._guideFlag;
            this.uiLabelGuide02.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag;
        }

        /// <summary>
        /// グリッドビューを描画
        /// </summary>
        private void ShowDataGrid()
        {
            // Called before the rebind so that automatic sizing does not run while the columns are
            // rebuilt.
            ApplicationCommon.StopAutoSize(this.uiGridConstructionAggregation);
            // Removes the old columns so that binding generates them again from the item type;
            // SetGridDataFormat then finds them by index.
            this.uiGridConstructionAggregation.Columns.Clear();
            // Only items with DisplayFlag set are bound, so hidden items remain in the view model
            // list but never appear in the grid.
            _customersBindingSource.DataSource = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).ToList();
            this.uiGridConstructionAggregation.DataSource = _customersBindingSource;

            // 被集約工事情報一覧
            this.SetGridDataFormat(this.uiGridConstructionAggregation);
            // Leaves no row selected after binding.
            this.uiGridConstructionAggregation.ClearSelection();
        }

        /// <summary>
        /// グリッドにフォーマットを設定する。
        /// </summary>
        /// <param name="gridView">gridView</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The whole grid is made editable so that the check box column can change; every
                // other visible column is then set read-only on its own.
                gridView.ReadOnly = false;
                var colunmCount = gridView.Columns.Count;
                // Every generated column is hidden first and then only seven are shown again, so
                // any other property of the bound item type stays hidden.
                for (var i = 0; i < colunmCount; i++)
                {
                    gridView.Columns[i].Visible = false; // 一旦すべて使用しないように
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                //チェックボックス
                gridView.Columns[0].MinimumWidth = 40;
                // Columns are addressed by their generated position. Column 0 is the check box,
                // the only column left editable; DeleteSelectedRows later reads CheckDelete from
                // the bound items.
                gridView.Columns[0].Width = 40;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[0].ReadOnly = false;
                gridView.Columns[0].Visible = true;

                //行番号
                gridView.Columns[1].MinimumWidth = 70;
                // Column 1 shows RowNumber, which add and delete renumber from 1 over the
                // displayed items.
                gridView.Columns[1].Width = 70;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;

                //工事コード
                gridView.Columns["ApplicationConstructionCode"].MinimumWidth = 100;
                // This column is looked up by name and fixed at DisplayIndex 2, so it shows third
                // even if its generated position differs. Columns[2] by index is not configured
                // anywhere else and stays hidden unless it is this column.
                gridView.Columns["ApplicationConstructionCode"].Width = 180;
                gridView.Columns["ApplicationConstructionCode"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["ApplicationConstructionCode"].ReadOnly = true;
                gridView.Columns["ApplicationConstructionCode"].Visible = true;
                gridView.Columns["ApplicationConstructionCode"].DisplayIndex = 2;

                //工事名
                gridView.Columns[3].MinimumWidth = 100;
                // The name column gets the widest setting, 300, because names are the longest
                // visible text.
                gridView.Columns[3].Width = 300;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[3].ReadOnly = true;
                gridView.Columns[3].Visible = true;

                //現場ID
                gridView.Columns[4].MinimumWidth = 100;
                gridView.Columns[4].Width = 180;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;

                //工事開始日
                gridView.Columns[5].MinimumWidth = 100;
                // The start and end date columns share width 130, minimum 100 and centered cells.
                gridView.Columns[5].Width = 130;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].ReadOnly = true;
                gridView.Columns[5].Visible = true;

                //工事終了日
                gridView.Columns[6].MinimumWidth = 100;
                gridView.Columns[6].Width = 130;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].ReadOnly = true;
                gridView.Columns[6].Visible = true;

                // The check box column has no header text; every header in the grid is centered.
                gridView.Columns[0].HeaderText = "";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[1].HeaderText = "行番号";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["ApplicationConstructionCode"].HeaderText = "工事コード";
                gridView.Columns["ApplicationConstructionCode"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[3].HeaderText = "工事名";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[4].HeaderText = "現場ID";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[5].HeaderText = "工事開始日";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns[6].HeaderText = "工事終了日";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Runs after the column setup, so its sort-mode loop covers every column, hidden
                // ones included.
                GridViewSetting(gridView);
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Static and uses no form state: single selection, no row headers, no new-row line, fixed
        /// row heights, alternating Azure background and no sorting.
        /// </summary>
        public static void GridViewSetting(DataGridView gridView)
        {
            try
            {
                gridView.MultiSelect = false;  // オフに
                gridView.RowHeadersVisible = false;  // 左端のヘッダ部分の非表示
                // Without this, an empty new-row line would appear at the bottom of the grid.
                gridView.AllowUserToAddRows = false;  // 最下部の空行削除
                gridView.AllowUserToResizeRows = false;  // 行のユーザーでのリサイズ禁止
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;  // 背景色の変更

                // 並び替え禁止
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // NotSortable stops header clicks from sorting, so the rows keep the order of
                    // the bound list and of their RowNumber values.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 工事選択画面を呼び出す。
        /// </summary>
        private void CallConstructionSelectView()
        {
            // A new selection form is created for each call, so no state is carried over from an
            // earlier selection.
            var constructionSelectFormRef = new ConstructionSelectForConstructionAggregationForm();

            var hashMap = new HashMap();

            // The empty map is handed to the selection form under HashMapForCondition; after
            // ShowDialog returns, this method reads the chosen construction's fields from the same
            // map.
            constructionSelectFormRef.Map.Put("HashMapForCondition", hashMap);

            // The dialog opens at the same position as this form.
            constructionSelectFormRef.Location = this.Location;

            // ShowDialog blocks until the selection form closes, so the map is read only after the
            // user has finished.
            constructionSelectFormRef.ShowDialog();

            var constructionCode = hashMap.Get("construction_code");

            // With an empty construction code the method returns early, so the previous selection,
            // its text and the button states all stay unchanged.
            if (constructionCode == "")
            {
                return;
            }

            var kyosaiKeiyakuCode = hashMap.Get("kyosai_keiyaku_code");
            var branchCode = hashMap.Get("branch_code");
            var constructionName = hashMap.Get("construction_name");
            var constructionNameAlias = hashMap.Get("construction_name_alias");
            var constructionStartingDate = hashMap.Get("construction_starting_date");
            var constructionCompletionDate = hashMap.Get("construction_completion_date");
            var cutoffDate = hashMap.Get("cutoff_date");
            var electronicApplicationStatus = hashMap.Get("electronic_application_status");
            var siteId = hashMap.Get("site_id");
            var jvStatus = hashMap.Get("jv_status");
            var branchBusinessCode = hashMap.Get("branch_business_code");
            var multipleConstructionAggregationStatus = hashMap.Get("multiple_construction_aggregation_status");
            var constructionStatus = hashMap.Get("construction_status");
            var applicationConstructionCode = hashMap.Get("application_construction_code");

            // A new item replaces any earlier selection. The name uses the alias when it is
            // non-empty. RowNumber is provisional here: with three displayed items it is 4, and it
            // is computed again when the item is actually added.
            this._selectedConstructionData = new AggregateConstructionSlaveData
            {
                CheckDelete = false
                ,
                RowNumber = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).Count() + 1
                ,
                ConstructionCode = constructionCode
                ,
                ConstructionName = !string.IsNullOrEmpty(constructionNameAlias) ? constructionNameAlias : constructionName
                ,
                SiteId = siteId
                ,
                ConstructionStartingDate = constructionStartingDate
                ,
                ConstructionCompletionDate = constructionCompletionDate
                ,
                DisplayFlag = true
                ,
                KyosaiKeiyakuCode = kyosaiKeiyakuCode
                ,
                BranchCode = branchCode
                ,
                CutoffDate = cutoffDate
                ,
                ElectronicApplicationStatus = electronicApplicationStatus
                ,
                JvStatus = jvStatus
                ,
                BranchBusinessCode = branchBusinessCode
                ,
                ConstructionStatus = constructionStatus
                ,
                MultipleConstructionAggregationStatus = multipleConstructionAggregationStatus
                ,
                ApplicationConstructionCode = applicationConstructionCode
            };

            // The pending selection is only shown in the read-only text box; it enters the list
            // only when the add button is pressed.
            this.uiTextConstructionSelection.Text = this._selectedConstructionData.GetDisplayText();
            // Enables the add button; nothing disables it again later, so one selection can be
            // added repeatedly, and the duplicate check then stops the second add.
            SetEnableControl(ControlEventEnum.SelectedConstruction);
        }

        /// <summary>
        /// 工事一覧に選択した工事を追加する。
        /// </summary>
        private void AddselectedConstruction()
        {
            // 工事が上限件数ある場合エラーにする。
            if (MaxSlaveCount <= this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).Count())
            {
                // Example: with 100 displayed items, 100 <= 100 holds, so nothing is added or
                // restored; with 99 displayed the add goes ahead and reaches 100.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0404");
                return;
            }

            //「工事一覧へ追加」ボタンの活性化条件
            //「一覧」に追加する工事情報　＝　「一覧」に存在しない工事情報
            var targetData = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.ConstructionCode == this._selectedConstructionData.ConstructionCode && x.CheckDelete).FirstOrDefault();
            // A match is an item with the same construction code and CheckDelete set. It may still
            // be displayed, only checked, or it may have been hidden by DeleteSelectedRows. Either
            // way it is unchecked and shown again, and none of the checks below run for it.
            if (targetData != null)
            {
                // 削除済みとして存在する場合：
                targetData.CheckDelete = false;
                // A restored item gets its RowNumber back in the renumbering below.
                targetData.DisplayFlag = true;
            }
            else
            {
                // 存在しない場合：

                //入力チェックを行う
                //代表工事コード「0」
                if (this._selectedConstructionData.ConstructionCode == "00000000000000000000")
                {
                    // A construction code of twenty zeros is refused with W0457 before any other
                    // check.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0457");
                    return;
                }

                //元請会社コードが画面で選択された代表工事と異なる
                if (this._selectedConstructionData.KyosaiKeiyakuCode != this._viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode ||
                    this._selectedConstructionData.BranchCode != this._viewModel.CurrentCondition.SelectedContractorBranchCode)
                {
                    // Both the kyosai keiyaku code and the branch code have to match the
                    // representative's contractor; if either differs, W0199 is shown.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0199");
                    return;
                }

                // 一覧に既に存在する場合
                if (this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Any(x => x.ConstructionCode == this._selectedConstructionData.ConstructionCode && !x.CheckDelete))
                {
                    // An item with this code that is not checked for deletion blocks the add, so
                    // pressing the add button a second time for the same selection ends here.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0202");    // 工事を追加することができませんでした。
                    return;
                }
                else
                {
                    //i.MultipleConstructionAggregationStatus：1(登録済)の場合
                    if (this._selectedConstructionData.MultipleConstructionAggregationStatus == "1")
                    {
                        // The checks below run in a fixed order, and only the first failing one is
                        // reported.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0458");
                        return;
                    }

                    //i.ElectronicApplicationStatus：Nの場合
                    if (this._selectedConstructionData.ElectronicApplicationStatus != "Y")
                    {
                        // Any value other than exactly "Y", including an empty one, is refused.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0266");
                        return;
                    }

                    //i.CutoffDate：代表工事.締日ではない場合
                    if (this._selectedConstructionData.CutoffDate != this._viewModel.CurrentCondition.SelectedConstructionCutoffDay)
                    {
                        // The selected construction's cutoff date has to equal the
                        // representative's cutoff day held in CurrentCondition.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0380");
                        return;
                    }

                    //支店事業コードが画面で選択された代表工事と異なる
                    if (this._selectedConstructionData.BranchBusinessCode != this._viewModel.AggregateConstructionMasterData.BranchBusinessCode)
                    {
                        // The comparison is with the branch business code in the master data, not
                        // with the header text box.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0381");
                        return;
                    }

                    //i.MultipleConstructionAggregationSatus：2(他工事に集約)の場合
                    if (this._selectedConstructionData.MultipleConstructionAggregationStatus == "2")
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0382");
                        return;
                    }

                    //i.JvStatus：1(JV工事)の場合
                    if (this._selectedConstructionData.JvStatus != "0")
                    {
                        // Only a JvStatus of exactly "0" passes; any other value, including an
                        // empty one, is refused.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0383");
                        return;
                    }

                    //i.工事情報.元業者出力区分が「1：按分出力する」の場合
                    var prorateTypeSave = this._viewModel.GetProrateTypeOfProrateOriginationConstructionSave(this._selectedConstructionData);
                    // A non-empty prorate type refuses the add with W0384. The value "1" fills the
                    // message placeholder with 一現場複数工事按分, and any other non-empty value fills it
                    // with JV工事按分.
                    if (!string.IsNullOrEmpty(prorateTypeSave))
                    {
                        var message = ApplicationCommon.GetMessageString("W0384");
                        ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(message, prorateTypeSave == "1" ? "一現場複数工事按分" : "JV工事按分"));
                        return;
                    }

                    //i.工事情報.元業者出力区分が「1：按分出力する」の場合
                    var prorateTypeDestination = this._viewModel.GetProrateTypeOfProrateDestinationConstructionSave(this._selectedConstructionData);
                    // Same refusal and the same text choice as the check above, this time for the
                    // result of the destination query.
                    if (!string.IsNullOrEmpty(prorateTypeDestination))
                    {
                        var message = ApplicationCommon.GetMessageString("W0384");
                        ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(message, prorateTypeDestination == "1" ? "一現場複数工事按分" : "JV工事按分"));
                        return;
                    }

                    //i.工事情報.工事の区分がサーバーから返ってきた代表工事情報.工事の区分と異なる場合
                    if (this._selectedConstructionData.ConstructionStatus != this._viewModel.AggregateConstructionMasterData.ConstructionStatus)
                    {
                        // The construction status has to equal the status held in the master data
                        // received for the representative.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0405");
                        return;
                    }

                    // 選択された工事の行番号をマスタ情報に入っている工事の数 + 1で設定する。
                    this._selectedConstructionData.RowNumber = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).Count() + 1;

                    // 新規として登録
                    this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Add(this._selectedConstructionData);
                }
            }

            // Set on both the restore path and the new-add path, so a later close asks about
            // saving.
            this._isDirty = true;

            // 振り直し
            var rowNumber = 1;
            // Displayed items are renumbered from 1 in list order, so a restored item takes its
            // list position rather than going to the end. Example: A(1), B(-1, hidden), C(2) with
            // B restored become A=1, B=2, C=3.
            foreach (var item in this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true))
            {
                item.RowNumber = rowNumber;
                rowNumber++;
            }

            // A new snapshot is bound so that the grid shows the restored or added item.
            this._customersBindingSource.DataSource = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).ToList();

            // Refreshes the delete button, which becomes enabled now that at least one item is
            // displayed.
            SetEnableControl(ControlEventEnum.AddedSelectedConstruction);
        }

        /// <summary>
        /// チェックした行を削除する。
        /// </summary>
        private void DeleteSelectedRows()
        {
            // The count covers the whole list, hidden items included; if no item has CheckDelete
            // set, W0030 is shown and nothing changes.
            if (this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.CheckDelete == true).ToList().Count == 0)
            {
                // チェックされた行がありません。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }

            // 「チェックがついた行をすべて削除します。元に戻すことはできません。よろしいでしょうか。」
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0073") != DialogResult.Yes) return;

            // チェックされた行：DisplayFlag:false・RowNumber:-1 に変更する。
            // チェックされていない行：RowNumber を 1 から振り直す。
            var rowNumber = 1;
            // Walks the full list, hidden items included. Example: A, B (checked), C become A=1,
            // B=-1 and hidden, C=2. An item hidden earlier still has CheckDelete set, so it stays
            // at -1 and hidden.
            foreach (var item in this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList)
            {
                if (item.CheckDelete)
                {
                    // -1 keeps hidden items out of the visible numbering; the add path renumbers
                    // them if they are restored.
                    item.RowNumber = -1;
                    item.DisplayFlag = false;
                }
                else
                {
                    item.RowNumber = rowNumber;
                    rowNumber = rowNumber + 1;
                }
            }

            // Deleting only changes flags in the list, so the change counts as unsaved until a
            // save succeeds.
            this._isDirty = true;
            // The rebind drops the hidden items from the grid; the view model list still holds
            // them.
            this._customersBindingSource.DataSource = this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).ToList();

            // The delete button is disabled when no displayed item is left.
            SetEnableControl(ControlEventEnum.DeletedRow);
        }

        /// <summary>
        /// データ保存する。
        /// </summary>
        /// <param name="beforeCloseFormFlg">保存して閉じる前の判定</param>
        private void SaveData(bool beforeCloseFormFlg)
        {
            // When beforeCloseFormFlg is true the call comes from CloseForm, where the user has
            // already answered Yes to C0001, so no second confirmation is asked.
            if (!beforeCloseFormFlg)
            {
                // 「現在の内容で複数工事集約情報に保存しますか」
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0007") == DialogResult.No) return;
            }

            // The result is not returned here: the view model raises its delegated events, and
            // CallBackDelegatedEvent opens the wait dialog and then runs the success, failure or
            // error handler.
            this._viewModel.EventSave(beforeCloseFormFlg);
        }

        /// <summary>
        /// 画面コントロールの有効無効を切り替えメソッド。
        /// </summary>
        /// <param name="eventEnum">操作コントロールのイベント</param>
        private void SetEnableControl(ControlEventEnum eventEnum)
        {
            // Only the first two cases touch the selection and add buttons; the other three only
            // fall through to the delete-button update after the switch.
            switch (eventEnum)
            {
                case ControlEventEnum.Initialize:
                    {
                        // At start-up nothing has been selected yet, so only the selection button
                        // can be used.
                        this.uiButtonConstructionSelection.Enabled = true;
                        this.uiButtonConstructionAdd.Enabled = false;
                        break;
                    }

                case ControlEventEnum.SelectedConstruction:
                    {
                        // The add button is enabled once a construction has been selected, and it
                        // stays enabled after later adds, deletes and saves.
                        this.uiButtonConstructionAdd.Enabled = true;

                        break;
                    }

                case ControlEventEnum.AddedSelectedConstruction:
                    {

                        break;
                    }

                case ControlEventEnum.DeletedRow:
                    {

                        break;
                    }

                case ControlEventEnum.ButtonSaveComplete:
                    {

                        break;
                    }
            }

            // 表示中の被集約工事がある場合のみ削除ボタンを有効にする
            this.uiButtonDeleteRow.Enabled = 0 < this._viewModel.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == true).Count();
        }
        #endregion

        #region Delegate_method
        /// <summary>
        /// 保存する待機ダイアログ
        /// </summary>
        private void OperateDelegateOpenWaitDialog()
        {
            // This handler is reached through BeginInvoke, so it already runs on the UI thread and
            // OpenWaitDialog calls CommonTools directly.
            OpenWaitDialog("データを保存しています...");
        }

        /// <summary>
        /// 「データ更新成功」
        /// </summary>
        private void OperateDelegatedAction_DataUpdateSuccess()
        {
            // Clearing the flag means a later close no longer prompts for the changes that were
            // just saved.
            this._isDirty = false;
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
            // After a save only the delete button is recomputed; the form stays open.
            SetEnableControl(ControlEventEnum.ButtonSaveComplete);
        }

        /// <summary>
        /// 「保存して閉じる時データ更新成功」
        /// </summary>
        private void OperateDelegatedAction_SaveAndCloseDataUpdateSuccess()
        {
            // With the flag cleared first, CloseForm skips the prompt, sets _canCloseForm and
            // closes the form.
            this._isDirty = false;

            CloseForm();
        }

        /// <summary>
        /// 「データ更新エラー」
        /// </summary>
        private void OperateDelegatedAction_DataUpdateFailure()
        {
            // Shows E0012 only; _isDirty and the list are left as they were, so the user can retry
            // the save.
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
        }

        /// <summary>
        /// 「API通信エラー」
        /// </summary>
        private void OperateDelegatedAction_TransmitErrorWithSystemError()
        {
            // A communication error is treated like an unexpected exception: E0001, then the close
            // path, then process exit code 1.
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
            CloseForm();
            System.Environment.Exit(1);
        }
        #endregion

        #region Designer
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container when it exists, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleConstructionAggregationForm));
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiTitleSeparater = new System.Windows.Forms.Label();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiTextConstructionCode = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionCodeKizon = new System.Windows.Forms.Label();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.uiTextKyosaiKeiyakuName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiGridConstructionAggregation = new System.Windows.Forms.DataGridView();
            this.uiTextConstructionSelection = new System.Windows.Forms.TextBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.uiButtonConstructionSelection = new System.Windows.Forms.Button();
            this.uiButtonConstructionAdd = new System.Windows.Forms.Button();
            this.uiButtonDeleteRow = new System.Windows.Forms.Button();
            this.uiButtonSave = new System.Windows.Forms.Button();
            this.uiTextBranchBusinessCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uiTextBranchBusinessName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uiTextConstructionStatus = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionAggregation)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 1;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiTitleSeparater
            // 
            this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiTitleSeparater.Enabled = false;
            this.uiTitleSeparater.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiTitleSeparater.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTitleSeparater.Location = new System.Drawing.Point(15, 55);
            this.uiTitleSeparater.Name = "uiTitleSeparater";
            this.uiTitleSeparater.Size = new System.Drawing.Size(1235, 1);
            this.uiTitleSeparater.TabIndex = 243;
            this.uiTitleSeparater.UseMnemonic = false;
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 2;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.BackColor = System.Drawing.Color.White;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 242;
            this.uiLabelTitle.Text = "複数工事集約";
            // 
            // uiTextConstructionCode
            // 
            this.uiTextConstructionCode.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCode.Location = new System.Drawing.Point(322, 109);
            this.uiTextConstructionCode.Name = "uiTextConstructionCode";
            this.uiTextConstructionCode.ReadOnly = true;
            this.uiTextConstructionCode.Size = new System.Drawing.Size(344, 21);
            this.uiTextConstructionCode.TabIndex = 3;
            this.uiTextConstructionCode.TabStop = false;
            this.uiTextConstructionCode.Text = "1000000000000000000000001";
            // 
            // uiLabelConstructionCodeKizon
            // 
            this.uiLabelConstructionCodeKizon.AutoSize = true;
            this.uiLabelConstructionCodeKizon.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCodeKizon.Location = new System.Drawing.Point(172, 109);
            this.uiLabelConstructionCodeKizon.Name = "uiLabelConstructionCodeKizon";
            this.uiLabelConstructionCodeKizon.Size = new System.Drawing.Size(99, 21);
            this.uiLabelConstructionCodeKizon.TabIndex = 433;
            this.uiLabelConstructionCodeKizon.Text = "工事コード";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(322, 136);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(561, 21);
            this.uiTextConstructionName.TabIndex = 4;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "サンプル工事";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(172, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 21);
            this.label4.TabIndex = 435;
            this.label4.Text = "工事名";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(15, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 21);
            this.label6.TabIndex = 437;
            this.label6.Text = "代表工事";
            // 
            // uiTextKyosaiKeiyakuName
            // 
            this.uiTextKyosaiKeiyakuName.BackColor = System.Drawing.Color.White;
            this.uiTextKyosaiKeiyakuName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextKyosaiKeiyakuName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextKyosaiKeiyakuName.Location = new System.Drawing.Point(172, 68);
            this.uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            this.uiTextKyosaiKeiyakuName.ReadOnly = true;
            this.uiTextKyosaiKeiyakuName.Size = new System.Drawing.Size(495, 21);
            this.uiTextKyosaiKeiyakuName.TabIndex = 2;
            this.uiTextKyosaiKeiyakuName.TabStop = false;
            this.uiTextKyosaiKeiyakuName.Text = "1004567 000 あいうえお建設";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(15, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 21);
            this.label1.TabIndex = 439;
            this.label1.Text = "元請会社";
            // 
            // uiGridConstructionAggregation
            // 
            this.uiGridConstructionAggregation.AllowUserToAddRows = false;
            this.uiGridConstructionAggregation.AllowUserToDeleteRows = false;
            this.uiGridConstructionAggregation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridConstructionAggregation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uiGridConstructionAggregation.Location = new System.Drawing.Point(176, 326);
            this.uiGridConstructionAggregation.Name = "uiGridConstructionAggregation";
            this.uiGridConstructionAggregation.ReadOnly = true;
            this.uiGridConstructionAggregation.RowHeadersWidth = 25;
            this.uiGridConstructionAggregation.RowTemplate.Height = 24;
            this.uiGridConstructionAggregation.Size = new System.Drawing.Size(1074, 323);
            this.uiGridConstructionAggregation.TabIndex = 12;
            // 
            // uiTextConstructionSelection
            // 
            this.uiTextConstructionSelection.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionSelection.Location = new System.Drawing.Point(366, 259);
            this.uiTextConstructionSelection.Name = "uiTextConstructionSelection";
            this.uiTextConstructionSelection.ReadOnly = true;
            this.uiTextConstructionSelection.Size = new System.Drawing.Size(880, 21);
            this.uiTextConstructionSelection.TabIndex = 9;
            this.uiTextConstructionSelection.TabStop = false;
            this.uiTextConstructionSelection.Text = "11009001010000000001 サンプル工事（札幌支店）";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(176, 243);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Size = new System.Drawing.Size(314, 25);
            this.uiLabelGuide01.TabIndex = 546;
            this.uiLabelGuide01.Text = "集約する工事情報を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(214, 400);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Size = new System.Drawing.Size(290, 64);
            this.uiLabelGuide03.TabIndex = 550;
            this.uiLabelGuide03.Text = "リストから被集約工事を削除する場合は、\r\n左にチェックをつけ、「チェックした行を\r\n削除する」ボタンで削除します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(176, 277);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Size = new System.Drawing.Size(328, 25);
            this.uiLabelGuide02.TabIndex = 551;
            this.uiLabelGuide02.Text = "集約する工事情報を下のリストに追加します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(15, 259);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 21);
            this.label2.TabIndex = 556;
            this.label2.Text = "工事一覧";
            // 
            // uiButtonConstructionSelection
            // 
            this.uiButtonConstructionSelection.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonConstructionSelection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConstructionSelection.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionSelection.ForeColor = System.Drawing.Color.White;
            this.uiButtonConstructionSelection.Location = new System.Drawing.Point(176, 255);
            this.uiButtonConstructionSelection.Name = "uiButtonConstructionSelection";
            this.uiButtonConstructionSelection.Size = new System.Drawing.Size(172, 29);
            this.uiButtonConstructionSelection.TabIndex = 8;
            this.uiButtonConstructionSelection.Text = "工事選択";
            this.uiButtonConstructionSelection.UseVisualStyleBackColor = false;
            this.uiButtonConstructionSelection.Click += new System.EventHandler(this.UiButtonConstructionSelection_Click);
            // 
            // uiButtonConstructionAdd
            // 
            this.uiButtonConstructionAdd.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiButtonConstructionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonConstructionAdd.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonConstructionAdd.ForeColor = System.Drawing.Color.White;
            this.uiButtonConstructionAdd.Location = new System.Drawing.Point(176, 290);
            this.uiButtonConstructionAdd.Name = "uiButtonConstructionAdd";
            this.uiButtonConstructionAdd.Size = new System.Drawing.Size(172, 29);
            this.uiButtonConstructionAdd.TabIndex = 10;
            this.uiButtonConstructionAdd.Text = "一覧へ追加";
            this.uiButtonConstructionAdd.UseVisualStyleBackColor = false;
            this.uiButtonConstructionAdd.Click += new System.EventHandler(this.UiButtonAddConstruction_Click);
            // 
            // uiButtonDeleteRow
            // 
            this.uiButtonDeleteRow.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDeleteRow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDeleteRow.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDeleteRow.ForeColor = System.Drawing.Color.White;
            this.uiButtonDeleteRow.Location = new System.Drawing.Point(1022, 286);
            this.uiButtonDeleteRow.Name = "uiButtonDeleteRow";
            this.uiButtonDeleteRow.Size = new System.Drawing.Size(224, 29);
            this.uiButtonDeleteRow.TabIndex = 11;
            this.uiButtonDeleteRow.Text = "チェックした行を削除する";
            this.uiButtonDeleteRow.UseVisualStyleBackColor = false;
            this.uiButtonDeleteRow.Click += new System.EventHandler(this.UiButtonDeleteRow_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = System.Drawing.Color.FromArgb(255, 153, 0);
            this.uiButtonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSave.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.Location = new System.Drawing.Point(840, 8);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new System.Drawing.Size(130, 40);
            this.uiButtonSave.TabIndex = 0;
            this.uiButtonSave.Text = "保存する";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new System.EventHandler(this.UiButtonSave_Click);
            // 
            // uiTextBranchBusinessCode
            // 
            this.uiTextBranchBusinessCode.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessCode.Location = new System.Drawing.Point(322, 163);
            this.uiTextBranchBusinessCode.Name = "uiTextBranchBusinessCode";
            this.uiTextBranchBusinessCode.ReadOnly = true;
            this.uiTextBranchBusinessCode.Size = new System.Drawing.Size(561, 21);
            this.uiTextBranchBusinessCode.TabIndex = 5;
            this.uiTextBranchBusinessCode.TabStop = false;
            this.uiTextBranchBusinessCode.Text = "0000000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(172, 163);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 21);
            this.label3.TabIndex = 559;
            this.label3.Text = "支店事業コード";
            // 
            // uiTextBranchBusinessName
            // 
            this.uiTextBranchBusinessName.BackColor = System.Drawing.Color.White;
            this.uiTextBranchBusinessName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextBranchBusinessName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBranchBusinessName.Location = new System.Drawing.Point(322, 190);
            this.uiTextBranchBusinessName.Name = "uiTextBranchBusinessName";
            this.uiTextBranchBusinessName.ReadOnly = true;
            this.uiTextBranchBusinessName.Size = new System.Drawing.Size(561, 21);
            this.uiTextBranchBusinessName.TabIndex = 6;
            this.uiTextBranchBusinessName.TabStop = false;
            this.uiTextBranchBusinessName.Text = "本店";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(172, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 21);
            this.label5.TabIndex = 561;
            this.label5.Text = "支店事業名";
            // 
            // uiTextConstructionStatus
            // 
            this.uiTextConstructionStatus.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStatus.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStatus.Location = new System.Drawing.Point(322, 217);
            this.uiTextConstructionStatus.Name = "uiTextConstructionStatus";
            this.uiTextConstructionStatus.ReadOnly = true;
            this.uiTextConstructionStatus.Size = new System.Drawing.Size(561, 21);
            this.uiTextConstructionStatus.TabIndex = 7;
            this.uiTextConstructionStatus.TabStop = false;
            this.uiTextConstructionStatus.Text = "公共";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(172, 217);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 21);
            this.label7.TabIndex = 563;
            this.label7.Text = "工事の区分";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new System.Drawing.Point(884, 182);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(381, 73);
            this.label8.TabIndex = 564;
            this.label8.Text = "過去の就労実績がある工事を集約する場合は、重複登録を防止するため、代表工事の工事開始日を実際に集約\r\nした就労実績報告を始める日に修正してください。\r\n（既定値は2022/04/01です）";
            // 
            // MultipleConstructionAggregationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiTextConstructionStatus);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.uiTextBranchBusinessName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.uiTextBranchBusinessCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiButtonDeleteRow);
            this.Controls.Add(this.uiButtonConstructionAdd);
            this.Controls.Add(this.uiButtonConstructionSelection);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiTextConstructionSelection);
            this.Controls.Add(this.uiGridConstructionAggregation);
            this.Controls.Add(this.uiTextKyosaiKeiyakuName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uiTextConstructionCode);
            this.Controls.Add(this.uiLabelConstructionCodeKizon);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTitleSeparater);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.label8);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MultipleConstructionAggregationForm";
            this.Text = "複数工事集約";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultipleConstructionAggregationForm_FormClosing);
            this.Load += new System.EventHandler(this.MultipleConstructionAggregationForm_Load);
            this.Shown += new System.EventHandler(this.MultipleConstructionAggregationForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridConstructionAggregation)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
