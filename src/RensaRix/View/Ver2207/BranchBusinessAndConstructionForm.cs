/*
 * Lists construction records for one chosen branch-business code or for all of them, and can hide
 * works whose completion date is more than 60 days before today. The select and "all" buttons put
 * a code into the view model's Map and call EventFilteringData. The view model answers through
 * DelegatedEvent: a start number opens a wait dialog, and an end number marshals ShowDataGrid onto
 * the form's thread. ShowDataGrid rebinds the grid to the view model's DataTable, formats its
 * columns, then applies the completion filter and updates the count. The chosen code and name sit
 * in fields until the data arrives, and a flag decides whether a close request goes through.
 */
namespace RensaRix.View.Ver2207
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using RensaRix.Common;
    using RensaRix.Define;
    using RensaRix.View.Helper;
    using RensaRix.ViewModel;
    using RensaRix.ViewModel.Ver2207;
    using BrisaTra;

    /// <summary>
    /// 支店事業情報別工事情報一覧画面
    /// </summary>
    public partial class BranchBusinessAndConstructionForm : SizableBaseForm
    {
        /// <summary>
        /// 支店事業なしの場合のコード名称
        /// </summary>
        private const string AllBranchBisinessCode = "すべて";

        /// <summary>
        /// 完了加算日数
        /// </summary>
        private const int CompletionAdditionalDate = 60;

        /// <summary>
        /// 工事一覧の基準幅
        /// </summary>
        private const int GridWidth = 1200;

        /// <summary>
        /// 工事一覧の基準高さ
        /// </summary>
        private const int GridHeight = 360;

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ビューモデル
        /// </summary>
        private readonly BranchBusinessAndConstructionFormViewModel _viewModel;

        /// <summary>
        /// ガイド表示ラベルの表示のオン・オフ
        /// </summary>
        private bool _guideFlag = false;

        /// <summary>
        /// フォームを完全にクローズするかどうか
        /// </summary>
        private bool _canCloseForm = false;

        /// <summary>
        /// 支店事業コード
        /// </summary>
        private string _branchBusinessCode = string.Empty;

        /// <summary>
        /// 支店事業名
        /// </summary>
        private string _branchBusinessName = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BranchBusinessAndConstructionForm()
        {
            // Controls must exist before anything below or in the handlers touches them.
            this.InitializeComponent();
            // The view model is created here, before InitializeDelegatedAction, because that
            // method subscribes to this instance's event and the field can only be assigned in the
            // constructor.
            this._viewModel = new BranchBusinessAndConstructionFormViewModel();

            CancelFirstFlag();

            // After this call, every search result and failure reaches the form through
            // CallBackDelegatedEvent.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void BranchBusinessAndConstructionForm_Load(object sender, EventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.BranchBusinessAndConstructionForm_Load)} ");

            // フォームロード処理
            this.LoadForm();
        }

        /// <summary>
        /// 簡易マニュアルボタンクリック
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiButtonManual_Click)} ");

            // Only switches the guide labels and the button caption; no data is reloaded.
            this.ToggleGuideLabel();
        }

        /// <summary>
        /// 閉じるボタンクリック
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiButtonClose_Click)} ");

            // This close does not end the form directly: FormClosing cancels it the first time and
            // passes the request to CloseForm.
            this.Close();
        }

        /// <summary>
        /// 支店事業選択ボタンクリック
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiButtonSelectBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiButtonSelectBranchBusiness_Click)} ");

            // 支店事業情報選択画面表示
            this.SelectBranchBusiness();
        }

        /// <summary>
        /// すべて表示ボタンクリック
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiButtonAllBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiButtonAllBranchBusiness_Click)} ");

            // 支店事業のない全工事情報選択
            this.SelectAllBranchBusiness();
        }

        /// <summary>
        /// 完成工事を表示しない状態変更
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiCheckUseCompletion_CheckedChanged(object sender, EventArgs e)
        {
            // This also fires during load, when InitializeFormControls ticks the box before any
            // data exists; DispCompletion then returns early because DataSource is still null.
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiCheckUseCompletion_CheckedChanged)} ");

            // 完成工事を表示するかしないか
            this.DispCompletion();
        }

        /// <summary>
        /// フォームリサイズ
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void BranchBusinessAndConstructionForm_Resize(object sender, EventArgs e)
        {
            // フォームサイズ補正
            this.ResizeWindow(this.uiGridConstructionList, GridWidth, GridHeight);
        }

        /// <summary>
        /// 工事一覧のソート
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            // Row numbers depend on where each row sits, so a column-header sort must refill them.
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.UiGridConstructionList_Sorted)} ");

            // 行番号設定
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridConstructionList);
        }

        /// <summary>
        /// フォームクローズ中
        /// </summary>
        /// <param name="sender">呼出（イベント発生）元オブジェクト</param>
        /// <param name="e">イベントデータを格納している EventArgs</param>
        private void BranchBusinessAndConstructionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info($"-> {nameof(BranchBusinessAndConstructionForm)}.{nameof(this.BranchBusinessAndConstructionForm_FormClosing)} ");

            // 完全にクローズする場合
            if (this._canCloseForm)
            {
                // This second pass happens only after CloseForm has set the flag, so the close
                // goes ahead.
                return;
            }

            // The first close request is always cancelled here; if the shared form handler then
            // closes this form again, the flag set in CloseForm lets that request through.
            e.Cancel = true;
            this.CloseForm();
        }

        /// <summary>
        /// デリゲート関数の設定
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // デリゲートイベントの登録
                this._viewModel.DelegatedEvent += this.CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The exception is rethrown after being written to the console, so a failed
                // subscription makes the constructor fail rather than leaving a form that never
                // receives results.
                throw;
            }
        }

        /// <summary>
        /// デリゲート関数のキャッチ
        /// </summary>
        /// <param name="e">イベントパラメータ</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            var delegateNumber = e.DelegateNumber;
            // The number tells which stage of the view model's filtering was reached; any number
            // not listed below is treated as an error.
            switch (delegateNumber)
            {
                // フィルタ取得終了
                case (int)EnumDefineViewModel.DelegateNumber.FilteringDataEnd:
                    {
                        // Invoke runs ShowDataGrid on the thread that owns the controls, whatever
                        // thread raised the event. Because it waits for ShowDataGrid to finish,
                        // the grid is filled before the wait dialog closes.
                        this.Invoke(new MethodInvoker(this.ShowDataGrid));
                        CommonTools.CloseWaitDialog();
                        break;
                    }
                // フィルタ取得開始
                case (int)EnumDefineViewModel.DelegateNumber.FilteringDataStart:
                    {
                        // The extra thread does nothing except marshal ShowWaitDialog onto the
                        // form's thread. Marking it as a background thread keeps it from holding
                        // the process open.
                        var thread = new Thread(this.InvokeShowWaitDialog);
                        thread.IsBackground = true;
                        thread.Start();

                        break;
                    }
                // ウェイトダイアログクローズ
                case (int)EnumDefineViewModel.DelegateNumber.WarningDialogClose:
                    {
                        // The dialog is closed first, so the warning box is not left behind it.
                        CommonTools.CloseWaitDialog();
                        this.Invoke(new MethodInvoker(delegate
                        {
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0029");
                        }));
                        break;
                    }
                default:
                    {
                        // This covers every other delegate number: the wait dialog is closed and
                        // the generic E0001 message is shown on the form's thread.
                        CommonTools.CloseWaitDialog();
                        this.Invoke(new MethodInvoker(this.ShowErrorMessage));
                        break;
                    }
            }
        }

        /// <summary>
        /// UIスレッドでウェイトダイアログを表示
        /// </summary>
        private void InvokeShowWaitDialog()
        {
            // This is the thread body started for FilteringDataStart; it blocks until the form's
            // thread has opened the dialog.
            this.Invoke(new MethodInvoker(this.ShowWaitDialog));
        }

        /// <summary>
        /// ウェイトダイアログ表示
        /// </summary>
        private void ShowWaitDialog()
        {
            #pragma warning disable ERP022
            CommonTools.OpenWaitDialog(this, "工事情報を検索しています...");
            #pragma warning restore ERP022
        }

        /// <summary>
        /// エラーメッセージ表示
        /// </summary>
        private void ShowErrorMessage()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }

        /// <summary>
        /// フォームロード処理
        /// </summary>
        private void LoadForm()
        {
            // The window title comes from the view model, which combines this screen's name with
            // the reporting-company information.
            this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("支店事業情報別工事情報一覧", true);

            // フォーム初期化
            this.InitializeFormControls();
        }

        /// <summary>
        /// 支店事業情報選択画面表示
        /// </summary>
        private void SelectBranchBusiness()
        {
            // 支店事業情報選択画面表示
            var branchBusinessSelectForm = new BranchBusinessSelectForm();
            // This map is the only channel between the two forms. The selection form gets it under
            // "HashMapForCondition", and after the modal dialog closes this method reads the
            // chosen code and name back from the same object.
            var hashMap1 = new HashMap();
            branchBusinessSelectForm.Map.Put("HashMapForCondition", hashMap1);

            // 前画面と同じ位置に表示
            branchBusinessSelectForm.Location = Location;

            // 画面表示
            branchBusinessSelectForm.ShowDialog();

            // 検索条件を取得
            var selectedBranchBusinessCode = hashMap1.Get("branch_business_code");
            // An empty code leaves the current list, the shown code and name, and the view model's
            // criterion unchanged.
            if (selectedBranchBusinessCode == "")
            {
                return;
            }

            // Code and name are kept in fields and copied to the text boxes only in ShowDataGrid,
            // so the header keeps showing the previous choice until the new data has arrived.
            this._branchBusinessCode = selectedBranchBusinessCode;
            this._branchBusinessName = hashMap1.Get("branch_business_name");

            this._viewModel.Map.Put("branch_business_code", this._branchBusinessCode);
            // The search uses only the code put into the view model's Map; the name is used for
            // display only.
            this._viewModel.EventFilteringData();
        }

        /// <summary>
        /// すべての工事情報選択
        /// </summary>
        private void SelectAllBranchBusiness()
        {
            // 支店事業を指定せずに検索
            this._branchBusinessCode = AllBranchBisinessCode;
            // The text boxes will show "すべて" for both code and name, while the view model gets an
            // empty code, which means no branch-business restriction.
            this._branchBusinessName = AllBranchBisinessCode;

            this._viewModel.Map.Put("branch_business_code", string.Empty);
            this._viewModel.EventFilteringData();
        }

        /// <summary>
        /// 工事一覧の表示
        /// </summary>
        private void ShowDataGrid()
        {
            // Clearing first removes the columns from the previous search, including the added
            // row-number column, so a repeated search does not stack extra columns.
            this.uiGridConstructionList.Columns.Clear();
            // The later cast in DispCompletion requires this object to be a DataTable.
            this.uiGridConstructionList.DataSource = this._viewModel.Map.GetObject("DataTableObject1");
            // Formatting must follow binding, because it changes the columns generated from the
            // table.
            this.SetGridDataFormat(this.uiGridConstructionList);

            // 完成工事を表示するかしないか
            this.DispCompletion();

            // The fields are copied only at this point, after the data for the new criterion has
            // arrived.
            this.uiTextBranchBusinessCode.Text = this._branchBusinessCode;
            this.uiTextBranchBusinessName.Text = this._branchBusinessName;
        }

        /// <summary>
        /// 工事一覧の初期化
        /// </summary>
        /// <param name="gridView">表示するDataGridView</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;

                // データ項目の非表示
                var columnCount = gridView.Columns.Count;
                // Every column generated from the table starts hidden; only the columns named
                // below are shown again, so any new column in the data stays invisible until it is
                // added here.
                for (var colcnt = 0; colcnt < columnCount; colcnt++)
                {
                    // 非表示
                    gridView.Columns[colcnt].Visible = false;
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 行番号
                DataGridViewTextBoxColumn lineColumn = new DataGridViewTextBoxColumn();
                // The row-number column is unbound and added last, so its index is Count - 1.
                // DisplayIndex 1 moves it in front of the listed data columns, whose display
                // indices run from 2 to 12.
                gridView.Columns.Add(lineColumn);
                var colNoColumn = gridView.Columns.Count - 1;
                gridView.Columns[colNoColumn].HeaderText = "行番号";
                gridView.Columns[colNoColumn].MinimumWidth = 80;
                gridView.Columns[colNoColumn].Width = 80;
                gridView.Columns[colNoColumn].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[colNoColumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[colNoColumn].DisplayIndex = 1;
                gridView.Columns[colNoColumn].ReadOnly = true;

                #region 工事一覧

                // 共済契約者番号
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 120;
                // Each named column must exist in the bound table. For a missing name the indexer
                // returns no column, the property set throws, and the catch below logs the error
                // and rethrows it.
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 2;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 支店コード
                gridView.Columns["branch_code"].MinimumWidth = 100;
                gridView.Columns["branch_code"].Width = 150;
                gridView.Columns["branch_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_code"].ReadOnly = true;
                gridView.Columns["branch_code"].Visible = true;
                gridView.Columns["branch_code"].DisplayIndex = 3;
                gridView.Columns["branch_code"].HeaderText = "支店コード";
                gridView.Columns["branch_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 共済契約者名
                gridView.Columns["kyosai_keiyaku_name"].MinimumWidth = 50;
                gridView.Columns["kyosai_keiyaku_name"].Width = 250;
                gridView.Columns["kyosai_keiyaku_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["kyosai_keiyaku_name"].ReadOnly = true;
                gridView.Columns["kyosai_keiyaku_name"].Visible = true;
                gridView.Columns["kyosai_keiyaku_name"].DisplayIndex = 4;
                gridView.Columns["kyosai_keiyaku_name"].HeaderText = "共済契約者名";
                gridView.Columns["kyosai_keiyaku_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 工事コード
                gridView.Columns["construction_code_display"].MinimumWidth = 100;
                gridView.Columns["construction_code_display"].Width = 150;
                gridView.Columns["construction_code_display"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_code_display"].ReadOnly = true;
                gridView.Columns["construction_code_display"].Visible = true;
                gridView.Columns["construction_code_display"].DisplayIndex = 5;
                gridView.Columns["construction_code_display"].HeaderText = "工事コード";
                gridView.Columns["construction_code_display"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 工事名
                gridView.Columns["construction_name"].MinimumWidth = 100;
                gridView.Columns["construction_name"].Width = 300;
                gridView.Columns["construction_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_name"].ReadOnly = true;
                gridView.Columns["construction_name"].Visible = true;
                gridView.Columns["construction_name"].DisplayIndex = 6;
                gridView.Columns["construction_name"].HeaderText = "工事名";
                gridView.Columns["construction_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 工事区分
                gridView.Columns["construction_status"].MinimumWidth = 100;
                gridView.Columns["construction_status"].Width = 100;
                gridView.Columns["construction_status"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_status"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_status"].ReadOnly = true;
                gridView.Columns["construction_status"].Visible = true;
                gridView.Columns["construction_status"].DisplayIndex = 7;
                gridView.Columns["construction_status"].HeaderText = "工事区分";
                gridView.Columns["construction_status"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 工事開始日
                gridView.Columns["construction_starting_date"].MinimumWidth = 100;
                gridView.Columns["construction_starting_date"].Width = 150;
                gridView.Columns["construction_starting_date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["construction_starting_date"].ReadOnly = true;
                gridView.Columns["construction_starting_date"].Visible = true;
                gridView.Columns["construction_starting_date"].DisplayIndex = 8;
                gridView.Columns["construction_starting_date"].HeaderText = "工事開始日";
                gridView.Columns["construction_starting_date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 工事終了日
                gridView.Columns["construction_completion_date"].MinimumWidth = 50;
                gridView.Columns["construction_completion_date"].Width = 150;
                gridView.Columns["construction_completion_date"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_completion_date"].ReadOnly = true;
                gridView.Columns["construction_completion_date"].Visible = true;
                gridView.Columns["construction_completion_date"].DisplayIndex = 9;
                gridView.Columns["construction_completion_date"].HeaderText = "工事終了日";
                gridView.Columns["construction_completion_date"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 支店事業コード
                gridView.Columns["branch_business_code"].MinimumWidth = 100;
                gridView.Columns["branch_business_code"].Width = 150;
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_code"].ReadOnly = true;
                gridView.Columns["branch_business_code"].Visible = true;
                gridView.Columns["branch_business_code"].DisplayIndex = 10;
                gridView.Columns["branch_business_code"].HeaderText = "支店事業コード";
                gridView.Columns["branch_business_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["branch_business_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 支店事業名
                gridView.Columns["branch_business_name"].MinimumWidth = 100;
                gridView.Columns["branch_business_name"].Width = 300;
                gridView.Columns["branch_business_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["branch_business_name"].ReadOnly = true;
                gridView.Columns["branch_business_name"].Visible = true;
                gridView.Columns["branch_business_name"].DisplayIndex = 11;
                gridView.Columns["branch_business_name"].HeaderText = "支店事業名";
                gridView.Columns["branch_business_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // 電子申請区分
                gridView.Columns["electronic_application_status"].MinimumWidth = 100;
                gridView.Columns["electronic_application_status"].Width = 150;
                gridView.Columns["electronic_application_status"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["electronic_application_status"].ReadOnly = true;
                gridView.Columns["electronic_application_status"].Visible = true;
                gridView.Columns["electronic_application_status"].DisplayIndex = 12;
                gridView.Columns["electronic_application_status"].HeaderText = "電子申請区分";
                gridView.Columns["electronic_application_status"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                #endregion

                // 工事一覧初期化
                this.ConstructionGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                // The message and stack trace are logged, then the exception is rethrown to the
                // caller unchanged.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 工事一覧の初期化
        /// </summary>
        /// <param name="gridView">表示するDataGridView</param>
        private void ConstructionGridViewSetting(DataGridView gridView)
        {
            try
            {
                // シングルセレクト
                gridView.MultiSelect = false;

                // Row headers are hidden because the added row-number column takes their place.
                gridView.RowHeadersVisible = false;

                // 行ずつ色を変えるために色情報を付ける。
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;

                // 行の追加・サイズ変更不可
                gridView.AllowUserToResizeRows = false;
                gridView.AllowUserToAddRows = false;
                // Clearing removes the default selection, so no row appears selected right after
                // binding.
                gridView.ClearSelection();
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 完成工事を表示しない処理
        /// </summary>
        private void DispCompletion()
        {
            // Returns early when the checkbox changes before the first search has bound any data.
            if (this.uiGridConstructionList.DataSource == null)
            {
                return;
            }

            var dt = DateTime.Today;

            // 実施予定日からさかのぼれる最大日数以上完了している工事は表示しない
            dt = dt.AddDays(-CompletionAdditionalDate);
            // The threshold is 60 days before today, formatted by the library call. The filter
            // below compares it as text, so this format and the column's must order the same way
            // the dates do.
            var addDays = BrisaTra.Util.FormatDateTimeStringChanger(dt.ToString("yyyyMMdd"), true);

            // 完成工事を表示しないチェックが入っているか
            var useCompletion = this.uiCheckUseCompletion.Checked;

            // Filtering works through the table's DefaultView, so the DataTable itself is never
            // changed and clearing the filter brings back every row.
            var dataView = ((DataTable)this.uiGridConstructionList.DataSource).DefaultView;

            // 完成工事を表示しない
            if (useCompletion)
            {
                // A row is kept when its completion date is empty, or when it is on or after the
                // threshold as text. With the box ticked, a work that finished 61 days ago is
                // hidden and one that finished 60 days ago is still shown.
                dataView.RowFilter =
                    $"(construction_completion_date = '') OR ((construction_completion_date <> '') AND (construction_completion_date >= '{addDays}'))";
            }
            else
            {
                dataView.RowFilter = string.Empty;
            }

            // RowCount is read after the filter, so the count shows only visible rows; new-row
            // entry is disabled, so no blank row is counted.
            this.uiTextConstructionCount.Text = this.uiGridConstructionList.RowCount.ToString();
            // The row numbers are refilled because filtering changes which rows are visible and
            // where they sit.
            ApplicationCommon.SetGridViewLineNumberColumns(this.uiGridConstructionList);
        }

        /// <summary>
        /// フォームリサイズ補正
        /// </summary>
        /// <param name="gridView">工事DataGridView</param>
        /// <param name="gridViewWidth">工事一覧の基準幅</param>
        /// <param name="gridViewHeight">工事一覧の基準高さ</param>
        private void ResizeWindow(DataGridView gridView, int gridViewWidth, int gridViewHeight)
        {
            // グリッドは1280*700を基準。
            var baseHeight = gridViewHeight;
            var baseWidth = gridViewWidth;

            // フォームサイズ
            var nowSize = this.Size;
            // The grid takes on whatever change the form has from its 1280×700 reference. For
            // example, a 1440×800 form gives a grid of 1200+160 = 1360 by 360+100 = 460.
            var nowViewSize = gridView.Size;

            // フォームサイズの基準からの増減分だけビューサイズを変える。
            nowViewSize.Width = baseWidth + (nowSize.Width - 1280);
            nowViewSize.Height = baseHeight + (nowSize.Height - 700);
            // The grid never shrinks below its base size: a form 1100 wide would give 1020, which
            // is raised back to 1200, and the same limit applies to the height.
            if (nowViewSize.Width <= baseWidth)
            {
                nowViewSize.Width = baseWidth;
            }

            if (nowViewSize.Height <= baseHeight)
            {
                nowViewSize.Height = baseHeight;
            }

            // Only the size changes; the grid's location stays fixed, so it grows to the right and
            // downward.
            gridView.Size = nowViewSize;
        }

        /// <summary>
        /// ガイド用ラベルの表示・非表示
        /// </summary>
        private void ToggleGuideLabel()
        {
            // ガイド表示フラグの状態反転
            this._guideFlag = !this._guideFlag;

            // The caption shows what the next click will do.
            if (this._guideFlag)
            {
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }

            // All five guide labels always share one on/off state, so they appear and disappear
            // together.
            this.uiLabelGuide01.Visible = this._guideFlag;
            this.uiLabelGuide02.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag;
            this.uiLabelGuide04.Visible = this._guideFlag;
            this.uiLabelGuide05.Visible = this._guideFlag;
        }

        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void InitializeFormControls()
        {
            // These clear the sample values set at design time ("1234567", "本店", "3"), so nothing
            // is shown until a search returns.
            this.uiTextBranchBusinessCode.Text = string.Empty;
            this.uiTextBranchBusinessName.Text = string.Empty;
            this.uiTextConstructionCount.Text = string.Empty;

            // 完成工事を表示しない
            this.uiCheckUseCompletion.Checked = true;
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before the handler call, because any close request that call
            // makes comes back through FormClosing and would otherwise be cancelled again.
            this._canCloseForm = true;

            // Closing goes through the shared form handler's stack of open forms instead of being
            // finished here.
            FormHandling.GetInstance().CloseStackedTopForm();
        }
    }
}
