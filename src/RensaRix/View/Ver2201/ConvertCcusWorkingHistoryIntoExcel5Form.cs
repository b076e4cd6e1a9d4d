/*
 * Drives the screen that turns a work-history CSV into Excel output. The user picks or drops a
 * file, confirms it, and then converts it; the heavy work runs in the view model, which reports
 * back through DelegatedEvent to CallBackDelegatedEvent. Each callback code either opens a wait
 * dialog on a background thread, or closes it and updates the UI through Invoke. On confirm, the
 * view model fills DtTempDetail and raises ShowDataGrid. That binds the grid, and
 * CanConvertDisplay sets _canConvert, which SetEnableControl and ExecuteConvert both read. After
 * conversion the callback logs the action, then ResultOfConvert either moves the output to a
 * chosen folder or deletes it. The _isColumnsDisplayChanging flag stops checkbox handlers from
 * re-entering while the code itself changes the column checkboxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

using NLog;

using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using BrisaTra;

using DataTable = System.Data.DataTable;

namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// CCUS就業履歴一覧ファイル変換(Excel5号)画面を表示するクラス
    /// </summary>
    public partial class ConvertCcusWorkingHistoryIntoExcel5Form : SizableBaseForm
    {
        #region フィールド

        /// <summary>ロガー</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>ViewModelのフィールド</summary>
        private readonly ConvertCcusWorkingHistoryIntoExcel5FormViewModel _viewModel;

        /// <summary>画面が閉じれるようになったかどうか</summary>
        private bool _canCloseForm = false;

        /// <summary>画面のマニュアルを表示するかどうか</summary>
        private bool _guideFlag = false;

        /// <summary>変換可能かどうか</summary>
        private bool _canConvert = false;

        #region GridView表示切り替え

        /// <summary>被共済者番号のソートの状態</summary>
        private bool _kyosaiWorkerCodeSortAscending = false;

        /// <summary>項目表示切り替えが実行中かどうか</summary>
        private bool _isColumnsDisplayChanging = false;

        /// <summary>項目表示切り替えチェックボックスのすべて表示の状態</summary>
        private bool _checkBoxShowAll = false;

        /// <summary>項目表示切り替えチェックボックスの現場ID表示の状態</summary>
        private bool _checkBoxSiteId = false;

        /// <summary>項目表示切り替えチェックボックスの現場名表示の状態</summary>
        private bool _checkBoxSiteName = false;

        /// <summary>項目表示切り替えチェックボックスの元請事業者ID表示の状態</summary>
        private bool _checkBoxPrimeCcusCompayId = false;

        /// <summary>項目表示切り替えチェックボックスの元請共済契約者番号表示の状態</summary>
        private bool _checkBoxPrimeKyosaiKeiyakuCode = false;

        /// <summary>項目表示切り替えチェックボックスの元請事業者名表示の状態</summary>
        private bool _checkBoxPrimeKyosaiKeiyakuName = false;

        /// <summary>項目表示切り替えチェックボックスの日数合計表示の状態</summary>
        private bool _checkBoxSummaryStamps = false;

        #endregion GridView表示切り替え

        #endregion フィールド

        #region 色を定義するフィールド
        private readonly Color _blue = Color.Blue;
        private readonly Color _red = Color.Red;
        private readonly Color _black = Color.Black;
        #endregion 色を定義するフィールド

        #region コンストラクタ

        /// <summary>
        /// ConvertCcusWorkingHistoryIntoExcel5Formクラスのコンストラクタ
        /// </summary>
        public ConvertCcusWorkingHistoryIntoExcel5Form()
        {
            // Must run first, because every control field stays null until InitializeComponent
            // creates it, and the theme list built below reads those fields.
            InitializeComponent();
            // The view model is created before CurrentCondition is read on the next line, and
            // before InitializeDelegatedAction subscribes to its event.
            _viewModel = new ConvertCcusWorkingHistoryIntoExcel5FormViewModel();

            var currentCondition = _viewModel.CurrentCondition;

            // Only the controls added to this list are handed to SetThemeColorToControlList with
            // the current condition. A control added to the title area later gets no themed
            // colours unless it is also added here.
            var replaceSystemTitleControlList = new List<Control>();
            replaceSystemTitleControlList.Add(uiLabelTitle);

            replaceSystemTitleControlList.Add(uiTitleSeparater);

            replaceSystemTitleControlList.Add(uiButtonManual);

            replaceSystemTitleControlList.Add(uiButtonClose);

            replaceSystemTitleControlList.Add(uiButtonSelectFile);

            replaceSystemTitleControlList.Add(uiButtonConfirm);

            replaceSystemTitleControlList.Add(uiButtonExecuteConvert);

            replaceSystemTitleControlList.Add(uiGridWorkingHistoryDetailDaily);

            CommonViewHelper.SetThemeColorToControlList(currentCondition, replaceSystemTitleControlList);

            this.CancelFirstFlag();
            // The subscription is made last, so callbacks from the view model can only reach
            // CallBackDelegatedEvent once the controls and theme are fully set up.
            InitializeDelegatedAction();
        }

        #endregion コンストラクタ

        #region 画面表示に関するイベントメソッド

        /// <summary>
        /// この画面が開かれた際に実行される
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void CcusWorkingHistoryCsvImportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.CcusWorkingHistoryCsvImportForm_Load ");
            // LoadForm is the same reset that ResultOfConvert runs after a successful conversion,
            // so the screen opens and returns in one known state.
            this.LoadForm();
        }

        /// <summary>
        /// この画面を閉じる際に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">FormClosingEventArgs</param>
        private void CcusWorkingHistoryCsvImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.CcusWorkingHistoryCsvImportForm_FormClosing ");

            // The first close request is cancelled and routed through CloseForm, which sets
            // _canCloseForm before asking FormHandling to close the top stacked form. If that
            // close raises FormClosing again, this flag lets it through instead of cancelling a
            // second time.
            if (_canCloseForm)
            {
                return;
            }

            // Cancelling here stops the window from closing directly. Closing always goes through
            // CloseForm, whether it starts from the 戻る button, the title bar or any other Close
            // call.
            e.Cancel = true;

            this.CloseForm();
        }

        #region ボタンのクリックイベント

        /// <summary>
        /// 「簡易マニュアル」ボタンをクリックした時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiButtonManual_Click ");

            // The first click shows the four guide labels and the second hides them; the state is
            // held in _guideFlag.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 「戻る」ボタンをクリックした時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiButtonClose_Click ");

            // Close raises FormClosing, so the handler above decides whether the form really
            // closes.
            Close();
        }

        /// <summary>
        /// 「ファイル選択」ボタンをクリックした時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiButtonSelectFile_Click ");

            SelectFile();
        }

        #endregion ボタンのクリックイベント

        #region ドラッグ＆ドロップイベント

        /// <summary>
        /// 取込ファイルをドラッグされた時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiPanelDropDown_DragEnter ");

            // Only file-drop data is accepted, and it is shown as a copy; any other data leaves
            // Effect unchanged, so the panel does not take that drop.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// 取込ファイルをドロップされた時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiPanelDropDown_DragDrop ");

            // The FileDrop payload is an array of full paths and only the first one is used.
            // Assigning the text box fires UiTextFileName_TextChanged, which clears any earlier
            // confirm result and enables 内容確認.
            var filenames = (string[])e.Data.GetData(DataFormats.FileDrop);

            // ファイルを1つだけドロップした場合は、インプットパスに格納する
            // （複数ドロップされてもエラーにはしない）
            uiTextFileName.Text = filenames[0];
        }
        #endregion ドラッグ＆ドロップイベント

        #region チェックボックス変更イベント

        /// <summary>
        /// ファイル名を変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Runs on typing, on a drop and after the file dialog. With a non-empty path, it first
            // puts the optional columns back to hidden: unchecking すべて raises its handler, and if
            // it was already unchecked the same ShowAll pattern is called directly. Then it
            // enables only 内容確認 and drops the previous grid and temp table, so an old confirm
            // result cannot be converted against a new file. An empty path disables both buttons.
            if (CanConfirm())
            {
                if (uiCheckBoxShowAll.Checked)
                {
                    uiCheckBoxShowAll.Checked = false;
                }
                else
                {
                    ChangeColumnsDisplay("CheckBoxOfCheckBoxOfShowAll");
                }
                SetEnableControl(ControlEventEnum.SelectedFile);

                // The temp table, grid columns and binding are cleared after the column reset.
                // ChangeColumnsDisplay returns at once when DataSource is null, so the reset has
                // to happen while the grid is still bound.
                _viewModel.DtTempDetail = null;
                uiGridWorkingHistoryDetailDaily.Columns.Clear();
                uiGridWorkingHistoryDetailDaily.DataSource = null;
                uiTextWorkingYearMonth.Text = string.Empty;
                uiTextRecordCount.Text = string.Empty;
            }
            else
            {
                // An empty name, for example after LoadForm clears the box, leaves both 内容確認 and
                // 変換実行 disabled.
                SetEnableControl(ControlEventEnum.Initialize);
            }
        }

        /// <summary>
        /// 「内容確認」ボタンをクリックした時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiButtonConfirm_Click ");

            // Only starts the read; the grid is filled later by the ShowDataGrid callback, not
            // inside this click.
            ExecuteConfirmFile();
        }

        /// <summary>
        /// 「変換実行」ボタンをクリックした時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiButtonExecuteImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiButtonExecuteImport_Click ");

            // ExecuteConvert checks _canConvert and asks for confirmation before the view model
            // does any work.
            ExecuteConvert();
        }

        #endregion チェックボックス変更イベント

        #region GridView表示切り替えチェックボックス変更イベント

        /// <summary>
        /// 項目表示切り替えの「現場ID」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxSiteId_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxSiteId_CheckedChanged ");

            // ChangeColumnsDisplay sets Checked on these boxes from code, which raises
            // CheckedChanged again. While the flag is true those nested events return here, so
            // they do not recurse or undo the すべて state being applied.
            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // The pattern string is the grid column name, which ChangeColumnsDisplay uses both as
            // its switch case and as the column to show or hide.
            this.ChangeColumnsDisplay("site_id");
        }

        /// <summary>
        /// 項目表示切り替えの「現場名」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxSiteName_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxSiteName_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            this.ChangeColumnsDisplay("site_name");
        }

        /// <summary>
        /// 項目表示切り替えの「元請事業者ID」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxPrimeCcusCompanyId_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxPrimeCcusCompanyId_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // The 元請事業者ID box controls the column bound as ccus_company_id.
            this.ChangeColumnsDisplay("ccus_company_id");
        }

        /// <summary>
        /// 項目表示切り替えの「元請共済契約者番号」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxPrimeKyosaiKeiyakuCode_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxPrimeKyosaiKeiyakuCode_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // The 元請共済契約者番号 box controls the kyosai_keiyaku_code column.
            this.ChangeColumnsDisplay("kyosai_keiyaku_code");
        }

        /// <summary>
        /// 項目表示切り替えの「元請事業者名」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxPrimeCompanyName_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxPrimeCompanyName_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // The 元請事業者名 box maps to the column kyosai_keiyaku_name, whose header
            // SetGridDataFormat sets to 元請事業者名.
            this.ChangeColumnsDisplay("kyosai_keiyaku_name");
        }

        /// <summary>
        /// 項目表示切り替えの「日数合計」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxSummaryStamps_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxSummaryStamps_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // The 日数合計 box controls the summary_stamps column.
            this.ChangeColumnsDisplay("summary_stamps");
        }

        /// <summary>
        /// 項目表示切り替えの「すべて表示」チェックボックスを変更した時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiCheckBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiCheckBoxShowAll_CheckedChanged ");

            if (_isColumnsDisplayChanging)
            {
                return;
            }

            // This key is a marker rather than a column name; it selects the case that applies すべて
            // to all six optional columns at once.
            this.ChangeColumnsDisplay("CheckBoxOfCheckBoxOfShowAll");
        }

        #endregion GridView表示切り替えチェックボックス変更イベント

        /// <summary>
        /// 並び替えた時に実行する
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void UiGridWorkingHistoryDetailDaily_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> ConvertCcusWorkingHistoryIntoExcel5Form.UiGridWorkingHistoryDetailDaily_Sorted ");

            // Sorts on the last column are skipped. That column is the unbound 行番号 column that
            // SetGridDataFormat appends, so its index is Columns.Count - 1.
            if (uiGridWorkingHistoryDetailDaily.SortedColumn.Index != uiGridWorkingHistoryDetailDaily.Columns.Count - 1)
            {
                // The grid is bound to the DataTable assigned in ShowDataGrid, so its DefaultView
                // can be re-sorted directly.
                var dv = ((DataTable)uiGridWorkingHistoryDetailDaily.DataSource).DefaultView;
                if (
                    uiGridWorkingHistoryDetailDaily.SortedColumn.Index == uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].Index)
                {
                    // For the worker-code column, the grid's own order is replaced by a sort on
                    // the hidden KyosaiWorkerCodeSort column, so rows follow the sort key rather
                    // than the display text. The direction flips on every sort of this column and
                    // ignores the grid's own direction: the field starts false, so the first sort
                    // gives ASC, the second DESC, the third ASC again. The header glyph is set by
                    // hand to match.
                    _kyosaiWorkerCodeSortAscending = !_kyosaiWorkerCodeSortAscending;
                    if (_kyosaiWorkerCodeSortAscending)
                    {
                        dv.Sort = "KyosaiWorkerCodeSort ASC";
                        uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
                    }
                    else
                    {
                        dv.Sort = "KyosaiWorkerCodeSort DESC";
                        uiGridWorkingHistoryDetailDaily.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.SortGlyphDirection = SortOrder.Descending;
                    }
                }
            }
            // Runs after every sort, including the skipped last-column case, so the line-number
            // helper is re-applied to the new row order.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkingHistoryDetailDaily);
        }

        #endregion 画面表示に関するイベントメソッド

        #region デリゲート処理使用メソッド

        /// <summary>
        /// 画面オープン時のデリゲート処理を初期化する。
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Failing to subscribe is written to the console and rethrown, so the constructor
                // still fails rather than leaving a form that never hears from its view model.
                this._viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// 各機能に紐づくコントローラークラスからデリゲートメソッドでコールバックされるメソッド
        /// 各機能に紐づくコントローラークラスの引数に基づきメッセージボックスの文言設定や処理の繰り返し実行を行う。
        /// </summary>
        /// <param name="e">MyEventArgs</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Dispatches on the code sent by the view model. The Invoke calls run their delegate
            // synchronously on the UI thread, so control access is marshalled no matter which
            // thread raised the event. Most cases close the wait dialog before showing anything.
            switch (e.DelegateNumber)
            {
                // Closes the wait dialog and shows the error message registered under E0012.
                case (int)BaseViewModel.DelegateNumber.KnDialogDisplay:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012")));
                    break;

                // Invoke is synchronous, so the action-history log is written before
                // ResultOfConvert opens the output-folder dialog. The two calls are kept in this
                // order.
                case (int)BaseViewModel.DelegateNumber.AddOperationReportLog:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                        AddOperationReportLog()));
                    Invoke(new MethodInvoker(() =>
                        ResultOfConvert()));
                    break;

                // ShowOutputMessage does its own Invoke; DelegateString carries the message ID to
                // display.
                case (int)BaseViewModel.DelegateNumber.ShowOutputMessage:
                    CommonTools.CloseWaitDialog();
                    ShowOutputMessage(e.DelegateString);
                    break;

                // ShowDataGrid must come before SetEnableControl, because it ends in
                // CanConvertDisplay, which sets the _canConvert value that decides whether 変換実行 is
                // enabled. The month text turns "2021-02" into "2021年02" by replacing the hyphen,
                // then appends "月分" to give "2021年02月分".
                case (int)BaseViewModel.DelegateNumber.ShowDataGrid:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ShowDataGrid();
                        uiTextWorkingYearMonth.Text = _viewModel.WorkingYearMonth.Replace("-", "年") + "月分";
                        SetEnableControl(ControlEventEnum.ButtonConfirmComplete);
                    }));
                    break;

                // Runs EventSearchTemp back on the UI thread through Invoke, after the wait dialog
                // is closed.
                case (int)BaseViewModel.DelegateNumber.SearchTemp:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                        _viewModel.EventSearchTemp()));
                    break;

                // Each wait dialog is opened from a new background thread. That thread calls
                // OpenWaitDialog(string), which invokes onto the UI thread. IsBackground means
                // these threads never keep the process alive on their own.
                case DelegateCode.OpenWaitDialogSearch:
                    var th01 = new Thread(OpenWaitDialogSearch) { IsBackground = true };
                    th01.Start();
                    break;

                case DelegateCode.OpenWaitDialogCheckFile:
                    var th02 = new Thread(OpenWaitDialogCheckFile) { IsBackground = true };
                    th02.Start();
                    break;

                case DelegateCode.OpenWaitDialogConvertExecuting:
                    var th04 = new Thread(OpenWaitDialogConvertExecuting) { IsBackground = true };
                    th04.Start();
                    break;

                // No wait dialog is closed in this case; only the W0144 warning is shown.
                case DelegateCode.NoDataMessageBox:
                    Invoke(new MethodInvoker(() =>
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144")));
                    break;

                // Any code not listed shows E0001, runs CloseForm, and then Environment.Exit(1)
                // ends the whole process with exit code 1. Nothing after it in this method runs.
                default:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    }));
                    break;
            }
        }
        #endregion デリゲート処理使用メソッド

        #region Dllプログレスバー処理メソッド

        /// <summary>検索中のプログレスバーを起動する</summary>
        private void OpenWaitDialogSearch()
        {
            // Parameterless so it fits the Thread constructor; it only forwards its own code to
            // the dispatcher below.
            OpenWaitDialog(DelegateCode.OpenWaitDialogSearch);
        }

        /// <summary>ファイル確認中のプログレスバーを起動する</summary>
        private void OpenWaitDialogCheckFile()
        {
            OpenWaitDialog(DelegateCode.OpenWaitDialogCheckFile);
        }

        /// <summary>変換実行中のプログレスバーを起動する</summary>
        private void OpenWaitDialogConvertExecuting()
        {
            OpenWaitDialog(DelegateCode.OpenWaitDialogConvertExecuting);
        }

        /// <summary>プログレスバー起動値表をもとに、送り値に対応する値に変換して、Dllのプログレスバー起動処理を呼ぶ</summary>
        /// <param name="mode"></param>
        private void OpenWaitDialog(int mode)
        {
            // Maps each of the three wait-dialog codes to its message; any other value opens
            // nothing.
            switch (mode)
            {
                case DelegateCode.OpenWaitDialogSearch:
                    OpenWaitDialog("データを検索しています...");
                    break;
                case DelegateCode.OpenWaitDialogCheckFile:
                    OpenWaitDialog("ファイルの内容を確認しています...");
                    break;
                case DelegateCode.OpenWaitDialogConvertExecuting:
                    OpenWaitDialog("ファイルの変換を実行しています...");
                    break;
            }
        }

        /// <summary> Dllのプログレスバー起動処理を呼ぶ</summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // These calls come from the background threads started in CallBackDelegatedEvent,
            // where InvokeRequired is true. The dialog is then opened on the UI thread and the
            // worker thread blocks until that call returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => CommonTools.OpenWaitDialog(this, message)));
                return;
            }

            CommonTools.OpenWaitDialog(this, message);
        }

        /// <summary>メッセージボックスを起動して、指定したエラーメッセージを出力する</summary>
        /// <param name="errorCode">出力するエラーコード</param>
        private void ShowOutputMessage(string errorCode)
        {
            // Always marshalled to the UI thread, because the ShowOutputMessage callback case
            // calls it without its own Invoke.
            Invoke(new MethodInvoker(() =>
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errorCode)));
        }
        #endregion Dllプログレスバー処理メソッド

        #region 内部メソッド

        /// <summary>
        /// 最後に保存した状態を復元
        /// 画面の情報を保つオブジェクトを初期化する
        /// </summary>
        private void LoadForm()
        {
            // The title comes from the view model with the given screen name. Clearing the file
            // name raises TextChanged only if the box held text; SetEnableControl(Initialize) is
            // called here as well, so both buttons end disabled either way.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS就業履歴一覧ファイル変換(Excel5号)", true);
            uiTextFileName.Text = string.Empty;
            uiTextWorkingYearMonth.Text = string.Empty;
            uiTextRecordCount.Text =string.Empty;
            SetEnableControl(ControlEventEnum.Initialize);
            _viewModel.DtTempDetail = null;
            // Clearing the columns and the binding makes later checkbox changes return early in
            // ChangeColumnsDisplay until the next confirm binds data again.
            uiGridWorkingHistoryDetailDaily.Columns.Clear();
            uiGridWorkingHistoryDetailDaily.DataSource = null;
        }

        /// <summary>
        /// 各コントロールのイベントごとに処理判定を行う
        /// </summary>
        /// <param name="eventEnum">ControlEventEnum</param>
        private void SetEnableControl(ControlEventEnum eventEnum)
        {
            // A small state table for the two action buttons. Initialize disables both;
            // SelectedFile enables only 内容確認; ButtonConfirmComplete disables 内容確認 and enables 変換実行
            // only when _canConvert is true; ButtonExecuteComplete disables both.
            switch (eventEnum)
            {
                case ControlEventEnum.Initialize:
                    uiButtonConfirm.Enabled = false;
                    uiButtonExecuteConvert.Enabled = false;
                    break;

                case ControlEventEnum.SelectedFile:
                    uiButtonConfirm.Enabled = true;
                    uiButtonExecuteConvert.Enabled = false;
                    break;

                case ControlEventEnum.ButtonConfirmComplete:
                    uiButtonConfirm.Enabled = false;
                    // _canConvert has to be set by CanConvertDisplay before this case runs, which
                    // the ShowDataGrid callback ensures by calling ShowDataGrid first.
                    if (_canConvert)
                    {
                        uiButtonExecuteConvert.Enabled = true;
                    }
                    else
                    {
                        uiButtonExecuteConvert.Enabled = false;
                    }
                    break;

                case ControlEventEnum.ButtonExecuteComplete:
                    uiButtonConfirm.Enabled = false;
                    uiButtonExecuteConvert.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// この画面を閉じる
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before the close is requested, so the FormClosing handler lets that
            // close through instead of cancelling it.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// マニュアルの表示切替
        /// </summary>
        private void ToggleGuideLabel()
        {
            // The button caption switches between マニュアル非表示 and 簡易マニュアル, and all four guide labels
            // follow the same flag.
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
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag;
        }

        /// <summary>
        /// ファイル確認ボタンが押下可動か
        /// </summary>
        /// <returns>true:押下　false:未押下</returns>
        private bool CanConfirm()
        {
            // Tests raw length only. A path made only of spaces enables 内容確認, although
            // ExecuteConfirmFile trims it to an empty string before passing it on.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// ファイル選択を行う。
        /// </summary>
        private void SelectFile()
        {
            // Starts at the desktop, unless the directory saved from the last selection is
            // non-empty and still exists.
            var initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            var inputDirPath = _viewModel.CurrentCondition.InputDirPath;
            if (inputDirPath != "" && Directory.Exists(inputDirPath))
            {
                initialDirectory = inputDirPath;
            }

            // RestoreDirectory puts the process working directory back after the dialog closes,
            // and CheckFileExists and CheckPathExists refuse names that do not exist.
            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = initialDirectory,
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // FilterIndex 1 makes the CSV filter the default, with all files as the second choice.
            openFileDialog.Filter = "CSVファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting the text first fires TextChanged, which resets the grid; then the chosen
                // file's folder is saved as the next starting directory.
                uiTextFileName.Text = openFileDialog.FileName;
                _viewModel.UpdateCurrentCondition(Path.GetDirectoryName(openFileDialog.FileName));
            }
        }

        /// <summary>
        /// 内容確認ボタンを押下
        /// </summary>
        private void ExecuteConfirmFile()
        {
            // Surrounding spaces are trimmed before the path is sent; the view model reads the CSV
            // and inserts it into its temp table.
            var selectedPath = uiTextFileName.Text.Trim();

            _viewModel.EventReadCSVFileConfirmAndInsertTemp(selectedPath);
        }

        /// <summary>
        /// GridViewを表示する
        /// </summary>
        private void ShowDataGrid()
        {
            // All columns are cleared before rebinding, so the unbound 行番号 column added by
            // SetGridDataFormat does not pile up over repeated confirms. DtTempDetail must already
            // be set by the view model, or reading Rows fails.
            ApplicationCommon.StopAutoSize(uiGridWorkingHistoryDetailDaily);
            uiGridWorkingHistoryDetailDaily.Columns.Clear();
            // DataGrid表示
            if (_viewModel.DtTempDetail.Rows.Count > 0)
            {
                // Only a table with at least one row is bound and formatted. ChangeCheckBox(true)
                // then checks 現場名 and 元請事業者名; for each box that actually changes, the handler
                // shows that column now that DataSource is set.
                uiGridWorkingHistoryDetailDaily.DataSource = _viewModel.DtTempDetail;
                SetGridDataFormat(uiGridWorkingHistoryDetailDaily);
                ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkingHistoryDetailDaily);
                ChangeCheckBox(true);
            }
            else
            {
                // With zero rows, all column checkboxes are cleared and nothing is bound here.
                ChangeCheckBox(false);
            }

            // Runs in both branches, so the count text and _canConvert are always refreshed after
            // a confirm.
            CanConvertDisplay();
        }

        /// <summary>
        /// 確認処理で作成したDataGridViewの書式を設定する
        /// </summary>
        /// <param name="gridView">DataGridView</param>
        /// <exception cref="Exception">例外エラー</exception>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // Read-only is lifted at grid level and then set again on each configured column
                // and on the added column.
                gridView.ReadOnly = false;
                // 非表示
                int cnt = gridView.Columns.Count;
                // Every bound column is hidden first, so only those shown explicitly below appear:
                // 変換可否, worker code, kana name and technician ID. The six optional columns and
                // helper columns such as KyosaiWorkerCodeSort stay hidden. Each named column must
                // exist in the table; a missing name yields null, and the resulting exception is
                // logged and rethrown by the catch.
                for (int icnt = 0; icnt < cnt; icnt++)
                {
                    gridView.Columns[icnt].Visible = false;
                }

                // DataGridViewフォントプロパティ設定
                CommonViewHelper.FormatDataGridViewFont(gridView);

                gridView.Columns["ConvertPossibility"].MinimumWidth = 250;
                gridView.Columns["ConvertPossibility"].Width = 250;
                gridView.Columns["ConvertPossibility"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["ConvertPossibility"].ReadOnly = true;
                gridView.Columns["ConvertPossibility"].Visible = true;
                // Set to display position 0 here, then moved to position 1 when the row-number
                // column also takes position 0 further down.
                gridView.Columns["ConvertPossibility"].DisplayIndex = 0;

                gridView.Columns["site_id"].MinimumWidth = 200;
                gridView.Columns["site_id"].Width = 200;
                gridView.Columns["site_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["site_id"].ReadOnly = true;

                gridView.Columns["site_name"].MinimumWidth = 200;
                gridView.Columns["site_name"].Width = 200;
                gridView.Columns["site_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["site_name"].ReadOnly = true;

                gridView.Columns["ccus_company_id"].MinimumWidth = 180;
                gridView.Columns["ccus_company_id"].Width = 180;
                gridView.Columns["ccus_company_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["ccus_company_id"].ReadOnly = true;

                gridView.Columns["kyosai_keiyaku_code"].MinimumWidth = 150;
                gridView.Columns["kyosai_keiyaku_code"].Width = 150;
                gridView.Columns["kyosai_keiyaku_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["kyosai_keiyaku_code"].ReadOnly = true;

                gridView.Columns["kyosai_keiyaku_name"].MinimumWidth = 200;
                gridView.Columns["kyosai_keiyaku_name"].Width = 200;
                gridView.Columns["kyosai_keiyaku_name"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["kyosai_keiyaku_name"].ReadOnly = true;

                gridView.Columns["KyosaiWorkerCodeDisplay"].MinimumWidth = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Width = 150;
                gridView.Columns["KyosaiWorkerCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiWorkerCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiWorkerCodeDisplay"].Visible = true;
                // Pinned to display position 6, whatever its position in the DataTable.
                gridView.Columns["KyosaiWorkerCodeDisplay"].DisplayIndex = 6;

                gridView.Columns["worker_name_kana"].MinimumWidth = 200;
                gridView.Columns["worker_name_kana"].Width = 200;
                gridView.Columns["worker_name_kana"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["worker_name_kana"].ReadOnly = true;
                gridView.Columns["worker_name_kana"].Visible = true;

                gridView.Columns["technician_id"].MinimumWidth = 180;
                gridView.Columns["technician_id"].Width = 180;
                gridView.Columns["technician_id"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns["technician_id"].ReadOnly = true;
                gridView.Columns["technician_id"].Visible = true;

                gridView.Columns["summary_stamps"].MinimumWidth = 100;
                gridView.Columns["summary_stamps"].Width = 100;
                gridView.Columns["summary_stamps"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["summary_stamps"].ReadOnly = true;

                // An unbound text column is appended, so it is always the last index; the Sorted
                // handler relies on that to skip it. It is moved to display position 0, ahead of
                // 変換可否.
                gridView.Columns.Add(new DataGridViewTextBoxColumn());
                var index = gridView.Columns.Count - 1;
                gridView.Columns[index].HeaderText = "行番号";
                gridView.Columns[index].MinimumWidth = 85;
                gridView.Columns[index].Width = 85;
                gridView.Columns[index].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[index].DisplayIndex = 0;
                gridView.Columns[index].ReadOnly = true;

                // Headers are set after all widths and positions, using the display names shown on
                // the column checkboxes.
                gridView.Columns["ConvertPossibility"].HeaderText = "変換可否";
                gridView.Columns["ConvertPossibility"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["site_id"].HeaderText = "現場ID";
                gridView.Columns["site_id"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["site_name"].HeaderText = "現場名";
                gridView.Columns["site_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["ccus_company_id"].HeaderText = "元請事業者ID";
                gridView.Columns["ccus_company_id"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["kyosai_keiyaku_code"].HeaderText = "元請共済契約者番号";
                gridView.Columns["kyosai_keiyaku_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["kyosai_keiyaku_name"].HeaderText = "元請事業者名";
                gridView.Columns["kyosai_keiyaku_name"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderText = "被共済者番号";
                gridView.Columns["KyosaiWorkerCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["worker_name_kana"].HeaderText = "被共済者シメイ";
                gridView.Columns["worker_name_kana"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["technician_id"].HeaderText = "技能者ID";
                gridView.Columns["technician_id"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

                gridView.Columns["summary_stamps"].HeaderText = "日数合計";
                gridView.Columns["summary_stamps"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // Called after the columns exist, since it freezes ConvertPossibility by name. A
                // frozen column also freezes everything to its left in display order, so 行番号 stays
                // fixed too.
                GridViewSetting(gridView);

                // Clears the selection that binding leaves on the first cell, so nothing starts
                // highlighted.
                gridView.ClearSelection();
            }
            catch (Exception e)
            {
                // The message and stack are logged and the exception is rethrown, so ShowDataGrid
                // and the Invoke callback that called it still see the failure.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// GridViewプロパティ設定
        /// </summary>
        /// <param name="gridView">DataGridView</param>
        /// <exception cref="Exception">例外エラー</exception>
        public static void GridViewSetting(DataGridView gridView)
        {
            // The grid must already have a ConvertPossibility column, or the freeze step fails and
            // is logged and rethrown.
            try
            {
                // 行ヘッダーを表示しない
                gridView.RowHeadersVisible = false;

                // ユーザーに行追加を許可しない
                gridView.AllowUserToAddRows = false;

                // ユーザーが行のサイズを調整することを許可しない
                gridView.AllowUserToResizeRows = false;

                // 変換可否を左端に固定
                gridView.Columns["ConvertPossibility"].Frozen = true;

                // 左ヘッダ、上ヘッダの色を設定する
                gridView.RowHeadersDefaultCellStyle.BackColor = Color.White;

                // 縦ヘッダの高さを調整する
                gridView.ColumnHeadersHeight = 40;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        #region 表示項目の切り替え

        /// <summary>
        /// 出力項目を切り替える
        /// </summary>
        /// <param name="pattern">切り替えパターン</param>
        private void ChangeColumnsDisplay(string pattern)
        {
            // With no data bound this does nothing: a checkbox clicked before a confirm only
            // changes its own Checked state, and its stored field is not updated.
            if (uiGridWorkingHistoryDetailDaily.DataSource == null)
            {
                return;
            }

            switch (pattern)
            {
                case "CheckBoxOfCheckBoxOfShowAll":
                    // すべて pushes its state onto all six optional columns and mirrors it onto each
                    // checkbox while the guard is set. Checking it shows and checks all six;
                    // unchecking it hides and unchecks all six.
                    _checkBoxShowAll = uiCheckBoxShowAll.Checked;
                    uiGridWorkingHistoryDetailDaily.Columns["site_id"].Visible = _checkBoxShowAll;
                    uiGridWorkingHistoryDetailDaily.Columns["site_name"].Visible = _checkBoxShowAll;
                    uiGridWorkingHistoryDetailDaily.Columns["ccus_company_id"].Visible = _checkBoxShowAll;
                    uiGridWorkingHistoryDetailDaily.Columns["kyosai_keiyaku_code"].Visible = _checkBoxShowAll;
                    uiGridWorkingHistoryDetailDaily.Columns["kyosai_keiyaku_name"].Visible = _checkBoxShowAll;
                    uiGridWorkingHistoryDetailDaily.Columns["summary_stamps"].Visible = _checkBoxShowAll;

                    // チェックボックスを切り替える
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxSiteId.Checked = _checkBoxShowAll;
                    _checkBoxSiteId = _checkBoxShowAll;
                    uiCheckBoxSiteName.Checked = _checkBoxShowAll;
                    _checkBoxSiteName = _checkBoxShowAll;
                    uiCheckBoxPrimeCcusCompanyId.Checked = _checkBoxShowAll;
                    _checkBoxPrimeCcusCompayId = _checkBoxShowAll;
                    uiCheckBoxPrimeKyosaiKeiyakuCode.Checked = _checkBoxShowAll;
                    _checkBoxPrimeKyosaiKeiyakuCode = _checkBoxShowAll;
                    uiCheckBoxPrimeCompanyName.Checked = _checkBoxShowAll;
                    _checkBoxPrimeKyosaiKeiyakuName = _checkBoxShowAll;
                    uiCheckBoxSummaryStamps.Checked = _checkBoxShowAll;
                    _checkBoxSummaryStamps = _checkBoxShowAll;
                    _isColumnsDisplayChanging = false;
                    break;

                case "site_id":
                    // An individual box changes only its own column, then unchecks すべて under the
                    // guard. Example: after すべて shows everything, unchecking 現場ID hides site_id
                    // and unchecks すべて, and the other five columns stay visible.
                    uiGridWorkingHistoryDetailDaily.Columns["site_id"].Visible = uiCheckBoxSiteId.Checked;
                    _checkBoxSiteId = uiCheckBoxSiteId.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;

                case "site_name":
                    uiGridWorkingHistoryDetailDaily.Columns["site_name"].Visible = uiCheckBoxSiteName.Checked;
                    _checkBoxSiteName = uiCheckBoxSiteName.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;

                case "ccus_company_id":
                    uiGridWorkingHistoryDetailDaily.Columns["ccus_company_id"].Visible = uiCheckBoxPrimeCcusCompanyId.Checked;
                    _checkBoxPrimeCcusCompayId = uiCheckBoxPrimeCcusCompanyId.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;

                case "kyosai_keiyaku_code":
                    uiGridWorkingHistoryDetailDaily.Columns["kyosai_keiyaku_code"].Visible = uiCheckBoxPrimeKyosaiKeiyakuCode.Checked;
                    _checkBoxPrimeKyosaiKeiyakuCode = uiCheckBoxPrimeKyosaiKeiyakuCode.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;

                case "kyosai_keiyaku_name":
                    // Same pattern: the 元請事業者名 box drives the kyosai_keiyaku_name column.
                    uiGridWorkingHistoryDetailDaily.Columns["kyosai_keiyaku_name"].Visible = uiCheckBoxPrimeCompanyName.Checked;
                    _checkBoxPrimeKyosaiKeiyakuName = uiCheckBoxPrimeCompanyName.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;

                case "summary_stamps":
                    uiGridWorkingHistoryDetailDaily.Columns["summary_stamps"].Visible = uiCheckBoxSummaryStamps.Checked;
                    _checkBoxSummaryStamps = uiCheckBoxSummaryStamps.Checked;
                    _isColumnsDisplayChanging = true;
                    uiCheckBoxShowAll.Checked = false;
                    _checkBoxShowAll = false;
                    _isColumnsDisplayChanging = false;
                    break;
            }
        }

        /// <summary>
        /// GridViewの変更結果に応じて最低限切替可能にしておくチェックボックスを変更
        /// </summary>
        /// <param name="grid">true：1行以上　false：0行</param>
        private void ChangeCheckBox(bool grid)
        {
            // grid : true ：1行以上
            // grid : false：0行
            if (grid)
            {
                // チェックボックス2つ選択
                uiCheckBoxSiteName.Checked = true;
                // Each assignment that actually changes a box raises its CheckedChanged, which
                // goes through ChangeColumnsDisplay to show that column and uncheck すべて.
                uiCheckBoxPrimeCompanyName.Checked = true;
            }
            else
            {
                // チェックボックスがすべて切れれば大丈夫。
                uiCheckBoxShowAll.Checked = false;
                // すべて is cleared first. When ResultOfConvert calls this while the grid is still
                // bound, the handlers hide the columns as each box is cleared; when DataSource is
                // null they return early and only the boxes change.
                uiCheckBoxSiteId.Checked = false;
                uiCheckBoxSiteName.Checked = false;
                uiCheckBoxPrimeCcusCompanyId.Checked = false;
                uiCheckBoxPrimeKyosaiKeiyakuCode.Checked = false;
                uiCheckBoxPrimeCompanyName.Checked = false;
                uiCheckBoxSummaryStamps.Checked = false;
            }
        }

        #endregion 表示項目の切り替え

        /// <summary>
        /// GridView上のデータをもとに変換できるか判定する
        /// </summary>
        private void CanConvertDisplay()
        {
            // Checks the first two characters of each row's ConvertPossibility. Rows starting with
            // 5． or 6． (full-width period) are neither counted nor blocking. A 7． row stops the
            // scan and blocks conversion. Any other prefix counts as convertible. Example: rows
            // 1．, 5．, 3． give 2 out of 3. Each value must be at least two characters long, or
            // Substring throws.
            var canConvert = true;
            var gridViewTable = (DataTable)uiGridWorkingHistoryDetailDaily.DataSource;
            int tanomiLine = 0;

            if (gridViewTable != null)
            {
                // 各ワーカー単位の判定結果が不可(5．～7．)の場合は変換できない。
                foreach (DataRow row in gridViewTable.Rows)
                {
                    var judgeString = row["ConvertPossibility"].ToString().Substring(0, 2);
                    if (judgeString == "5．" || judgeString == "6．")
                    {
                        // 手入力対応行にて使用
                    }
                    else if (judgeString == "7．")
                    {
                        canConvert = false;
                    }
                    else
                    {
                        tanomiLine += 1;
                    }
                    
                    if (!canConvert)
                    {
                        break;
                    }
                }
            }

            // The red ID-mismatch text appears only when the view model reports it cannot convert
            // and no table is bound. Otherwise the result of the row scan decides the text, its
            // colour and _canConvert.
            if (!_viewModel.CanConvert && gridViewTable == null)
            {
                uiTextRecordCount.Text = "所属事業者IDが一致しません。変換できません。";
                uiTextRecordCount.ForeColor = Color.Red;
                _canConvert = false;
            }
            else
            {
                if (canConvert)
                {
                    uiTextRecordCount.Text = string.Format("{0} / {1}" + "　（変換可能件数／全体件数）", tanomiLine, gridViewTable.Rows.Count);
                    uiTextRecordCount.ForeColor = Color.Black;
                    _canConvert = true;
                }
                else
                {
                    uiTextRecordCount.Text = string.Format("不正な技能者IDがあります。変換できません。");
                    uiTextRecordCount.ForeColor = Color.Red;
                    _canConvert = false;
                }
            }
        }

        /// <summary>
        /// 変換実行を行う。
        /// </summary>
        private void ExecuteConvert()
        {
            // Shows W0323 and stops when the last confirm did not allow conversion, then asks the
            // C0061 yes/no question; answering No returns with nothing run. The result arrives
            // later through the AddOperationReportLog callback.
            if (!_canConvert)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0323");
                return;
            }

            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0061") == DialogResult.No)
            {
                return;
            }
            _viewModel.EventExecuteConvert();
        }
        
        /// <summary>
        /// 変換実行完了時の処理を実施する
        /// </summary>
        private void ResultOfConvert()
        {
            // An empty path, from a cancelled dialog or a folder without write permission, deletes
            // the generated files instead. On success: move, message, column reset while the grid
            // is still bound, LoadForm, then open the folder. Any exception in that sequence shows
            // E0025.
            var insertedFolderPath = SelectOutputFolder();

            if (!string.IsNullOrEmpty(insertedFolderPath))
            {
                try
                {
                    _viewModel.MoveOutputFile(insertedFolderPath);
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                    ChangeCheckBox(false);
                    LoadForm();
                    // Process.Start on a folder path opens it in the shell's file browser.
                    System.Diagnostics.Process.Start(insertedFolderPath);
                }
                catch (Exception)
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                }
            }
            else
            {
                // Reached on both cancel and no write permission, with no message shown; the
                // output produced by the conversion is removed.
                DeleteOutputFile();
            }

        }

        /// <summary>
        /// 操作履歴ログを記録する
        /// </summary>
        private void AddOperationReportLog()
        {
            // Records the action history with the reporting company code from the current
            // condition and null as the second argument.
            _viewModel.AddActionHistoryConvertCcusWorkingHistoryIntoExcel5(
                _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                null
                );
        }


        /// <summary>
        /// 出力先フォルダを選択する
        /// </summary>
        /// <returns>string 選択された出力先フォルダ</returns>
        private string SelectOutputFolder()
        {

            // Setting RootFolder to Desktop limits browsing to the desktop and what lies beneath
            // it, and the dialog lets the user create a new folder.
            var folderSelectDialog = new FolderBrowserDialog
            {
                Description = "出力先フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            if (folderSelectDialog.ShowDialog(this) == DialogResult.OK)
            {
                // A folder without write permission is treated the same as a cancel, which makes
                // ResultOfConvert delete the output instead of moving it.
                if (!_viewModel.HasWritePermission(folderSelectDialog.SelectedPath))
                {
                    return string.Empty;
                }

                return folderSelectDialog.SelectedPath;
            }

            return string.Empty;
        }

        /// <summary>
        /// キャンセルされた時に、Excel5号様式を削除します
        /// </summary>
        private void DeleteOutputFile()
        {
            // 対象ファイルの検索
            var outputFiles = Directory.GetFiles(_viewModel.CurrentCondition.TemporaryDirectoryPath, "*.xlsx", SearchOption.AllDirectories);

            // Searches the temporary directory and all its subfolders for .xlsx files, and deletes
            // only those whose name starts with Excel5号様式_ under an ordinal comparison. Other
            // workbooks there are left alone.
            for (int i = 0; i < outputFiles.Length; i++)
            {
                var fileName = outputFiles[i];
                if (Path.GetFileName(fileName).StartsWith("Excel5号様式_", StringComparison.Ordinal))
                {
                    File.Delete(fileName);
                }
            }
        }


        #endregion 内部メソッド

        /// <summary>
        /// 各コントロールのイベントごとに処理判定を行う
        /// </summary>
        private enum ControlEventEnum
        {
            /// <summary>初期化イベント</summary>
            Initialize,

            /// <summary>ファイル選択後</summary>
            SelectedFile,

            /// <summary>内容確認ボタン押下後</summary>
            ButtonConfirmComplete,

            /// <summary>変換実行ボタン押下後</summary>
            ButtonExecuteComplete
        }
    }
}
