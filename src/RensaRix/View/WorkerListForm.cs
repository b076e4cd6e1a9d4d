/*
 * Shows the insured-worker list for one contract holder and lets the user search it, register
 * workers from typed fields or a QR code string, edit rows in place, delete ticked rows and export
 * rows to PDF or Excel. The form and its view model share one HashMap. The form writes parameters
 * and inputs into it and calls a view-model method, and the view model answers through
 * DelegatedEvent, which CallBackDelegatedEvent dispatches by number to grid refreshes, messages
 * and dialogs. FilterRecords starts each search and sets _nowFiltering, and the completion
 * callbacks clear it, so a new search cannot start while one is marked running. In-grid edits are
 * saved from RowValidating, using flags set in CellValidating to tell a checkbox tick apart from a
 * data edit, and closing is routed through CloseForm and the _canCloseForm flag.
 */
using System;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Diagnostics;
using RensaRix.Common;
using RensaRix.View.Helper;

namespace RensaRix.View
{
    /// <summary>
    /// 被共済者情報
    /// </summary>
    public class WorkerListForm : View.Ver2207.SizableBaseForm
    {
        #region 変数定義部

        /// <summary>
        /// Export cap that applies only when no row is ticked. If the bound table holds more than
        /// this many rows (for example 20001), ViewToViewModel returns W0249 and GenerateFile
        /// stops; exactly 20000 rows still pass.
        /// </summary>
        private const int RecordLimitOfExport = 20000;
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor and given this form's Map and the form itself. Searches,
        /// saves, deletes and exports go through it, and its results come back through
        /// CallBackDelegatedEvent.
        /// </summary>
        private readonly ViewModel.WorkerListFormViewModel _viewModel;

        /// <summary>
        /// Whether the guide labels are shown. It starts false and SwitchGuideLabel flips it, so
        /// the first click on the manual button shows them.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Collection index of the unbound checkbox column. It is recomputed each time
        /// SetGridDataFormat rebuilds the columns, and the validation, delete, double-click and
        /// export code read it.
        /// </summary>
        private int _checkBoxColumnIndex;
        /// <summary>
        /// Guard that FilterRecords sets before asking the view model to search. The completion,
        /// no-data and default branches of CallBackDelegatedEvent clear it, and while it is true
        /// any further FilterRecords call returns without searching. LoadForm also holds it while
        /// the controls are set up.
        /// </summary>
        private bool _nowFiltering;
        /// <summary>
        /// Stays false until CloseForm runs. While it is false, FormClosing cancels every close and
        /// reroutes it to CloseForm, whose own close then passes.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Set when a cell of the checkbox column is validated, so RowValidating can skip saving
        /// when only ticks changed.
        /// </summary>
        private bool _validatingCheckbox;
        /// <summary>
        /// Set when a non-checkbox cell with an uncommitted edit is validated. When both flags are
        /// set, RowValidating goes on to save the row.
        /// </summary>
        private bool _validatingNotCheckbox;
        /// <summary>
        /// Wrapper wired to uiDtLastUpdatedDateOfBook in InitializeFormControls. Reading and
        /// clearing that date picker both go through its GetDate and SetDate.
        /// </summary>
        private CustomDateTimePicker _customDateTimePicker;
        /// <summary>
        /// Collection index of the CalendarColumn that SetGridDataFormat adds and binds to
        /// last_updated_date_of_book.
        /// </summary>
        private int _calendarColumnIndex;
        // 共済契約者コード
        private string _kyosaiKeiyakuCode = "";
        // 支部コード
        private string _branchCode = "";
        // 共済契約者名
        private string _kyosaiKeiyakuName = "";
        // 共済契約者略称名
        private string _companyNameAlias = "";
        // 法人番号
        private string _corporateNumber = "0000000000000";
        // 支部事業所符号（会社）
        private string _branchBusinessCodeOfCompany = "";
        // 作業を実施している累計共済契約者のコード
        private string _ownKyosaiKeiyakuCode = "";
        // 作業を実施している累計支部コード
        private string _ownBranchCode = "";
        // 作業を実施している累計共済契約者名
        private string _ownKyosaiKeiyakuName = "";
        // 作業を実施している累計共済契約者略称名
        private string _ownCompanyNameAlias = "";
        // 作業を実施している累計法人番号
        private string _ownCorporateNumber = "";
        // 作業を実施している累計支部事業所符号
        private string _ownBranchBusinessCode = "";
        // 被共済者の番号ソートおける現在の昇順、降順を表す
        private bool _kyosaiWorkerCodeSortAscending;
        /// <summary>
        /// Text of ActiveControl captured in RowValidating. UpdateWorker compares it with the close
        /// button's caption to decide whether a save that happened while leaving the row should
        /// also close the form.
        /// </summary>
        private string _control = "";
        #endregion

        #region 初期化処理
        /// <summary>
        /// InitializeComponent must run first so the controls exist. The Map created here is the
        /// same object the view model reads and writes, so a caller can put parameters into it
        /// after construction and InitializeFormControls will see them on Load.
        /// </summary>
        public WorkerListForm()
        {
            InitializeComponent();
            Map = new Define.HashMap();
            _viewModel = new ViewModel.WorkerListFormViewModel();
            _viewModel.Map = Map;
            // The view model keeps a reference to this form, and the callback subscription is made
            // only after the view model exists.
            _viewModel.Form = this;

            // 自動生成されたコードの後に独自の初期化処理を記述する
            InitializeDelegatedAction();
        }
        #endregion

        #region イベント定義部

        #region フォームイベント

        private void WorkerListForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.WorkerListForm_Load ");

            LoadForm();
        }
        /// <summary>
        /// The first close attempt is always cancelled here and handed to CloseForm. CloseForm sets
        /// _canCloseForm and closes the stacked top form; that second close raises this event
        /// again, returns early and is allowed to finish.
        /// </summary>
        private void WorkerListForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> WorkerListForm.WorkerListForm_FormClosing ");

