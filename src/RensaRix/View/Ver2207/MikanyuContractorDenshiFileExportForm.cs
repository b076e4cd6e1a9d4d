/*
 * Builds the files for the electronic-application site, for either working-history or
 * construction-information output, chosen by the OutputOperationType the caller puts in Map under
 * HashMapForCondition before the form loads. Load fills the month combos, the reporting company,
 * the output folder and the branch fields, then ChangeDisp either asks the view model for initial
 * data or filters at once. Input goes through ViewToViewModel into the view model's Map, and the
 * view model's DelegatedEvent callbacks come back here to show the grid, wait dialogs and
 * messages. The _dontEvent flag mutes the combo and checkbox handlers while the code itself
 * changes those controls.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.View.Ver2207
{
    public partial class MikanyuContractorDenshiFileExportForm : SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// 開始日最小値
        /// </summary>
        public const string stMinDate = "2020/10/01";

        /// <summary>
        /// Mode passed to ViewToViewModel: iProcFilter checks only the search inputs, while
        /// iProcGenerate also checks the ticked rows, the output folder and the reporting date, and
        /// clears the password.
        /// </summary>
        private const int iProcFilter = 1;
        private const int iProcGenerate = 2;
        /// <summary>
        /// Upper limit of ticked rows for one output. When the count reaches 10000, ViewToViewModel
        /// stops scanning, records error code 6 and keeps only the first 9999 row indexes.
        /// </summary>
        private const int iMaxCheckConst = 9999;

        /// <summary>
        /// ShowCondition shows this text in lblOperationType for the construction-information type;
        /// every other type shows LabelWorkingHistory.
        /// </summary>
        private const string LabelConstruction = "工事情報";
        private const string LabelWorkingHistory = "就労実績";

        /// <summary>
        /// Days back from today used by DispCompletion. With the hide-completed box ticked, a row
        /// whose completion date is 60 days ago stays visible and one 61 days ago is hidden.
        /// </summary>
        private const int CompletionAdditionalDate = 60;

        /// <summary>
        /// The caller fills this after construction and before the form is shown. Only
        /// ShowCondition reads its HashMapForCondition entry, once at load, so values put in later
        /// do not change the output type.
        /// </summary>
        public HashMap Map { get; }
        /// <summary>
        /// Whether the yellow guide labels are showing; SwitchGuideLabel flips it and the manual
        /// button caption with it.
        /// </summary>
        private bool _guideFlag;

        private readonly MikanyuContractorDenshiFileExportFormViewModel _viewModel;

        /// <summary>
        /// Stays false until CloseForm runs, so the first FormClosing is cancelled and routed
        /// through CloseForm; once it is set, later closing requests pass through.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// Collection index of the checkbox column that SetGridDataFormat appends last.
        /// ViewToViewModel and CheckAll read the tick state from this index, so it is valid only
        /// after the grid has been built for the current table.
        /// </summary>
        public int _checkBoxColumnIndex;

        /// <summary>
        /// While true, FilterRecords returns at once; the 101 and 103 callbacks reset it when a
        /// result or an empty result comes back.
        /// </summary>
        private bool _nowFiltering = false;
        /// <summary>
        /// Wrappers filled in InitializeFormControls. Their selected keys are the month texts that
        /// ViewToViewModel turns into the search range.
        /// </summary>
        private ComboBoxHelper _comboStartDate;
        private ComboBoxHelper _comboEndDate;
        /// <summary>
        /// Output type. ShowCondition reads it from Map at load, and ViewToViewModel rewrites it
        /// from _isWorkingHistoryChecked on every validation.
        /// </summary>
        private string _outputOperationType;
        /// <summary>
        /// Holds the state that the next FlipEye call will apply, not the current one: after
        /// FlipEye(true) the passwords are masked and this is true.
        /// </summary>
        private bool _isShowPassword;
        private string _beforeKyosaiKeiyakuCode;
        /// <summary>
        /// True at start and after each search button press. The next 101 or 103 callback then
        /// ticks the hide-completed box once and sets this to false, so later results keep the
        /// user's own choice.
        /// </summary>
        private bool _isNeedConstructionCompletionCheckedOn = true;
        /// <summary>
        /// Direction of the last cutoff-date sort. It flips on each sort of the cutoff column and
        /// resets to false when another column is sorted, so the next cutoff sort starts ascending.
        /// </summary>
        private bool _cutoff_dateNUMSortAscending = false;
        /// <summary>
        /// Set while the code itself changes the combos or the completion checkbox, so their change
        /// handlers skip ChangeDisp and DispCompletion.
        /// </summary>
        private bool _dontEvent;

        /// <summary>
        /// ファイル作成種別(就労実績：true 工事情報：false)
        /// </summary>
        private bool _isWorkingHistoryChecked = false;

        //**********************************************************************
        //*Function Name: MikanyuContractorDenshiFileExportForm
        //*Description: コンストラクタ
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        public MikanyuContractorDenshiFileExportForm()
        {
            // InitializeComponent runs first, so every control exists before
            // InitializeDelegatedAction subscribes to the view model callbacks that use them.
            InitializeComponent();
            CancelFirstFlag();
            Map = new HashMap();
            _viewModel = new MikanyuContractorDenshiFileExportFormViewModel();
            CancelFirstFlag();
            // From here on, every DelegatedEvent the view model raises is routed to
            // CallBackDelegatedEvent.
            InitializeDelegatedAction();
        }

        //**********************************************************************
        //*Function Name: DenshiFileExportForm_Load
        //*Description: フォームロード
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void DenshiFileExportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.DenshiFileExportForm_Load ");
            // Setup that depends on Map runs here rather than in the constructor, because the
            // caller can fill Map only after construction.
            LoadForm();
        }

        //**********************************************************************
        //*Function Name: DenshiFileExportForm_FormClosing
        //*Description: フォーム閉じるイベント
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void DenshiFileExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.DenshiFileExportForm_FormClosing ");
            // Closing is a two-step handshake. The first request is cancelled and handed to
            // CloseForm, which sets _canCloseForm and asks FormHandling to close the top stacked
            // form. If that closes this form, the handler runs again and now returns without
            // cancelling.
            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            CloseForm();
        }

        //**********************************************************************
        //*Function Name: UiButtonClose_Click
        //*Description: 閉じるボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonClose_Click ");
            // Goes through FormClosing like the window's own close box, so both paths use the same
            // CloseForm handshake.
            Close();
        }

        //**********************************************************************
        //*Function Name: UiButtonManual_Click
        //*Description: 簡易マニュアルボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonManual_Click ");
            SwitchGuideLabel();
        }

        //**********************************************************************
        //*Function Name: UiButtonSelectFolder_Click
        //*Description: フォルダー選択ボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonSelectFolder_Click ");
            // Handlers hide the reporting-date calendar first, so the pop-up calendar does not
            // stay open over other controls after the user moves on.
            HideCalendars();
            SelectFolder();
        }

        //**********************************************************************
        //*Function Name: UiButtonFilter_Click
        //*Description: 検索ボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonFilter_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonFilter_Click ");
            // Re-arms the one-time tick of the hide-completed box, so the first result of this
            // search shows only open and recently completed constructions.
            _isNeedConstructionCompletionCheckedOn = true;

            HideCalendars();
            FilterRecords();
        }

        //**********************************************************************
        //*Function Name: UiButtonGenerate_Click
        //*Description: 作成ボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonGenerate_Click ");
            // GenerateFile validates the input and asks for confirmations, and only then starts
            // output in the view model.
            HideCalendars();
            GenerateFile();
        }

        //**********************************************************************
        //*Function Name: UiPictEye_Click
        //*Description: パスワード目ボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiPictEye_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiPictEye_Click ");
            HideCalendars();
            FlipEye();
        }

        //**********************************************************************
        //*Function Name: UiCheckUseAll_CheckedChanged
        //*Description: すべて選択チェック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiCheckUseAll_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiCheckUseAll_CheckedChanged ");
            CheckAll();
        }

        //**********************************************************************
        //*Function Name: UiCheckUseCompletion_CheckedChanged
        //*Description: 完成を非表示チェックの
        //*           チェック状態の変更時にデータグリッド表示を更新する。
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiCheckUseCompletion_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiCheckUseCompletion_CheckedChanged ");
            // Skipped while the code itself ticks the box, because CheckUseCompletion then applies
            // the filter directly.
            if (_dontEvent) return;

            DispCompletion();
        }

        //**********************************************************************
        //*Function Name: UiComboStartDate_SelectedIndexChanged
        //*Description: 作成年月開始コンボボックスが切り替わったとき
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiComboStartDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiComboStartDate_SelectedIndexChanged ");
            // Skipped during load. Otherwise a month change re-runs ChangeDisp, which for working
            // history clears the grid columns and calls the view model's GetInitData again.
            if (_dontEvent) return;
            ChangeDisp();
        }

        //**********************************************************************
        //*Function Name: UiComboEndDate_SelectedIndexChanged
        //*Description: 作成年月終了コンボボックスが切り替わったとき
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiComboEndDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiComboEndDate_SelectedIndexChanged ");
            if (_dontEvent) return;
            ChangeDisp();
        }

        /// <summary>
        /// UiGridViewConstructionList_Sorted
        /// データ一覧列名クリック
        /// </summary>
        private void UiGridConstructionList_Sorted(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiGridConstructionList_Sorted ");
            HideCalendars();
            // SortedColumn is the column the grid has just sorted; only the cutoff display column
            // gets the custom numeric sort.
            if (uiGridConstructionList.SortedColumn.Index ==
                uiGridConstructionList.Columns["cutoff_date_disp"].Index)
            {
                // The grid's own sort on the display text is replaced by a sort on the integer
                // column cutoff_dateNUM, with registered_at breaking ties. Numeric order puts 5
                // before 31, where text order would not. The first cutoff sort is ascending and
                // the second descending.
                _cutoff_dateNUMSortAscending = !_cutoff_dateNUMSortAscending;
                // DataSource is the DataTable bound by ShowDataGrid, so its DefaultView is the
                // view the grid shows, and setting Sort reorders the displayed rows.
                var dv = ((System.Data.DataTable)uiGridConstructionList.DataSource).DefaultView;
                if (_cutoff_dateNUMSortAscending)
                {
                    dv.Sort = "cutoff_dateNUM" + " ASC ," + "registered_at";
                    // The glyph is set by hand because the view's Sort, not the grid, decided the
                    // order.
                    uiGridConstructionList.Columns["cutoff_date_disp"].HeaderCell.SortGlyphDirection =
                        SortOrder.Ascending;
                }
                else
                {
                    dv.Sort = "cutoff_dateNUM" + " DESC ," + "registered_at";
                    uiGridConstructionList.Columns["cutoff_date_disp"].HeaderCell.SortGlyphDirection =
                        SortOrder.Descending;
                }
            }
            else
            {
                // Sorting on any other column resets the toggle.
                _cutoff_dateNUMSortAscending = false;
            }
        }

        /// <summary>
        /// DenshiFileExportForm_MouseClick
        /// フォーム上でマウスがクリックされたとき
        /// </summary>
        private void DenshiFileExportForm_MouseClick(object sender, MouseEventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.DenshiFileExportForm_MouseClick ");
            // A click on empty form area also closes the pop-up calendar, like the click handlers
            // of the labels and boxes below.
            HideCalendars();
        }

        /// <summary>
        /// UiComboStartDate_Click
        /// 開始日コンボがクリックされたとき
        /// </summary>
        private void UiComboStartDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiComboStartDate_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiComboEndDate_Click
        /// 終了日コンボがクリックされたとき
        /// </summary>
        private void UiComboEndDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiComboEndDate_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiTextPassword1_Click
        /// パスワードテキストがクリックされたとき
        /// </summary>
        private void UiTextPassword1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextPassword1_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiTextPassword2_Click
        /// パスワード確認テキストがクリックされたとき
        /// </summary>
        private void UiTextPassword2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextPassword2_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiTextOutputFolder_Click
        /// 保存先テキストがクリックされたとき
        /// </summary>
        private void UiTextOutputFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextOutputFolder_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelTitle_Click
        /// タイトルテキストがクリックされたとき
        /// </summary>
        private void UiLabelTitle_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelTitle_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelReportingCompany_Click
        /// 報告元会社ラベルがクリックされたとき
        /// </summary>
        private void UiLabelReportingCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelReportingCompany_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelDate_Click
        /// 作成年月範囲ラベルがクリックされたとき
        /// </summary>
        private void UiLabelDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelDate_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelConstructionList_Click
        /// 工事選択ラベルがクリックされたとき
        /// </summary>
        private void UiLabelConstructionList_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelConstructionList_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelReportingDate_Click
        /// 報告日ラベルがクリックされたとき
        /// </summary>
        private void UiLabelReportingDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelReportingDate_Click ");
            HideCalendars();
        }
        
        /// <summary>
        /// UiLabelPassword1_Click
        /// パスワードラベルがクリックされたとき
        /// </summary>
        private void UiLabelPassword1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelPassword1_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelPassword2_Click
        /// パスワード確認ラベルがクリックされたとき
        /// </summary>
        private void UiLabelPassword2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelPassword2_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiLabelOutputFolder_Click
        /// ファイル保存先ラベルがクリックされたとき
        /// </summary>
        private void UiLabelOutputFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiLabelOutputFolder_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiTextReportingCompany_Click
        /// 報告元会社テキストがクリックされたとき
        /// </summary>
        private void UiTextReportingCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextReportingCompany_Click ");
            HideCalendars();
        }

        /// <summary>
        /// UiTextRepotingDate_Leave
        /// 日付フォームのチェック
        /// </summary>
        private void UiTextReportingDate_Leave(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextReportingDate_Leave ");
            // Normalizes or rejects the typed reporting date when focus leaves the box; see
            // CheckDateFormat.
            CheckDateFormat(uiTextReportingDate);
        }

        /// <summary>
        /// UiTextRepotingDate_Click
        /// テキストクリック⇒カレンダー表示
        /// </summary>
        private void UiTextReportingDate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiTextReportingDate_Click ");
            // Opens the calendar, preselected with the typed date when that date parses and fits
            // the calendar's range.
            OpenCalendarAndSetDateToCalendar(uiTextReportingDate,
                uiCalendarReportingDate);
        }

        /// <summary>
        /// UiCalendarRepotingDate_DateSelected
        /// DateTimePicker上日付選択時の処理
        /// </summary>
        private void UiCalendarReportingDate_DateSelected(object sender, DateRangeEventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiCalendarReportingDate_DateSelected ");
            // MaxSelectionCount is 1, so Start is the only selected date. It is written back as
            // yyyy/MM/dd and the calendar closes.
            var date = e.Start;
            uiTextReportingDate.Text = date.ToString("yyyy/MM/dd");
            uiCalendarReportingDate.Visible = false;
        }

        //**********************************************************************
        //*Function Name: UiButtonSelectBranchBusiness_Click
        //*Description: 支店事業選択ボタンクリック
        //*Arguments: sender オブジェクト
        //*           e イベント
        //*Return Value: なし
        //**********************************************************************
        private void UiButtonSelectBranchBusiness_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> MikanyuContractorDenshiFileExportForm.UiButtonSelectBranchBusiness_Click ");
            HideCalendars();
            // SelectBranchBusiness shows a modal picker and, for construction information,
            // searches again with the new branch.
            SelectBranchBusiness();
        }

        //**********************************************************************
        //*Function Name: InitializeDelegatedAction
        //*Description: デリゲートイベント定義
        //*Arguments: None
        //*Return Value: None
        //**********************************************************************
        private void InitializeDelegatedAction()
        {
            // Logs the failure and rethrows, so a failed subscription aborts construction of the
            // form.
            try
            {
                //デリゲートイベント定義
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        //**********************************************************************
        //*Function Name: CallBackDelegatedEvent
        //*Description: デリゲートイベント処理
        //*Arguments: e イベント情報
        //*Return Value: なし
        //**********************************************************************
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The view model chooses the callback numbers. Cases that touch controls are
            // marshalled with Invoke. Cases 102, 401 and 402 start a background thread that opens
            // a wait dialog, so starting the dialog returns to the raising code at once.
            switch (e.DelegateNumber)
            {
                // お知らせ表示デリゲート
                case 1:
                    //情報をOkのみで表示
                    this.Invoke(new MethodInvoker(AddOperationLog));
                    // Case 1 records the operation history, closes the wait dialog and shows
                    // I0001. It then passes the output folder to Process.Start, which hands a
                    // directory path to the shell to open.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(I0001Delegate));
                    Process.Start(_viewModel.CurrentCondition.OutputDirPath);
                    break;

                //エラーメッセージ表示デリゲート
                case 3006:
                    // Closes the wait dialog first, then shows error E0001 on the UI thread.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(E0001Delegate));
                    break;

                // 結果表示
                case 101:
                    CommonTools.CloseWaitDialog();
                    // Case 101 binds the new result table and clears _nowFiltering so another
                    // search can start. On the first result after a search it also ticks the
                    // hide-completed box, which applies that box's row filter.
                    this.Invoke(new MethodInvoker(ShowDataGrid));
                    _nowFiltering = false;
                    if (_isNeedConstructionCompletionCheckedOn)
                    {
                        this.Invoke(new MethodInvoker(CheckUseCompletion));
                        _isNeedConstructionCompletionCheckedOn = false;
                    }
                    break;

                // 結果クリア
                case 103:
                    CommonTools.CloseWaitDialog();
                    // Case 103 does not touch the grid. It shows W0029, then resets _nowFiltering
                    // and does the one-time completion tick, as case 101 does.
                    this.Invoke(new MethodInvoker(W0029Delegate));
                    _nowFiltering = false;
                    if (_isNeedConstructionCompletionCheckedOn)
                    {
                        this.Invoke(new MethodInvoker(CheckUseCompletion));
                        _isNeedConstructionCompletionCheckedOn = false;
                    }
                    break;

                // データグリッド表示更新
                case 2:
                    // Case 2 runs the search again through FilterRecords, with the same validation
                    // as the search button.
                    UpdateDataGrid();
                    break;

                // 工事一覧取得中
                case 102:
                    // The wait dialog is opened from a background thread that Invokes back onto
                    // the UI thread; IsBackground lets the process end without waiting for this
                    // thread.
                    var t0 = new Thread(OpenWaitDialogConstructionFind)
                    {
                        IsBackground = true
                    };
                    t0.Start();
                    break;

                // 検索完了メッセージ
                case 3009:
                    this.Invoke(new MethodInvoker(ConstructionFindDelegate));
                    break;

                // (仮)完了
                case 12:
                    break;

                // ファイル作成完了
                case 16:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(I0016Delegate));
                    break;

                // 就労実績情報CSV出力待ち
                case 401:
                    var t1 = new Thread(OpenWaitDialogWorkingHistoryCsv)
                    {
                        IsBackground = true
                    };
                    t1.Start();
                    break;

                // 工事情報CSV出力待ち
                case 402:
                    var t2 = new Thread(OpenWaitDialogConstructionListCsv)
                    {
                        IsBackground = true
                    };
                    t2.Start();
                    break;

                // CSV出力件数アラート
                case 9006:
                    CommonTools.CloseWaitDialog();
                    // W0496Delegate fills the placeholder in the W0496 text with 999 before
                    // showing it.
                    this.Invoke(new MethodInvoker(W0496Delegate));
                    break;

                // 対象該当なしエラー
                case 9005:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(W0497Delegate));
                    break;
            }
        }

        //**********************************************************************
        //*Function Name: LoadForm
        //*Description: 帳票をロードする
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void LoadForm()
        {
            // パスワード目をOFF状態で表示する
            FlipEye(true);

            // 以前入力したパスワードを表示する
            LoadPassword();

            // フォームコントロールの内容を初期化する
            InitializeFormControls();
        }

        //**********************************************************************
        //*Function Name: InitializeFormControls
        //*Description: フォームコントロールの情報を初期化する。
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void InitializeFormControls()
        {
            // The window caption joins the screen title with reporting-company information from
            // the view model.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("建退共未加入元請用電子申請専用サイト用ファイル作成", true);

            // The code shown is whatever ApplicationCommon derives from the contract code and the
            // corporate number. GetCompanyCodeAndName combines it with the branch and name fields
            // to fill the read-only company box.
            string companyCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(_viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, _viewModel.CurrentCondition.ReportingCompanyCorporateNumber);
            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(companyCode,
                _viewModel.CurrentCondition.ReportingCompanyBranchCode,
                _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                _viewModel.CurrentCondition.ReportingCompanyCompanyNameAlias,
                _viewModel.CurrentCondition.ReportingCompanyCorporateNumber,
                _viewModel.CurrentCondition.ReportingCompanyBranchBusinessCode,
                true, false);
            _beforeKyosaiKeiyakuCode = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;

            //締日を取得し、工事情報一覧に渡す
            var cutoffDate = Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedCutoffDateYmd, true);
            // Keeps the first seven characters of the formatted cutoff date and compares them with
            // the combos' yyyy/MM texts. A match therefore needs the formatter to return a value
            // that starts with yyyy/MM, and an empty cutoff matches no entry.
            var cutoffDateYm = "";
            if (!string.IsNullOrEmpty(cutoffDate))
            {
                cutoffDateYm = cutoffDate.Substring(0, 7);
            }

            // Working history is the default; ShowCondition switches to construction information
            // only when the caller's Map asks for it.
            _isWorkingHistoryChecked = true;
            uiCheckUseAll.Checked = false;
            // These run before _dontEvent is set, so they may raise CheckedChanged. DispCompletion
            // then returns at once because the grid has no DataSource yet.
            uiCheckUseCompletion.Checked = false;

            //作成ファイル種別にメッセージを表示する。
            ShowCondition();

            // From here until ChangeDisp finishes, combo selection changes do not trigger
            // ChangeDisp; it is called once, explicitly, at the end.
            _dontEvent = true;
            //作成年月開始終了日コンボボックス初期化
            _comboStartDate = new ComboBoxHelper(uiComboStartDate);
            _comboStartDate.Clear();
            _comboEndDate = new ComboBoxHelper(uiComboEndDate);
            _comboEndDate.Clear();

            // The loop fills both combos with one entry per month, newest first, from the current
            // month down to the month of stMinDate. thisMonth is the first day of the current
            // month. When the current month is 41 months after the minimum month, the loop adds 42
            // entries: index 0 is the current month and index 41 the minimum month.
            var minDate = DateTime.Parse(stMinDate);
            var thisMonth = DateTime.Parse(DateTime.Today.ToString("yyyy/MM") + "/01");
            var count = 0;
            var iInitIdx = -1;

            while (minDate <= thisMonth.AddMonths(-count))
            {
                var tempDate = thisMonth.AddMonths(-count);
                var tempDateText = tempDate.ToString("yyyy/MM/dd");
                var tempDateYm = tempDate.ToString("yyyy/MM");

                // iInitIdx keeps the index of the cutoff month and stays -1 when no entry matches.
                if (tempDateYm == cutoffDateYm)
                {
                    iInitIdx = count;
                }
                _comboStartDate.Add(tempDateText, tempDateYm);
                _comboEndDate.Add(tempDateText, tempDateYm);
                count++;
            }
            //締年月が開始終了年月に存在すればそこを選択する。
            if (_outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_WORKING_REPORT && iInitIdx >= 0) // 締年月がコンボに入っている場合
            {
                // For working history with the cutoff month in the list, both combos start on that
                // month, a one-month range. Otherwise both start on index 0, the current month;
                // for construction information, ChangeDisp(true) later moves the start combo to
                // the oldest month.
                uiComboStartDate.SelectedIndex = iInitIdx;
                uiComboEndDate.SelectedIndex = iInitIdx;
            }
            else
            {
                // count is 0 only when the current month is before stMinDate, and then both combos
                // stay empty.
                if (count > 0)
                {
                    uiComboStartDate.SelectedIndex = 0;
                    uiComboEndDate.SelectedIndex = 0;
                }
            }
            // The reporting date defaults to today.
            uiTextReportingDate.Text = DateTime.Today.ToString("yyyy/MM/dd");

            uiTextOutputFolder.Text = "";
            var tempFolder = _viewModel.CurrentCondition.OutputDirPath;
            // A saved output folder that no longer exists is replaced by the user's desktop.
            if (!Directory.Exists(tempFolder))
            {
                tempFolder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            uiTextOutputFolder.Text = tempFolder;

            // The branch and business fields start from what the view model finds for the
            // reporter; the select button can change them later.
            var hmBranchBusiness = _viewModel.SearchReporterBranchBusinessInfo();
            uiTextBranchBusinessCode.Text = hmBranchBusiness.Get("branch_business_code");
            uiTextBranchBusinessName.Text = hmBranchBusiness.Get("branch_business_name");

            // init true lets ChangeDisp preset the combo range for construction information.
            // ChangeDisp also loads or filters data, so it must run after the combos are filled.
            ChangeDisp(true);
            _dontEvent = false;
        }

        /// <summary>
        /// 作成ファイル種別にメッセージを表示する。
        /// </summary>
        private void ShowCondition()
        {
            // Without a HashMapForCondition entry, _outputOperationType keeps its value, which is
            // null on first load, and the else branch picks working history.
            if (Map.GetObject("HashMapForCondition") != null)
            {
                var parameters = (HashMap)Map.GetObject("HashMapForCondition");
                _outputOperationType = parameters.Get("OutputOperationType");
            }

            if (_outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO)
            {
                lblOperationType.Text = LabelConstruction;
                _isWorkingHistoryChecked = false;
            }
            else
            {
                lblOperationType.Text = LabelWorkingHistory;
                _isWorkingHistoryChecked = true;
            }
        }

        //**********************************************************************
        //*Function Name: ShowDataGrid
        //*Description: データグリッドを表示する
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void ShowDataGrid()
        {
            // Columns are rebuilt from scratch for each result: the old ones are cleared and the
            // table the view model stored as DataTableObject1 becomes the DataSource.
            ApplicationCommon.StopAutoSize(uiGridConstructionList);
            uiGridConstructionList.Columns.Clear();
            var mySource = (System.Data.DataTable)_viewModel.Map.GetObject("DataTableObject1");
            var count = mySource.Rows.Count;
            // After binding, an integer expression column cutoff_dateNUM is added to the table. An
            // empty cutoff_date becomes 0 and any other value is converted to int, which gives the
            // key UiGridConstructionList_Sorted sorts on. Empty cutoffs therefore come first in
            // ascending order.
            uiGridConstructionList.DataSource = mySource;
            ((System.Data.DataTable)uiGridConstructionList.DataSource).Columns.Add(
                "cutoff_dateNUM", typeof(int), "IIF(cutoff_date = '', 0, cutoff_date)");

            //データグリッドプロパティ設定
            SetGridDataFormat(uiGridConstructionList);

            // Reapplies the hide-completed filter, because RowFilter belongs to the view of the
            // replaced table.
            DispCompletion();
        }

        /// <summary>
        /// 抽出されているデータグリッドを更新する。
        /// </summary>
        private void UpdateDataGrid()
        {
            // Callback 2 takes the same path as the search button, including its validation.
            FilterRecords();
        }

        //**********************************************************************
        //*Function Name: FilterRecords
        //*Description: 工事一覧情報を取得し、データグリッドに表示する。
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void FilterRecords()
        {
            // Prevents a second search from starting while _nowFiltering is set.
            if (_nowFiltering) return;
            ApplicationCommon.StopAutoSize(uiGridConstructionList);

            // Validation in filter mode. On failure the first error's message is shown and the
            // view model is not called.
            var eMsgId = ViewToViewModel(iProcFilter);
            if (eMsgId != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(eMsgId);
                return;
            }

            // Results come back through CallBackDelegatedEvent rather than as a return value.
            _viewModel.EventFilteringData();
        }

        /// <summary>
        /// 画面の入力内容をビューモデルに設定し、入力チェックを行う
        /// </summary>
        /// <returns>メッセージID（問題なしの場合は空文字）</returns>
        private string ViewToViewModel(int iProc)
        {
            // Each failed check appends an error code to eChecklistCount. Only the first code
            // picks the message, so the order of the checks sets their priority: with nothing
            // ticked and a missing folder, codes 5 and 4 are collected and W0030 is returned.
            var messageId = "";
            var eChecklistCount = new List<int>();

            // 報告会社情報を設定する。
            _viewModel.Map.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());
            // The reporting-company keys and the electronic application status are written to the
            // view model's Map on every call, before any validation result is known.
            _viewModel.Map.Put("kyosai_keiyaku_code", _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            _viewModel.Map.Put("branch_code", _viewModel.CurrentCondition.ReportingCompanyBranchCode);
            _viewModel.Map.Put("electronic_application_status", ApplicationConst.ELECTRONIC_APPLICATION_STATUS_Y);

            // 操作種別情報の判定
            _outputOperationType = string.Empty;
            // The output type is always recomputed from _isWorkingHistoryChecked, overwriting what
            // ShowCondition read. It is stored both in the Map and on the view model.
            if (_isWorkingHistoryChecked)
            {
                _outputOperationType = ApplicationConst.OUTPUT_OPERATION_TYPE_WORKING_REPORT;
            }
            else
            {
                _outputOperationType = ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO;
            }
            _viewModel.Map.Put("OutputOperationType", _outputOperationType);
            _viewModel.OutputOperationType = _outputOperationType;

            // Generate mode only: counts the ticked rows and checks the output folder.
            if (iProc == iProcGenerate)
            {
                // 工事チェック数取得
                var checkCount = 0;
                var eSelectedList = new List<int>();

                for (int idx = 0; idx < uiGridConstructionList.RowCount; idx++)
                {
                    // A cell counts as ticked only when its value is not null, not DBNull and
                    // true; checkbox cells nobody has touched hold null.
                    if (uiGridConstructionList[_checkBoxColumnIndex, idx].Value != null &&
                        uiGridConstructionList[_checkBoxColumnIndex, idx].Value != DBNull.Value &&
                        (bool)uiGridConstructionList[_checkBoxColumnIndex, idx].Value)
                    {
                        checkCount++;
                        // The 10000th ticked row stops the scan with code 6. Because checkCount is
                        // then above zero, code 5 cannot also be added.
                        if (checkCount > iMaxCheckConst)
                        {
                            //チェックが上限を超えたら検索をブレイク
                            eChecklistCount.Add(6);
                            break;
                        }
                        eSelectedList.Add(idx);
                    }
                }

                // チェックゼロは中断
                if (checkCount == 0)
                {
                    //対象工事が選択されていない
                    eChecklistCount.Add(5);
                }

                // The view model gets the grid itself and the ticked row indexes. These indexes
                // refer to grid rows in their current sort and filter, not to DataTable rows.
                _viewModel.GridConstructionList = uiGridConstructionList;
                _viewModel.Map.Put("SELECTED_LIST", eSelectedList);

                // フォルダがないorファイルを作成出来ない（書込違反・特殊フォルダの指定等）
                var selectedOutputFolderName = uiTextOutputFolder.Text.Trim();
                // The trimmed folder text goes to the Map and the view model even when it fails
                // the check below; an empty or missing folder adds code 4.
                _viewModel.Map.Put("FOLDER_NAME", selectedOutputFolderName);
                _viewModel.SelectedOutputFolderName = selectedOutputFolderName;
                if (selectedOutputFolderName == ""
                    | !Directory.Exists(selectedOutputFolderName))
                {
                    //存在しないフォルダが選択された。
                    eChecklistCount.Add(4);
                }
            }

            // チェック１・２日付
            var startDate = string.Empty;
            var endDate = string.Empty;
            // Only working history uses a month range; for construction information both dates
            // stay empty.
            if (_outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_WORKING_REPORT)
            {
                var sStartDate = _comboStartDate.GetSelectedKey();
                var sEndDate = _comboEndDate.GetSelectedKey();
                // The keys are the yyyy/MM/dd texts of the selected months, and both must be
                // non-empty for the range to be built.
                if (!sStartDate.Equals(string.Empty) & !sEndDate.Equals(string.Empty))
                {
                    // The start is the first day of the start month. The end is the end month's
                    // first day plus one month minus one day, which is the last day of the end
                    // month, for example the 29th for February of a leap year.
                    startDate = BrisaTra.Util.FormatDateTimeStringChanger(sStartDate, false);
                    var endDateDT = BrisaTra.Util.FormatDateTimeFromString(sEndDate);
                    endDate = BrisaTra.Util.FormatDateTimeStringChanger(BrisaTra.Util.FormatDateTimeFromDateTime(endDateDT.Value.AddMonths(1).AddDays(-1)), false);

                    // The span counts both end months. A start in month 11 of year N and an end in
                    // month 10 of year N+1 give 1*12 + (10-11+1) = 12 and pass; ending in month 11
                    // gives 13 and adds code 2.
                    var yearDifference = (int.Parse(sEndDate.Substring(0, 4)) - int.Parse(sStartDate.Substring(0, 4)));
                    var monthDifference = (int.Parse(sEndDate.Substring(5, 2)) - int.Parse(sStartDate.Substring(5, 2)) + 1);
                    if (yearDifference * 12 + monthDifference > 12)
                    {
                        //検索期間は12か月までです。
                        eChecklistCount.Add(2);
                    }
                    // Zero-padded yyyy/MM/dd texts compare in date order as strings, so a start
                    // month later than the end month adds code 3.
                    if (sStartDate.CompareTo(sEndDate) > 0)
                    {
                        //開始月情報は終了月情報より以前の月にして下さい。
                        eChecklistCount.Add(3);
                    }
                }
            }

            // The construction_* and Send* keys receive the same range; all four stay empty for
            // construction information.
            _viewModel.Map.Put("construction_starting_date", startDate);
            _viewModel.Map.Put("construction_completion_date", endDate);
            _viewModel.Map.Put("SendStartDate", startDate);
            _viewModel.Map.Put("SendEndDate", endDate);

            // チェック３報告日
            if (iProc == iProcGenerate)
            {
                // Construction information needs no reporting date. For other types the box text
                // is formatted, and an empty result adds code 7.
                if (_outputOperationType != ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO)
                {
                    var reportingDate =
                        BrisaTra.Util.FormatDateTimeStringChanger(uiTextReportingDate.Text.Trim(), false);
                    _viewModel.Map.Put("reporting_date", reportingDate);
                    if (reportingDate.Equals(string.Empty))
                    {
                        //報告日が指定されていません。
                        eChecklistCount.Add(7);
                    }
                }

                // Generate mode always clears the password in the Map and on the view model,
                // whatever the password boxes hold.
                _viewModel.Map.Put("password", "");
                _viewModel.Password = "";
            }

            // 支店・事業情報設定
            _viewModel.Map.Put("branch_business_code", uiTextBranchBusinessCode.Text);

            // エラー確認
            if (eChecklistCount.Count == 0)
            {
                return "";
            }

            // Maps the first collected code to a message ID. GenerateFile treats an ID starting
            // with C as a yes/no question and any other ID as a blocking warning.
            switch (eChecklistCount[0])
            {
                case 1:
                    messageId = "W0106";
                    break;

                // 検索期間は12か月までです。
                case 2:
                    messageId = "W0197";
                    break;

                // 開始月情報は終了月情報より以前の月にして下さい。
                case 3:
                    messageId = "W0160";
                    break;

                // 存在しないフォルダです。
                case 4:
                    messageId = "W0099";
                    break;

                // 対象工事が選択されていない
                case 5:
                    messageId = "W0030";
                    break;

                // チェックが上限を超えた
                case 6:
                    messageId = "W0198";
                    break;

                // 報告日が指定されていません
                case 7:
                    messageId = "W0161";
                    break;

                case 8:
                    messageId = "W0111";
                    break;

                case 101:
                    messageId = "C0019";
                    break;

                // Codes not listed fall back to W0087.
                default:
                    messageId = "W0087";
                    break;
            }

            return messageId;
        }

        /// <summary>
        /// データグリッドの出力データ整形処理
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView)
        {
            try
            {
                // The grid is made editable so the checkbox column can be ticked; the data columns
                // are then made read-only one by one.
                gridView.ReadOnly = false;

                var count = gridView.Columns.Count;
                // Every column of the table, including cutoff_dateNUM, starts hidden. Only the
                // four columns set below are shown, so a new table column stays invisible unless
                // it is added here.
                for (int i = 0; i < count; i++)
                {
                    gridView.Columns[i].Visible = false;
                }
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // 工事コード列
                gridView.Columns["application_construction_code"].MinimumWidth = 100;
                gridView.Columns["application_construction_code"].Width = 150;
                gridView.Columns["application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The DisplayIndex values set the visual order: checkbox 0, construction code 1,
                // name 2, cutoff 3 and registered time 4, whatever the columns' order in the
                // table.
                gridView.Columns["application_construction_code"].DisplayIndex = 1;
                gridView.Columns["application_construction_code"].ReadOnly = true;
                gridView.Columns["application_construction_code"].Visible = true;

                // 登録日時
                gridView.Columns["registered_at"].MinimumWidth = 220;
                gridView.Columns["registered_at"].Width = 220;
                gridView.Columns["registered_at"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["registered_at"].DisplayIndex = 4;
                gridView.Columns["registered_at"].ReadOnly = true;
                gridView.Columns["registered_at"].Visible = true;

                // 工事名称列
                gridView.Columns["construction_name_disp"].MinimumWidth = 100;
                gridView.Columns["construction_name_disp"].Width = 300;
                gridView.Columns["construction_name_disp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["construction_name_disp"].DisplayIndex = 2;
                gridView.Columns["construction_name_disp"].ReadOnly = true;
                gridView.Columns["construction_name_disp"].Visible = true;

                // 締日列
                gridView.Columns["cutoff_date_disp"].MinimumWidth = 80;
                gridView.Columns["cutoff_date_disp"].Width = 80;
                gridView.Columns["cutoff_date_disp"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["cutoff_date_disp"].DisplayIndex = 3;
                gridView.Columns["cutoff_date_disp"].Visible = true;

                // 選択 チェックボックス
                var chkColumn = new DataGridViewCheckBoxColumn();
                // The checkbox column is appended last, so its collection index is Count - 1. That
                // index is stored for later reads, even though DisplayIndex 0 shows the column
                // first.
                gridView.Columns.Add(chkColumn);
                _checkBoxColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;
                gridView.Columns[_checkBoxColumnIndex].ReadOnly = false;
                // DataPropertyName ties the checkbox to a selected column when the bound table has
                // one.
                gridView.Columns[_checkBoxColumnIndex].DataPropertyName = "selected";

                // ディスプレイ出力名取得／日本語ヘッダー名称入力
                gridView.Columns["application_construction_code"].HeaderText = "工事コード";
                gridView.Columns["application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["registered_at"].HeaderText = "登録日時";
                gridView.Columns["registered_at"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["construction_name_disp"].HeaderText = "工事名";
                gridView.Columns["construction_name_disp"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                gridView.Columns["cutoff_date_disp"].HeaderText = "締日";
                gridView.Columns["cutoff_date_disp"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                // データグリッド制御
                GridViewSetting(gridView);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// データグリッド設定
        /// </summary>
        public void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // Applies fixed grid behaviour: single selection, no row headers, no added or
                // resized rows, an alternating row colour, a frozen column at collection index 0
                // and no initial selection.
                gridView.MultiSelect = false;
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;

                gridView.AlternatingRowsDefaultCellStyle.BackColor = Color.Azure;
                gridView.Columns[0].Frozen = true;
                gridView.ClearSelection();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        //**********************************************************************
        //*Function Name: GenerateFile
        //*Description: ファイル出力処理
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void GenerateFile()
        {
            // バリデーション・データグリッド内容取得
            var eMsgId = ViewToViewModel(iProcGenerate);
            // A C-prefixed ID asks the user and continues on Yes; any other ID is shown as a
            // warning and stops generation.
            if (eMsgId != "")
            {
                if (eMsgId[0].ToString() != "C")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(eMsgId);
                    return;
                }
                else
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, eMsgId) == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // ファイル出力するか確認C0083
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, ApplicationConst.MessageId.C0083) == DialogResult.No)
            {
                // Declining any confirmation ends the method without output. For types other than
                // construction information, C0082 is asked as well, and C0037 too when the view
                // model finds unregistered workers.
                return;
            }

            // 操作種別が工事情報以外の場合は
            if (_outputOperationType != ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO)
            {

                // ファイル出力中に画面が閉じたりしないように確認C0082
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, ApplicationConst.MessageId.C0082) == DialogResult.No)
                {
                    return;
                }

                // 未登録労働者の存在確認
                if (_viewModel.FindNotRegisteredWorkerFromWorkingHistory())
                {
                    // 未登録労働者が存在するので、出力するかどうか確認C0037
                    if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, ApplicationConst.MessageId.C0037) == DialogResult.No)
                    {
                        return;
                    }

                }
            }
            // The site-information check runs after all prompts. A project without a site ID
            // blocks output entirely, even after the user has confirmed.
            if (_viewModel.CheckSiteIdByConstruction())
            {
                // 現場IDが登録されていない工事が存在しているため、この機能では
                // ファイル出力を行えません。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(ApplicationConst.MessageId.W0313);
                return;
            }

            // The folder is read again from the text box and stored in the current condition
            // before the write-permission check, so the condition keeps the chosen folder even
            // when the check fails and output stops.
            var selectedFolder = uiTextOutputFolder.Text.Trim();
            // このユーザが出力しようとしているフォルダの書き込み権限
            _viewModel.UpdateCurrentCondition(selectedFolder);
            if (!_viewModel.HasWritePermission(selectedFolder))
            {
                return;
            }

            // パスワードは記録に残さない
            _viewModel.SavePassword("");

            // 出力開始処理へ
            _viewModel.EventOutputFile();
        }

        //**********************************************************************
        //*Function Name: SelectFolder
        //*Description: フォルダ選択
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void SelectFolder()
        {
            // The dialog starts at the desktop. The box changes only when the user confirms with
            // OK, and ViewToViewModel checks the path later.
            var f = new FolderBrowserDialog();
            f.Description = "フォルダーを指定してください。";
            f.RootFolder = Environment.SpecialFolder.Desktop;
            f.ShowNewFolderButton = true;
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                uiTextOutputFolder.Text = f.SelectedPath;
            }
        }

        //**********************************************************************
        //*Function Name: FlipEye
        //*Description: パスワード表示のOn/Off
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void FlipEye(bool initialize = false)
        {
            // Trace: at load, FlipEye(true) sets the flag false, masks both boxes with '*', shows
            // eye_1 and leaves the flag true. The first click then sets PasswordChar to '\0',
            // which shows plain text, with eye_2, and leaves the flag false; the next click masks
            // the boxes again.
            if (initialize)
            {
                _isShowPassword = false;
            }
            if (_isShowPassword)
            {
                uiPictEye.Image = Properties.Resources.eye_2;
                uiTextPassword1.PasswordChar = '\0';
                uiTextPassword2.PasswordChar = '\0';
            }
            else
            {
                uiPictEye.Image = Properties.Resources.eye_1;
                uiTextPassword1.PasswordChar = '*';
                uiTextPassword2.PasswordChar = '*';
            }
            _isShowPassword = !_isShowPassword;
        }

        //**********************************************************************
        //*Function Name: CloseForm
        //*Description: フォームを閉じる処理 
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void CloseForm()
        {
            // Set before asking FormHandling, so the FormClosing that this triggers is not
            // cancelled again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        //**********************************************************************
        //*Function Name: SwitchGuideLabel
        //*Description: ガイドラベルの表示切替
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void SwitchGuideLabel()
        {
            HideCalendars();
            // Each press toggles the guide state and the button caption together.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // Guides tied to hidden controls stay hidden: the date-range guide follows the start
            // combo, the reporting-date guide follows its text box, and the search guide is hidden
            // for construction information.
            var bConstruction = _outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag && uiComboStartDate.Visible;
            uiLabelGuide04.Visible = _guideFlag && !bConstruction;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag && uiTextReportingDate.Visible;
            uiLabelGuide10.Visible = _guideFlag;
            uiLabelGuide12.Visible = _guideFlag;
        }

        //**********************************************************************
        //*Function Name: ChangeDisp
        //*Description: 表示切替
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void ChangeDisp(bool init = false)
        {
            // Remembers whether the caller had already set _dontEvent and clears it at the end
            // only if this call set it. Nested calls, such as the one from InitializeFormControls,
            // therefore keep suppression until the outer code releases it.
            var prev = _dontEvent;
            if (!prev)
            {
                _dontEvent = true;
            }
            HideCalendars();

            if (_isWorkingHistoryChecked)
            {
                uiLabelReportingDate.Visible = true;
                uiTextReportingDate.Visible = true;
                uiLabelDate.Visible = true;
                uiComboStartDate.Visible = true;
                uiLabelDateSeparator.Visible = true;
                uiComboEndDate.Visible = true;
                uiButtonFilter.Visible = true;

                // 就労実績になるたびに、工事情報から据え置いた就労実績用指定情報を取得する。
                uiGridConstructionList.Columns.Clear();
                // The grid columns are cleared just above so that old results are not shown
                // against the new month range; the view model's GetInitData runs after that.
                _viewModel.GetInitData();
            }
            else
            {
                // On first display for construction information, the start combo moves to the last
                // entry, the oldest month, and the end combo to index 0, the current month, so the
                // whole listed range is selected.
                if (init && uiComboStartDate.Items.Count > 0)
                {
                    uiComboStartDate.SelectedIndex = uiComboStartDate.Items.Count - 1;
                    uiComboEndDate.SelectedIndex = 0;
                }

                uiLabelReportingDate.Visible = false;
                uiTextReportingDate.Visible = false;
                uiLabelDate.Visible = false;
                uiComboStartDate.Visible = false;
                uiLabelDateSeparator.Visible = false;
                uiComboEndDate.Visible = false;
                uiButtonFilter.Visible = false;

                HideCalendars();
                // Construction information has no visible search button, so the records are
                // filtered right away.
                FilterRecords();
            }
            if (!prev)
            {
                _dontEvent = false;
            }
        }

        /// <summary>
        /// 全てのチェックボックスをオン/オフする時のメソッド
        /// </summary>
        private void CheckAll()
        {
            HideCalendars();
            // Ticks or unticks every row the grid currently shows; rows hidden by the completion
            // RowFilter are not in Rows and are not changed.
            var weekCheckFlag = uiCheckUseAll.Checked;
            foreach (var row in uiGridConstructionList.Rows.Cast<DataGridViewRow>())
            {
                row.Cells[_checkBoxColumnIndex].Value = weekCheckFlag;
            }
        }

        /// <summary>
        /// 完成非表示チェック時のメソッド
        /// </summary>
        private void DispCompletion()
        {
            HideCalendars();
            // 本日より60日前
            var today = DateTime.Today;
            // The limit is today minus 60 days as yyyyMMdd text. The filter compares strings,
            // which follows date order only while construction_completion_date holds the same
            // eight-digit form.
            var completionAdditionalDate = today.AddDays(-CompletionAdditionalDate).ToString("yyyyMMdd");

            // 完成非表示チェック取得
            var checkFilter = uiCheckUseCompletion.Checked;
            // The null-conditional returns before any table is bound, as happens during load.
            var dv = ((System.Data.DataTable)uiGridConstructionList.DataSource)?.DefaultView;
            if (dv == null) return;

            if (checkFilter)
            {
                // Rows with no completion date always stay; rows with one stay only when that date
                // is on or after the limit.
                dv.RowFilter = string.Format("(construction_completion_date = '') OR ((construction_completion_date <> '') AND (construction_completion_date >= '{0}'))", completionAdditionalDate);
            }
            else
            {
                // With the box unticked, every row of the table is shown.
                dv.RowFilter = string.Empty;
            }
        }

        //**********************************************************************
        //*Function Name: OpenCalendarAndSetDateToCalendar
        //*Description: カレンダー表示と日付のセット
        //*Arguments: textBox テキスト
        //*           calendar カレンダー
        //*Return Value: なし
        //**********************************************************************
        private void OpenCalendarAndSetDateToCalendar(TextBox textBox, MonthCalendar calendar)
        {
            // The typed date preselects the calendar only when it parses and lies between MinDate
            // and MaxDate, because setting SelectionStart outside that range throws. Otherwise the
            // calendar keeps its earlier selection.
            if (textBox.Text != "")
            {
                if (DateTime.TryParse(textBox.Text.Trim(), out DateTime parseDate)
                    && parseDate >= calendar.MinDate && parseDate <= calendar.MaxDate)
                {
                    calendar.SelectionStart = parseDate;
                    calendar.SelectionEnd = parseDate;
                }
            }
            calendar.Visible = true;
        }

        //**********************************************************************
        //*Function Name: CheckDateFormat
        //*Description: 日付フォームのチェック
        //*Arguments: textBox テキスト
        //*Return Value: なし
        //**********************************************************************
        private void CheckDateFormat(TextBox textBox)
        {
            var tempDate = textBox.Text.Trim();
            // An empty box is accepted here and left to the reporting-date check in
            // ViewToViewModel.
            if (tempDate == "")
            {
                return;
            }
            // Unparseable text shows W0065 and returns focus with the text selected for retyping.
            // Text that parses is rewritten as zero-padded yyyy/MM/dd.
            if (!DateTime.TryParse(tempDate, out DateTime parseDate))
            {
                // W0065　日付に変換できない文字列です。
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, ApplicationConst.MessageId.W0065);
                textBox.Focus();
                textBox.SelectAll();
                return;
            }

            textBox.Text = parseDate.ToString("yyyy/MM/dd");
        }

        //**********************************************************************
        //*Function Name: HideCalendars
        //*Description: カレンダーを隠す
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void HideCalendars()
        {
            // The reporting-date calendar is the only pop-up calendar on the form.
            uiCalendarReportingDate.Visible = false;
        }

        /// <summary>
        /// 完成非表示チェックをイベントを発生させずにオンにする処理
        /// </summary>
        private void CheckUseCompletion()
        {
            // Saves and restores _dontEvent as ChangeDisp does: the CheckedChanged handler is
            // suppressed and DispCompletion is called directly instead.
            var prev = _dontEvent;
            if (!prev)
            {
                _dontEvent = true;
            }
            uiCheckUseCompletion.Checked = true;
            DispCompletion();
            if (!prev)
            {
                _dontEvent = false;
            }
        }

        /// <summary>
        /// 初期のパスワードロード
        /// </summary>
        private void LoadPassword()
        {
            // Both password boxes get the stored value, so they start out equal.
            var password = _viewModel.LoadPassword();
            uiTextPassword1.Text = password;
            uiTextPassword2.Text = password;
        }

        /// <summary>
        /// ローディング表示メソッド
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // Called from the background threads started for cases 401 and 402. InvokeRequired
            // moves creation of the dialog onto the UI thread; the direct call covers a call that
            // is already on that thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    CommonTools.OpenWaitDialog(this, message);
                }));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 操作履歴に出す情報です。
        /// </summary>
        private void AddOperationLog()
        {
            // The selected construction name goes into the history entry whose kind matches the
            // output type.
            var workName = _viewModel.CurrentCondition.SelectedConstructionName;

            if (_outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO)
            {
                _viewModel.AddActionHistoryDenshiConstructionInformation(workName, null);
            }
            else
            {
                _viewModel.AddActionHistoryDenshiWorkingHistory(workName, null);
            }
        }

        //**********************************************************************
        //*Function Name: SelectBranchBusiness
        //*Description: 支店事業選択を表示する
        //*Arguments: なし
        //*Return Value: なし
        //**********************************************************************
        private void SelectBranchBusiness()
        {
            // Parameters travel through a shared HashMap: the picker gets hmParam under
            // HashMapForCondition and writes the chosen code and name into it. An empty code means
            // nothing was chosen, and the fields stay as they were.
            var frm = new BranchBusinessSelectForm();
            var hmParam = new HashMap();
            frm.Map.Put("HashMapForCondition", hmParam);
            frm.Location = Location;
            frm.ShowDialog();
            var branchBusinessCode = hmParam.Get("branch_business_code");
            if (branchBusinessCode == "")
            {
                return;
            }

            uiTextBranchBusinessCode.Text = branchBusinessCode;
            uiTextBranchBusinessName.Text = hmParam.Get("branch_business_name");

            // Only construction information searches at once. Working history waits for the search
            // button, which then sends the new branch code.
            if (_outputOperationType == ApplicationConst.OUTPUT_OPERATION_TYPE_CONSTRUCTION_INFO)
            {
                FilterRecords();
            }
        }

        #region デリゲートメソッド定義

        private void OpenWaitDialogConstructionFind()
        {
            // Runs on the thread started for case 102; Invoke blocks that thread until the dialog
            // call returns on the UI thread.
            this.Invoke(new MethodInvoker(ConstructionFindWaitingDelegate));
        }

        private void ConstructionFindWaitingDelegate()
        {
            CommonTools.OpenWaitDialog(this, "工事情報を検索しています...");
        }

        private void OpenWaitDialogWorkingHistoryCsv()
        {
            const string message = "就労実績情報CSVファイルを保存しています...";
            OpenWaitDialog(message);
        }

        private void OpenWaitDialogConstructionListCsv()
        {
            const string message = "工事情報CSVファイルを保存しています...";
            OpenWaitDialog(message);
        }

        private void I0001Delegate()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, ApplicationConst.MessageId.I0001);
        }

        private void I0016Delegate()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, ApplicationConst.MessageId.I0016);
        }

        private void E0001Delegate()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, ApplicationConst.MessageId.E0001);
        }

        private void ConstructionFindDelegate()
        {
            //msgId(W0144)絞り込み後の表示を行います。　検索完了メッセージ
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, ApplicationConst.MessageId.W0144);
        }

        private void W0029Delegate()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, ApplicationConst.MessageId.W0029);
        }

        private void W0496Delegate()
        {
            var strMessage = ApplicationCommon.GetMessageString(ApplicationConst.MessageId.W0496);
            // 999 fills the placeholder of the W0496 text, and the formatted text is then shown as
            // a warning.
            strMessage = string.Format(strMessage, 999);
            ApplicationCommon.MessageBoxWarningOkOnly(this, strMessage);
        }

        private void W0497Delegate()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, ApplicationConst.MessageId.W0497);
        }

        #endregion
    }
}
