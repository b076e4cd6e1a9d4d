/*
 * A selection dialog that lists technicians available for import in an editable grid and saves the
 * user's choice through a view model. The constructor creates the view model and subscribes to its
 * DelegatedEvent. Load copies the reporting company's ID and name into read-only boxes, and Shown
 * builds the row list, binds it to the grid and formats the grid's columns by position. The
 * select-all and clear-all buttons and the checkbox column write ImportFlag straight onto the
 * bound row objects. Save hands control to the view model, which reports progress back as numbered
 * events that open or close a wait dialog, show a message or end the process.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;
using RensaRix.View.Helper;
using BrisaTra;
using NLog;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2303;

namespace RensaRix.View.Ver2303
{
    public class TechnicianImportSelectForm : Ver2207.SizableDefaultSizeBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// logフォームから取り込み技能者選択画面
        /// </summary>
        private readonly TechnicianImportSelectFormViewModel _selectViewModel;

        /// <summary>
        /// This must match the Name of the checkbox column that the grid generates from the bound
        /// row type. The dirty-state handler compares against it so that only edits in that column
        /// are committed at once.
        /// </summary>
        private const string ColNameImportFlag = "ImportFlag";

        /// <summary>
        /// This sits between the grid and the view model's list. The bulk-select buttons change the
        /// row objects directly and then call ResetBindings(false) on this source so the grid
        /// repaints every row.
        /// </summary>
        private BindingSource _customersBindingSource = new BindingSource();

        /// <summary>
        /// 待機画面のクローズ要求済みフラグ
        /// </summary>
        private volatile bool _waitDialogClosed;

        /// <summary>
        /// データ保存成功時
        /// </summary>
        public bool IsSelectDataSaved { get; set; }

        /// <summary>
        /// 取り込み技能者選択画面
        /// </summary>
        /// <param name="inputdata"></param>
        /// <param name="complexData"></param>
        public TechnicianImportSelectForm(CorporateNumberComplexData complexData, CorporateNumberInputData inputdata)
        {
            // This must run first, because every control referenced later, including the Load and
            // Shown hooks, is created here.
            InitializeComponent();

            // The view model is created before InitializeDelegatedAction runs, because that
            // subscription dereferences _selectViewModel.
            _selectViewModel = new TechnicianImportSelectFormViewModel
            {
                ComplexData = complexData,
                Inputdata = inputdata
            };

            //成功フラグの初期化
            IsSelectDataSaved = false;

            //別スレッドで動作するメソッドのデリゲート
            InitializeDelegatedAction();
        }

        private void TechnicianImportSelectForm_Load(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(TechnicianImportSelectForm_Load)} ");
            // Only the two header text boxes are filled here; the grid is left empty until Shown.
            LoadForm();
        }
        private void TechnicianImportSelectForm_Shown(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(TechnicianImportSelectForm_Shown)} ");
            // Grid data is built in Shown rather than Load, so the list is fetched and bound after
            // the form is first displayed.
            ShowDataGrid();
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(UiButtonSave_Click)} ");
            // Save shows no result itself. The view model reports the outcome through
            // DelegatedEvent, which CallBackDelegatedEvent handles with codes 1, 1001, 1002 or any
            // other code.
            SaveRecord();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(UiButtonClose_Click)} ");
            CloseForm();
        }

        /// <summary>
        /// 全選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAllSelectOn_Click(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(UiButtonAllSelectOn_Click)} ");

            // This loops over the same list that ShowDataGrid set as the binding source's
            // DataSource, so the flags change on the bound row objects rather than on grid cells.
            foreach (var selectData in _selectViewModel.TechnicianImportSelectDataListSortable)
            {
                selectData.ImportFlag = true;
            }

            // Passing false means only values changed and not the schema, so the columns and the
            // formatting from SetGridDataFormat stay as they are.
            _customersBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// 全解除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonAllSelectOff_Click(object sender, EventArgs e)
        {
            NLogger.Info($@"-> {nameof(TechnicianImportSelectForm)}.{nameof(UiButtonAllSelectOff_Click)} ");

            foreach (var selectData in _selectViewModel.TechnicianImportSelectDataListSortable)
            {
                selectData.ImportFlag = false;
            }

            // As in select-all, every row is cleared in the list and the grid is then refreshed
            // through the binding source.
            _customersBindingSource.ResetBindings(false);
        }

        /// <summary>
        /// 取込対象チェックボックスのON/OFFを切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiGridTechnicianImportSelect_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            var cDgv = (DataGridView)sender;
            var cColCollection = cDgv.Columns;
            var cCell = cDgv.CurrentCellAddress;

            // CurrentCellAddress.X is the current column index. A checkbox click only marks the
            // cell dirty, so without this commit ImportFlag would reach the row object only after
            // the user leaves the cell, and a save made first could miss it.
            if (cColCollection[cCell.X].Name == ColNameImportFlag)
            {
                //編集モード中のセルと行ヘッダセル以外のコントロールの値の変更をコミットする
                if (cDgv.IsCurrentCellDirty)
                {
                    cDgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
        }

        /// <summary>
        /// InitializeDelegatedAction
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // The view model may raise this event from a non-UI thread, which is why the
                // handler marshals every UI action through Invoke.
                _selectViewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // The exception is rethrown after printing, so a failed subscription makes the
                // constructor fail.
                throw;
            }
        }

        /// <summary>
        /// CallBackDelegatedEvent
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            var delegateNumber = e.DelegateNumber;

            switch (delegateNumber)
            {
                case 1: //取込処理開始
                    _waitDialogClosed = false;
                    // This thread exists only to call OpenWaitDialog, which at once marshals back
                    // to the UI thread. IsBackground keeps it from holding the process open, and
                    // the flag is reset first so that this open is allowed.
                    var threadImportTechnicianEdi = new Thread(() => OpenWaitDialog("データを保存しています..."));
                    threadImportTechnicianEdi.IsBackground = true;
                    threadImportTechnicianEdi.Start();
                    break;
                case 1001: //最終処理
                    // The dialog is closed before the Invoke. Invoke blocks until the lambda
                    // finishes, so IsSelectDataSaved is set only after the message box is
                    // dismissed, and then the form closes.
                    CloseWaitDialog(); //待機
                    Invoke((MethodInvoker)
                           (() =>
                           {
                               //最終処理
                               ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");

                               //再度、保存しないように判定
                               IsSelectDataSaved = true;

                               //フォーム画面を閉じる
                               CloseForm();
                           }
                          )
                    );

                    break;
                case 1002:
                    CloseWaitDialog(); //待機
                    // On code 1002 only the dialog closes and an error box appears. The form stays
                    // open, so the user can change the selection and save again.
                    Invoke(
                        (MethodInvoker)(() =>
                        {
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                        })
                    );

                    break;
                // Any code other than 1, 1001 or 1002 ends up here. After the error box is
                // dismissed, Environment.Exit(1) ends the whole process with exit code 1.
                default:
                    //OpenWaitDialogが終わった
                    CloseWaitDialog(); //待機

                    Invoke(
                        (MethodInvoker)(() =>
                        {
                            //予期せぬエラー
                            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        })
                    );

                    //強制終了
                    Environment.Exit(1);
                    break;
            }
        }

        /// <summary>
        /// 待機中画面表示
        /// </summary>
        /// <param name="message"></param>
        void OpenWaitDialog(string message)
        {
            // When called from the background thread, the method re-enters itself on the UI
            // thread, and the worker blocks until that call finishes.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => OpenWaitDialog(message)));
                return;
            }

            // If code 1001 or 1002 has already closed the dialog before this queued open runs, for
            // example because the save finished quickly, the open is skipped so that no dialog is
            // left orphaned.
            if (_waitDialogClosed)
            {
                return;
            }

            // The form is passed as the owner. CloseWaitDialog closes the dialog through
            // CommonTools without passing it.
            CommonTools.OpenWaitDialog(this, message);
        }

        /// <summary>
        /// 待機中画面を閉じる
        /// </summary>
        private void CloseWaitDialog()
        {
            // The flag is set on the UI thread before closing, so any OpenWaitDialog still queued
            // behind this call will see it and return.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)CloseWaitDialog);
                return;
            }

            _waitDialogClosed = true;
            CommonTools.CloseWaitDialog();
        }

        /// <summary>
        /// 取込技能者選択画面をロードする
        /// </summary>
        private void LoadForm()
        {
            //報告元事業者ID
            uiTextReporterCcusCompanyID.Text = _selectViewModel.ComplexData.ReporterCcusCompanyID;
            //報告元事業者名
            uiTextReporterCcusCompanyName.Text = _selectViewModel.ComplexData.ReporterKyosaiKeiyakuName;
        }

        /// <summary>
        /// 取込技能者選択画面を閉じる
        /// </summary>
        private void CloseForm()
        {
            // Both the close button and the code 1001 completion path end here.
            Close();
        }

        /// <summary>
        /// グリッド表示内容を表示
        /// </summary>
        private void ShowDataGrid()
        {
            ApplicationCommon.StopAutoSize(this.uiGridTechnicianImportSelect);
            // The view model rebuilds the row list before it is bound. Assigning the binding
            // source to the grid on 282 then generates the grid's columns from the row type, and
            // SetGridDataFormat needs those columns to exist.
            _selectViewModel.SetTechnicianImportSelectDataList();
            var data = _selectViewModel.TechnicianImportSelectDataListSortable;
            _customersBindingSource.DataSource = data;
            uiGridTechnicianImportSelect.DataSource = _customersBindingSource;

            // Columns are addressed by index 0 to 7, so this depends on the property order of the
            // row type, and column 0 must be the ImportFlag checkbox.
            SetGridDataFormat(this.uiGridTechnicianImportSelect);
        }

        /// <summary>
        /// グリッドのデータ内容を設定
        /// </summary>
        /// <param name="gridView"></param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // ReadOnly is turned off for the whole grid so the per-column settings apply: only
                // column 0 stays editable, and columns 1 to 7 are read-only.
                gridView.ReadOnly = false;
                CommonViewHelper.FormatDataGridViewFont(gridView);
                //--取込対象チェックボックス
                gridView.Columns[0].MinimumWidth = 60;
                gridView.Columns[0].Width = 60;
                gridView.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[0].ReadOnly = false;
                //雇用会社事業者ID
                gridView.Columns[1].Width = 170;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;
                //雇用会社事業者名
                gridView.Columns[2].Width = 200;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[2].ReadOnly = true;
                //技能者ID
                gridView.Columns[3].Width = 170;
                gridView.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].ReadOnly = true;
                //被共済者番号
                gridView.Columns[4].Width = 130;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].ReadOnly = true;
                // Column 5 holds the technician's surname in kana, as its header set below shows.
                gridView.Columns[5].Width = 200;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[5].ReadOnly = true;
                //技能者名カナ
                gridView.Columns[6].Width = 200;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[6].ReadOnly = true;
                //合計枚数
                gridView.Columns[7].Width = 80;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[7].ReadOnly = true;

                //--取込対象チェックボックス
                gridView.Columns[0].HeaderText = "取込対象";
                gridView.Columns[0].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //雇用会社事業者ID
                gridView.Columns[1].HeaderText = "雇用会社\n事業者ID";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //雇用会社事業者名
                gridView.Columns[2].HeaderText = "雇用会社\n事業者名";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                //技能者ID
                gridView.Columns[3].HeaderText = "技能者ID";
                gridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //被共済者番号
                gridView.Columns[4].HeaderText = "被共済者番号";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].HeaderText = "技能者姓カナ";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[6].HeaderText = "技能者名カナ";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                //合計枚数
                gridView.Columns[7].HeaderText = "合計\n枚数";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

                GridViewSetting(gridView);
                // Selection is cleared after formatting, so no row starts out highlighted.
                gridView.ClearSelection();
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so it propagates up through ShowDataGrid
                // to the Shown handler.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        private void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // Several of these settings repeat values already set on the grid's control setup.
                // Applying them again here keeps them after binding.
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
                gridView.ColumnHeadersHeight = 40;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 取込技能者選択画面内容を保存する
        /// </summary>
        private void SaveRecord()
        {
            //取り込み結果内容を保存する
            _selectViewModel.EventSaveInput();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Nothing in InitializeComponent assigns components, so it stays null and only
            // base.Dispose does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        /// <summary>
        /// This creates and places every control and wires all the handlers above, including Load,
        /// Shown and the grid's CurrentCellDirtyStateChanged.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TechnicianImportSelectForm));
            this.uiButtonClose = new Button();
            this.uiButtonSave = new Button();
            this.label2 = new Label();
            this.uiGridTechnicianImportSelect = new DataGridView();
            this.uiTextReporterCcusCompanyID = new BrisaTra.UndoControls.UndoTextBox();
            this.label9 = new Label();
            this.uiTextReporterCcusCompanyName = new BrisaTra.UndoControls.UndoTextBox();
            this.label1 = new Label();
            this.uiButtonAllSelectOn = new Button();
            this.uiButtonAllSelectOff = new Button();
            ((ISupportInitialize)(this.uiGridTechnicianImportSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = Color.Gainsboro;
            this.uiButtonClose.FlatStyle = FlatStyle.Flat;
            this.uiButtonClose.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = Color.Black;
            this.uiButtonClose.Location = new Point(1092, 12);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new Size(130, 25);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new EventHandler(this.UiButtonClose_Click);
            // 
            // uiButtonSave
            // 
            this.uiButtonSave.BackColor = Color.FromArgb(255, 153, 0);
            this.uiButtonSave.FlatStyle = FlatStyle.Flat;
            this.uiButtonSave.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSave.ForeColor = Color.Black;
            this.uiButtonSave.Location = new Point(949, 12);
            this.uiButtonSave.Name = "uiButtonSave";
            this.uiButtonSave.Size = new Size(130, 25);
            this.uiButtonSave.TabIndex = 0;
            this.uiButtonSave.Text = "一時保存";
            this.uiButtonSave.UseVisualStyleBackColor = false;
            this.uiButtonSave.Click += new EventHandler(this.UiButtonSave_Click);
            // 
            // label2
            // 
            this.label2.AutoEllipsis = true;
            this.label2.BackColor = Color.White;
            this.label2.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(1, 10);
            this.label2.Margin = new Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(566, 53);
            this.label2.TabIndex = 18;
            this.label2.Text = "取込可能な就業履歴に対し、\r\n報告元に取り込む技能者を選択することができます。\r\n";
            // 
            // uiGridTechnicianImportSelect
            // 
            this.uiGridTechnicianImportSelect.AllowUserToAddRows = false;
            this.uiGridTechnicianImportSelect.AllowUserToDeleteRows = false;
            this.uiGridTechnicianImportSelect.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.uiGridTechnicianImportSelect.ColumnHeadersHeight = 28;
            this.uiGridTechnicianImportSelect.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridTechnicianImportSelect.Location = new Point(12, 157);
            this.uiGridTechnicianImportSelect.MultiSelect = false;
            this.uiGridTechnicianImportSelect.Name = "uiGridTechnicianImportSelect";
            this.uiGridTechnicianImportSelect.RowHeadersWidth = 28;
            this.uiGridTechnicianImportSelect.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.uiGridTechnicianImportSelect.RowTemplate.Height = 30;
            this.uiGridTechnicianImportSelect.Size = new Size(1240, 492);
            this.uiGridTechnicianImportSelect.TabIndex = 3;
            this.uiGridTechnicianImportSelect.CurrentCellDirtyStateChanged += new EventHandler(this.UiGridTechnicianImportSelect_CurrentCellDirtyStateChanged);
            // 
            // uiTextReporterCcusCompanyID
            // 
            this.uiTextReporterCcusCompanyID.BackColor = Color.White;
            this.uiTextReporterCcusCompanyID.BorderStyle = BorderStyle.None;
            this.uiTextReporterCcusCompanyID.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReporterCcusCompanyID.Location = new Point(212, 57);
            this.uiTextReporterCcusCompanyID.Name = "uiTextReporterCcusCompanyID";
            this.uiTextReporterCcusCompanyID.ReadOnly = true;
            this.uiTextReporterCcusCompanyID.Size = new Size(235, 21);
            this.uiTextReporterCcusCompanyID.TabIndex = 415;
            this.uiTextReporterCcusCompanyID.TabStop = false;
            this.uiTextReporterCcusCompanyID.Text = "10001160000000";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label9.Location = new Point(13, 57);
            this.label9.Name = "label9";
            this.label9.Size = new Size(155, 21);
            this.label9.TabIndex = 416;
            this.label9.Text = "報告元事業者ID";
            // 
            // uiTextReporterCcusCompanyName
            // 
            this.uiTextReporterCcusCompanyName.BackColor = Color.White;
            this.uiTextReporterCcusCompanyName.BorderStyle = BorderStyle.None;
            this.uiTextReporterCcusCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReporterCcusCompanyName.Location = new Point(212, 84);
            this.uiTextReporterCcusCompanyName.Name = "uiTextReporterCcusCompanyName";
            this.uiTextReporterCcusCompanyName.ReadOnly = true;
            this.uiTextReporterCcusCompanyName.Size = new Size(235, 21);
            this.uiTextReporterCcusCompanyName.TabIndex = 417;
            this.uiTextReporterCcusCompanyName.TabStop = false;
            this.uiTextReporterCcusCompanyName.Text = "元請建設株式会社";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(13, 84);
            this.label1.Name = "label1";
            this.label1.Size = new Size(157, 21);
            this.label1.TabIndex = 418;
            this.label1.Text = "報告元事業者名";
            // 
            // uiButtonAllSelectOn
            // 
            this.uiButtonAllSelectOn.BackColor = Color.Gainsboro;
            this.uiButtonAllSelectOn.Cursor = Cursors.Default;
            this.uiButtonAllSelectOn.FlatStyle = FlatStyle.Flat;
            this.uiButtonAllSelectOn.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAllSelectOn.Location = new Point(17, 121);
            this.uiButtonAllSelectOn.Name = "uiButtonAllSelectOn";
            this.uiButtonAllSelectOn.Size = new Size(94, 30);
            this.uiButtonAllSelectOn.TabIndex = 419;
            this.uiButtonAllSelectOn.Text = "全選択";
            this.uiButtonAllSelectOn.UseVisualStyleBackColor = false;
            this.uiButtonAllSelectOn.Click += new EventHandler(this.UiButtonAllSelectOn_Click);
            // 
            // uiButtonAllSelectOff
            // 
            this.uiButtonAllSelectOff.BackColor = Color.Gainsboro;
            this.uiButtonAllSelectOff.Cursor = Cursors.Default;
            this.uiButtonAllSelectOff.FlatStyle = FlatStyle.Flat;
            this.uiButtonAllSelectOff.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAllSelectOff.Location = new Point(117, 121);
            this.uiButtonAllSelectOff.Name = "uiButtonAllSelectOff";
            this.uiButtonAllSelectOff.Size = new Size(94, 30);
            this.uiButtonAllSelectOff.TabIndex = 420;
            this.uiButtonAllSelectOff.Text = "全解除";
            this.uiButtonAllSelectOff.UseVisualStyleBackColor = false;
            this.uiButtonAllSelectOff.Click += new EventHandler(this.UiButtonAllSelectOff_Click);
            // 
            // TechnicianImportSelectForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1264, 661);
            this.Controls.Add(this.uiButtonAllSelectOff);
            this.Controls.Add(this.uiButtonAllSelectOn);
            this.Controls.Add(this.uiTextReporterCcusCompanyName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextReporterCcusCompanyID);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.uiGridTechnicianImportSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiButtonSave);
            this.Controls.Add(this.uiButtonClose);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TechnicianImportSelectForm";
            this.Text = "取込技能者選択";
            this.Load += new EventHandler(this.TechnicianImportSelectForm_Load);
            this.Shown += new EventHandler(this.TechnicianImportSelectForm_Shown);
            ((ISupportInitialize)(this.uiGridTechnicianImportSelect)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button uiButtonClose;
        private Button uiButtonSave;
        private Label label2;
        /// <summary>
        /// No columns are declared for this grid; they come from data binding in ShowDataGrid.
        /// </summary>
        private DataGridView uiGridTechnicianImportSelect;
        private BrisaTra.UndoControls.UndoTextBox uiTextReporterCcusCompanyID;
        private Label label9;
        private BrisaTra.UndoControls.UndoTextBox uiTextReporterCcusCompanyName;
        private Label label1;
        private Button uiButtonAllSelectOn;
        private Button uiButtonAllSelectOff;
    }
}