            // フォーカスが検索入力欄にあるときにEnterKeyでFormClosingが発生するため
            // UiButtonCloseのEnter時に_canCloseForm = trueとする案はNG
            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            CloseForm();
        }
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonClose_Click ");

            // CloseForm();の代わりに
            Close();
            // としてフォーカスがフォームのどのコントロールにあってもウインドウを閉じられるようにしている
            // Close()が実行された時、FormClosingイベントが発生
            // CloseForm()を実行しようとすると、FormClosingイベントで２重実行してしまい、２つ前のフォームが閉じてしまう不具合があった
        }
        #endregion

        #region コントロールイベント

        private void UiButtonFilter_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonFilter_Click ");

            FilterRecords();
        }
        private void UiButtonRegistration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonRegistration_Click ");

            AddWorkerDirect();
        }
        private void UiButtonAddWithQrCode_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonAddWithQrCode_Click ");

            AddWorkerByQrCode();
        }
        private void UiButtonManualInput_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonManualInput_Click ");

            ExecuteWorkerForm();
        }

        private void UiGridWorkers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiGridWorkers_CellDoubleClick ");
            HideCalender();
            DoubleClickGridCell(sender, e);
        }
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonManual_Click ");

            SwitchGuideLabel();
        }
        private void UiButtonDelete_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonDelete_Click ");

            DeleteSelectedWorkers();
        }
        private void WorkerListForm_Resize(object sender, EventArgs e)
        {
            // 一覧のサイズを調整
            ResizeWindow(uiGridWorkers, 1200, 416);
        }
        private void UiGridWorkers_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiGridWorkers_Sorted ");

            // 隠し列をソートキーとして並び替え可能にした
            // 隠し列KyosaiWorkerCodeSort経由の並び替えはDataGridViewの標準機能で対応できない
            // DataTable.DefaultView.Sort経由でイベント処理しないといけない

            var grid = (DataGridView)sender;
            // Only the worker-number display column is re-sorted here. Sorting on any other column
            // keeps the order the grid itself produced.
            if (grid.SortedColumn.Index == grid.Columns["KyosaiWorkerCodeDisplay"].Index)
            {
                // The direction is tracked by this form, not read from the grid. The flag starts
                // false, so the first click on this header sorts ascending, the second descending,
                // and so on.
                _kyosaiWorkerCodeSortAscending = !_kyosaiWorkerCodeSortAscending;
                // The grid's DataSource must be a DataTable. Sorting its DefaultView by the hidden
                // KyosaiWorkerCodeSort column reorders the rows, and the header glyph is then set
                // by hand to match.
                var sortView = ((DataTable)grid.DataSource).DefaultView;
                if (_kyosaiWorkerCodeSortAscending)
                {
                    sortView.Sort = "KyosaiWorkerCodeSort ASC";
                    grid.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection =
                        SortOrder.Ascending;
                }
                else
                {
                    sortView.Sort = sortView.Sort = "KyosaiWorkerCodeSort DESC";
                    grid.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection =
                        SortOrder.Descending;
                }
            }

            // Line numbers are rewritten after every sort because the rows have moved.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkers);
        }
        void UiGridWorkers_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiGridWorkers_EditingControlShowing ");

            // 数値のみを入力するようKeyPressイベントを追加
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                // The editing TextBox is reused across cells. The handler is therefore removed
                // first and added back only for number_of_book; without the removal, handlers
                // would pile up and other columns would keep the digit-only restriction.
                var dgv = (DataGridView)sender;
                var tb = (DataGridViewTextBoxEditingControl)e.Control;

                // イベントハンドラを削除
                tb.KeyPress -=
                    new KeyPressEventHandler(DataGridViewTextBox_KeyPress);

                // 冊目のみイベントを追加
                if (dgv.CurrentCell.OwningColumn.Name == "number_of_book")
                {
                    tb.KeyPress +=
                        new KeyPressEventHandler(DataGridViewTextBox_KeyPress);
                }
            }
        }
        /// <summary>
        /// Lets only the characters '0' to '9' through. Every other KeyPress character, including
        /// control characters such as Backspace, is marked handled and dropped.
        /// </summary>
        private void DataGridViewTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 数値でなければ入力させない
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // 入力を無効にする
                e.Handled = true;
            }
        }
        /// <summary>
        /// Runs before RowValidating for the cell being left. Leaving the checkbox column sets
        /// _validatingCheckbox and returns. Leaving any other cell sets _validatingNotCheckbox, but
        /// only when that cell holds an uncommitted edit.
        /// </summary>
        private void UiGridWorkers_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // UiGridWorkers_RowValidatingイベントでデータ保存を行うためのイベント

            if (e.ColumnIndex == _checkBoxColumnIndex)
            {
                _validatingCheckbox = true;
                return;
            }

            if (uiGridWorkers.IsCurrentCellDirty)
            {
                _validatingNotCheckbox = true;
            }
        }
        /// <summary>
        /// Decides whether a row is saved when focus leaves it. A row where only a checkbox was
        /// validated is skipped and the checkbox flag reset, and a row with no pending change
        /// resets the data flag. Otherwise ValidateRow validates, confirms and saves, and may
        /// cancel to keep focus on the row.
        /// </summary>
        private void UiGridWorkers_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (_validatingCheckbox && !_validatingNotCheckbox)
            {
                _validatingCheckbox = false;
                return;
            }

            // 更新後に閉じるかを判定するため、アクティブなコントロールのテキストを保持する
            _control = ActiveControl.Text;
            if (!uiGridWorkers.IsCurrentRowDirty)
            {
                _validatingNotCheckbox = false;
                return;
            }

            ValidateRow(sender, e);
        }
        private void UiButtonGeneratePDF_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonGeneratePDF_Click ");

            GenerateFile(1); // PDF
        }
        private void UiButtonGenerateEXCEL_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiButtonGenerateEXCEL_Click ");

            GenerateFile(2); // EXCEL
        }

        private void UiCalendar_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiCalendar_Click ");
            // Opens the calendar and preselects the date typed in the search box when that text
            // parses as a date.
            OpenCalenderAndSetDateToCalender(uiTextWordFilter, uiCalendar);
        }

        private void UiCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            NLogger.Info("-> WorkerListForm.UiCalendar_DateSelected ");
            // The chosen date is written into the search box as yyyy/MM/dd, where '/' is the
            // current culture's date separator, and the calendar closes. No search starts here; it
            // waits for the filter button.
            var date = e.Start;
            uiTextWordFilter.Text = date.ToString("yyyy/MM/dd");
            uiCalendar.Visible = false;
        }
        #endregion

        #region フォーム全体

        /// <summary>
        /// フォームのクリックでカレンダーを隠す
        /// </summary>
        private void WorkerListForm_MouseClick(object sender, MouseEventArgs e)
        {
            NLogger.Info("-> WorkerListForm.WorkerListForm_MouseClick ");
            HideCalender();
        }

        /// <summary>
        /// フォーカス取得時にカレンダーを隠す
        /// </summary>
        private void UiTextWorkerCode_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiTextLastName_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiTextFirstName_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiTextBookCount_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiDtLastUpdatedDateOfBook_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonRegistration_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiTextQrCode_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonAddWithQrCode_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiTextWordFilter_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonGeneratePDF_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonGenerateEXCEL_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonManualInput_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonDelete_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiGridWorkers_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonManual_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }

        private void UiButtonClose_Enter(object sender, EventArgs e)
        {
            HideCalender();
        }
        #endregion

        #endregion

        #region プライベートメソッド

        #region 初期化処理

        /// <summary>
        /// デリゲートに対して処理を行います
        /// </summary>
        private void InitializeDelegatedAction()
        {
            NLogger.Info("WorkerListForm.InitializeDelegatedAction");
            // Subscribes CallBackDelegatedEvent to the view model's DelegatedEvent. Any exception
            // is written to the console and rethrown, and since this runs from the constructor,
            // construction fails.
            try
            {
                //処理を呼び出し先へ移譲するためイベントハンドラ作成
                _viewModel.DelegatedEvent +=new ViewModel.BaseViewModel.MyEventHandler(CallBackDelegatedEvent);
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                throw;
            }
        }

        /// <summary>
        /// 移譲されたイベント
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // Dispatches on e.DelegateNumber. Branches that rebuild the grid or show their message
            // through Invoke run that work on the UI thread. The other branches show their dialogs
            // directly on the thread that raised the event.
            var delegateNumber = e.DelegateNumber;

            switch (delegateNumber)
            {
                // The search has finished: the grid is rebuilt from the Map on the UI thread, the
                // wait dialog is closed and the search guard is released, so the next
                // FilterRecords can run.
                case 1://実行を完了しました
                    Invoke((MethodInvoker)(ShowDataGrid));
                    CommonTools.CloseWaitDialog();
                    _nowFiltering = false;
                    break;
                // No rows matched. The guard is released here too, but ShowDataGrid is not called,
                // so the grid keeps its previous content.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.TargetDataDoesNotExist://対象データがありません
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)(ShowMsgTargetDataDoesNot));
                    _nowFiltering = false;
                    break;
                // Asks for a new search. FilterRecords ignores the request if a search is still
                // marked running.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.RefilFilterAction:
                    FilterRecords();
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.DoneActionDelegator:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0027");//対象の被共済者はすでに登録されています。
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.FilledNameAlready:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0126");
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.InValidChecker:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0040");
                    break;
                // The view model is waiting on a yes/no answer. The result is stored as the string
                // True or False under DialogResult in the shared Map, where the view model can
                // read it once this handler returns.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ConfirmMessageWorkerCode:
                    RensaRix.Define.HashMap map1 = Map;
                    string key1 = "DialogResult";
                    bool value1 = ((ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0003")) == DialogResult.Yes);
                    map1.Put(key1, value1.ToString());
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ConfirmMessageBookCount:
                    RensaRix.Define.HashMap map2 = Map;
                    string key2 = "DialogResult";
                    bool value2 = ((ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0006")) == DialogResult.Yes);
                    map2.Put(key2, value2.ToString());
                    break;
                // Deletion is confirmed here. DeleteWorkerPhysically runs only on Yes; No leaves
                // the rows and their ticks unchanged.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ConfirmDeleteWorker:
                    if ((ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0020")) == DialogResult.Yes)
                    {
                        _viewModel.DeleteWorkerPhysically(uiGridWorkers);
                    }
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.NoTargetWorker:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0053");
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.WorkerNotFound:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("E0011");
                    break;
                // After a successful delete the list is searched again, so deleted rows disappear
                // and the rebuilt grid starts with no ticks.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.DeleteWorkerSuccess:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, 
                        "I0003");//登録・修正・削除が正常に終了しました。
                    FilterRecords();
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.DeleteWorkerFailure:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, 
                        "I0008");//削除する被共済者はありません。
                    FilterRecords();
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.SystemException:
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0009");
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.SomethingIsRegistered:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, 
                        "I0005");//指定した条件のデータが既に登録されています。
                    break;
                // The export has finished. The file at ResultPath is opened with Process.Start and
                // recorded through CreateFileHistory. The warning ID is chosen from the extension
                // beforehand, W0220 for .xlsx and W0156 for anything else, and it is shown only if
                // opening or recording throws.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.OutEasyFileSuccess:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)(RefreshLineNumbers));
                    string filePath = _viewModel.ResultPath;
                    String msgId = "";
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        // The extension is lowercased, so a .XLSX file also counts as Excel.
                        string fileExt = Path.GetExtension(filePath).ToLower();
                        bool isExcel = false;
                        if (fileExt != ".xlsx")
                        {
                            msgId = "W0156";
                        }
                        else
                        {
                            msgId = "W0220";
                            isExcel = true;
                        }
                        try
                        {
                            Process.Start(filePath);
                            _viewModel.CreateFileHistory(filePath, isExcel);
                        }
                        catch (Exception exp)
                        {
                            Console.WriteLine(exp);
                            // When opening or recording fails, the output file is removed before
                            // the warning is shown through Invoke on the UI thread.
                            if (File.Exists(filePath))
                            {
                                File.Delete(filePath);
                            }
                            Invoke((MethodInvoker)delegate
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, msgId);
                            });
                        }
                    }
                    break;
                // On export failure the wait dialog is closed and E0032 is shown on the UI thread.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.OutEasyFileFailure:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)(ShowMsgTermApply));
                    break;
                // The wait dialog is opened from a new background thread that hands the work to
                // the UI thread through Invoke. This callback therefore returns at once instead of
                // waiting on the dialog call, and the thread does not keep the process alive.
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ShowWaitDialog:
                    // 待機ダイアログを別スレッドから表示
                    var waitDialogThread = new Thread(new ThreadStart(OpenWaitDialogFromThread));
                    waitDialogThread.IsBackground = true;
                    waitDialogThread.Start();
                    break;
                // Any other number closes the wait dialog, shows a system error and releases the
                // search guard.
                default:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)(ShowMsgSystemError));
                    _nowFiltering = false;
                    break;
            }
        }

        /// <summary>
        /// Wires the date-picker wrapper and clears the input boxes, then picks the target contract
        /// holder. The reporting company from CurrentCondition is used when Map carries an empty
        /// kyosai_keiyaku_code; otherwise the values a caller put into Map are used.
        /// </summary>
        private void InitializeFormControls()
        {
            var customDateTimePicker = new CustomDateTimePicker();
            uiDtLastUpdatedDateOfBook.KeyDown +=
                new KeyEventHandler(customDateTimePicker.KeyDown);
            uiDtLastUpdatedDateOfBook.MouseDown +=
                new MouseEventHandler(customDateTimePicker.MouseDown);
            uiDtLastUpdatedDateOfBook.CloseUp +=
                new EventHandler(customDateTimePicker.CloseUp);
            _customDateTimePicker = customDateTimePicker;

            uiTextWorkerCode.Text = string.Empty;
            uiTextLastName.Text = string.Empty;
            uiTextFirstName.Text = string.Empty;
            uiTextBookCount.Text = string.Empty;
            _customDateTimePicker.SetDate(uiDtLastUpdatedDateOfBook, null);

            // 初期表示の会社情報セクションを構築
            var condition = CurrentCondition.GetInstance();
            _ownKyosaiKeiyakuCode = condition.ReportingCompanyKyosaiKeiyakuCode;   // 作業会社
            _ownBranchCode = condition.ReportingCompanyBranchCode;                 // 作業会社
            _ownKyosaiKeiyakuName = condition.ReportingCompanyKyosaiKeiyakuName;       // 作業会社
            _ownCompanyNameAlias = condition.ReportingCompanyCompanyNameAlias;         // 作業会社
            _ownCorporateNumber = condition.ReportingCompanyCorporateNumber;           // 作業会社
            _ownBranchBusinessCode = condition.ReportingCompanyBranchBusinessCode;     // 作業会社

            // The fallback below applies only when this value equals the empty string. A caller
            // that targets another holder supplies kyosai_keiyaku_code and the five related keys
            // read in the else branch.
            var codeOfParameter = Map.Get("kyosai_keiyaku_code");

            // 共済契約者の指定がない場合は作業会社自体を対象とする
            if (codeOfParameter == "")
            {
                _kyosaiKeiyakuCode       = _ownKyosaiKeiyakuCode;
                _branchCode              = _ownBranchCode;
                _kyosaiKeiyakuName       = _ownKyosaiKeiyakuName;
                _companyNameAlias        = _ownCompanyNameAlias;
                _corporateNumber         = _ownCorporateNumber;
                _branchBusinessCodeOfCompany = _ownBranchBusinessCode;
            }
            else
            {
                // 指定された共済契約者を対象とする
                _kyosaiKeiyakuCode = codeOfParameter;
                _branchCode        = Map.Get("branch_code");
                _kyosaiKeiyakuName = Map.Get("kyosai_keiyaku_name");
                _companyNameAlias  = Map.Get("company_name_alias");
                _corporateNumber   = Map.Get("corporate_number");
                _branchBusinessCodeOfCompany = Map.Get("branch_business_code_OF_COMPANY");
            }

            // 共済契約者名
            var kyosaiKeiyakuCodeText = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(
                _kyosaiKeiyakuCode, _corporateNumber);

            // The header text combines the formatted holder code with the branch, names, corporate
            // number and branch business code of the chosen target, which is not necessarily the
            // reporting company.
            uiTextCompany.Text =
                ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuCodeText, _branchCode,
                    _kyosaiKeiyakuName, _companyNameAlias, _corporateNumber,
                    _branchBusinessCodeOfCompany, true, false);
        }

        /// <summary>
        /// Order matters here. The title and zero count are set first. The controls are then
        /// initialised with _nowFiltering held true, so any search requested meanwhile returns at
        /// once. The guard is released just before the first real search.
        /// </summary>
        private void LoadForm()
        {
            // タイトルバーテキストの構築
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("被共済者情報一覧", true);

            // 件数
            uiLabelRecordCount.Text = "0";

            _nowFiltering = true;
            // 初期化
            InitializeFormControls();
            _nowFiltering = false;

            // 一覧表示
            FilterRecords();
        }
        #endregion

        /// <summary>
        /// 一覧情報をグリッド表示
        /// </summary>
        private void FilterRecords()
        {
            // Returns without searching while _nowFiltering is set. A call made in that window is
            // dropped, not queued.
            if (_nowFiltering)
            {
                return;
            }

            // Search parameters go through the shared Map: the target holder code, the trimmed
            // search text (for example ' 123 ' becomes '123') and HiddenMode 1.
            _viewModel.Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            _viewModel.Map.Put("FilterWord", uiTextWordFilter.Text.Trim());
            // 被共済者作成での表示モード
            _viewModel.Map.Put("HiddenMode", "1");

            // 検索中は次の検索をしない（削除後は削除成功の通知と再検索の通知の両方から呼ばれる）。結果の表示後に外す
            _nowFiltering = true;
            // Results arrive later through CallBackDelegatedEvent, which rebuilds the grid and
            // clears the guard.
            _viewModel.EventFilteringWorkerData();
        }

        /// <summary>
        /// 一覧情報をグリッドに反映
        /// </summary>
        private void ShowDataGrid()
        {
            // Rebuilds the grid from scratch. Clearing the columns means the unbound checkbox,
            // line-number and calendar columns are recreated, and every tick is lost.
            ApplicationCommon.StopAutoSize(uiGridWorkers);

            uiGridWorkers.Columns.Clear();
            // Binds the DataTable the view model left under DataTableObject1, then adds
            // number_of_bookNUM, an int expression column in which an empty number_of_book gives 0
            // and '3' gives 3.
            uiGridWorkers.DataSource = _viewModel.Map.GetObject("DataTableObject1");
            ((DataTable)uiGridWorkers.DataSource)
                .Columns.Add("number_of_bookNUM", typeof(int), ("IIF(number_of_book = '', 0, number_of_book)"));

            // The count shown is the view model's RowCount1 string, not a count taken from the
            // table.
            uiLabelRecordCount.Text = _viewModel.Map.Get("RowCount1");
            SetGridDataFormat(uiGridWorkers);
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkers);
        }
        /// <summary>
        /// Hides every bound column, then shows and sizes the chosen ones, adds the three unbound
        /// columns and sets the headers. Each column name used here must exist in the bound table,
        /// or the statement that uses it throws; the exception is logged and rethrown.
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                gridView.ReadOnly = false;
                int columnCount = gridView.Columns.Count;
                for (int i = 0; i < columnCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 被共済者番号の表示用
                gridView.Columns["KyosaiWorkerCodeDisplay"].MinimumWidth = 100;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The worker-number display column and the two timestamp columns are read-only.
                // DoubleClickGridCell relies on that flag to open the worker form instead of
                // starting an edit.
                gridView.Columns["KyosaiWorkerCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Visible = true;
                // This DisplayIndex of 0 shifts later, when the checkbox and line-number columns
                // take positions 0 and 1.
                gridView.Columns["KyosaiWorkerCodeDisplay"].DisplayIndex = 0;

                gridView.Columns["last_name"].MinimumWidth = 100;
                gridView.Columns["last_name"].Width = 150;
                gridView.Columns["last_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["last_name"].ReadOnly = false;
                gridView.Columns["last_name"].Visible = true;

                gridView.Columns["first_name"].MinimumWidth = 100;
                gridView.Columns["first_name"].Width = 150;
                gridView.Columns["first_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["first_name"].ReadOnly = false;
                gridView.Columns["first_name"].Visible = true;

                gridView.Columns["number_of_book"].MinimumWidth = 50;
                gridView.Columns["number_of_book"].Width = 100;
                gridView.Columns["number_of_book"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["number_of_book"].ReadOnly = false;
                gridView.Columns["number_of_book"].Visible = true;

                gridView.Columns["remarks"].MinimumWidth = 100;
                gridView.Columns["remarks"].Width = 250;
                gridView.Columns["remarks"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["remarks"].ReadOnly = false;
                gridView.Columns["remarks"].Visible = true;

                gridView.Columns["additional_text_01"].MinimumWidth = 100;
                gridView.Columns["additional_text_01"].Width = 250;
                gridView.Columns["additional_text_01"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["additional_text_01"].ReadOnly = false;
                gridView.Columns["additional_text_01"].Visible = true;

                gridView.Columns["additional_text_02"].MinimumWidth = 100;
                gridView.Columns["additional_text_02"].Width = 250;
                gridView.Columns["additional_text_02"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["additional_text_02"].ReadOnly = false;
                gridView.Columns["additional_text_02"].Visible = true;

                gridView.Columns["additional_text_03"].MinimumWidth = 100;
                gridView.Columns["additional_text_03"].Width = 250;
                gridView.Columns["additional_text_03"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["additional_text_03"].ReadOnly = false;
                gridView.Columns["additional_text_03"].Visible = true;

                gridView.Columns["registered_at"].MinimumWidth = 100;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;

                gridView.Columns["updated_at"].MinimumWidth = 220;
                gridView.Columns["updated_at"].Width = 220;
                gridView.Columns["updated_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["updated_at"].ReadOnly = true;
                gridView.Columns["updated_at"].Visible = true;

                // Unbound checkbox column. It is appended at the end of the collection, so its
                // index is Count minus one, taken right after adding.
                var chk = new DataGridViewCheckBoxColumn();
                gridView.Columns.Add(chk);
                _checkBoxColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;
                gridView.Columns[_checkBoxColumnIndex].ReadOnly = false;

                var lineNumber = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(lineNumber);
                int lineNumberIndex = gridView.Columns.Count - 1;
                gridView.Columns[lineNumberIndex].HeaderText = "行番号";
                gridView.Columns[lineNumberIndex].MinimumWidth = 80;
                gridView.Columns[lineNumberIndex].Width = 80;
                gridView.Columns[lineNumberIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[lineNumberIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[lineNumberIndex].DisplayIndex = 1;
                gridView.Columns[lineNumberIndex].ReadOnly = true;


                // Date column bound to last_updated_date_of_book through DataPropertyName. It is
                // shown in place of the hidden bound text column of that name, and header clicks
                // sort it automatically.
                var calendarCell = new CalendarColumn();
                gridView.Columns.Add(calendarCell);
                _calendarColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_calendarColumnIndex].HeaderText = "交付年月日";
                gridView.Columns[_calendarColumnIndex].MinimumWidth = 100;
                gridView.Columns[_calendarColumnIndex].Width = 160;
                gridView.Columns[_calendarColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_calendarColumnIndex].DefaultCellStyle.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_calendarColumnIndex].DisplayIndex = 7;
                gridView.Columns[_calendarColumnIndex].ReadOnly = false;
                gridView.Columns[_calendarColumnIndex].DataPropertyName = "last_updated_date_of_book";
                gridView.Columns[_calendarColumnIndex].SortMode = DataGridViewColumnSortMode.Automatic;


                // Headers are also set on columns that stay hidden, such as kyosai_worker_code,
                // last_updated_date_of_book and record_status.
                gridView.Columns["kyosai_worker_code"].HeaderText = "被共済者番号";
                gridView.Columns["kyosai_worker_code"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["last_name"].HeaderText = "セイ";
                gridView.Columns["last_name"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["first_name"].HeaderText = "メイ";
                gridView.Columns["first_name"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["number_of_book"].HeaderText = "冊目";
                gridView.Columns["number_of_book"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["last_updated_date_of_book"].HeaderText = "交付年月日";
                gridView.Columns["last_updated_date_of_book"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["remarks"].HeaderText = "備考";
                gridView.Columns["remarks"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["additional_text_01"].HeaderText = "自由欄１";
                gridView.Columns["additional_text_01"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["additional_text_02"].HeaderText = "自由欄２";
                gridView.Columns["additional_text_02"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["additional_text_03"].HeaderText = "自由欄３";
                gridView.Columns["additional_text_03"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["record_status"].HeaderText = "表示区分";
                gridView.Columns["record_status"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["updated_at"].HeaderText = "更新日時";
                gridView.Columns["updated_at"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderText = "被共済者番号";
                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.Style.Alignment =
                    DataGridViewContentAlignment.MiddleCenter;

                // グリッドビューの設定
                WorkerGridViewSetting(gridView);
            }
            catch (Exception e)
            {
                // The failure is logged with its message and stack trace, then rethrown to the
                // caller.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }

        }

        /// <summary>
        /// Parameter and result map shared with the view model. The values read in
        /// InitializeFormControls must be put in by whoever creates the form before it loads. The
        /// view model reads inputs here and writes results such as DataTableObject1.
        /// </summary>
        public Define.HashMap Map { get; }

        /// <summary>
        /// グリッドビューの設定
        /// </summary>
        /// <param name="gridView"></param>
        private void WorkerGridViewSetting(DataGridView gridView)
        {
            // Single-row selection matters to DoubleClickGridCell, which takes its column from the
            // selected cell, and the add-row line is turned off so that only data rows appear.
            try
            {
                // 行の設定と交互の背景色
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                // Alternate rows are tinted. After this, the column at collection index 2 is
                // frozen, which in a DataGridView also freezes every column displayed to its left.
                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
                // freeze column
                gridView.Columns[2].Frozen = true;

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
        /// ガイドラベルの表示を切り替える
        /// </summary>
        private void SwitchGuideLabel()
        {
            // Each call flips the flag, so the button caption and the guide labels switch between
            // shown and hidden together.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
            uiLabelGuide10.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag;
            uiLabelGuide12.Visible = _guideFlag;
        }

        /// <summary>
        /// 被共済者情報フォームを起動する
        /// </summary>
        private void ExecuteWorkerForm(string workerCode = "")
        {
            // The child form gets its own condition map holding the worker code and the current
            // target holder. The manual-input button passes an empty code, and a read-only grid
            // cell passes that row's code.
            var hashMapForCondition = new Define.HashMap();
            // 遷移先フォームで使用するプロパティを設定
            hashMapForCondition.Put("kyosai_worker_code", workerCode);
            hashMapForCondition.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            hashMapForCondition.Put("branch_code", _branchCode);
            hashMapForCondition.Put("kyosai_keiyaku_name", _kyosaiKeiyakuName);
            hashMapForCondition.Put("company_name_alias", _companyNameAlias);
            hashMapForCondition.Put("corporate_number", _corporateNumber);
            hashMapForCondition.Put("branch_business_code_OF_COMPANY", _branchBusinessCodeOfCompany);

            var nextForm = new WorkerForm();
            nextForm.Map.Put("HashMapForCondition", hashMapForCondition);
            // The child opens at this form's position. ShowDialog blocks until it closes.
            nextForm.Location = Location;
            nextForm.ShowDialog();

            // 更新があったので再検索
            if (string.IsNullOrEmpty(hashMapForCondition.Get("IsUpdateRecord")) == false)
            {
                // The child signals a change by putting a non-empty IsUpdateRecord into the same
                // map object; only then is the list searched again.
                FilterRecords();
            }
        }
        /// <summary>
        /// QRコードから被共済者を追加する
        /// </summary>
        private void AddWorkerByQrCode()
        {
            //Validate
            // 空白のチェック
            var qrCode = uiTextQrCode.Text.Trim();
            // Blank or whitespace-only input is rejected and focus returns to the QR box before
            // anything reaches the view model.
            if (string.IsNullOrEmpty(qrCode) || qrCode.Length == 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0105");//QRコード情報を入力してください。
                uiTextQrCode.Focus();
                return;
            }

            // The trimmed QR text is handed over through the Map for CheckExistsWorker and
            // AddQrCodeData to read.
            Map.Put("QRCODE_TEXT", qrCode);

            string confirmMessage = "";
            // CheckExistsWorker returns a message type. Two of the values choose a confirmation;
            // any other value leaves confirmMessage empty, and registration goes ahead without
            // asking.
            switch (_viewModel.CheckExistsWorker())
            {
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ConfirmMessageFindTarget:
                    confirmMessage = "C0006";
                    break;
                case (int)ViewModel.BaseViewModel.DelegeteMessageType.ConfirmMessageDuplicat:
                    confirmMessage = "C0049";
                    break;
            }

            // Confirm
            if (!confirmMessage.Equals(string.Empty) &&
                ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, confirmMessage)
                != DialogResult.Yes)
            {
                return;
            }

            // DB登録処理（姓名を取得）
            string lastName;
            string firstName;
            // A false result stops here without a message from this form. On success, the parsed
            // last and first names come back and are used for the history entry.
            bool added = _viewModel.AddQrCodeData(out lastName, out firstName);
            if (!added)
            {
                return;
            }

            //Clear
            ClearInput();
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003"); //登録・修正・削除が正常に終了しました。
            uiTextQrCode.Text = "";
            // 履歴　ワーカー
            _viewModel.AddActionHistorySaveNewWorker(lastName + firstName, null);

            FilterRecords();
        }
        /// <summary>
        /// 被共済者を直接登録する
        /// </summary>
        private void AddWorkerDirect()
        {
            //Validate
            SetValuesToViewModel();
            // SetValuesToViewModel has just copied the input boxes into Map.
            // ValidateInputData(false) returns a message ID, or an empty string when the input
            // passes.
            var errorMsg = _viewModel.ValidateInputData(false);
            if (errorMsg != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(errorMsg);
                return;
            }

            // Confirm
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0006") != DialogResult.Yes)
            {
                return;
            }

            //Register
            if (!_viewModel.AddWorkerDirect())
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                return;
            }
            // The full name is read before ClearInput empties the boxes; reading it afterwards
            // would record an empty name in the history.
            var fullName = uiTextLastName.Text.Trim() + uiTextFirstName.Text.Trim();
            //Clear
            ClearInput();
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003"); //登録・修正・削除が正常に終了しました。
            // 履歴　ワーカー
            _viewModel.AddActionHistorySaveNewWorker(fullName, null);

            FilterRecords();
        }

        /// <summary>
        /// Saves the row that ValidateRow has already validated and put into Map. After success it
        /// either closes the form, when the row was left by moving to the close button, or searches
        /// again.
        /// </summary>
        private void UpdateWorker(string fullName)
        {
            //Register
            if (!_viewModel.UpdateWorker())
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                return;
            }

            //Clear
            ClearInput();
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003"); //登録・修正・削除が正常に終了しました。
            // 履歴　ワーカー
            _viewModel.AddActionHistorySaveWorker(fullName, null);
            // _control holds the text of the control that was active when RowValidating ran. If it
            // equals the close button's caption, the user was leaving the row for that button.
            if (_control == uiButtonClose.Text)
            {
                CloseForm();
                return;
            }

            FilterRecords();
        }

        /// <summary>
        /// Copies the edited row into Map under the same keys SetValuesToViewModel uses. Values are
        /// trimmed, line feeds are stripped from the book count and free-text fields, and fixed
        /// values are set for the fields the grid does not show.
        /// </summary>
        private void ValidateRow(object sender, DataGridViewCellCancelEventArgs e)
        {

            var grid = (DataGridView)sender;
            var cells = grid.Rows[e.RowIndex].Cells;

            // 更新のバリデーション
            Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            Map.Put("kyosai_worker_code", cells["kyosai_worker_code"].Value.ToString().Trim());
            Map.Put("corporate_number", _corporateNumber);
            Map.Put("last_name", cells["last_name"].Value.ToString().Trim());
            Map.Put("first_name", cells["first_name"].Value.ToString().Trim());
            Map.Put("stamp_type", "");
            // The date text is reformatted by Util.FormatDateTimeStringChanger with false, the
            // same call the registration path makes.
            Map.Put("last_updated_date_of_book",
                Util.FormatDateTimeStringChanger(cells["last_updated_date_of_book"].Value.ToString().Trim(), false));
            Map.Put("number_of_book", ApplicationCommon.RemoveLF(cells["number_of_book"].Value.ToString().Trim()));
            Map.Put("technician_id", "");
            Map.Put("remarks", ApplicationCommon.RemoveLF(cells["remarks"].Value.ToString().Trim()));
            Map.Put("additional_text_01", ApplicationCommon.RemoveLF(cells["additional_text_01"].Value.ToString().Trim()));
            Map.Put("additional_text_02", ApplicationCommon.RemoveLF(cells["additional_text_02"].Value.ToString().Trim()));
            Map.Put("additional_text_03", ApplicationCommon.RemoveLF(cells["additional_text_03"].Value.ToString().Trim()));
            Map.Put("group_01", "");
            Map.Put("group_02", "");
            Map.Put("record_status", "Y");
            Map.Put("imported_at", "");
            // ValidateInputData(true) is the update variant. A non-empty result is a message ID,
            // which is shown, and e.Cancel keeps focus on the invalid row.
            var errorMsg = _viewModel.ValidateInputData(true);
            if (errorMsg != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(errorMsg);
                e.Cancel = true;
                return;
            }

            // Confirm
            var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
            // Yes falls through to the save. Cancel keeps the row in edit with its changes. No
            // also keeps focus but rolls the edit back with CancelEdit and clears both validation
            // flags.
            switch (dialogResult)
            {
                case DialogResult.Cancel:
                    e.Cancel = true;
                    return;
                case DialogResult.No:
                    e.Cancel = true;
                    _validatingCheckbox = false;
                    _validatingNotCheckbox = false;
                    grid.CancelEdit();
                    return;
            }

            // Commits the pending cell edit before the save.
            grid.EndEdit();

            // Name for the history entry, built from the row's trimmed last and first names.
            var fullName = cells["last_name"].Value.ToString().Trim() + cells["first_name"].Value.ToString().Trim();
            UpdateWorker(fullName);
        }

        /// <summary>
        /// Empties every registration input, including the QR box and the date picker.
        /// </summary>
        private void ClearInput()
        {
            uiTextWorkerCode.Text = string.Empty;
            uiTextLastName.Text = string.Empty;
            uiTextFirstName.Text = string.Empty;
            uiTextBookCount.Text = string.Empty;
            _customDateTimePicker.SetDate(uiDtLastUpdatedDateOfBook, null);
            uiTextQrCode.Text = string.Empty;
        }

        /// <summary>
        /// チェックされた被共済者を削除
        /// </summary>
        private void DeleteSelectedWorkers()
        {
            // 選択した一覧インデックスを格納
            List<int> target = new List<int>();
            // Collects the grid row indexes whose checkbox holds true; unticked cells hold null or
            // false and are skipped. For example, ticks on rows 0 and 3 give the list [0, 3].
            var iRows = uiGridWorkers.RowCount;
            for (int iRow = 0; iRow < iRows; iRow++)
            {
                if (uiGridWorkers[_checkBoxColumnIndex, iRow].Value != null &&
                    (bool)uiGridWorkers[_checkBoxColumnIndex, iRow].Value == true)
                {
                    target.Add(iRow);
                }
            }
            // The index list goes through Map as SELECTED_LIST. The view model then drives the
            // confirmation and result messages through the delete-related callback cases.
            _viewModel.Map.Put("SELECTED_LIST", target);

            // 選択した被共済者を削除
            _viewModel.DeleteSelectedWorkers();
        }

        private void DoubleClickGridCell(object sender, DataGridViewCellEventArgs e)
        {
            // ヘッダクリック無反応
            if (e.RowIndex < 0)
            {
                return;
            }

            // MultiSelect is off, so the loop ends with the column of the single selected cell.
            int columnIndex = -1;
            foreach (DataGridViewCell cell in uiGridWorkers.SelectedCells)
            {
                columnIndex = cell.ColumnIndex;
            }

            // Double clicks on the checkbox column do nothing.
            if (columnIndex != _checkBoxColumnIndex)
            {
                // 読み取り専用のセルを押下した時は被共済者画面に表示
                if (uiGridWorkers.Columns[columnIndex].ReadOnly)
                {
                    // A read-only cell opens the worker form for the value in the row's first
                    // cell. An editable cell enters edit mode with its text selected.
                    var workerCode = uiGridWorkers.Rows[e.RowIndex].Cells[0].Value.ToString();
                    ExecuteWorkerForm(workerCode);
                }
                else
                {
                    // 編集可能なセルを押した時
                    uiGridWorkers.BeginEdit(true);
                }
            }
        }

        /// <summary>
        /// _canCloseForm must be set before FormHandling is asked to close the top form. That close
        /// raises FormClosing here again, which would otherwise cancel it and call back into
        /// CloseForm.
        /// </summary>
        private void CloseForm()
        {
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 左右にサイズ変更可
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="baseWidth"></param>
        /// <param name="baseHeight"></param>
        private void ResizeWindow(DataGridView gridView, int baseWidth, int baseHeight)
        {
            // Grows the grid by how far the form exceeds 1280 by 700, but never below the base
            // size. A 1400 by 800 form gives 1320 by 516; a 1200 by 650 form gives 1120 by 366,
            // which is clamped to 1200 by 416.
            int minWidth = baseWidth;
            int minHeight = baseHeight;

            Size sizeForm;
            Size sizeData;

            sizeForm = Size;
            sizeData = gridView.Size;

            sizeData.Width = minWidth + (sizeForm.Width - 1280);
            sizeData.Height = minHeight + (sizeForm.Height - 700);

            if (sizeData.Width <= minWidth)
            {
                sizeData.Width = minWidth;
            }
            if (sizeData.Height <= minHeight)
            {
                sizeData.Height = minHeight;
            }

            gridView.Size = sizeData;
        }

        /// <summary>
        /// ViewのプロパティからViewModelのプロパティへ代入
        /// </summary>
        private void SetValuesToViewModel()
        {
            // 被共済者登録/編集画面のプロパティ
            // 共済契約者コード
            Map.Put("kyosai_keiyaku_code", _kyosaiKeiyakuCode);
            // 被共済者番号
            Map.Put("kyosai_worker_code", uiTextWorkerCode.Text.Trim());
            // 法人番号
            Map.Put("corporate_number", _corporateNumber);
            // 姓
            Map.Put("last_name", uiTextLastName.Text.Trim());
            // 名
            Map.Put("first_name", uiTextFirstName.Text.Trim());
            // 判子種類
            Map.Put("stamp_type", "");
            // 最終更新日
            Map.Put("last_updated_date_of_book", 
                Util.FormatDateTimeStringChanger(ApplicationCommon.DateTime2String(
                    _customDateTimePicker.GetDate(uiDtLastUpdatedDateOfBook)), false));
            // 冊数
            Map.Put("number_of_book", uiTextBookCount.Text.Trim());
            // 作業者ID
            Map.Put("technician_id", "");
            // 備考
            Map.Put("remarks", "");
            // 追加欄
            Map.Put("additional_text_01", "");
            // The three free-text fields are sent empty on registration, while ValidateRow takes
            // them from the grid.
            Map.Put("additional_text_02", "");
            Map.Put("additional_text_03", "");
            // グループ
            Map.Put("group_01", "");
            Map.Put("group_02", "");
            // 表示区分
            Map.Put("record_status", "Y");
            // 取込日時
            Map.Put("imported_at", "");
        }

        private void OpenCalenderAndSetDateToCalender(TextBox textBox, MonthCalendar calender)
        {
            DateTime date;
            // The calendar preselects the typed date only when the box is non-empty and its text
            // parses; otherwise it keeps its previous selection. It is shown either way.
            if (textBox.Text != "" && DateTime.TryParse(textBox.Text.Trim(), out date))
            {
                calender.SelectionStart = date;
                calender.SelectionEnd = date;
            }
            calender.Visible = true;
        }

        private void HideCalender()
        {
            uiCalendar.Visible = false;
        }

        /// <summary>
        /// PDF・EXCEL作成
        /// </summary>
        /// <param name="generateType"></param>
        private void GenerateFile(int generateType)
        {
            // ViewToViewModel prepares the rows and returns a message ID. W0219 stops the export.
            // I0030 is shown as information and the export goes on. W0249 stops the export. An
            // empty ID exports without a message.
            var id = ViewToViewModel(generateType);

            if (id == "W0219")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(id);
                return;
            }
            if (id == "I0030")
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, id);
            }
            else if (id == "W0249")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(id);
                return;
            }

            // The export runs in the view model, and its result comes back through the
            // OutEasyFileSuccess or OutEasyFileFailure callback.
            _viewModel.EventGenerateFile();
        }


        /// <summary>
        ///チェックされた明細のみ出力する
        /// </summary>
        /// <returns></returns>
        private string ViewToViewModel(int generateType)
        {
            var msgId = "";
            // Copies the grid's DefaultView, so the copy holds the currently filtered rows in the
            // displayed sort order, and row i of the copy lines up with grid row i.
            var dataTableCheckedRecords = ((DataTable)uiGridWorkers.DataSource).DefaultView.ToTable();

            // なにもない
            if (dataTableCheckedRecords.Rows.Count == 0)
            {
                msgId = "W0219"; // 出力対象が見つからないため、出力できません。
                return msgId;
            }

            // チェックを確認
            for (int i = dataTableCheckedRecords.Rows.Count - 1; i >= 0; i--)
            {
                // 不要な行を削除
                if (uiGridWorkers[_checkBoxColumnIndex, i].Value != null &&
                    (uiGridWorkers[_checkBoxColumnIndex, i].Value).Equals(false))
                {
                    // Walks from the last row down, removing rows whose checkbox is false or null,
                    // so removals never shift the indexes still to visit. AcceptChanges then
                    // finalises the deletions.
                    dataTableCheckedRecords.Rows[i].Delete();
                }
                else if (uiGridWorkers[_checkBoxColumnIndex, i].Value == null)
                {
                    dataTableCheckedRecords.Rows[i].Delete();
                }
            }
            dataTableCheckedRecords.AcceptChanges();

            // チェックありモード
            if (dataTableCheckedRecords.Rows.Count > 0)
            {
                msgId = "I0030"; // 出力データは現在表示中のチェックしたデータ %d 件が対象となります。

                // テーブルをマップに挿入
                _viewModel.Map.Put("ComboCheckedRecords", dataTableCheckedRecords);
            }
            // チェックなし、件数判定
            else
            {
                // 件数が20000件以上は出力できない旨のメッセージを出す。
                if (((DataTable)uiGridWorkers.DataSource).Rows.Count > RecordLimitOfExport)
                {
                    msgId = "W0249"; //未チェック時に20000件以上を出力できませんので、チェックして出力下さい。
                }
                // テーブルをマップに挿入
                _viewModel.Map.Put("ComboCheckedRecords", (DataTable)uiGridWorkers.DataSource);
            }
            // The export type reaches the view model on both paths. For example, 3 rows with 1
            // ticked give I0030 and a one-row table, while 3 rows with none ticked give an empty
            // ID and the whole bound table.
            _viewModel.GenerateType = generateType;
            return msgId;
        }
        #region デリゲート

        /// <summary>
        /// Runs on the background thread started in CallBackDelegatedEvent. Invoke blocks that
        /// thread until OpenWaitDialog returns on the UI thread.
        /// </summary>
        private void OpenWaitDialogFromThread()
        {
            Invoke((MethodInvoker)(OpenWaitDialog));
        }

        private void OpenWaitDialog()
        {
            CommonTools.OpenWaitDialog(this, "被共済者情報を検索しています...");
        }

        private void ShowMsgTargetDataDoesNot()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(
                this,
                "W0025"
            );
        }

        /// <summary>
        /// Called through Invoke after an export to renumber the line-number column.
        /// </summary>
        private void RefreshLineNumbers()
        {
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkers);
        }

        private void ShowMsgTermApply()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0032");
        }

        private void ShowMsgSystemError()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }
        #endregion
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;
        private Label label111;
        private Label uiLabelQrCode;
        private TextBox uiTextQrCode;
        private Button uiButtonManualInput;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private Label label25;
        private Label uiLabelCompany;
        private TextBox uiTextCompany;
        private DataGridView uiGridWorkers;
        private Label uiLabelGuide01;
        private Button uiButtonAddWithQrCode;
        private Label uiLabelGuide02;
        private Button uiButtonDelete;
        private Label uiLabelGuide03;
        private Label uiLabelGuide04;
        private Label uiLabelGuide06;
        private Label uiLabelGuide07;
        private Label uiLabelGuide05;
        private Label uiLabelRecordCount;
        private Button uiButtonFilter;
        private TextBox uiTextWordFilter;
        private Label label1;
        private Label uiLabelGuide08;
        private Label uiLabelGuide09;
        private Button uiButtonManual;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Button uiButtonRegistration;
        private TextBox uiTextWorkerCode;
        private TextBox uiTextLastName;
        private DateTimePicker uiDtLastUpdatedDateOfBook;
        private TextBox uiTextBookCount;
        private TextBox uiTextFirstName;
        private Label uiLabelGuide10;
        private Label uiLabelGuide11;
        private Panel uiPanel;
        private Button uiButtonGenerateEXCEL;
        private Button uiButtonGeneratePDF;
        private Label uiLabelFileCreate;
        private Label uiLabelGuide12;
        /// <summary>
        /// Popup date picker for the search box. Clicking uiPictCalendar opens it. Picking a date,
        /// clicking the form, double-clicking in the grid or moving focus into most other controls
        /// closes it.
        /// </summary>
        private MonthCalendar uiCalendar;
        private PictureBox uiPictCalendar;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, places them for a 1264 by 662 client area and attaches the event
        /// handlers defined above, including the Enter handlers that hide the calendar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkerListForm));
            this.label111 = new System.Windows.Forms.Label();
            this.uiLabelQrCode = new System.Windows.Forms.Label();
            this.uiTextQrCode = new System.Windows.Forms.TextBox();
            this.uiButtonManualInput = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelCompany = new System.Windows.Forms.Label();
            this.uiTextCompany = new System.Windows.Forms.TextBox();
            this.uiGridWorkers = new System.Windows.Forms.DataGridView();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiButtonAddWithQrCode = new System.Windows.Forms.Button();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiButtonDelete = new System.Windows.Forms.Button();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiLabelGuide07 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelRecordCount = new System.Windows.Forms.Label();
            this.uiButtonFilter = new System.Windows.Forms.Button();
            this.uiTextWordFilter = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiLabelGuide08 = new System.Windows.Forms.Label();
            this.uiLabelGuide09 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.uiButtonRegistration = new System.Windows.Forms.Button();
            this.uiTextWorkerCode = new System.Windows.Forms.TextBox();
            this.uiTextLastName = new System.Windows.Forms.TextBox();
            this.uiDtLastUpdatedDateOfBook = new System.Windows.Forms.DateTimePicker();
            this.uiTextBookCount = new System.Windows.Forms.TextBox();
            this.uiTextFirstName = new System.Windows.Forms.TextBox();
            this.uiLabelGuide10 = new System.Windows.Forms.Label();
            this.uiLabelGuide11 = new System.Windows.Forms.Label();
            this.uiPanel = new System.Windows.Forms.Panel();
            this.uiButtonGenerateEXCEL = new System.Windows.Forms.Button();
            this.uiButtonGeneratePDF = new System.Windows.Forms.Button();
            this.uiLabelFileCreate = new System.Windows.Forms.Label();
            this.uiLabelGuide12 = new System.Windows.Forms.Label();
            this.uiCalendar = new System.Windows.Forms.MonthCalendar();
            this.uiPictCalendar = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkers)).BeginInit();
            this.uiPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictCalendar)).BeginInit();
            this.SuspendLayout();
            // 
            // label111
            // 
            this.label111.AutoSize = true;
            this.label111.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label111.Location = new System.Drawing.Point(541, 169);
            this.label111.Name = "label111";
            this.label111.Size = new System.Drawing.Size(94, 21);
            this.label111.TabIndex = 153;
            this.label111.Text = "表示区分";
            this.label111.Visible = false;
            // 
            // uiLabelQrCode
            // 
            this.uiLabelQrCode.AutoSize = true;
            this.uiLabelQrCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelQrCode.Location = new System.Drawing.Point(10, 131);
            this.uiLabelQrCode.Name = "uiLabelQrCode";
            this.uiLabelQrCode.Size = new System.Drawing.Size(85, 21);
            this.uiLabelQrCode.TabIndex = 149;
            this.uiLabelQrCode.Text = "QRコード";
            // 
            // uiTextQrCode
            // 
            this.uiTextQrCode.BackColor = System.Drawing.Color.White;
            this.uiTextQrCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextQrCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextQrCode.Location = new System.Drawing.Point(111, 127);
            this.uiTextQrCode.Name = "uiTextQrCode";
            this.uiTextQrCode.Size = new System.Drawing.Size(999, 28);
            this.uiTextQrCode.TabIndex = 8;
            this.uiTextQrCode.Enter += new System.EventHandler(this.UiTextQrCode_Enter);
            // 
            // uiButtonManualInput
            // 
            this.uiButtonManualInput.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManualInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManualInput.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManualInput.ForeColor = System.Drawing.Color.Black;
            this.uiButtonManualInput.Location = new System.Drawing.Point(964, 164);
            this.uiButtonManualInput.Name = "uiButtonManualInput";
            this.uiButtonManualInput.Size = new System.Drawing.Size(120, 30);
            this.uiButtonManualInput.TabIndex = 14;
            this.uiButtonManualInput.Text = "個別登録";
            this.uiButtonManualInput.UseVisualStyleBackColor = false;
            this.uiButtonManualInput.Click += new System.EventHandler(this.UiButtonManualInput_Click);
            this.uiButtonManualInput.Enter += new System.EventHandler(this.UiButtonManualInput_Enter);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonClose.ForeColor = System.Drawing.Color.Black;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            this.uiButtonClose.Enter += new System.EventHandler(this.UiButtonClose_Enter);
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 187;
            this.uiLabelTitle.Text = "被共済者一覧";
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 210;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelCompany
            // 
            this.uiLabelCompany.AutoSize = true;
            this.uiLabelCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany.Location = new System.Drawing.Point(10, 62);
            this.uiLabelCompany.Name = "uiLabelCompany";
            this.uiLabelCompany.Size = new System.Drawing.Size(136, 21);
            this.uiLabelCompany.TabIndex = 346;
            this.uiLabelCompany.Text = "共済契約者名";
            // 
            // uiTextCompany
            // 
            this.uiTextCompany.BackColor = System.Drawing.Color.White;
            this.uiTextCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextCompany.Location = new System.Drawing.Point(158, 62);
            this.uiTextCompany.Name = "uiTextCompany";
            this.uiTextCompany.ReadOnly = true;
            this.uiTextCompany.Size = new System.Drawing.Size(952, 21);
            this.uiTextCompany.TabIndex = 2;
            this.uiTextCompany.TabStop = false;
            this.uiTextCompany.Text = "1234567 000 サンプル建設本社";
            // 
            // uiGridWorkers
            // 
            this.uiGridWorkers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uiGridWorkers.ColumnHeadersHeight = 28;
            this.uiGridWorkers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.uiGridWorkers.Location = new System.Drawing.Point(32, 206);
            this.uiGridWorkers.Name = "uiGridWorkers";
            this.uiGridWorkers.RowTemplate.Height = 28;
            this.uiGridWorkers.Size = new System.Drawing.Size(1210, 416);
            this.uiGridWorkers.TabIndex = 16;
            this.uiGridWorkers.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.UiGridWorkers_CellDoubleClick);
            this.uiGridWorkers.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.UiGridWorkers_CellValidating);
            this.uiGridWorkers.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.UiGridWorkers_EditingControlShowing);
            this.uiGridWorkers.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.UiGridWorkers_RowValidating);
            this.uiGridWorkers.Sorted += new System.EventHandler(this.UiGridWorkers_Sorted);
            this.uiGridWorkers.Enter += new System.EventHandler(this.UiGridWorkers_Enter);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(794, 120);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(312, 40);
            this.uiLabelGuide01.TabIndex = 358;
            this.uiLabelGuide01.Text = "QRコードから読み取った文字列を入力して、\r\n被共済者を追加します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiButtonAddWithQrCode
            // 
            this.uiButtonAddWithQrCode.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.uiButtonAddWithQrCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonAddWithQrCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonAddWithQrCode.ForeColor = System.Drawing.Color.Black;
            this.uiButtonAddWithQrCode.Location = new System.Drawing.Point(1112, 126);
            this.uiButtonAddWithQrCode.Name = "uiButtonAddWithQrCode";
            this.uiButtonAddWithQrCode.Size = new System.Drawing.Size(120, 30);
            this.uiButtonAddWithQrCode.TabIndex = 9;
            this.uiButtonAddWithQrCode.Text = "登録";
            this.uiButtonAddWithQrCode.UseVisualStyleBackColor = false;
            this.uiButtonAddWithQrCode.Click += new System.EventHandler(this.UiButtonAddWithQrCode_Click);
            this.uiButtonAddWithQrCode.Enter += new System.EventHandler(this.UiButtonAddWithQrCode_Enter);
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(869, 198);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(216, 40);
            this.uiLabelGuide02.TabIndex = 360;
            this.uiLabelGuide02.Text = "「被共済者情報登録・編集」\r\n画面を表示します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiButtonDelete
            // 
            this.uiButtonDelete.BackColor = System.Drawing.Color.Crimson;
            this.uiButtonDelete.FlatAppearance.BorderSize = 0;
            this.uiButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonDelete.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonDelete.ForeColor = System.Drawing.Color.White;
            this.uiButtonDelete.Location = new System.Drawing.Point(1112, 164);
            this.uiButtonDelete.Name = "uiButtonDelete";
            this.uiButtonDelete.Size = new System.Drawing.Size(120, 30);
            this.uiButtonDelete.TabIndex = 15;
            this.uiButtonDelete.Text = "削除";
            this.uiButtonDelete.UseVisualStyleBackColor = false;
            this.uiButtonDelete.Click += new System.EventHandler(this.UiButtonDelete_Click);
            this.uiButtonDelete.Enter += new System.EventHandler(this.UiButtonDelete_Enter);
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(1089, 197);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(160, 40);
            this.uiLabelGuide03.TabIndex = 362;
            this.uiLabelGuide03.Text = "チェックした被共済者を削除します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(657, 198);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(208, 40);
            this.uiLabelGuide04.TabIndex = 363;
            this.uiLabelGuide04.Text = "表示区分を選択することで、\r\n一覧表示が切り替わります。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(63, 269);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(304, 40);
            this.uiLabelGuide06.TabIndex = 364;
            this.uiLabelGuide06.Text = "被共済者番号セルをダブルクリックすると\r\n「被共済者登録・編集」画面を表示します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiLabelGuide07
            // 
            this.uiLabelGuide07.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide07.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide07.Location = new System.Drawing.Point(178, 590);
            this.uiLabelGuide07.Name = "uiLabelGuide07";
            this.uiLabelGuide07.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide07.Size = new System.Drawing.Size(208, 20);
            this.uiLabelGuide07.TabIndex = 365;
            this.uiLabelGuide07.Text = "左右にスクロールできます。";
            this.uiLabelGuide07.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide07.Visible = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(282, 210);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(240, 40);
            this.uiLabelGuide05.TabIndex = 367;
            this.uiLabelGuide05.Text = "列名をクリックすると昇順・降順で並び替えます。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelRecordCount
            // 
            this.uiLabelRecordCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelRecordCount.Location = new System.Drawing.Point(395, 169);
            this.uiLabelRecordCount.Name = "uiLabelRecordCount";
            this.uiLabelRecordCount.Size = new System.Drawing.Size(84, 21);
            this.uiLabelRecordCount.TabIndex = 23;
            this.uiLabelRecordCount.Text = "999,999";
            this.uiLabelRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiButtonFilter
            // 
            this.uiButtonFilter.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButtonFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonFilter.ForeColor = System.Drawing.Color.Black;
            this.uiButtonFilter.Location = new System.Drawing.Point(314, 164);
            this.uiButtonFilter.Name = "uiButtonFilter";
            this.uiButtonFilter.Size = new System.Drawing.Size(80, 30);
            this.uiButtonFilter.TabIndex = 12;
            this.uiButtonFilter.Text = "検索";
            this.uiButtonFilter.UseVisualStyleBackColor = false;
            this.uiButtonFilter.Click += new System.EventHandler(this.UiButtonFilter_Click);
            // 
            // uiTextWordFilter
            // 
            this.uiTextWordFilter.BackColor = System.Drawing.Color.White;
            this.uiTextWordFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextWordFilter.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWordFilter.ForeColor = System.Drawing.Color.Black;
            this.uiTextWordFilter.Location = new System.Drawing.Point(13, 165);
            this.uiTextWordFilter.Name = "uiTextWordFilter";
            this.uiTextWordFilter.Size = new System.Drawing.Size(269, 28);
            this.uiTextWordFilter.TabIndex = 10;
            this.uiTextWordFilter.Enter += new System.EventHandler(this.UiTextWordFilter_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(472, 169);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 371;
            this.label1.Text = "名";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uiLabelGuide08
            // 
            this.uiLabelGuide08.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide08.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide08.Location = new System.Drawing.Point(87, 146);
            this.uiLabelGuide08.Name = "uiLabelGuide08";
            this.uiLabelGuide08.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide08.Size = new System.Drawing.Size(302, 57);
            this.uiLabelGuide08.TabIndex = 11;
            this.uiLabelGuide08.Text = "入力した文字列で被共済者を検索します。\r\nただし年月日(例:2020/01/31)を入力\r\nした場合、更新年月日以降で検索します。";
            this.uiLabelGuide08.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide08.Visible = false;
            // 
            // uiLabelGuide09
            // 
            this.uiLabelGuide09.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide09.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide09.Location = new System.Drawing.Point(423, 127);
            this.uiLabelGuide09.Name = "uiLabelGuide09";
            this.uiLabelGuide09.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide09.Size = new System.Drawing.Size(128, 40);
            this.uiLabelGuide09.TabIndex = 373;
            this.uiLabelGuide09.Text = "検索した件数を表示します。";
            this.uiLabelGuide09.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide09.Visible = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonManual.ForeColor = System.Drawing.Color.Black;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            this.uiButtonManual.Enter += new System.EventHandler(this.UiButtonManual_Enter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(10, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 21);
            this.label2.TabIndex = 374;
            this.label2.Text = "一覧登録\u3000被共済者番号";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(373, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 21);
            this.label3.TabIndex = 375;
            this.label3.Text = "セイ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(555, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 21);
            this.label4.TabIndex = 376;
            this.label4.Text = "メイ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(731, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 21);
            this.label5.TabIndex = 377;
            this.label5.Text = "冊目";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(809, 95);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 21);
            this.label6.TabIndex = 378;
            this.label6.Text = "交付年月日";
            // 
            // uiButtonRegistration
            // 
            this.uiButtonRegistration.BackColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.uiButtonRegistration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonRegistration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonRegistration.Location = new System.Drawing.Point(1112, 90);
            this.uiButtonRegistration.Name = "uiButtonRegistration";
            this.uiButtonRegistration.Size = new System.Drawing.Size(120, 30);
            this.uiButtonRegistration.TabIndex = 7;
            this.uiButtonRegistration.Text = "登録";
            this.uiButtonRegistration.UseVisualStyleBackColor = false;
            this.uiButtonRegistration.Click += new System.EventHandler(this.UiButtonRegistration_Click);
            this.uiButtonRegistration.Enter += new System.EventHandler(this.UiButtonRegistration_Enter);
            // 
            // uiTextWorkerCode
            // 
            this.uiTextWorkerCode.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextWorkerCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextWorkerCode.Location = new System.Drawing.Point(239, 91);
            this.uiTextWorkerCode.MaxLength = 10;
            this.uiTextWorkerCode.Name = "uiTextWorkerCode";
            this.uiTextWorkerCode.Size = new System.Drawing.Size(128, 28);
            this.uiTextWorkerCode.TabIndex = 2;
            this.uiTextWorkerCode.Text = "123456789";
            this.uiTextWorkerCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.uiTextWorkerCode.Enter += new System.EventHandler(this.UiTextWorkerCode_Enter);
            // 
            // uiTextLastName
            // 
            this.uiTextLastName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextLastName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextLastName.Location = new System.Drawing.Point(410, 91);
            this.uiTextLastName.MaxLength = 50;
            this.uiTextLastName.Name = "uiTextLastName";
            this.uiTextLastName.Size = new System.Drawing.Size(141, 28);
            this.uiTextLastName.TabIndex = 3;
            this.uiTextLastName.Text = "サイタマ";
            this.uiTextLastName.Enter += new System.EventHandler(this.UiTextLastName_Enter);
            // 
            // uiDtLastUpdatedDateOfBook
            // 
            this.uiDtLastUpdatedDateOfBook.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiDtLastUpdatedDateOfBook.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiDtLastUpdatedDateOfBook.Location = new System.Drawing.Point(918, 91);
            this.uiDtLastUpdatedDateOfBook.Name = "uiDtLastUpdatedDateOfBook";
            this.uiDtLastUpdatedDateOfBook.Size = new System.Drawing.Size(192, 28);
            this.uiDtLastUpdatedDateOfBook.TabIndex = 6;
            this.uiDtLastUpdatedDateOfBook.Enter += new System.EventHandler(this.UiDtLastUpdatedDateOfBook_Enter);
            // 
            // uiTextBookCount
            // 
            this.uiTextBookCount.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextBookCount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.uiTextBookCount.Location = new System.Drawing.Point(775, 91);
            this.uiTextBookCount.MaxLength = 2;
            this.uiTextBookCount.Name = "uiTextBookCount";
            this.uiTextBookCount.Size = new System.Drawing.Size(34, 28);
            this.uiTextBookCount.TabIndex = 5;
            this.uiTextBookCount.Text = "33";
            this.uiTextBookCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.uiTextBookCount.Enter += new System.EventHandler(this.UiTextBookCount_Enter);
            // 
            // uiTextFirstName
            // 
            this.uiTextFirstName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFirstName.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            this.uiTextFirstName.Location = new System.Drawing.Point(591, 91);
            this.uiTextFirstName.MaxLength = 50;
            this.uiTextFirstName.Name = "uiTextFirstName";
            this.uiTextFirstName.Size = new System.Drawing.Size(141, 28);
            this.uiTextFirstName.TabIndex = 4;
            this.uiTextFirstName.Text = "イチロウ";
            this.uiTextFirstName.Enter += new System.EventHandler(this.UiTextFirstName_Enter);
            // 
            // uiLabelGuide10
            // 
            this.uiLabelGuide10.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide10.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide10.Location = new System.Drawing.Point(942, 62);
            this.uiLabelGuide10.Name = "uiLabelGuide10";
            this.uiLabelGuide10.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide10.Size = new System.Drawing.Size(290, 26);
            this.uiLabelGuide10.TabIndex = 385;
            this.uiLabelGuide10.Text = "入力した内容で被共済者を登録します。";
            this.uiLabelGuide10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide10.Visible = false;
            // 
            // uiLabelGuide11
            // 
            this.uiLabelGuide11.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide11.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide11.Location = new System.Drawing.Point(476, 378);
            this.uiLabelGuide11.Name = "uiLabelGuide11";
            this.uiLabelGuide11.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide11.Size = new System.Drawing.Size(290, 40);
            this.uiLabelGuide11.TabIndex = 386;
            this.uiLabelGuide11.Text = "編集可能なセルをダブルクリックすると\r\n直接編集することができます。";
            this.uiLabelGuide11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide11.Visible = false;
            // 
            // uiPanel
            // 
            this.uiPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPanel.Controls.Add(this.uiButtonGenerateEXCEL);
            this.uiPanel.Controls.Add(this.uiButtonGeneratePDF);
            this.uiPanel.Controls.Add(this.uiLabelFileCreate);
            this.uiPanel.Location = new System.Drawing.Point(509, 160);
            this.uiPanel.Name = "uiPanel";
            this.uiPanel.Size = new System.Drawing.Size(427, 39);
            this.uiPanel.TabIndex = 13;
            // 
            // uiButtonGenerateEXCEL
            // 
            this.uiButtonGenerateEXCEL.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonGenerateEXCEL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerateEXCEL.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerateEXCEL.ForeColor = System.Drawing.Color.Black;
            this.uiButtonGenerateEXCEL.Location = new System.Drawing.Point(312, 3);
            this.uiButtonGenerateEXCEL.Name = "uiButtonGenerateEXCEL";
            this.uiButtonGenerateEXCEL.Size = new System.Drawing.Size(102, 30);
            this.uiButtonGenerateEXCEL.TabIndex = 1;
            this.uiButtonGenerateEXCEL.Text = "EXCEL";
            this.uiButtonGenerateEXCEL.UseVisualStyleBackColor = false;
            this.uiButtonGenerateEXCEL.Click += new System.EventHandler(this.UiButtonGenerateEXCEL_Click);
            this.uiButtonGenerateEXCEL.Enter += new System.EventHandler(this.UiButtonGenerateEXCEL_Enter);
            // 
            // uiButtonGeneratePDF
            // 
            this.uiButtonGeneratePDF.BackColor = System.Drawing.Color.Gainsboro;
            this.uiButtonGeneratePDF.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGeneratePDF.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGeneratePDF.ForeColor = System.Drawing.Color.Black;
            this.uiButtonGeneratePDF.Location = new System.Drawing.Point(197, 3);
            this.uiButtonGeneratePDF.Name = "uiButtonGeneratePDF";
            this.uiButtonGeneratePDF.Size = new System.Drawing.Size(102, 30);
            this.uiButtonGeneratePDF.TabIndex = 0;
            this.uiButtonGeneratePDF.Text = "PDF";
            this.uiButtonGeneratePDF.UseVisualStyleBackColor = false;
            this.uiButtonGeneratePDF.Click += new System.EventHandler(this.UiButtonGeneratePDF_Click);
            this.uiButtonGeneratePDF.Enter += new System.EventHandler(this.UiButtonGeneratePDF_Enter);
            // 
            // uiLabelFileCreate
            // 
            this.uiLabelFileCreate.AutoSize = true;
            this.uiLabelFileCreate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFileCreate.Location = new System.Drawing.Point(3, 8);
            this.uiLabelFileCreate.Name = "uiLabelFileCreate";
            this.uiLabelFileCreate.Size = new System.Drawing.Size(178, 21);
            this.uiLabelFileCreate.TabIndex = 2;
            this.uiLabelFileCreate.Text = "被共済者一覧出力";
            // 
            // uiLabelGuide12
            // 
            this.uiLabelGuide12.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.uiLabelGuide12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide12.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide12.Location = new System.Drawing.Point(545, 202);
            this.uiLabelGuide12.Name = "uiLabelGuide12";
            this.uiLabelGuide12.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide12.Size = new System.Drawing.Size(302, 139);
            this.uiLabelGuide12.TabIndex = 388;
            this.uiLabelGuide12.Text = "被共済者の一覧をQRコードを含めて出力します。\r\nチェックボックスに１つでもチェックが有る場合、チェックされた被共済者が出力対象となります。\r\n１つもチェックが無い場合、一覧に表示されている被共済者すべてが出力対象となります。";
            this.uiLabelGuide12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide12.Visible = false;
            // 
            // uiCalendar
            // 
            this.uiCalendar.Location = new System.Drawing.Point(280, 196);
            this.uiCalendar.Name = "uiCalendar";
            this.uiCalendar.TabIndex = 414;
            this.uiCalendar.Visible = false;
            this.uiCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.UiCalendar_DateSelected);
            // 
            // uiPictCalendar
            // 
            this.uiPictCalendar.Image = ((System.Drawing.Image)(resources.GetObject("uiPictCalendar.Image")));
            this.uiPictCalendar.Location = new System.Drawing.Point(284, 168);
            this.uiPictCalendar.Name = "uiPictCalendar";
            this.uiPictCalendar.Size = new System.Drawing.Size(30, 30);
            this.uiPictCalendar.TabIndex = 415;
            this.uiPictCalendar.TabStop = false;
            this.uiPictCalendar.Click += new System.EventHandler(this.UiCalendar_Click);
            // 
            // WorkerListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiLabelGuide08);
            this.Controls.Add(this.uiPictCalendar);
            this.Controls.Add(this.uiCalendar);
            this.Controls.Add(this.uiLabelGuide12);
            this.Controls.Add(this.uiLabelGuide09);
            this.Controls.Add(this.uiPanel);
            this.Controls.Add(this.uiLabelGuide11);
            this.Controls.Add(this.uiLabelGuide10);
            this.Controls.Add(this.uiTextFirstName);
            this.Controls.Add(this.uiTextBookCount);
            this.Controls.Add(this.uiDtLastUpdatedDateOfBook);
            this.Controls.Add(this.uiTextLastName);
            this.Controls.Add(this.uiTextWorkerCode);
            this.Controls.Add(this.uiButtonRegistration);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiLabelRecordCount);
            this.Controls.Add(this.uiButtonFilter);
            this.Controls.Add(this.uiTextWordFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide07);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiButtonDelete);
            this.Controls.Add(this.uiButtonAddWithQrCode);
            this.Controls.Add(this.uiGridWorkers);
            this.Controls.Add(this.uiLabelCompany);
            this.Controls.Add(this.uiTextCompany);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.label111);
            this.Controls.Add(this.uiLabelQrCode);
            this.Controls.Add(this.uiTextQrCode);
            this.Controls.Add(this.uiButtonManualInput);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WorkerListForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 会社情報 - 被共済者一覧";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkerListForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkerListForm_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.WorkerListForm_MouseClick);
            this.Resize += new System.EventHandler(this.WorkerListForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.uiGridWorkers)).EndInit();
            this.uiPanel.ResumeLayout(false);
            this.uiPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictCalendar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
