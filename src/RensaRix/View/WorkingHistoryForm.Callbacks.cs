/*
 * Form callbacks for the work-history entry screen, kept as one part of a partial form class.
 * CallBackDelegatedEvent receives numbered events from the view model and acts on each. Some
 * events start a short background thread that opens a wait dialog. Others close that dialog and
 * then run the follow-up step on the UI thread through Invoke. ShowGrid and SetGridDataFormat
 * rebuild the grid each time a load completes. The 01 and 02 panel methods shift the grid by fixed
 * pixel amounts, and ResizeWindow reads the grid's resulting Y position to know how much extra
 * height it has. Shared flags such as _isDirty, _showConfirmReport and _guideFlag carry state from
 * one callback to the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.ViewModel;
using RensaRix.View.Helper;


namespace RensaRix.View
{
    /// <summary>
    /// 就業実績入力（工事別）
    /// </summary>
    public partial class WorkingHistoryForm : RensaRix.View.Ver2207.SizableBaseForm
    {

        #region Methods

        /// <summary>
        /// コールバック処理
        /// </summary>
        /// <param name="e">処理番号、値</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Dispatches on the view model's event number. Control work goes through this.Invoke,
            // so the handler can run off the UI thread. Most end-of-operation cases close the wait
            // dialog first and then run one follow-up callback. Any number not listed falls to the
            // default branch, which closes the dialog and reloads the grid.
            switch (e.DelegateNumber)
            {
                // Event 2 marks the start of a load. The wait dialog opens on its own thread so
                // that the caller is not blocked while the dialog is shown.
                case 2:
                    //画面レイアウトロード
                    Thread workingHistoryThreadforLoad = new Thread(ThreadWorkingHistoryforLoad);
                    // A background thread does not keep the process alive if the form or the
                    // application exits while the dialog is still open.
                    workingHistoryThreadforLoad.IsBackground = true;
                    workingHistoryThreadforLoad.Start();
                    break;

                // Event 1 means a load succeeded. The table and column list are copied into locals
                // before Invoke, so the grid is built from the values read at the moment the event
                // was handled.
                case 1: //検索成功
                    DataTable dtMonthly = _viewModel.DtWorkingHistoryMonthly;
                    List<string> columnNameList = _viewModel.ColumnDisplayList;
                    this.Invoke(new MethodInvoker(() =>
                                {
                                    //グリッドビュー表示
                                    ShowGrid(dtMonthly, columnNameList);
                                }));
                    // After a finished load, the screen is no longer in its first-load, filtering
                    // or reverse-selection state, and nothing is unsaved.
                    _firstLoading = false;
                    _nowFiltering = false;
                    _nowReverseSelection = false;
                    _isDirty = false;

                    // Clears the undo source so an undo cannot bring back rows from the grid that
                    // was just replaced.
                    uiButtonUndoGrid.SetUndoDataSource(null);

                    // 待機ダイアログを閉じる
                    CommonTools.CloseWaitDialog();
                    //ポジションをセット
                    this.Invoke(new MethodInvoker(SetFormPosition));

                    // These flags chain a second step onto a reload. For example, save event 18
                    // sets _showConfirmReport and reloads; when the following event 1 arrives, the
                    // flag is cleared here and the confirm-report screen opens. Only one flag is
                    // handled per load, and the confirm report is checked first.
                    if (_showConfirmReport)
                    {
                        // The flag is cleared before the callback runs, so a later reload does not
                        // open the report a second time.
                        _showConfirmReport = false;
                        // コールバック：帳票出力
                        this.Invoke(new MethodInvoker(CallBackReport));
                    }
                    else if (_showWorkerNameEdited)
                    {
                        // Cleared first, so the name-edit notice is shown once per request.
                        _showWorkerNameEdited = false;
                        // コールバック：技能者名修正
                        this.Invoke(new MethodInvoker(CallBackOnOpenNameChangeForm));
                    }
                    break;
                // Event 3 (a row was added or deleted) shows an info message and resets the dirty
                // state and the undo source.
                case 3: //行の追加/削除
                    this.Invoke(new MethodInvoker(CallBackOnRowAddDelete));
                    _isDirty = false;

                    uiButtonUndoGrid.SetUndoDataSource(null);
                    break;
                // Event 11 marks the start of a save. As with the load, a background thread opens
                // the saving wait dialog.
                case 11: //新規登録
                    Thread workingHistoryThreadforKoushinburoku = new Thread(ThreadWorkingHistoryforKoushinburoku);
                    workingHistoryThreadforKoushinburoku.IsBackground = true;
                    workingHistoryThreadforKoushinburoku.Start();
                    break;


                // Events 12 and 14 through 22 all mean a save finished. They share the same
                // logging, repaint and dirty reset, and then branch by number to the next action.
                case 12:
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                case 19:
                case 20:
                case 21:
                case 22:
                    CommonTools.CloseWaitDialog();

                    // DelegateString holds a count that is recorded in the action history only
                    // when it parses to a positive number. For example, "5" records 5, while "0",
                    // an empty string or text is skipped.
                    int count;
                    if (Int32.TryParse(e.DelegateString, out count) && 0 < count)
                    {
                        _viewModel.AddActionHistorySaveWorkingHistory(_constructionName, count);
                    }
                    // The event number is captured in the lambda so the log entry can tell which
                    // kind of save completed.
                    this.Invoke(new MethodInvoker(() => OutputLogAfterSave(e.DelegateNumber)));
                    //グリッドリフレッシュ
                    this.Invoke(new MethodInvoker(CallBackBase));

                    // ダーティー解除
                    IsDirty();
                    // The dirty flag is reset after the save, so a following close or reload does
                    // not ask to save again.
                    _isDirty = false;

                    // This is the follow-up for each save kind. Number 12 has no case of its own
                    // and reaches the default branch, which reloads the grid.
                    switch (e.DelegateNumber)
                    {
                        // Save and exit: the form closes only after the save has reported back.
                        case 14:
                            this.Invoke(new MethodInvoker(CallBackSaveForExit));
                            break;

                        case 15:
                            this.Invoke(new MethodInvoker(CallBackCommit));
                            break;

                        // Events 16, 19 and 20 reload the grid with whatever month and company
                        // selection is now in place.
                        case 16:
                        case 19:
                        case 20:
                            this.Invoke(new MethodInvoker(CallBackOnReportOutput));
                            break;

                        case 17:
                            this.Invoke(new MethodInvoker(CallBackOverride));
                            break;

                        // Sets the flag before reloading, so the event-1 branch opens the
                        // confirm-report screen once the reload finishes.
                        case 18:
                            _showConfirmReport = true;
                            this.Invoke(new MethodInvoker(CallBackOverrideWithCounter));
                            break;

                        case 21:
                            this.Invoke(new MethodInvoker(() => ShowWorkerNameEditForm(true)));
                            break;

                        case 22:
                            this.Invoke(new MethodInvoker(CallBackDataNotChanged));
                            break;

                        default:
                            this.Invoke(new MethodInvoker(CallBackbaseImportDataAddtion));
                            break;
                    }
                    break;

                // Event 13 is a failed save. It shows an error and does not reload.
                case 13:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackNothingToReport));
                    break;

                // Event 401 marks the start of CSV creation, with its own wait dialog on a
                // background thread.
                case 401:
                    //データインポート
                    Thread workingHistoryimportDataThread = new Thread(ThreadWorkingHistoryimportData);
                    workingHistoryimportDataThread.IsBackground = true;
                    workingHistoryimportDataThread.Start();
                    break;

                // Event 103 means a CSV was created. The operation is logged, then the user picks
                // a folder to move the output into.
                case 103:
                    this.Invoke(new MethodInvoker(AddOperationLog));
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackSuccessedImportData));
                    break;

                // Event 115 follows the same path as 103. Its callback simply calls the 103
                // callback.
                case 115:
                    this.Invoke(new MethodInvoker(AddOperationLog));
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackImportDataMismatch));
                    break;

                case 23:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackNoImportData));
                    break;

                case 3006:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackbaseImportDataAddtion));
                    break;

                // Event 101 only closes the wait dialog. No message is shown and the grid is not
                // reloaded.
                case 101:
                    CommonTools.CloseWaitDialog();
                    break;

                // Events 9006 and 9005 both show warning W0347, through two separate callbacks.
                case 9006:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackbaseIncorrectZokusei));
                    break;

                case 9005:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(CallBackAnotherTransactionInProgress));
                    break;

                // Any other number is treated as a failure. The grid is reloaded so the screen
                // shows the stored data again.
                default:
                    CommonTools.CloseWaitDialog();

                    // コールバック：エラーのため処理ができない
                    this.Invoke(new MethodInvoker(CallBackbaseImportDataAddtion));
                    break;
            }

        }

        //開始時に表示テーブルを表示する初期処理
        private void ShowGrid(DataTable dtMonthly, List<string> columnNameList)
        {
            // Auto-size is stopped and the columns are cleared before the table is rebound.
            // SetGridDataFormat appends the checkbox, line-number and difference columns on every
            // call, so without this clear each reload would stack another set.
            ApplicationCommon.StopAutoSize(uiGridWorkingHistory);
            uiGridWorkingHistory.Columns.Clear();
            uiGridWorkingHistory.DataSource = dtMonthly;
            uiButtonUndoGrid.SetUndoDataSource(null);
            SetGridDataFormat(uiGridWorkingHistory, columnNameList);

            //集計値出力
            uiLabelSum02.Text = string.Format("{0:#,0}人", _viewModel.CountOfTotalWorkers);
            // The "#,0" format adds thousands separators and shows no decimals. For example, 1234
            // stamps appears as "1,234日".
            uiLabelSum04.Text = string.Format("{0:#,0}日", _viewModel.CountOfTotalStamps);
            uiLabelSum07.Text = string.Format("{0:#,0}人", _viewModel.CountOfFilteredWorkers);
            uiLabelSum09.Text = string.Format("{0:#,0}日", _viewModel.CountOfFilteredStamps);
            uiLabelSum11.Text = string.Format("{0:#,0}社", _viewModel.CountOfFilteredCompanies);

            // Line numbers are filled in after formatting, because the line-number column only
            // exists once SetGridDataFormat has added it.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridWorkingHistory);
        }

        /// <summary>
        /// 画面ロードの初期処理メソッド
        /// </summary>
        private void LoadForm()
        {
            // タイトルバーに会社情報と画面名を表示
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労実績入力（工事別）", true);

            // ウィンドウサイズ初期位置
            _defaultWindowWidth = this.Width;
            // The size of the window and grid is recorded before Smaller01 and Smaller02 shrink
            // the layout. ResizeWindow treats these values as the grid size with both panels
            // expanded.
            _defaultWindowHeight = this.Height;
            _defaultGridWidth = uiGridWorkingHistory.Width;
            _defaultGridHeight = uiGridWorkingHistory.Height;
            // The guide label tops are stored once, so AdjustGuideLabel can always offset from the
            // original position instead of piling up shifts.
            _guide07Top = uiLabelGuide07.Top;
            _guide11Top = uiLabelGuide11.Top;
            _guide12Top = uiLabelGuide12.Top;
            _guide14Top = uiLabelGuide14.Top;
            // The form starts in its first-load and filtering state. Both flags are cleared when
            // the event-1 load callback runs.
            _firstLoading = true;
            _nowFiltering = true;

            // The mouse wheel is disabled on these combo boxes, so scrolling over them cannot
            // change the period or company selection by accident.
            uiComboSelectableSpan.MouseWheel += new MouseEventHandler(IgnoreMouseWheelEvent);
            uiComboUpperCompanyName.MouseWheel += new MouseEventHandler(IgnoreMouseWheelEvent);
            uiComboFirstCompanyName.MouseWheel += new MouseEventHandler(IgnoreMouseWheelEvent);
            uiComboChangeCondition.MouseWheel += new MouseEventHandler(IgnoreMouseWheelEvent);

            // Both panels start collapsed, which moves the grid up by 75 pixels (35 plus 40) and
            // makes it that much taller.
            Smaller01();
            Smaller02();

            uiTextDetailFilter.Text = "";

            //工事情報上部の読み込み
            ShowConstructionInformationOnLoad();
            //コンボボックスアイテム初期化
            InitializeComboBoxItems();

            Console.WriteLine("LoadForm->LoadWorkingHistory()");
            // The undo button is tied to the grid, keyed on the "first_name" column and the
            // construction's electronic-application status.
            uiButtonUndoGrid.InitializeUndoGridButton(uiGridWorkingHistory, "first_name", 
                _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus);

            // Focus is set to the period combo before the load starts.
            this.ActiveControl = uiComboSelectableSpan;
            //フォーム項目読み込み
            LoadWorkingHistory();
        }

        //簡易マニュアルの表示、非表示
        private void SwitchGuideLabel()
        {
            // Each call flips the guide state.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            // Turning the guide on while panel 01 is collapsed expands both panels, so the labels
            // have room. Turning it off leaves the panels as they are.
            if (_guideFlag && bigger01Button.Visible)
            {
                Bigger01();
                Bigger02();
            }

            // Every guide label follows the flag here. AdjustGuideLabel then re-hides four of them
            // and moves others if the panels are still collapsed.
            uiLabelGuide11.Visible = _guideFlag;
            uiLabelGuide17.Visible = _guideFlag;
            uiLabelGuide10.Visible = _guideFlag;
            uiLabelGuide20.Visible = _guideFlag;
            uiLabelGuide09.Visible = _guideFlag;
            uiLabelGuide13.Visible = _guideFlag;
            uiLabelGuide16.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide12.Visible = _guideFlag;
            uiLabelGuide18.Visible = _guideFlag;
            uiLabelGuide15.Visible = _guideFlag;
            uiLabelGuide14.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide21.Visible = _guideFlag;
            uiLabelGuide22.Visible = _guideFlag;
            uiLabelGuide23.Visible = _guideFlag;
            AdjustGuideLabel();
        }
        private void AdjustGuideLabel()
        {
            // The offsets match the panel shifts. Guide 07 moves up 21 pixels, and guides 11, 12
            // and 14 move up 75 pixels, which is the 35-pixel plus 40-pixel collapse.
            int topAdjustment07 = 0;
            int topAdjustment1114 = 0;
            bool visible = _guideFlag;

            // A visible bigger01Button means panel 01 is collapsed. Guides 04, 05, 06 and 08 are
            // then hidden whatever _guideFlag says.
            if (bigger01Button.Visible)
            {
                visible = false;
                topAdjustment07 = -21;
                topAdjustment1114 = -75;
            }

            // Each top is set from the value stored at load time. Calling this several times in
            // the same layout therefore gives the same result.
            uiLabelGuide07.Top = _guide07Top + topAdjustment07;
            uiLabelGuide11.Top = _guide11Top + topAdjustment1114;
            uiLabelGuide12.Top = _guide12Top + topAdjustment1114;
            uiLabelGuide14.Top = _guide14Top + topAdjustment1114;

            uiLabelGuide04.Visible = visible;
            uiLabelGuide05.Visible = visible;
            uiLabelGuide06.Visible = visible;
            uiLabelGuide08.Visible = visible;
        }


        /// <summary>
        /// グリッドビューのデータ形式設定
        /// </summary>
        private void SetGridDataFormat(DataGridView gridView, List<string> columnNameList)
        {
            // Report type "1" makes the position and total columns read-only, and it is the only
            // case in which the date columns are set up below.
            bool oslc = (_viewModel.CurrentCondition.SelectedConstructionReportType == "1");
            try
            {
                gridView.ReadOnly = false;
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // Every column is hidden first, and then only the ones listed below are shown. Any
                // table column not named here stays hidden.
                int cellCount = gridView.Columns.Count;
                for (int i = 0; i < cellCount; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                //被共済者番号
                gridView.Columns["kyosai_worker_code_display"].Visible = true;
                gridView.Columns["kyosai_worker_code_display"].MinimumWidth = 140;
                gridView.Columns["kyosai_worker_code_display"].Width = 140;
                gridView.Columns["kyosai_worker_code_display"].DefaultCellStyle.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The worker-code display column is moved to display position 0 and is read-only.
                // The ID in column 1 stays hidden.
                gridView.Columns["kyosai_worker_code_display"].ReadOnly = true;
                //技能者IDは非表示で表示列は被共済者番号
                gridView.Columns["kyosai_worker_code_display"].DisplayIndex = 0;

                //技能者ID
                gridView.Columns[1].Visible = false;
                gridView.Columns[1].MinimumWidth = 50;
                gridView.Columns[1].Width = 180;
                gridView.Columns[1].DefaultCellStyle.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;

                //セイ
                gridView.Columns[2].Visible = true;
                gridView.Columns[2].MinimumWidth = 50;
                gridView.Columns[2].Width = 80;
                gridView.Columns[2].ReadOnly = true;

                //メイ
                gridView.Columns[3].Visible = true;
                gridView.Columns[3].MinimumWidth = 50;
                gridView.Columns[3].Width = 80;
                gridView.Columns[3].ReadOnly = true;

                //立場名称
                gridView.Columns[4].Visible = true;
                gridView.Columns[4].MinimumWidth = 50;
                gridView.Columns[4].Width = 80;
                // The position column can be edited only when the report type is not "1".
                gridView.Columns[4].ReadOnly = oslc;

                //雇用会社名称
                gridView.Columns[5].Visible = false;
                gridView.Columns[5].MinimumWidth = 50;
                gridView.Columns[5].Width = 100;
                gridView.Columns[5].ReadOnly = true;

                //一次会社名称
                gridView.Columns[6].Visible = false;
                gridView.Columns[6].MinimumWidth = 50;
                gridView.Columns[6].Width = 100;
                gridView.Columns[6].ReadOnly = true;

                //提出先名称
                gridView.Columns[7].Visible = false;
                gridView.Columns[7].MinimumWidth = 50;
                gridView.Columns[7].Width = 100;
                gridView.Columns[7].ReadOnly = true;

                //備考
                gridView.Columns[8].Visible = false;
                gridView.Columns[8].MinimumWidth = 50;
                gridView.Columns[8].Width = 100;
                gridView.Columns[8].ReadOnly = true;

                //登録日時
                gridView.Columns[9].Visible = false;
                gridView.Columns[9].MinimumWidth = 220;
                gridView.Columns[9].Width = 220;
                gridView.Columns[9].DefaultCellStyle.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].ReadOnly = true;

                //メモ
                gridView.Columns[10].Visible = true;
                gridView.Columns[10].MinimumWidth = 60;
                gridView.Columns[10].Width = 60;
                gridView.Columns[10].ReadOnly = true;

                //状態
                gridView.Columns[11].Visible = true;
                gridView.Columns[11].MinimumWidth = 50;
                gridView.Columns[11].Width = 100;
                gridView.Columns[11].ReadOnly = true;

                //計
                gridView.Columns[12].Visible = true;
                gridView.Columns[12].MinimumWidth = 40;
                gridView.Columns[12].Width = 40;
                gridView.Columns[12].DefaultCellStyle.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[12].ReadOnly = oslc;

                //調整数
                gridView.Columns[13].Visible = true;
                gridView.Columns[13].MinimumWidth = 50;
                gridView.Columns[13].Width = 50;
                gridView.Columns[13].DefaultCellStyle.
                    Alignment = DataGridViewContentAlignment.MiddleRight;
                // The adjustment column is the only fixed column that is always editable.
                gridView.Columns[13].ReadOnly = false;

                //カラムヘッダ名称
                gridView.Columns["kyosai_worker_code_display"].HeaderText = "被共済者番号";
                gridView.Columns["kyosai_worker_code_display"].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].HeaderText = "技能者ID";
                gridView.Columns[1].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].HeaderText = "セイ";
                gridView.Columns[2].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[3].HeaderText = "メイ";
                gridView.Columns[3].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = "立場";
                gridView.Columns[4].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                // These indexes are stored in fields for other code that needs to find the
                // position, memo and adjustment columns.
                _positionNameColumnIndex = 4;
                gridView.Columns[5].HeaderText = "雇用会社";
                gridView.Columns[5].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].HeaderText = "一次会社";
                gridView.Columns[6].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].HeaderText = "提出先";
                gridView.Columns[7].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[8].HeaderText = "備考";
                gridView.Columns[8].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[9].HeaderText = "登録日時";
                gridView.Columns[9].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[10].HeaderText = "メモ";
                gridView.Columns[10].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                _memoColumnIndex = 10;
                gridView.Columns[11].HeaderText = "状態";
                gridView.Columns[11].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[12].HeaderText = "計";
                gridView.Columns[12].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[13].HeaderText = "調整数";
                gridView.Columns[13].HeaderCell.Style.
                    Alignment = DataGridViewContentAlignment.MiddleCenter;
                _adjustmentDaysColumnIndex = 13;

                //日付
                if (oslc && columnNameList.Count == 31)
                {
                    // The 31 date columns start at the view model's index. Each empty name in
                    // columnNameList hides its day. The start date is the text before "～" in the
                    // selected period.
                    int iDateColumnEnd = _viewModel.ColumnNumberDate01displayIdxOnGrid + 31;

                    DateTime strCutoffDate;
                    DateTime.TryParse(Util.FormatDateTimeStringChanger(_viewModel.CutoffDateYmd, true), out strCutoffDate);
                    DateTime? strDateYMD = ApplicationCommon.String2DateTime(
                        new ComboBoxHelper(uiComboSelectableSpan).GetValue(uiComboSelectableSpan.SelectedIndex).Split('～').First<string>().Trim());
                    DateTime yyyymmdd = strDateYMD.Value;

                    //ヘッダーの背景色変更のため
                    gridView.EnableHeadersVisualStyles = false;

                    for (int i = _viewModel.ColumnNumberDate01displayIdxOnGrid; i < iDateColumnEnd; i++)
                    {
                        // idx is the day offset from the period start, and it also indexes
                        // columnNameList. For example, the column at the start index plus 3 shows
                        // the start date plus 3 days.
                        int idx = i - _viewModel.ColumnNumberDate01displayIdxOnGrid;

                        bool canUse = (columnNameList[idx] != "");
                        gridView.Columns[i].Visible = canUse;
                        DateTime strDate = yyyymmdd.AddDays(idx);
                        // The "ddd" format gives the abbreviated weekday name in the current
                        // culture, wrapped in brackets on the header's second line.
                        var dayOfWeekJP = "(" + strDate.ToString("ddd") + ")";
                        gridView.Columns[i].HeaderText = " " + columnNameList[idx] + Environment.NewLine + dayOfWeekJP;
                        switch (strDate.DayOfWeek)
                        {
                            case DayOfWeek.Sunday: //日曜
                                gridView.Columns[i].HeaderCell.Style.ForeColor = _red;
                                gridView.Columns[i].DefaultCellStyle.ForeColor = _black;
                                break;
                            case DayOfWeek.Saturday: //土曜
                                gridView.Columns[i].HeaderCell.Style.ForeColor = _blue;
                                gridView.Columns[i].DefaultCellStyle.ForeColor = _black;
                                break;
                            default:
                                gridView.Columns[i].HeaderCell.Style.ForeColor = _black;
                                gridView.Columns[i].DefaultCellStyle.ForeColor = _black;
                                break;
                        }
                        gridView.Columns[i].Width = 40;
                        // The first column, and any column falling on the 1st of a month, gets a
                        // two-digit month prefix and a width of 55 pixels. For example, in month 3
                        // the header becomes "03/" plus the day name, a line break and "
                        // (weekday)", where Trim drops the leading space and Replace pads the
                        // bracket.
                        if (idx == 0 || strDate.Day == 1)
                        {
                            gridView.Columns[i].HeaderText = string.Format("{0:D2}", strDate.Month) + "/" +
                                gridView.Columns[i].HeaderText.Trim().Replace("(", "  (");
                            gridView.Columns[i].Width = 55;
                        }
                        gridView.Columns[i].MinimumWidth = 40;
                        gridView.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        gridView.Columns[i].ReadOnly = true;
                    }

                    // The next three runs of 31 columns, from offsets 31 to 124, come after the
                    // date columns and are kept hidden.
                    int iStampsStart = _viewModel.ColumnNumberDate01displayIdxOnGrid + 62;
                    for (int i = iDateColumnEnd; i < iStampsStart; i++)
                    {
                        gridView.Columns[i].Visible = false;
                    }

                    int iWelfareFundStart = _viewModel.ColumnNumberDate01displayIdxOnGrid + 93;
                    for (int i = iStampsStart; i < iWelfareFundStart; i++)
                    {
                        gridView.Columns[i].Visible = false;
                    }

                    int iPensionStart = _viewModel.ColumnNumberDate01displayIdxOnGrid + 124;
                    for (int i = iWelfareFundStart; i < iPensionStart; i++)
                    {
                        gridView.Columns[i].Visible = false;
                    }
                }

                //グリッドビューオリジナルカラム（チェックボックス）
                DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
                // Grid-only columns are appended, so their index is the count minus one at the
                // moment they are added. The checkbox column is displayed first.
                gridView.Columns.Add(checkBoxColumn);
                _checkBoxColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // summary_stamps is unfrozen here. Freezing is set again in WorkerGridViewSetting,
                // on first_name.
                gridView.Columns["summary_stamps"].Frozen = false;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;

                //グリッドビューオリジナルカラム（行番号）
                DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(textBoxColumn);
                _lineNoColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_lineNoColumnIndex].HeaderText = "行番号";
                gridView.Columns[_lineNoColumnIndex].MinimumWidth = 80;
                gridView.Columns[_lineNoColumnIndex].Width = 90;
                gridView.Columns[_lineNoColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_lineNoColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The line-number column goes to display position 1, right after the checkbox.
                gridView.Columns[_lineNoColumnIndex].DisplayIndex = 1;
                gridView.Columns[_lineNoColumnIndex].ReadOnly = true;

                //グリッドビューオリジナルカラム（差分チェック）
                DataGridViewCheckBoxColumn differenceCheckColumn = new DataGridViewCheckBoxColumn();
                gridView.Columns.Add(differenceCheckColumn);
                _differenceCheckColumnIndex = gridView.Columns.Count - 1;
                gridView.Columns[_differenceCheckColumnIndex].HeaderText = "差分";
                gridView.Columns[_differenceCheckColumnIndex].MinimumWidth = 60;
                gridView.Columns[_differenceCheckColumnIndex].Width = 60;
                gridView.Columns[_differenceCheckColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_differenceCheckColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // The difference column is bound to "difference_flg". It stores "1" when checked
                // and "0" when not, so it can be edited straight into the table.
                gridView.Columns[_differenceCheckColumnIndex].DisplayIndex = 8;
                gridView.Columns[_differenceCheckColumnIndex].ReadOnly = false;
                gridView.Columns[_differenceCheckColumnIndex].DataPropertyName = "difference_flg";
                differenceCheckColumn.TrueValue = "1";
                differenceCheckColumn.FalseValue = "0";

                // Display settings and row colours run after all columns exist, since they depend
                // on the indexes stored above.
                InitializeColumnDisplay();
                RepaintGridViewRow(gridView);
                WorkerGridViewSetting(gridView);
                gridView.ClearSelection();
            }
            catch (System.Exception ex)
            {
                // The message and stack trace are logged, and then the same exception is rethrown
                // with "throw;" so the caller still sees the original stack.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }


        /// <summary>
        /// 就労者GRIDVIEWの設定
        /// </summary>
        private static void WorkerGridViewSetting(DataGridView gridView)
        {
            try
            {
                // Row headers and the new-row line are hidden, because line numbers and row adds
                // are handled by the form itself.
                gridView.RowHeadersVisible = false;
                gridView.AllowUserToAddRows = false;
                gridView.AllowUserToResizeRows = false;
                // Freezing first_name also keeps every column displayed to its left in view while
                // the grid scrolls sideways.
                gridView.Columns["first_name"].Frozen = true;
                gridView.RowHeadersDefaultCellStyle.BackColor = Color.White;
                // A 40-pixel header height leaves room for the two-line date headers.
                gridView.ColumnHeadersHeight = 40;

                //「計」欄の背景色をグレーに設定
                gridView.Columns["summary_stamps"].HeaderCell.Style.BackColor = Color.LightGray;
                // The grey is set on each cell of the rows present now. Rows added later keep the
                // default colour until this method runs again.
                foreach (DataGridViewRow r in gridView.Rows)
                {
                    gridView["summary_stamps", r.Index].Style.BackColor = Color.LightGray;
                }                
            }
            catch (System.Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }


        private void Bigger01()
        {
            // Expands panel 01 and moves the panel 02 area and the grid down 35 pixels, shrinking
            // the grid by the same amount. The shift is relative, so it must pair with Smaller01;
            // calling it twice would move everything 70 pixels.
            this.smaller01Button.Visible = true;
            this.bigger01Button.Visible = false;
            this.base01Panel.Visible = true;
            Point p2 = this.base02Panel.Location;
            p2.Y += 35;
            this.base02Panel.Location = p2;
            Point p3 = this.uiGridWorkingHistory.Location;
            p3.Y += 35;
            this.uiGridWorkingHistory.Location = p3;
            Size s3 = this.uiGridWorkingHistory.Size;
            s3.Height -= 35;
            this.uiGridWorkingHistory.Size = s3;
        }

        private void Smaller01()
        {
            // The reverse of Bigger01: panel 01 is hidden and the space goes back to the grid.
            this.smaller01Button.Visible = false;
            this.bigger01Button.Visible = true;
            this.base01Panel.Visible = false;
            Point p2 = this.base02Panel.Location;
            p2.Y -= 35;
            this.base02Panel.Location = p2;
            Point p3 = this.uiGridWorkingHistory.Location;
            p3.Y -= 35;
            this.uiGridWorkingHistory.Location = p3;
            Size s3 = this.uiGridWorkingHistory.Size;
            s3.Height += 35;
            this.uiGridWorkingHistory.Size = s3;
        }

        private void Bigger02()
        {
            // Expands the panel 02 area and moves the operation panel and the grid down 40 pixels.
            // It pairs with Smaller02 in the same relative way.
            this.border2Label.Visible = true;
            this.sumPanel.Visible = true;
            this.searchPanel.Visible = true;
            Point p2 = this.operationPanel.Location;
            p2.Y += 40;
            this.operationPanel.Location = p2;
            Point p3 = this.uiGridWorkingHistory.Location;
            p3.Y += 40;
            this.uiGridWorkingHistory.Location = p3;
            Size s3 = this.uiGridWorkingHistory.Size;
            s3.Height -= 40;
            this.uiGridWorkingHistory.Size = s3;
        }

        private void Smaller02()
        {
            // The reverse of Bigger02: the search and total panels are hidden and the grid gains
            // 40 pixels.
            this.border2Label.Visible = false;
            this.sumPanel.Visible = false;
            this.searchPanel.Visible = false;
            Point p2 = this.operationPanel.Location;
            p2.Y -= 40;
            this.operationPanel.Location = p2;
            Point p3 = this.uiGridWorkingHistory.Location;
            p3.Y -= 40;
            this.uiGridWorkingHistory.Location = p3;
            Size s3 = this.uiGridWorkingHistory.Size;
            s3.Height += 40;
            this.uiGridWorkingHistory.Size = s3;
        }

        /// <summary>
        /// ウィンドウサイズに合わせてグリッドのサイズを調整する
        /// </summary>
        private void ResizeWindow()
        {
            int defaultWindowWidth = _defaultWindowWidth;
            int defaultWindowHeight = _defaultWindowHeight;
            int defaultGridWidth = _defaultGridWidth;
            int defaultGridHeight = _defaultGridHeight;

            Size nowWindowSize = this.Size;
            Size nowGridSize = uiGridWorkingHistory.Size;
            Point nowGridLocation = uiGridWorkingHistory.Location;

            int gridHeight = 0;
            // The grid's Y position shows which panels are collapsed. With both expanded it sits
            // at 311, so 236 means both collapsed (plus 75), 271 means only 02 collapsed (plus 40)
            // and 276 means only 01 collapsed (plus 35). Any other Y uses the default height.
            switch (nowGridLocation.Y)
            {
                case 236:
                    gridHeight = defaultGridHeight + 75;
                    break;

                case 271:
                    gridHeight = defaultGridHeight + 40;
                    break;

                case 276:
                    gridHeight = defaultGridHeight + 35;
                    break;

                default:
                    gridHeight = defaultGridHeight;
                    break;
            }

            // The grid grows with the window but never shrinks below its default size. For
            // example, if the grid is at 236 and the window is 100 pixels taller than at load, the
            // height becomes the default height plus 75 plus 100.
            int widthExtendedLength = nowWindowSize.Width - defaultWindowWidth;
            int heightExtendedLength = nowWindowSize.Height - defaultWindowHeight;

            if (0 < widthExtendedLength)
            {
                nowGridSize.Width = defaultGridWidth + widthExtendedLength;
            }
            else
            {
                nowGridSize.Width = defaultGridWidth;
            }

            if (0 < heightExtendedLength)
            {
                nowGridSize.Height = gridHeight + heightExtendedLength;
            }
            else
            {
                nowGridSize.Height = gridHeight;
            }

            uiGridWorkingHistory.Size = nowGridSize;
        }


        /// <summary>
        /// 就業実績入力（工事別）を閉じる
        /// </summary>
        private void CloseForm()
        {
            // Only a dirty grid triggers the Yes/No/Cancel prompt. "No" falls through and closes
            // without saving.
            if (IsDirty())
            {
                DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                if (result == DialogResult.Cancel)
                {
                    // キャンセル
                    return;
                }
                // Yes saves in exit mode and returns without closing. The form is closed later by
                // CallBackSaveForExit when save event 14 arrives.
                if (result == DialogResult.Yes)
                {
                    // 保存して終了
                    SaveRecords(WorkingHistoryFormViewModel.SaveMode.SaveAndExit);
                    return;
                }
            }
            // The close-permission flag is set before the top stacked form is closed.
            _canCloseForm = true;
            RensaRix.View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        #endregion

        #region コールバック

        //Logger クラスのインスタンスを取得
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 読込後：グリッドの位置と大きさを画面に合わせる
        /// </summary>
        private void SetFormPosition()
        {
            // Sizes the grid to the current window after a load.
            ResizeWindow();
        }

        /// <summary>
        /// 待機ダイアログ：検索中
        /// </summary>
        private void ThreadWorkingHistoryforLoad()
        {
            // Runs on the background thread started by event 2, and shows the loading progress
            // dialog.
            OpenWaitDialog(WorkingHistoryFormViewModel.EventShowProgressBarOnLoading);
        }

        /// <summary>
        /// 待機ダイアログ：保存中
        /// </summary>
        private void ThreadWorkingHistoryforKoushinburoku()
        {
            // Runs on the thread started by event 11, and shows the saving progress dialog.
            OpenWaitDialog(WorkingHistoryFormViewModel.EventShowProgressBarOnSaving);
        }

        /// <summary>
        /// 待機ダイアログ：就労実績情報CSV作成中
        /// </summary>
        private void ThreadWorkingHistoryimportData()
        {
            // Runs on the thread started by event 401, and shows the CSV-creation progress dialog.
            OpenWaitDialog(WorkingHistoryFormViewModel.EventShowProgressBarOnCreateWorkingReportCSV);
        }

        /// <summary>
        /// 再読込後：様式確認画面を表示する
        /// </summary>
        private void CallBackReport()
        {
            ShowConfirmReport();
        }

        /// <summary>
        /// 再読込後：技能者名の修正が終わったことを知らせる
        /// </summary>
        private void CallBackOnOpenNameChangeForm()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
        }

        /// <summary>
        /// 表示するデータなし
        /// </summary>
        private void CallBackOnRowAddDelete()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
        }

        /// <summary>
        /// 保存後：グリッドの編集表示を戻す
        /// </summary>
        private void CallBackBase()
        {
            // Clears the undo source and repaints the rows, so saved rows no longer show as
            // edited.
            uiButtonUndoGrid.SetUndoDataSource(null);
            RepaintGridViewRow(uiGridWorkingHistory);
        }

        /// <summary>
        /// 保存後：工事を選択する
        /// </summary>
        private void CallBackCommit()
        {
            SelectConstruction();
        }

        /// <summary>
        /// 保存後：切り替えた表示月・一次会社・上位会社で読み直す
        /// </summary>
        private void CallBackOnReportOutput()
        {
            LoadWorkingHistory();
        }

        /// <summary>
        /// 保存後：詳細検索を行う
        /// </summary>
        private void CallBackOverride()
        {
            // Runs the detailed filter again with the last filter-off value.
            FilterDetail(_lastFilterOff);
        }

        /// <summary>
        /// 保存後：読み直してから様式確認画面へ（読込完了時に CallBackReport）
        /// </summary>
        private void CallBackOverrideWithCounter()
        {
            // Reloads the grid. The _showConfirmReport flag set by event 18 makes the load
            // callback open the report screen afterwards.
            LoadWorkingHistory();
        }

        /// <summary>
        /// 保存後：画面を閉じる
        /// </summary>
        private void CallBackSaveForExit()
        {
            _canCloseForm = true;
            RensaRix.View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 保存後：差分CSVを作成する
        /// </summary>
        private void CallBackDataNotChanged()
        {
            GenerateDenshiDifferencialCsv();
        }

        /// <summary>
        /// 保存後・処理できなかったとき：読み直す
        /// </summary>
        private void CallBackbaseImportDataAddtion()
        {
            // Used both after ordinary saves and after failures, so the grid always shows the
            // stored data again.
            LoadWorkingHistory();
        }

        /// <summary>
        /// 保存に失敗した
        /// </summary>
        private void CallBackNothingToReport()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
        }

        /// <summary>
        /// 差分CSV作成後：出力先フォルダへ移す
        /// </summary>
        private void CallBackSuccessedImportData()
        {
            // An empty or null folder means the user gave no folder. The file is then not moved
            // and no message is shown.
            string outputFolder = SelectOutputFolder();
            if (string.IsNullOrEmpty(outputFolder))
            {
                return;
            }
            MoveOutputFile(outputFolder);
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
        }

        /// <summary>
        /// 差分CSV作成後（改正日で分割）：出力先フォルダへ移す
        /// </summary>
        private void CallBackImportDataMismatch()
        {
            // The 115 outcome moves its output the same way as event 103.
            CallBackSuccessedImportData();
        }

        /// <summary>
        /// 差分CSV：作成するファイルなし
        /// </summary>
        private void CallBackNoImportData()
        {
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0016");
        }

        /// <summary>
        /// 差分CSV：総印数エラー
        /// </summary>
        private void CallBackbaseIncorrectZokusei()
        {
            // Shows the same warning message ID as CallBackAnotherTransactionInProgress.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0347");
        }

        /// <summary>
        /// 差分CSV：技能者IDが変わっている
        /// </summary>
        private void CallBackAnotherTransactionInProgress()
        {
            // Shows the same warning message ID as CallBackbaseIncorrectZokusei.
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0347");
        }

        #endregion
    }
}
