/*
 * Lets the user pick a cutoff span for the selected construction, list its workers, and edit one
 * worker's daily stamps at a time. Load fills the span list, Search turns the chosen cutoff date
 * into two year-months and a cutoff date on the view model and asks for the worker rows, and a
 * double click on a worker asks for that worker's detail rows. Results come back through
 * CallBackDelegatedEvent, which opens wait dialogs for progress events and updates the grids on
 * the form thread for all other events. Closing is always cancelled until CloseForm sets
 * _canCloseForm, so unsaved edits are offered for saving first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// 就労履歴分析画面
    /// </summary>
    /// <remarks>
    /// For the selected construction and span, the upper grid lists the workers and the lower grid
    /// (read by the view model) their daily stamps. A double click on a day cell steps its value,
    /// the calendar sets a chosen day, and "保存" writes the edited rows back.
    /// </remarks>
    public partial class WorkingHistoryAnalysisForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor. It holds the worker and detail tables and CutoffDateYmd,
        /// which Search, the calendar and the detail column setup all read.
        /// </summary>
        private readonly WorkingHistoryAnalysisFormViewModel _viewModel;
        /// <summary>
        /// Stays false until CloseForm runs. While it is false, FormClosing cancels every close and
        /// sends it through the edit check.
        /// </summary>
        private bool _canCloseForm;

        public WorkingHistoryAnalysisForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            // Form = this gives the view model a way back to the form, and the DelegatedEvent
            // subscription is the only route by which loads and saves report back.
            _viewModel = new WorkingHistoryAnalysisFormViewModel { Form = this };
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            // The undo source is set only just before a day cell is edited, and it is reset to
            // null whenever the detail is replaced, so undo never restores rows from another
            // worker or span.
            uiButtonUndoGrid.InitializeUndoGridButton(uiGridWorkingHistoryDetailDaily, "");
        }

        private void WorkingHistoryAnalysisForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.WorkingHistoryAnalysisForm_Load ");

            var cc = _viewModel.CurrentCondition;
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労履歴分析", true);
            var span = new ComboBoxHelper(uiComboSelectableSpan);
            span.Clear();
            // The list is built from today, the construction's cutoff day and its reformatted
            // start and completion dates. Each key must be a date string, because Search and the
            // grid setup parse it.
            foreach (KeyValuePair<string, string> t in ApplicationCommon.GetCutoffDateListForDropDownList(DateTime.Today, cc.SelectedConstructionCutoffDay,
                         Util.FormatDateTimeStringChanger(cc.SelectedConstructionStartingDate, true), Util.FormatDateTimeStringChanger(cc.SelectedConstructionCompletionDate, true)))
            {
                span.Add(t.Key, t.Value);
            }
            // When the list is empty nothing is selected, and Search then returns without doing
            // anything.
            if (uiComboSelectableSpan.Items.Count > 0)
            {
                // The last entry becomes the default span.
                uiComboSelectableSpan.SelectedIndex = uiComboSelectableSpan.Items.Count - 1;
            }
        }

        private void WorkingHistoryAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.WorkingHistoryAnalysisForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // Cancel is set before the prompt, so the Cancel answer and the Yes answer both leave
            // the form open. After Yes, the form closes later through the EventSaveAndExit
            // callback, and not at all if Save rejects the totals.
            e.Cancel = true;
            if (IsEdited())
            {
                var result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    Save(WorkingHistoryAnalysisFormViewModel.SaveMode.SaveAndExit);
                    return;
                }
            }
            // Reached when nothing is edited or the answer is No, so the edits are discarded.
            CloseForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.UiButtonClose_Click ");

            // Close raises FormClosing, so this button also gets the unsaved-edit prompt.
            Close();
        }

        private void UiButtonSearch_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.UiButtonSearch_Click ");

            if (uiComboSelectableSpan.SelectedIndex < 0)
            {
                return;
            }
            // 締日から、対象期間にかかる2つの年月を求める
            var cutoffDate = DateTime.Parse(new ComboBoxHelper(uiComboSelectableSpan).GetSelectedKey());
            // For a cutoff on the 20th of month M, adding a day gives the 21st of M and going back
            // a month gives the 21st of M-1. Month1 is therefore M-1 and Month2 is M.
            _viewModel.WorkingYearMonth1 = cutoffDate.AddDays(1).AddMonths(-1).ToString("yyyyMM");
            _viewModel.WorkingYearMonth2 = cutoffDate.ToString("yyyyMM");
            // When the span falls inside a single month, Month1 is moved back to the month before
            // the cutoff, unless the cutoff day code is "99".
            if (_viewModel.CurrentCondition.SelectedConstructionCutoffDay != "99" && _viewModel.WorkingYearMonth1 == _viewModel.WorkingYearMonth2)
            {
                _viewModel.WorkingYearMonth1 = cutoffDate.AddMonths(-1).ToString("yyyyMM");
            }
            // This string is parsed again by DateTime.Parse in the calendar button and the detail
            // column setup, so its format must stay parseable.
            _viewModel.CutoffDateYmd = cutoffDate.ToString("yyyy/MM/dd");

            // The old detail and undo source are cleared before the worker list reloads, so detail
            // rows from the previous span are not left on screen.
            uiGridWorkingHistoryDetailDaily.DataSource = null;
            uiButtonUndoGrid.SetUndoDataSource(null);
            _viewModel.EventFilteringWorkingHistoryHeader(GetFilterMap());
        }

        private void UiGridWorkingHistoryHeader_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the column header row.
            if (e.RowIndex < 0)
            {
                return;
            }
            NLogger.Info("-> WorkingHistoryAnalysisForm.UiGridWorkingHistoryHeader_CellDoubleClick ");

            LoadDetail(uiGridWorkingHistoryHeader.Rows[e.RowIndex]);
        }

        /// <summary>
        /// 作業員の行の明細を読み込む
        /// </summary>
        private void LoadDetail(DataGridViewRow workerRow)
        {
            var map = GetFilterMap();
            // Copies the current text filter and adds the worker code from the row. The worker
            // table must therefore contain a kyosai_worker_code column.
            map.Put("kyosai_worker_code", Convert.ToString(workerRow.Cells["kyosai_worker_code"].Value));
            uiButtonUndoGrid.SetUndoDataSource(null);
            // The result arrives as EventShowDataDetail or EventNoDataFound in
            // CallBackDelegatedEvent.
            _viewModel.EventFilteringWorkingHistoryDataDetail(map);
        }

        private void UiGridWorkingHistoryDetailDaily_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            var columnName = uiGridWorkingHistoryDetailDaily.Columns[e.ColumnIndex].Name;
            // Only the visible date_NN_display columns react. The other date_ columns are the
            // hidden count columns.
            if (!columnName.StartsWith("date_") || !columnName.EndsWith("_display"))
            {
                return;
            }
            // Hands the detail table's DefaultView to the undo button just before the change, so
            // that the change can be undone. The cast requires DataSource to be the DataTable set
            // from Dt2WorkingHistory.
            uiButtonUndoGrid.SetUndoDataSource(((DataTable)uiGridWorkingHistoryDetailDaily.DataSource).DefaultView);
            // PlusOne steps the clicked cell, and the totals row is then recomputed so that it
            // matches.
            _viewModel.UpdateDayCell(uiGridWorkingHistoryDetailDaily, e.RowIndex, e.ColumnIndex, WorkingHistoryAnalysisFormViewModel.ActionNoEnum.PlusOne);
            _viewModel.UpdateTotalRecord(uiGridWorkingHistoryDetailDaily);
        }

        private void UiButtonCalendar_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.UiButtonCalendar_Click ");

            // A calendar pick needs loaded detail rows and a selected worker. Otherwise message
            // I0015 is shown.
            if (uiGridWorkingHistoryDetailDaily.DataSource == null || uiGridWorkingHistoryHeader.CurrentRow == null)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                return;
            }
            var cutoffDate = DateTime.Parse(_viewModel.CutoffDateYmd);
            var lastDate = cutoffDate;
            // This gives the same span as the grid columns. For a cutoff on the 20th of M, it runs
            // from the 21st of M-1 to the 20th of M.
            var firstDate = cutoffDate.AddDays(1).AddMonths(-1);
            using (var calendar = new WorkingHistoryCalendarForm(_viewModel)
            {
                FirstDate = firstDate,
                LastDate = lastDate,
                SelectedWorkerRow = uiGridWorkingHistoryHeader.CurrentRow,
                GridWorkingHistoryDetailDaily = uiGridWorkingHistoryDetailDaily
            })
            {
                calendar.ShowDialog(this);
                // An empty SelectedDay means the calendar closed without a pick.
                if (string.IsNullOrEmpty(calendar.SelectedDay))
                {
                    return;
                }
                // 選んだ日を明細の全行で「1」にする
                var map = new HashMap();
                map.Put("OperationCode", "0");
                // int.Parse requires SelectedDay to be numeric and throws if it is not.
                map.Put("SelectedDay", int.Parse(calendar.SelectedDay));
                map.Put("DataGridView", uiGridWorkingHistoryDetailDaily);
                map.Put("ColumnActionCode", WorkingHistoryAnalysisFormViewModel.ActionNoEnum.ToOne);
                map.Put("CutoffDateYmd", cutoffDate);
                // Operation "0" with the ToOne action is passed together with the grid and the
                // cutoff date as a DateTime.
                _viewModel.EventOperateGridData(map);
            }
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryAnalysisForm.UiButtonSave_Click ");

            // Without any C or U rows there is nothing to save, and no message is shown.
            if (!IsEdited())
            {
                return;
            }
            Save(WorkingHistoryAnalysisFormViewModel.SaveMode.SaveShowMessage);
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届く）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The two progress events return right here. Only the other events close the wait
            // dialog and run grid work.
            switch (e.DelegateNumber)
            {
                case WorkingHistoryAnalysisFormViewModel.EventShowProgressBarOnLoading:
                    OpenWaitDialog("データを読み込んでいます...");
                    return;
                case WorkingHistoryAnalysisFormViewModel.EventShowProgressBarOnSaving:
                    OpenWaitDialog("データを保存しています...");
                    return;
            }

            // The wait dialog is closed before the UI work, which is marshalled to the form's
            // thread by InvokeOnForm.
            CommonTools.CloseWaitDialog();
            InvokeOnForm(delegate
            {
                switch (e.DelegateNumber)
                {
                    case WorkingHistoryAnalysisFormViewModel.EventShowData:
                        uiGridWorkingHistoryHeader.DataSource = _viewModel.Dt1Worker;
                        break;
                    case WorkingHistoryAnalysisFormViewModel.EventShowDataDetail:
                        uiGridWorkingHistoryDetailDaily.DataSource = _viewModel.Dt2WorkingHistory;
                        // 期間の初日（締日の翌日の1か月前）。列 date_NN はその日から NN-1 日後
                        var firstDay = DateTime.Parse(_viewModel.CutoffDateYmd).AddDays(1).AddMonths(-1);
                        foreach (DataGridViewColumn column in uiGridWorkingHistoryDetailDaily.Columns)
                        {
                            // 日付列は期間内の日だけ、画像値の元になる枚数の列は出さない
                            if (column.Name.StartsWith("date_"))
                            {
                                // 列 date_NN の日は ColumnDisplayList[NN-1]（空なら期間外）
                                var idx = int.Parse(column.Name.Substring(5, 2)) - 1;
                                // A date column is shown only when it is a _display column and its
                                // label is not empty. The count columns share the date_NN prefix
                                // and stay hidden.
                                column.Visible = column.Name.EndsWith("_display") && _viewModel.ColumnDisplayList[idx] != "";
                                // The weekday comes from firstDay plus idx, so idx 4 is the fifth
                                // day of the span. ddd follows the current culture.
                                column.HeaderText = " " + _viewModel.ColumnDisplayList[idx] + Environment.NewLine
                                    + "(" + firstDay.AddDays(idx).ToString("ddd") + ")";
                            }
                        }
                        // Tall enough for the two-line header set above.
                        uiGridWorkingHistoryDetailDaily.ColumnHeadersHeight = 40;
                        _viewModel.UpdateStatusMessageInAllDailyRecords(uiGridWorkingHistoryDetailDaily);
                        break;
                    case WorkingHistoryAnalysisFormViewModel.EventNoDataFound:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                        break;
                    case WorkingHistoryAnalysisFormViewModel.EventSaveDataSuccess:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0012");
                        // 保存した明細を読み直す（編集中の行の状態が残ると、戻るで再び保存を問う）
                        LoadDetail(uiGridWorkingHistoryHeader.CurrentRow);
                        break;
                    case WorkingHistoryAnalysisFormViewModel.EventSaveAndExit:
                        // Sent for the SaveAndExit mode, which the FormClosing Yes answer
                        // requests.
                        CloseForm();
                        break;
                    case WorkingHistoryAnalysisFormViewModel.EventSaveDataFailure:
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        break;
                }
            });
        }

        /// <summary>
        /// 明細の絞り込み条件
        /// </summary>
        private HashMap GetFilterMap()
        {
            var word = uiTextDetailFilter.Text.Trim();
            var map = new HashMap();
            map.Put("DetailFilterComboMode", 0);
            // Word mode is 1 only when the trimmed text is not empty. Combo mode is always 0.
            map.Put("DetailFilterWordMode", word == "" ? 0 : 1);
            map.Put("DetailFilterWord", word);
            return map;
        }

        /// <summary>
        /// 編集された明細があるか
        /// </summary>
        private bool IsEdited()
        {
            // Before any detail has been loaded DataSource is not a DataTable, so nothing counts
            // as edited.
            if (!(uiGridWorkingHistoryDetailDaily.DataSource is DataTable table))
            {
                return false;
            }
            foreach (DataRow row in table.Rows)
            {
                var status = Convert.ToString(row["row_edit_status"]);
                // Only C and U count as edited. Any other value, including DBNull converted to "",
                // does not.
                if (status == "C" || status == "U")
                {
                    return true;
                }
            }
            return false;
        }

        private void Save(WorkingHistoryAnalysisFormViewModel.SaveMode mode)
        {
            // 就労日数の合計（調整日数込み）を確かめる。ここで求めた合計が月次の合計として保存される
            var message = _viewModel.GetTotalStampsError((DataTable)uiGridWorkingHistoryDetailDaily.DataSource);
            // A non-empty message blocks the save and is shown as a warning. The form stays open
            // even in SaveAndExit mode.
            if (message != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnly(this, message);
                return;
            }
            // The mode is stored before EventSaveRecords is called, so the save run can read it.
            _viewModel.ForceSaveMode = mode;
            _viewModel.EventSaveRecords((DataTable)uiGridWorkingHistoryDetailDaily.DataSource);
        }

        private void CloseForm()
        {
            // Set first, so the FormClosing raised by closing the stacked top form returns at once
            // instead of cancelling.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 処理中ダイアログを表示する（画面のスレッドで）
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // The background thread only hands OpenWaitDialog to the form thread, so the calling
            // handler returns without waiting for the dialog. IsBackground keeps the thread from
            // holding the process open.
            var thread = new System.Threading.Thread(() =>
            {
                InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, message); });
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
