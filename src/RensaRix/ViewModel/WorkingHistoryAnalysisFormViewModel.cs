/*
 * Runs a work-history analysis screen. Public Event* methods start background threads that read
 * data, rebuild a temporary table gathered from several construction databases, bulk-edit day
 * stamp counts in the daily grid, or save changed rows, and each worker reports progress and
 * results as event codes through EventDelegation. CurrentCondition is shared by every worker: code
 * that switches it to another construction's database takes a snapshot with SaveInstance first and
 * restores it with LoadInstance afterwards. The header filter must run first, because it builds
 * the temporary data and ConstructionAdjustmentDaysInfoList, which the total check and the save
 * read later. The detail filter sets ColumnDisplayList and the pre-edit copy of the detail table,
 * which the grid operations and the save depend on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.View;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 就労履歴分析 ViewModel
    /// </summary>
    public class WorkingHistoryAnalysisFormViewModel : BaseViewModel
    {
        /// <summary>
        /// データ表示イベント
        /// </summary>
        public const int EventShowData = 1;
        /// <summary>
        /// 明細表示イベント
        /// </summary>
        public const int EventShowDataDetail = 2;
        /// <summary>
        /// ローディングプログレスバー表示イベント
        /// </summary>
        public const int EventShowProgressBarOnLoading = 3;
        /// <summary>
        /// 該当データなしメッセージ表示イベント
        /// </summary>
        public const int EventNoDataFound = 4;

        /// <summary>
        /// These codes are passed to EventDelegation by the workers below. 12 and 13 report the
        /// result of a save, 101 follows a grid operation and carries its total stamp count, and
        /// 102 replaces 101 when the operation code is "4".
        /// </summary>
        public const int EventShowProgressBarOnSaving = 11;
        public const int EventSaveDataSuccess = 12;
        public const int EventSaveDataFailure = 13;
        public const int EventShowDetailData = 101;
        public const int EventAfterDeleteRecords = 102;

        /// <summary>
        /// Each of these codes matches one SaveMode member other than SaveShowMessage. After a
        /// successful save, SaveWorkingHistory raises the matching code instead of
        /// EventSaveDataSuccess.
        /// </summary>
        public const int EventSaveAndExit = 14;
        public const int EventSaveAndSelect = 15;
        public const int EventSaveAndChangeMonth = 16;
        public const int EventSaveAndSearch = 17;
        public const int EventSaveAndChangeCondition = 18;

        /// <summary>
        /// Shared by all instances. The workers write the exception message and the stack trace
        /// here before they rethrow or report failure.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Every database read and write goes through this model. Each call is given
        /// CurrentCondition.CurrentDbControl, which the caller must open first and close
        /// afterwards.
        /// </summary>
        private readonly WorkingHistoryAnalysisFormModel _model;

        /// <summary>
        /// 就労履歴分析 Form
        /// </summary>
        public WorkingHistoryAnalysisForm Form { private get; set; }

        /// <summary>
        /// Every assignment in this class sets it to false: at the start of each filter and grid
        /// operation, in each single-cell update, and after a save.
        /// </summary>
        public bool IsDirty { get; set; } = false;
        /// <summary>
        /// Parsed with DateTime.Parse in CreateColumnDisplayList, so it must be a parseable date.
        /// It is the last day of the displayed period and is also passed to the construction list
        /// query and the filter maps.
        /// </summary>
        public string CutoffDateYmd { get; set; }
        /// <summary>
        /// CreateTemporaryData appends "01" to this value to build the first day of the month, and
        /// also passes it as WORKING_YEAR_MONTH. That means it is expected to hold year and month
        /// digits only.
        /// </summary>
        public string WorkingYearMonth1 { get; set; }
        public string WorkingYearMonth2 { get; set; }
        /// <summary>
        /// Holds only the most recently started worker. A launcher replaces it without waiting for
        /// any earlier thread.
        /// </summary>
        private Thread _filteringThread;

        /// <summary>
        /// 就労者一覧情報（ヘッダー部）
        /// </summary>        
        public DataTable Dt1Worker { get; set; }

        /// <summary>
        /// 就労履歴一覧情報（明細部）
        /// </summary>        
        public DataTable Dt2WorkingHistory { get; set; }
        /// <summary>
        /// A deep copy of the detail table taken right after it loads. It is passed to UpsertRecord
        /// as the state of the rows before any edits.
        /// </summary>
        public DataTable Dt2WorkingHistoryBeforeEdit { get; set; }
        /// <summary>
        /// Always 31 entries after MoveToDisplayList: two-digit day strings in period order, padded
        /// with "" at the end. An entry's position is its column offset from date_01_display in the
        /// grid.
        /// </summary>
        public List<string> ColumnDisplayList { get; set; }

        /// <summary>
        /// Chooses which success event SaveWorkingHistory raises. SaveShowMessage, the default,
        /// keeps EventSaveDataSuccess.
        /// </summary>
        public SaveMode ForceSaveMode { get; set; }
        /// <summary>
        /// When true, the bulk updates skip every row whose own contract and branch codes differ
        /// from the reporting company's codes in CurrentCondition.
        /// </summary>
        public bool CheckBoxUpdateOwnOnly { get; set; } = false;

        /// <summary>
        /// 一括操作対象列インデックス 
        /// </summary>        
        public int ColumnNumberDate01displayIdxOnGrid
        {
            get
            {
                // Read from the live grid on each access, so Form must be assigned and the grid
                // must have a column with this name. Day column N of the display block is found at
                // this index + N - 1.
                return Form.uiGridWorkingHistoryDetailDaily.Columns["date_01_display"].Index;
            }
        }

        /// <summary>
        /// 一括操作対象列（1桁表示）インデックス 
        /// </summary>        
        public int ColumnNumberDate01StampsIdxOnGrid
        {
            get
            {
                // The 31 stamp columns are assumed to be adjacent and to start here.
                // UpdateMessageOnRecord and UpdateTotalRecord walk from this index through this
                // index + 30.
                return Form.uiGridWorkingHistoryDetailDaily.Columns["date_01_stamps"].Index;
            }
        }


        /// <summary>
        /// Rebuilt by CreateTemporaryData with one entry per construction-tree row.
        /// GetTotalStampsError finds an entry by nine code fields and stores the adjustment days
        /// and totals on it. SaveWorkingHistory passes the whole list to UpsertRecord.
        /// </summary>
        public List<ConstructionAdjustmentDaysInfo> ConstructionAdjustmentDaysInfoList { get; set; }

        #region WorkingHistoryAnalysisViewModel の 新しいインスタンスを生成する
        /// <summary>
        /// 就労履歴分析 ViewModel
        /// </summary>
        public WorkingHistoryAnalysisFormViewModel() : base()
        {
            // The list starts empty, so it has no entries until a header filter has run
            // CreateTemporaryData.
            _model = new WorkingHistoryAnalysisFormModel();
            ConstructionAdjustmentDaysInfoList = new List<ConstructionAdjustmentDaysInfo>();
        }
        #endregion


        /// <summary>
        /// Returns at once. The background thread runs FilterWorkingHistoryHeader, which deletes
        /// and rebuilds the temporary data before it queries. IsBackground lets the process exit
        /// without waiting for the thread.
        /// </summary>
        public void EventFilteringWorkingHistoryHeader(HashMap detailFilterMap)
        {
            IsDirty = false;
            _filteringThread = new Thread(() => IgnoreLoggedException(() => FilterWorkingHistoryHeader(detailFilterMap)))
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        /// <summary>
        /// Same as the header launcher, but the worker queries the existing temporary data and does
        /// not rebuild it. Use this when only the filter words or modes change.
        /// </summary>
        public void EventFilteringWorkingHistoryWithoutCreateTemporary(HashMap mapForDatail)
        {
            IsDirty = false;
            _filteringThread = new Thread(() => IgnoreLoggedException(() => FilterWorkingHistoryHeaderWithoutCreateTemporary(mapForDatail)))
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }
        /// <summary>
        /// Loads the daily detail rows on a background thread. The worker also replaces
        /// ColumnDisplayList and the pre-edit snapshot.
        /// </summary>
        public void EventFilteringWorkingHistoryDataDetail(HashMap map)
        {
            IsDirty = false;
            _filteringThread = new Thread(() => IgnoreLoggedException(() => FilterWorkingHistoryDetail(map)))
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        /// <summary>
        /// Unlike the other launchers, this one does not wrap the worker in IgnoreLoggedException.
        /// SaveWorkingHistory catches exceptions from its own save loop and reports them as
        /// EventSaveDataFailure.
        /// </summary>
        public void EventSaveRecords(DataTable dtDailyFromGrid)
        {
            _filteringThread = new Thread(()=> {
                SaveWorkingHistory(dtDailyFromGrid);
            })
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        public void EventOperateGridData(HashMap map)
        {

            // Runs on the calling thread before the worker changes any cell, so the undo button
            // receives the grid's view as it was before the bulk operation. The grid must be bound
            // to a DataTable, or the cast gives null and DefaultView throws.
            Form.uiButtonUndoGrid.SetUndoDataSource(
                (Form.uiGridWorkingHistoryDetailDaily.DataSource as DataTable).DefaultView);

            IsDirty = false;
            _filteringThread = new Thread(() => IgnoreLoggedException(() => OperateGridData(map)))
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        /// <summary>
        /// Chooses the new stamp count in UpdateDayCell. PlusOne cycles 0, 1, 2, 3 and then back to
        /// 0.
        /// </summary>
        public enum ActionNoEnum
        {
            /// <summary>1に変更</summary>
            ToOne = 0,
            /// <summary>0に変更</summary>
            ToZero = 1,
            /// <summary>+1する、現在値が3以上の場合は0にする</summary>
            PlusOne = 2,
        }

        /// <summary>
        /// Each member other than SaveShowMessage maps to one EventSaveAnd* code in
        /// SaveWorkingHistory.
        /// </summary>
        public enum SaveMode
        {
            SaveShowMessage = 0,
            SaveAndSelect = 1,
            SaveAndChangeMonth = 2,
            SaveAndSearch = 3,
            SaveAndChangeCondition = 4,
            SaveAndExit = 5,
        }

        /// <summary>
        /// Called on a worker thread. It reads cell values directly, but it writes them only
        /// through Form.Invoke so that every change happens on the UI thread. For PlusOne, a
        /// current stamp of 2 becomes 3, while 3 or 5 becomes 0.
        /// </summary>
        public void UpdateDayCell(DataGridView grid, int rowIndex, int columnIndex, WorkingHistoryAnalysisFormViewModel.ActionNoEnum actionNo)
        {
            IsDirty = false;

            DataGridViewRow row1 = grid.Rows[rowIndex];
            // Rows of type "T" are total rows. They are recalculated by UpdateTotalRecord and are
            // never edited here.
            if(row1.Cells["row_type"].Value.ToString() == "T")
            {
                return;
            }
            // The stamp cell for a display column is found at a fixed 93-column offset to its
            // right, so this depends on the grid's column layout.
            int stampIndex = columnIndex + 93;
            // An empty or DBNull stamp counts as 0, so PlusOne on a blank day gives 1.
            int val1 = Util.DbNullToZero(row1.Cells[stampIndex].Value);
            string val2 = "";

            int nextVal = 0;
            switch (actionNo)
            {
                case ActionNoEnum.ToOne:
                    nextVal = 1;
                    break;
                case ActionNoEnum.ToZero:
                    nextVal = 0;
                    break;
                case ActionNoEnum.PlusOne:
                    // The value 3 wraps to 0, and anything above 3 also resets to 0. It never goes
                    // higher.
                    nextVal = (3 <= val1) ? 0 : (val1 + 1);
                    break;
            }

            // Invoke is synchronous, so the new stamp value is already in the cell when the next
            // line reads it back.
            Form.Invoke(new MethodInvoker(() =>
            {
                row1.Cells[stampIndex].Value = nextVal;
            }));

            // stampとの紐づきによりチェンジイベントが呼ばれるので改めて元の画像値を再セットしておく
            val2 = row1.Cells[stampIndex].Value.ToString();
            // The display cell receives the stamp's string form, so the visible day cell and its
            // stamp cell match after the update.
            Form.Invoke(new MethodInvoker(() =>
            {
                row1.Cells[columnIndex].Value = val2;
            }));

            // Recalculates this row's warning message and summary_stamps from all 31 stamp cells
            // before the row is marked as changed.
            UpdateMessageOnRecord(row1);

            // Marks the row so that SaveWorkingHistory will pick it up.
            UpdateRowStatus(grid, rowIndex);
        }


        /// <summary>
        /// 行編集ステータス更新
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="rowIndex">行インデックス</param>
        public void UpdateRowStatus(DataGridView grid, int rowIndex)
        {
            // Changes the edit status only for a row's first edit: "N" becomes "C" and "R" becomes
            // "U". Rows already at "C" or "U", and rows with any other value, keep their status,
            // so editing a row again does not change it. SaveWorkingHistory writes only rows with
            // status "C" or "U".
            DataGridViewRow row = grid.Rows[rowIndex];
            // 上書き区分
            string nextStatus = "";
            switch (Util.DbNullToStringEmpty(row.Cells["row_edit_status"].Value))
            {
                case "N":
                    nextStatus = "C";
                    break;
                case "R":
                    nextStatus = "U";
                    break;
            }

            // An empty nextStatus means no transition applies, so the UI-thread write is skipped.
            if (nextStatus != "")
            {
                Form.Invoke(new MethodInvoker(() => { row.Cells["row_edit_status"].Value = nextStatus; }));
            }
        }


        /// <summary>
        /// Passes noUpdateSum as true, so only the message cells are refreshed and each row's
        /// summary_stamps is kept. Total rows are included in the loop.
        /// </summary>
        public void UpdateStatusMessageInAllDailyRecords(DataGridView grid)
        {
            int rowCount = grid.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                UpdateMessageOnRecord(grid.Rows[i], true);
            }
        }

        /// <summary>
        /// Returns the first range error found, or an empty string when every row passes or the
        /// table has no rows. For each non-total row, it attaches that row's construction database,
        /// finds the row's adjustment-days entry, loads the adjustment days from the database, and
        /// then checks the period total against the limits of 0 and 99. The layout of the cutoff
        /// period decides which days come from the grid and which come from stored data. Any
        /// exception is logged and rethrown after CurrentCondition has been restored.
        /// </summary>
        public string GetTotalStampsError(DataTable dataTableDaily)
        {
            string message = string.Empty;

            // In both templates, {0} and {1} are the MM/dd start and end of the period checked,
            // and {2} is the month label built as "MM" followed by 月.
            string tmp1 = "{0}～{1}の就労日数合計＋{2}分の調整日数が99を超えています。就労日数を再調整してください。なお調整日数については就労実績入力（工事別）画面で調整してください。";
            string tmp2 = "{0}～{1}の就労日数合計＋{2}分の調整日数がマイナス値です。就労日数を再調整してください。なお調整日数については就労実績入力（工事別）画面で調整してください。";

            try
            {
                // AttachDbFile overwrites CurrentCondition for each row. The snapshot taken here
                // is restored in the outer finally, which then re-attaches the database control.
                CurrentCondition.SaveInstance();
                foreach (DataRow row in dataTableDaily.Rows)
                {
                    // Rows whose construction code is 【日別合計】 are the per-day total rows. They have
                    // no construction of their own, so they are skipped.
                    if(row["construction_code"].ToString() == "【日別合計】")
                    {
                        continue;
                    }
                    // Points CurrentCondition and its database control at this row's construction
                    // before the database is opened below.
                    AttachDbFile(row["kyosai_keiyaku_code"].ToString(), row["branch_code"].ToString(), row["construction_code"].ToString()
                        , row["first_kyosai_keiyaku_code"].ToString(), row["first_branch_code"].ToString(), row["upper_kyosai_keiyaku_code"].ToString(), row["upper_branch_code"].ToString());

                    try
                    {
                        // Opened once per row and closed in the inner finally, even when a check
                        // returns early with a message.
                        CurrentCondition.CurrentDbControl.OpenDb("");

                        // The match uses all nine code fields, so the entry found belongs to the
                        // same construction and the same first, upper and own company as the grid
                        // row.
                        var infoList = ConstructionAdjustmentDaysInfoList.Where(
                            x => x.KyosaiKeiyakuCode == row["kyosai_keiyaku_code"].ToString() &&
                            x.BranchCode == row["branch_code"].ToString() &&
                            x.ConstructionCode == row["construction_code"].ToString() &&
                            x.FirstKyosaiKeiyakuCode == row["first_kyosai_keiyaku_code"].ToString() &&
                            x.FirstBranchCode == row["first_branch_code"].ToString() &&
                            x.UpperKyosaiKeiyakuCode == row["upper_kyosai_keiyaku_code"].ToString() &&
                            x.UpperBranchCode == row["upper_branch_code"].ToString() &&
                            x.OwnKyosaiKeiyakuCode == row["own_kyosai_keiyaku_code"].ToString() &&
                            x.OwnBranchCode == row["own_branch_code"].ToString()
                        ).FirstOrDefault();

                        // The key map identifies the row's worker and company chain for the
                        // adjustment-days and partial-stamp queries. Its
                        // working_year_month_cutoff_date and WORKING_YEAR_MONTH entries are
                        // overwritten between calls to target different months.
                        var orm = new HashMap();
                        orm.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                        orm.Put("branch_code", row["branch_code"].ToString());
                        orm.Put("construction_code", row["construction_code"].ToString());
                        orm.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
                        orm.Put("first_branch_code", row["first_branch_code"].ToString());
                        orm.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
                        orm.Put("upper_branch_code", row["upper_branch_code"].ToString());
                        orm.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
                        orm.Put("own_branch_code", row["own_branch_code"].ToString());
                        orm.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString());
                        orm.Put("receiver_branch_code", row["receiver_branch_code"].ToString());
                        orm.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
                        orm.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
                        orm.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
                        // The first adjustment lookup is for the period that ends at the target
                        // month's cutoff date.
                        orm.Put("working_year_month_cutoff_date", infoList.WorkingYewarMonthCutoffDateTargetMonth);
                        infoList.AdjustmentDaysTargetMonth = _model.GetAdjustmentDays(CurrentCondition.CurrentDbControl, orm);

                        // The next-month adjustment is loaded only when CutOffDate is not "99",
                        // because the "99" branch below checks the target month alone.
                        if (infoList.CutOffDate != "99")
                        {
                            orm.Put("working_year_month_cutoff_date", infoList.WorkingYewarMonthCutoffDateNextMonth);
                            infoList.AdjustmentDaysNextMonth = _model.GetAdjustmentDays(CurrentCondition.CurrentDbControl, orm);
                        }
                        
                        // Three cases follow: CutOffDate "99" checks days 1–31 of the row, the
                        // same-month case checks a target part and a next part, and the last case
                        // also pulls part of the previous month from the database.
                        if (infoList.CutOffDate == "99")
                        {
                            //対象月のみのチェック
                            int totalStampsOfTargetMonth = 0;
                            for (int day = 1; day <= 31; day++)
                            {
                                // Reads date_01_stamps through date_31_stamps by building each
                                // column name, so the DataTable must contain all 31 columns.
                                // DBNull counts as 0.
                                totalStampsOfTargetMonth = totalStampsOfTargetMonth + Util.DbNullToZero(row[$"date_{day:D2}_stamps"]);
                            }

                            // Value assumes the stored target cutoff date parses. The message
                            // range runs from the 1st of its month through that date.
                            var tmpDay = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDateTargetMonth);
                            var day1 = tmpDay.Value;
                            // Example: 20 stamps in the row plus 3 adjustment days gives 23, which
                            // passes both checks. 97 stamps plus 3 gives 100 and returns the "over
                            // 99" message.
                            var totalStampsTargetMonthWithAdjust = infoList.AdjustmentDaysTargetMonth + totalStampsOfTargetMonth;
                            //終了日ベースの就労日数＋調整日数の合計 ＞ 99チェック
                            if (99 < totalStampsTargetMonthWithAdjust)
                            {
                                message = string.Format(tmp1, day1.ToString("MM") + "/01", day1.ToString("MM/dd"), day1.ToString("MM") + "月");
                                return message;
                            }

                            //終了日ベースの就労日数＋調整日数の合計 ＜ 0チェック
                            if (totalStampsTargetMonthWithAdjust < 0)
                            {
                                message = string.Format(tmp2, day1.ToString("MM") + "/01", day1.ToString("MM/dd"), day1.ToString("MM") + "月");
                                return message;
                            }
                            // The total is kept on the shared entry, which SaveWorkingHistory
                            // later passes to UpsertRecord.
                            infoList.TotalStampsTargetMonthWithAdjust = totalStampsTargetMonthWithAdjust;
                        }
                        else if (infoList.StartDate.Month == infoList.EndDate.Month)
                        {
                            //検索月に属する月単位の締日

                            //２か月のチェック
                            var stampedDayList = new List<int>();

                            //対象月部分のチェック
                            var day1 = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDateTargetMonth).Value;
                            // day1 is the target cutoff date and day2 is the next cutoff date.
                            // Both are used only to format messages.
                            var day2 = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDateNextMonth).Value;

                            // With CutOffDate "20", days 1–20 of the row belong to the period that
                            // ends at the target cutoff.
                            int totalStampsOfTargetMonth = 0;
                            for (int day = 1; day <= int.Parse(infoList.CutOffDate); day++)
                            {
                                totalStampsOfTargetMonth = totalStampsOfTargetMonth + Util.DbNullToZero(row[$"date_{day:D2}_stamps"]);
                            }
                            // Example: 18 stamps on days 1–20 plus 2 adjustment days gives 20,
                            // which passes the check.
                            var totalStampsTargetMonthWithAdjust = infoList.AdjustmentDaysTargetMonth + totalStampsOfTargetMonth;

                            //終了日ベースの就労日数＋調整日数の合計 ＞ 99チェック
                            if (99 < totalStampsTargetMonthWithAdjust)
                            {
                                message = string.Format(tmp1, day1.ToString("MM") + "/01", day1.ToString("MM/dd"), day1.ToString("MM") + "月");
                                return message;
                            }

                            //終了日ベースの就労日数＋調整日数の合計 ＜ 0チェック
                            if (totalStampsTargetMonthWithAdjust < 0)
                            {
                                message = string.Format(tmp2, day1.ToString("MM") + "/01", day1.ToString("MM/dd"), day1.ToString("MM") + "月");
                                return message;
                            }
                            infoList.TotalStampsTargetMonthWithAdjust = totalStampsTargetMonthWithAdjust;

                            //翌月部分のチェック
                            int totalStampsOfNextMonth = 0;
                            // With CutOffDate "20", days 21–31 of the row start the next period.
                            // The rest of that period comes from the database below.
                            for (int day = int.Parse(infoList.CutOffDate) + 1; day <= 31; day++)
                            {
                                totalStampsOfNextMonth = totalStampsOfNextMonth + Util.DbNullToZero(row[$"date_{day:D2}_stamps"]);
                            }

                            stampedDayList.Clear();
                            for (int day = 1; day <= int.Parse(infoList.CutOffDate); day++)
                            {
                                stampedDayList.Add(day);
                            }
                            // The cutoff dates are stored as yyyyMMdd strings, so the first six
                            // characters give the year and month of the stored record to read.
                            orm.Put("WORKING_YEAR_MONTH", infoList.WorkingYewarMonthCutoffDateNextMonth.Substring(0, 6));
                            // Sums the stored stamps for days 1 through CutOffDate of the next
                            // working month, which are the days the grid row does not cover.
                            var totalStampsNextM1FromDb = _model.GetTotalStampsPartial(CurrentCondition.CurrentDbControl, orm, stampedDayList);

                            // Example: 8 stamps on the row's days 21–31, 15 stored stamps on days
                            // 1–20 of the next month, and 2 adjustment days give 25, which is
                            // inside 0–99.
                            var totalStampsNextMonthWithAdjust = infoList.AdjustmentDaysNextMonth + totalStampsOfNextMonth + totalStampsNextM1FromDb;
                            //開始日ベースの就労日数＋調整日数の合計 ＞ 99チェック
                            if (99 < totalStampsNextMonthWithAdjust)
                            {
                                // The range starts on the day after the target cutoff and ends on
                                // the next cutoff date. The month label is the next cutoff's
                                // month.
                                message = string.Format(tmp1, day1.AddDays(1).ToString("MM/dd"), day2.ToString("MM/dd"), day2.ToString("MM") + "月");
                                return message;
                            }

                            //開始日ベースの就労日数＋調整日数の合計 ＜ 0チェック
                            if (totalStampsNextMonthWithAdjust < 0)
                            {
                                message = string.Format(tmp2, day1.AddDays(1).ToString("MM/dd"), day2.ToString("MM/dd"), day2.ToString("MM") + "月");
                                return message;
                            }
                            // Stored for UpsertRecord, as with the target-month total.
                            infoList.TotalStampsNextMonthWithAdjust = totalStampsNextMonthWithAdjust;
                        }
                        else
                        {
                            //検索月に属さない月単位の締日

                            //２か月のチェック
                            var stampedDayList = new List<int>();

                            //対象月部分のチェック
                            var day1 = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDatePreviousMonth).Value;
                            // Here the period that ends at the target cutoff starts in the
                            // previous month. day1, day2 and day3 are the previous, target and
                            // next cutoff dates.
                            var day2 = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDateTargetMonth).Value;
                            var day3 = Util.FormatDateTimeFromString(infoList.WorkingYewarMonthCutoffDateNextMonth).Value;

                            stampedDayList.Clear();
                            // With CutOffDate "20" and a previous cutoff month of 30 days, days
                            // 21–30 of the previous working month are read from the database.
                            for (int day = int.Parse(infoList.CutOffDate) + 1; day <= Util.GetEndOfMonth(day1).Day; day++)
                            {
                                stampedDayList.Add(day);
                            }
                            orm.Put("WORKING_YEAR_MONTH", infoList.WorkingYewarMonthCutoffDatePreviousMonth.Substring(0, 6));
                            // This stored previous-month part is added to the row's own days 1
                            // through CutOffDate to complete the target period.
                            var totalStampsPM1 = _model.GetTotalStampsPartial(CurrentCondition.CurrentDbControl, orm, stampedDayList);

                            int totalStampsOfTargetMonth = 0;
                            // The row contributes only its days up to the cutoff to the target
                            // period. Its later days are counted in the next period below.
                            for (int day = 1; day <= int.Parse(infoList.CutOffDate); day++)
                            {
                                totalStampsOfTargetMonth = totalStampsOfTargetMonth + Util.DbNullToZero(row[$"date_{day:D2}_stamps"]);
                            }

                            // Example: 6 stored stamps from the previous month, 14 on the row's
                            // days 1–20, and 1 adjustment day give 21.
                            var totalStampsTargetMonthWithAdjust = infoList.AdjustmentDaysTargetMonth + totalStampsPM1 + totalStampsOfTargetMonth;

                            //終了日ベースの就労日数＋調整日数の合計 ＞ 99チェック
                            if (99 < totalStampsTargetMonthWithAdjust)
                            {
                                // The range runs from the day after the previous cutoff to the
                                // target cutoff, and the month label is the target month.
                                message = string.Format(tmp1, day1.AddDays(1).ToString("MM/dd"), day2.ToString("MM/dd"), day2.ToString("MM") + "月");
                                return message;
                            }

                            //終了日ベースの就労日数＋調整日数の合計 ＜ 0チェック
                            if (totalStampsTargetMonthWithAdjust < 0)
                            {
                                message = string.Format(tmp2, day1.AddDays(1).ToString("MM/dd"), day2.ToString("MM/dd"), day2.ToString("MM") + "月");
                                return message;
                            }
                            infoList.TotalStampsTargetMonthWithAdjust = totalStampsTargetMonthWithAdjust;

                            //翌月部分のチェック
                            int totalStampsOfNextMonth = 0;
                            // The next-period check below mirrors the same-month branch: the row's
                            // days after the cutoff plus the stored days 1 through CutOffDate of
                            // the next month.
                            for (int day = int.Parse(infoList.CutOffDate) + 1; day <= 31; day++)
                            {
                                totalStampsOfNextMonth = totalStampsOfNextMonth + Util.DbNullToZero(row[$"date_{day:D2}_stamps"]);
                            }

                            stampedDayList.Clear();
                            for (int day = 1; day <= int.Parse(infoList.CutOffDate); day++)
                            {
                                stampedDayList.Add(day);
                            }
                            orm.Put("WORKING_YEAR_MONTH", infoList.WorkingYewarMonthCutoffDateNextMonth.Substring(0, 6));
                            // WORKING_YEAR_MONTH was set to the previous month above, so it is
                            // overwritten here before the next-month query.
                            var totalStampsNextM1FromDb = _model.GetTotalStampsPartial(CurrentCondition.CurrentDbControl, orm, stampedDayList);

                            var totalStampsNextMonthWithAdjust = infoList.AdjustmentDaysNextMonth + totalStampsOfNextMonth + totalStampsNextM1FromDb;
                            //開始日ベースの就労日数＋調整日数の合計 ＞ 99チェック
                            if (99 < totalStampsNextMonthWithAdjust)
                            {
                                // Here the range runs from the day after the target cutoff to the
                                // next cutoff, labelled with the next cutoff's month.
                                message = string.Format(tmp1, day2.AddDays(1).ToString("MM/dd"), day3.ToString("MM/dd"), day3.ToString("MM") + "月");
                                return message;
                            }

                            //開始日ベースの就労日数＋調整日数の合計 ＜ 0チェック
                            if (totalStampsNextMonthWithAdjust < 0)
                            {
                                message = string.Format(tmp2, day2.AddDays(1).ToString("MM/dd"), day3.ToString("MM/dd"), day3.ToString("MM") + "月");
                                return message;
                            }

                            infoList.TotalStampsNextMonthWithAdjust = totalStampsNextMonthWithAdjust;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logs the error and rethrows, so the remaining rows are not checked. The
                        // outer handler logs the error again and restores CurrentCondition.
                        NLogger.Error(ex.Message);
                        NLogger.Error(ex.StackTrace);
                        throw;
                    }
                    finally
                    {
                        // Closes this row's database before the next row attaches a different one.
                        CurrentCondition.CurrentDbControl.CloseDb("");
                    }
                }
            }
            catch (Exception ex)
            {
                // Writes to the console and the log, then rethrows to the caller after the finally
                // block has restored the condition.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                // Puts back the condition saved before the loop and re-attaches the database
                // control it describes, so later code works on the original construction.
                CurrentCondition.LoadInstance();
                CurrentCondition.CurrentDbControl = this.AttachDbControl(
                    CurrentCondition.CurrentDbControl
                    , CurrentCondition.CurrentDbFilePath
                    , CurrentCondition.CurrentDbPassword
                    , false
                    );
            }

            // Reached only when no check returned a message, so the result here is string.Empty.
            return message;
        }
        #region private List<string> _createColumnDisplayList(string cutoffDateYmd) 指定された日付を含む日単位の締日のヘッダー情報作成
        /// <summary>
        /// 指定された日付を含む日単位の締日のヘッダー情報作成
        /// </summary>
        /// <param name="cutoffDateYmd"></param>
        private List<string> CreateColumnDisplayList(string cutoffDateYmd)
        {
             // Produces 62 slots: slots 0–30 stand for days 1–31 of the month in which the period
             // starts, and slots 31–61 stand for days 1–31 of the following month. Slots that fall
             // outside the period are "". Example: a cutoff on the 20th, with a previous month of
             // 30 days, fills slots 20–29 with "21"–"30" and slots 31–50 with "01"–"20".
             DateTime targetDateFrom = DateTime.Parse(cutoffDateYmd);
            // The period starts on the day after the cutoff, one month back. Its day number is
            // where the first block starts: 21 for a cutoff on the 20th.
            DateTime targetDateTo = targetDateFrom.AddDays(1).AddMonths(-1);
            //１日が始まるところ
            int dayBeginOfMonth = targetDateTo.Day;

            targetDateTo = targetDateFrom.AddDays(1).AddMonths(-1);
            // Moves to the 1st of the start month. The next line then steps forward one month and
            // back one day to reach the last day, for example 30.
            targetDateTo = DateTime.Parse(targetDateTo.ToString("yyyy/MM/") + "01");
            targetDateTo = targetDateTo.AddMonths(1).AddDays(-1);
            //１日が終わるところ
            int dayEndOfMonth = targetDateTo.Day;

            //２日が終わるところ
            int dayEndOfMonth2 = targetDateFrom.Day + 31;
            // When the day after the cutoff is the 1st, the period is one calendar month. Limiting
            // the second block to slots below 31 leaves it empty. Example: a cutoff on the 31st
            // gives "01"–"31" in the first block only.
            targetDateTo = targetDateFrom.AddDays(1);
            if (targetDateTo.Day == 1)
            {
                //２日が終わるところ
                dayEndOfMonth2 = targetDateFrom.Day;
            }

            var columnNameListForDataGrid = new List<string>();

            // The slot index i stands for day i + 1, and only days from the period start through
            // the end of that month get names.
            for (int i = 0; i < 31; i++)
            {
                //１つ目
                var columnName = "";
                if (dayBeginOfMonth - 1 <= i && i < dayEndOfMonth)
                {
                    columnName = $"{i + 1:D2}";
                }
                columnNameListForDataGrid.Add(columnName);
            }
            // Slot i stands for day i - 30 of the following month. Slots at or beyond the cutoff
            // day + 31 stay blank.
            for (int i = 31; i < 62; i++)
            {
                //２つ目
                var columnName = "";
                if (i < dayEndOfMonth2)
                {
                    columnName = $"{i - 30:D2}";
                }
                columnNameListForDataGrid.Add(columnName);
            }
            return columnNameListForDataGrid;
        }
        #endregion


        /// <summary>
        /// Removes the blank slots and pads the result back to 31 entries. The 62-slot example with
        /// a cutoff on the 20th becomes "21"–"30", "01"–"20" and one "".
        /// </summary>
        private List<string> MoveToDisplayList(List<string> columnNameList)
        {
            var displayDayList = new List<string>();

            foreach (var columnName in columnNameList)
            {
                if (columnName == "")
                {
                    continue;
                }

                displayDayList.Add(columnName);
            }
            // Shorter periods, such as those that cross a 28-day month, leave more trailing ""
            // entries. Consumers skip these entries.
            var tmpColumnCount = displayDayList.Count;
            //不足分補正
            for (int i = tmpColumnCount; i < 31; i++)
            {
                displayDayList.Add("");
            }

            return displayDayList;
        }

        #region private void SaveWorkingHistory() 就労履歴表情報更新
        /// <summary>
        /// 就労履歴表情報更新
        /// </summary>
        private void SaveWorkingHistory(DataTable dtDailyFromGrid)
        {
            // Raises the loading indicator before the save. For each changed row it attaches the
            // row's construction database, upserts the row in its own transaction, and then
            // rebuilds the temporary data. It raises either a success code, chosen by
            // ForceSaveMode, or EventSaveDataFailure, together with the number of affected rows.
            this.EventDelegation(EventShowProgressBarOnLoading);
            //開始日時
            var dateTimeBegin = DateTime.Now;

            // Assumes success. Only the outer catch switches the result to failure.
            int eventCode = EventSaveDataSuccess;
            int affectedRows = 0;
            try
            {
                // AttachDbFile changes CurrentCondition for every saved row. The snapshot is
                // restored after the loop, or in the catch block.
                CurrentCondition.SaveInstance();
                foreach (DataRow row in dtDailyFromGrid.Rows)
                {
                    // Total rows are computed in the grid and are never written.
                    if(Util.DbNullToStringEmpty(row["row_type"]) == "T")
                    {
                        continue;
                    }

                    // Only rows marked "C" or "U" by UpdateRowStatus are saved. Untouched rows are
                    // skipped without opening their database.
                    if (Util.DbNullToStringEmpty(row["row_edit_status"]) != "C"
                        && Util.DbNullToStringEmpty(row["row_edit_status"]) != "U")
                    {
                        continue;
                    }

                    // A row whose construction master does not give exactly one record, or whose
                    // lookup throws, is skipped without any message.
                    if (!AttachDbFile(row["kyosai_keiyaku_code"].ToString(), row["branch_code"].ToString(), row["construction_code"].ToString()
                        , row["first_kyosai_keiyaku_code"].ToString(), row["first_branch_code"].ToString(), row["upper_kyosai_keiyaku_code"].ToString(), row["upper_branch_code"].ToString()))
                    {
                        continue;
                    }

                    // チェック
                    var cutoffDate = CurrentCondition.SelectedConstructionCutoffDay;
                    try
                    {
                        CurrentCondition.CurrentDbControl.OpenDb("");
                        // Each row is committed separately. A failure rolls back only the current
                        // row: rows committed earlier stay saved, and the exception ends the loop.
                        CurrentCondition.CurrentDbControl.BeginTransaction();

                        // Adds up whatever UpsertRecord reports for each row. The total is sent
                        // with the final event.
                        affectedRows = affectedRows + _model.UpsertRecord(CurrentCondition.CurrentDbControl, row, cutoffDate, CurrentCondition.UserName, ConstructionAdjustmentDaysInfoList, Dt2WorkingHistoryBeforeEdit);

                        CurrentCondition.CurrentDbControl.CommitTransaction();
                    }
                    catch (Exception ex)
                    {
                        NLogger.Error(ex.Message);
                        NLogger.Error(ex.StackTrace);
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        throw;
                    }
                    finally
                    {
                        CurrentCondition.CurrentDbControl.CloseDb("");
                    }
                }
                // Rebuilds the temporary data after the saves, so the next header or detail read
                // reflects the stored values.
                try
                {
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Its return count is not used here. CreateTemporaryData also deletes and
                    // refills the adjustment-days list.
                    CreateTemporaryData();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    throw;
                }
                finally
                {
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
                
                // The normal path restores the snapshot here. The catch below restores it only if
                // LoadInstance succeeds.
                CurrentCondition.LoadInstance();
                CurrentCondition.CurrentDbControl = this.AttachDbControl(
                    CurrentCondition.CurrentDbControl
                    , CurrentCondition.CurrentDbFilePath
                    , CurrentCondition.CurrentDbPassword
                    , false
                    );
 
            }
            catch (Exception ex)
            {
                // Any exception from the save loop or the rebuild ends up here. It is logged and
                // turned into the failure event instead of being rethrown.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                eventCode = EventSaveDataFailure;

                // Skipped when the restore above already took the snapshot and then failed.
                if (CurrentCondition.LoadInstance())
                {
                    CurrentCondition.CurrentDbControl = this.AttachDbControl(
                        CurrentCondition.CurrentDbControl
                        , CurrentCondition.CurrentDbFilePath
                        , CurrentCondition.CurrentDbPassword
                        , false
                        );
                }
            }

            //元処理の最低処理時間
            int timeObj = 1000;
            //処理が早かった場合でも少なくとも1000ms以上は処理を行うものとする
            var dateTimeDone = DateTime.Now;
            // Keeps the indicator visible for at least 1000 ms. A save that takes 300 ms sleeps
            // for another 700 ms, and one that takes over a second does not sleep.
            var doneTime = dateTimeDone.Subtract(dateTimeBegin);
            int sleepTime = timeObj - (int)doneTime.TotalMilliseconds;
            if (0 < sleepTime)
            {
                Thread.Sleep(sleepTime);
            }

            IsDirty = false;

            // Failures always raise EventSaveDataFailure, whatever the value of ForceSaveMode.
            if(eventCode == EventSaveDataSuccess)
            {
                switch (ForceSaveMode)
                {
                    case SaveMode.SaveAndSelect:
                        eventCode = EventSaveAndSelect;
                        break;
                    case SaveMode.SaveAndChangeMonth:
                        eventCode = EventSaveAndChangeMonth;
                        break;
                    case SaveMode.SaveAndSearch:
                        eventCode = EventSaveAndSearch;
                        break;
                    case SaveMode.SaveAndChangeCondition:
                        eventCode = EventSaveAndChangeCondition;
                        break;
                    case SaveMode.SaveAndExit:
                        eventCode = EventSaveAndExit;
                        break;
                    default:
                        break;
                }
            }

            // affectedRows covers only the rows committed before any failure.
            EventDelegation(eventCode, affectedRows.ToString());
        }
        #endregion

        /// <summary>
        /// Switches CurrentCondition to the given construction and re-attaches the database control
        /// to the file path and password CurrentCondition then reports. It then loads the
        /// construction master record and copies its names, dates, cutoff and report type into
        /// CurrentCondition. It returns true only when exactly one master row is found. Both that
        /// check and any logged exception give false, and the database is closed in every case.
        /// </summary>
        private bool AttachDbFile(
            string kyosaiKeiyakuCode, string branchCode, string constructionCode
            , string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode
            )
        {
            // Only the three identifying codes are set at first. The empty strings are filled in
            // later from the master row by SetConstructionAllInformation.
            CurrentCondition.SetConstructionMainInformation(
                kyosaiKeiyakuCode
                , branchCode
                , constructionCode
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                , ""
                );

            // Must follow the line above, because it reads the database path and password from
            // CurrentCondition after the switch.
            CurrentCondition.CurrentDbControl = this.AttachDbControl(
                CurrentCondition.CurrentDbControl
                , CurrentCondition.CurrentDbFilePath
                , CurrentCondition.CurrentDbPassword
                , false
                );

            var orm = new HashMap();
            orm.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            orm.Put("branch_code", branchCode);
            orm.Put("construction_code", constructionCode);

            DataTable dtConstructionMaster;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                dtConstructionMaster = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, orm);

                // A missing or duplicated master record is treated as unusable. The finally block
                // still closes the database.
                if (dtConstructionMaster.Rows.Count != 1)
                {
                    return false;
                }

                DataRow dr = dtConstructionMaster.Rows[0];

                // Copied into CurrentCondition unchanged, along with the icon and application code
                // looked up for the same three codes.
                string electronicApplicationStatus = dr["electronic_application_status"].ToString();
                string selectedConstructionIcon = GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, constructionCode, false);
                string selectedApplicationConstructionCode = GetSelectedApplicationConstructionCode(kyosaiKeiyakuCode, branchCode, constructionCode, false);

                // The first and upper codes come from the caller's row and not from the master
                // record. The name fields for those companies are left empty.
                CurrentCondition.SetConstructionAllInformation(
                    kyosaiKeiyakuCode
                    , branchCode
                    , constructionCode
                    , dr["kyosai_keiyaku_name"].ToString()
                    , dr["construction_company_name_alias"].ToString()
                    , dr["construction_name"].ToString()
                    , dr["construction_name_alias"].ToString()
                    , dr["construction_starting_date"].ToString()
                    , dr["construction_completion_date"].ToString()
                    , dr["cutoff_date"].ToString()
                    , dr["report_type"].ToString()
                    , firstKyosaiKeiyakuCode
                    , firstBranchCode
                    , ""
                    , ""
                    , upperKyosaiKeiyakuCode
                    , upperBranchCode
                    , ""
                    , ""
                    , electronicApplicationStatus
                    , selectedConstructionIcon
                    , selectedApplicationConstructionCode
                    , ""
                    , ""
                    , ""
                    );

                // The database is closed by the finally block after this return.
                return true;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Logged and reported as false, so callers treat a failing construction the same
                // as a missing one.
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        #region private void FilterWorkingHistoryHeader() 就労者一覧情報（ヘッダー部）のフィルター処理
        /// <summary>
        /// 就労者一覧情報（ヘッダー部）のフィルター処理
        /// </summary>
        private void FilterWorkingHistoryHeader(HashMap detailFilterMap)
        {
            // Rebuilds the temporary data, recomputes the day columns, queries the worker header
            // rows through the merged filter map, and stores them in Dt1Worker. In the finally
            // block it restores CurrentCondition and always raises EventShowData. It then raises
            // EventNoDataFound when no rows were read, which also happens when an exception
            // stopped the query.
            this.EventDelegation(EventShowProgressBarOnLoading);
            //開始日時
            var dateTimeBegin = DateTime.Now;
            int affectedRows = 0;
            int count = 0;
            // Taken outside the try so that the finally block can always restore it.
            // CreateTemporaryData switches CurrentCondition once per construction.
            CurrentCondition.SaveInstance();
            try
            {
                // CreateTemporaryData closes and reopens this connection itself, and it attaches
                // other databases as it goes.
                CurrentCondition.CurrentDbControl.OpenDb("");

                // 一時テーブルにデータを作成
                count = CreateTemporaryData();

                // Sets ColumnDisplayList for the grid operations and also passes it to the query
                // as ColumnNameList.
                var tmpcolList = CreateColumnDisplayList(this.CutoffDateYmd);
                this.ColumnDisplayList = this.MoveToDisplayList(tmpcolList);

                var orm1 = new HashMap();
                orm1.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                orm1.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                orm1.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                orm1.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                orm1.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                orm1.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                orm1.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
                orm1.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                orm1.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);

                orm1.Put("CutoffDateYmd", this.CutoffDateYmd);
                orm1.Put("WorkingYearMonth1", this.WorkingYearMonth1);
                orm1.Put("WorkingYearMonth2", this.WorkingYearMonth2);

                orm1.Put("kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                orm1.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
                orm1.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
                orm1.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);

                orm1.Put("ColumnNameList", this.ColumnDisplayList);

                // Merges the fixed selection keys with the caller's filter map into the map the
                // header query expects.
                var orm2 = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(orm1, detailFilterMap);

                var dtNewWorkingHistoryHeader = _model.FilterWorkingHistoryHeader(CurrentCondition.CurrentDbControl, orm2);
                // Reformats registered_at in each result row before the grid displays it.
                foreach (DataRow row in dtNewWorkingHistoryHeader.Rows)
                {
                    row["registered_at"] = Util.FormatDateTimeStringChangerLong(row["registered_at"].ToString(), true);
                }

                // Replaced only when the query succeeds. After a failure the previous header table
                // stays.
                this.Dt1Worker = dtNewWorkingHistoryHeader;

                affectedRows = dtNewWorkingHistoryHeader.Rows.Count;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                // Runs after both success and failure. The close, the restore, the minimum 1000 ms
                // delay and the events all happen before any exception reaches the thread wrapper.
                Console.WriteLine("WorkingHistoryAnalysis temp databse created. affectedRows = " + count.ToString());
                CurrentCondition.CurrentDbControl.CloseDb("");

                CurrentCondition.LoadInstance();
                CurrentCondition.CurrentDbControl = this.AttachDbControl(
                    CurrentCondition.CurrentDbControl
                    , CurrentCondition.CurrentDbFilePath
                    , CurrentCondition.CurrentDbPassword
                    , false
                    );

                //元処理の最低処理時間
                int timeObj = 1000;
                //処理が早かった場合でも少なくとも1000ms以上は処理を行うものとする
                var dateTimeDone = DateTime.Now;
                var doneTime = dateTimeDone.Subtract(dateTimeBegin);
                int sleepTime = timeObj - (int)doneTime.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }
                // Raised even after an exception, so the form always gets the signal to finish
                // loading.
                EventDelegation(EventShowData);
                // affectedRows is still 0 when the query threw, so a failure is also reported as
                // no data found.
                if (affectedRows == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// Lists the constructions for CutoffDateYmd, deletes the temporary table, and then, for
        /// each construction, attaches its database, copies its work history for the working month
        /// into the temporary table, and records one adjustment-days entry per construction-tree
        /// row. Finally it adds summary rows. It returns the number of rows inserted, and any
        /// exception is printed and rethrown.
        /// </summary>
        private int CreateTemporaryData()
        {
            try
            {
                int count = 0;

                // 表示対象工事洗い出し
                Thread.Sleep(250);
                // Each close and reopen in this method has 250 ms pauses around it. That makes
                // 1250 ms before the loop plus 500 ms per construction, so 10 constructions spend
                // 6.25 s sleeping.
                CurrentCondition.CurrentDbControl.CloseDb("");
                Thread.Sleep(250);
                CurrentCondition.CurrentDbControl.OpenDb("");
                Thread.Sleep(250);

                // The working month and the reporting company codes are read before the loop,
                // because the loop overwrites CurrentCondition for each construction.
                var dtListConstructions = _model.GetConstructionListForWorkingHistoryAnalysis(CurrentCondition.CurrentDbControl, this.CutoffDateYmd);
                var myKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                var myBranchCode = CurrentCondition.ReportingCompanyBranchCode;
                var workingYM = this.WorkingYearMonth1;

                CurrentCondition.CurrentDbControl.CloseDb("");
                Thread.Sleep(250);
                CurrentCondition.CurrentDbControl.OpenDb("");
                Thread.Sleep(250);

                // 一時テーブル削除 
                WorkingHistoryModel.DeleteWorkingHistoryTemporary(CurrentCondition.CurrentDbControl);

                //一旦情報をクリアしておく
                this.ConstructionAdjustmentDaysInfoList = new List<ConstructionAdjustmentDaysInfo>();

                // ConstructionAdjustmentDaysInfoList was emptied just above. Any entries from a
                // previous run are gone even if this loop fails partway.
                foreach (DataRow row99 in dtListConstructions.Rows)
                {
                    // Each row returned by the construction list gives the codes and the cutoff
                    // day for one construction.
                    var kyosaiKeiyakuCode = row99["kyosai_keiyaku_code"].ToString();
                    var branchCode = row99["branch_code"].ToString();
                    var constructionCode = row99["construction_code"].ToString();
                    // Parsed with int.Parse below, so it must be numeric. "99" takes a separate
                    // path.
                    var cutoffDate = row99["cutoff_date"].ToString();

                    //表示対象工事の作業情報をセット
                    CurrentCondition.SetConstructionMainInformation(
                        kyosaiKeiyakuCode
                        , branchCode
                        , constructionCode
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        , ""
                        );
                    // Attaches this construction's database so that the insert and the tree query
                    // below read its data.
                    CurrentCondition.CurrentDbControl = this.AttachDbControl(
                        CurrentCondition.CurrentDbControl
                        , CurrentCondition.CurrentDbFilePath
                        , CurrentCondition.CurrentDbPassword
                        , false
                        );

                    CurrentCondition.CurrentDbControl.CloseDb("");
                    Thread.Sleep(250);
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    Thread.Sleep(250);

                    try
                    {
                        var orm = new HashMap();
                        orm.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                        orm.Put("branch_code", branchCode);
                        orm.Put("construction_code", constructionCode);
                        orm.Put("own_kyosai_keiyaku_code", myKyosaiKeiyakuCode);
                        orm.Put("own_branch_code", myBranchCode);
                        // Example: a working month value followed by "01" gives the first day of
                        // that month, which is then parsed as a date.
                        var workingYMD1 = workingYM + "01";

                        var wk1 = DateTime.Parse(Util.FormatDateTimeStringChanger(workingYMD1, true));
                        var wk2 = Util.GetEndOfMonth(wk1);

                        DateTime wk3; DateTime wk4;
                        // Gives the start (wk3) and the end (wk4) of the cutoff period for this
                        // month and cutoff day. The end, as yyyyMMdd, becomes WorkingYearMonth2
                        // for the insert.
                        Util.GetCutoffDate(wk1, int.Parse(cutoffDate), out wk3, out wk4);
                        var workingYMD2 = wk4.ToString("yyyyMMdd");
                        // WorkingYearMonth1 here is the full yyyyMMdd of the 1st, not the
                        // month-only value held by the property.
                        orm.Put("WORKING_YEAR_MONTH", workingYM);
                        orm.Put("WorkingYearMonth1", workingYMD1);
                        orm.Put("WorkingYearMonth2", workingYMD2);

                        // Adds up the inserted row counts over all constructions. The total is
                        // this method's return value.
                        count = count + _model.InsertWorkingHistoryToTemporaryTable(CurrentCondition.CurrentDbControl, orm);

                        var day_PM1 = "";
                        var day_TM1 = "";
                        var day_NM1 = "";

                        DateTime wk5; DateTime wk6;
                        // Repeats the same calculation to get the target cutoff date stored as
                        // WorkingYewarMonthCutoffDateTargetMonth.
                        Util.GetCutoffDate(wk1, int.Parse(cutoffDate), out wk5, out wk6);
                        day_TM1 = wk6.ToString("yyyyMMdd");
                        // For "99" the previous and next cutoff dates stay "". GetTotalStampsError
                        // reads only the target date in that case.
                        if (cutoffDate != "99")
                        {
                            Util.GetCutoffDate(wk1.AddMonths(-1), int.Parse(cutoffDate), out wk5, out wk6);
                            day_PM1 = wk6.ToString("yyyyMMdd");
                            Util.GetCutoffDate(wk1.AddMonths(1), int.Parse(cutoffDate), out wk5, out wk6);
                            day_NM1 = wk6.ToString("yyyyMMdd");
                        }

                        // Each tree row gives a different first, upper and own company combination
                        // under the same construction.
                        var dt = _model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, orm);

                        foreach (DataRow row in dt.Rows)
                        {
                            // Entries under the same construction share the same cutoff dates.
                            // StartDate and EndDate decide which branch GetTotalStampsError uses,
                            // and all totals start at 0.
                            this.ConstructionAdjustmentDaysInfoList.Add(
                                new ConstructionAdjustmentDaysInfo()
                                {
                                    KyosaiKeiyakuCode = kyosaiKeiyakuCode,
                                    BranchCode = branchCode,
                                    ConstructionCode = constructionCode,
                                    FirstKyosaiKeiyakuCode = row.Field<string>("first_kyosai_keiyaku_code"),
                                    FirstBranchCode = row.Field<string>("first_branch_code"),
                                    UpperKyosaiKeiyakuCode = row.Field<string>("upper_kyosai_keiyaku_code"),
                                    UpperBranchCode = row.Field<string>("upper_branch_code"),
                                    OwnKyosaiKeiyakuCode = row.Field<string>("own_kyosai_keiyaku_code"),
                                    OwnBranchCode = row.Field<string>("own_branch_code"),
                                    CutOffDate = cutoffDate,
                                    WorkingYewarMonthCutoffDatePreviousMonth = day_PM1,
                                    WorkingYewarMonthCutoffDateTargetMonth = day_TM1,
                                    WorkingYewarMonthCutoffDateNextMonth = day_NM1,
                                    AdjustmentDaysTargetMonth = 0,
                                    AdjustmentDaysNextMonth = 0,
                                    TotalStampsTargetMonthWithAdjust = 0,
                                    TotalStampsNextMonthWithAdjust = 0,
                                    StartDate = wk3,
                                    EndDate = wk4
                                });
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                        throw;
                    }
                }

                //一時テーブルにサマリーを追加。
                _model.InsertWorkingHistorySummaryToTemporaryTable(CurrentCondition.CurrentDbControl);

                // The summary insert has finished before this count is returned. The count covers
                // only the per-construction inserts.
                return count;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        #endregion

        #region private void FilterWorkingHistoryDetail() 就労履歴一覧情報（明細部）のフィルター処理
        /// <summary>
        /// 就労者一覧情報（ヘッダー部）のフィルター処理（一時テーブル作成なし）
        /// </summary>
        private void FilterWorkingHistoryHeaderWithoutCreateTemporary(HashMap mapForFilterDetail)
        {
            // Reruns the header query against the existing temporary data, with only the three
            // detail filter values copied from the caller's map. Unlike
            // FilterWorkingHistoryHeader, it takes no CurrentCondition snapshot and leaves
            // ColumnDisplayList unchanged. The day list it builds is used only for this query.
            this.EventDelegation(EventShowProgressBarOnLoading);
            //開始日時
            var dateTimeBegin = DateTime.Now;
            int affectedRows = 0;
            int count = 0;
            try
            {
                // 接続状態確認
                CurrentCondition.CurrentDbControl.OpenDb("");

                // All other keys in the caller's map are ignored. These three are copied into a
                // fresh map so that only they reach the merge.
                int DetailFilterWordMode = mapForFilterDetail.GetInt("DetailFilterWordMode");
                string DetailFilterWord = mapForFilterDetail.Get("DetailFilterWord");
                int DetailFilterComboMode = mapForFilterDetail.GetInt("DetailFilterComboMode");

                var orm3 = new HashMap();
                orm3.Put("DetailFilterWordMode", DetailFilterWordMode);
                orm3.Put("DetailFilterWord", DetailFilterWord);
                orm3.Put("DetailFilterComboMode", DetailFilterComboMode);

                // Computed from the current CutoffDateYmd. The result goes only into the query map
                // and not into ColumnDisplayList.
                var cutoffDateYmd = this.CutoffDateYmd;
                var tmpcolList = CreateColumnDisplayList(cutoffDateYmd);
                var tmpDisplayList = this.MoveToDisplayList(tmpcolList);
                var orm1 = new HashMap();
                orm1.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                orm1.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                orm1.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                orm1.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                orm1.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                orm1.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                orm1.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
                orm1.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                orm1.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);

                orm1.Put("CutoffDateYmd", this.CutoffDateYmd);
                orm1.Put("WorkingYearMonth1", this.WorkingYearMonth1);
                orm1.Put("WorkingYearMonth2", this.WorkingYearMonth2);

                orm1.Put("kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                orm1.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
                orm1.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
                orm1.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);

                orm1.Put("ColumnNameList", tmpDisplayList);

                // Merges these values in the same way as the full header filter, so both paths
                // send the model the same keys.
                var mapForFilter = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(orm1, orm3);
                var dtNewWorkingHistoryHeader = _model.FilterWorkingHistoryHeader(CurrentCondition.CurrentDbControl, mapForFilter);
                foreach (DataRow row in dtNewWorkingHistoryHeader.Rows)
                {
                    row["registered_at"] = Util.FormatDateTimeStringChangerLong(row["registered_at"].ToString(), true);
                }

                // Replaced only on success. After a failure the earlier table stays in place.
                this.Dt1Worker = dtNewWorkingHistoryHeader;

                affectedRows = dtNewWorkingHistoryHeader.Rows.Count;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                // count is never assigned in this method, so this line always logs 0.
                Console.WriteLine("WorkingHistoryAnalysis temp databse created. affectedRows = " + count.ToString());
                CurrentCondition.CurrentDbControl.CloseDb("");
                //元処理の最低処理時間
                int timeObj = 1000;
                //処理が早かった場合でも少なくとも1000ms以上は処理を行うものとする
                var dateTimeDone = DateTime.Now;
                var doneTime = dateTimeDone.Subtract(dateTimeBegin);
                int sleepTime = timeObj - (int)doneTime.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }
                // As in the full header filter, this event is raised even after a failure, and
                // EventNoDataFound follows whenever no rows were read.
                EventDelegation(EventShowData);
                if (affectedRows == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }
        /// <summary>
        /// Loads the daily detail rows using the caller's map, sets ColumnDisplayList, and stores
        /// both the table and a deep copy of it for the save. It then raises EventShowDataDetail,
        /// followed by EventNoDataFound when there are no rows or the query failed.
        /// </summary>
        private void FilterWorkingHistoryDetail(HashMap mapForFilterDetail)
        {
            this.EventDelegation(EventShowProgressBarOnLoading);
            //開始日時
            var dateTimeBegin = DateTime.Now;
            int affectedRows = 0;
            try
            {
                int DetailFilterWordMode = mapForFilterDetail.GetInt("DetailFilterWordMode");
                string DetailFilterWord = mapForFilterDetail.Get("DetailFilterWord");
                int DetailFilterComboMode = mapForFilterDetail.GetInt("DetailFilterComboMode");
                var orm3 = new HashMap();
                orm3.Put("DetailFilterWordMode", DetailFilterWordMode);
                orm3.Put("DetailFilterWord", DetailFilterWord);
                orm3.Put("DetailFilterComboMode", DetailFilterComboMode);

                var cutoffDateYmd = this.CutoffDateYmd;
                // ColumnDisplayList is set here, so the grid operations use the same day order as
                // the loaded detail.
                var tmpcolList = CreateColumnDisplayList(cutoffDateYmd);
                var tmpColumnList = this.MoveToDisplayList(tmpcolList);
                this.ColumnDisplayList = tmpColumnList;

                // 接続状態確認
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The caller's map goes to the model unchanged.
                var dtNewWorkingHistory = _model.FilterWorkingHistoryDetailDaily(CurrentCondition.CurrentDbControl, mapForFilterDetail);
                foreach (DataRow row in dtNewWorkingHistory.Rows)
                {
                    row["registered_at"] = Util.FormatDateTimeStringChangerLong(row["registered_at"].ToString(), true);
                }

                Dt2WorkingHistory = dtNewWorkingHistory;
                // A deep copy, so later edits to the working table do not change the baseline that
                // UpsertRecord compares against.
                Dt2WorkingHistoryBeforeEdit = Util.DeepClone<DataTable>(dtNewWorkingHistory);

                affectedRows = dtNewWorkingHistory.Rows.Count;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
                //元処理の最低処理時間
                int timeObj = 1000;
                //処理が早かった場合でも少なくとも1000ms以上は処理を行うものとする
                var dateTimeDone = DateTime.Now;
                var doneTime = dateTimeDone.Subtract(dateTimeBegin);
                int sleepTime = timeObj - (int)doneTime.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }
                // Raised from the finally block, so the form is signalled even when the load
                // threw.
                EventDelegation(EventShowDataDetail);
                if (affectedRows == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }
        #endregion


        /// <summary>
        /// Applies one bulk stamp change to the daily grid according to OperationCode, recalculates
        /// the total row, and raises EventShowDetailData with the grand total. For code "4" it
        /// raises EventAfterDeleteRecords instead. The database is opened and a transaction is
        /// committed around the grid changes, and failures roll back and rethrow.
        /// </summary>
        private void OperateGridData(HashMap map)
        {
            // The 250 ms pause happens before dateTimeBegin is set, so it does not count toward
            // the 500 ms minimum below.
            this.EventDelegation(EventShowProgressBarOnLoading);
            Thread.Sleep(250);
            //開始日時
            var dateTimeBegin = DateTime.Now;
            // Read before the try so that the finally block can choose the final event from it.
            string opeCode = map.Get("OperationCode");
            int count = 0;
            try
            {
                // 接続状態確認
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The map must hold the grid and a boxed ActionNoEnum. For codes "2" and "3" it
                // must also hold a DateTime under CutoffDateYmd, or the casts throw.
                var dataGridView = (DataGridView)map.GetObject("DataGridView");
                var action = (ActionNoEnum)map.GetObject("ColumnActionCode");
                var cutoffDateYmd = map.GetObject("CutoffDateYmd");

                // Codes "0" to "3" change cells. Any other code, including "4", changes nothing
                // here, but the total row is still recalculated.
                switch (opeCode)
                {
                    case "0":
                        //対象日
                        int selectedDay = map.GetInt("SelectedDay");
                        UpdateCellsWithSelectedDay(dataGridView, selectedDay, action);
                        break;
                    case "1":
                        //複数選択
                        var selectedCells = (List<KeyValuePair<int, int>>)map.GetObject("selectedCells");
                        int lineNoColumnIndex = map.GetInt("lineNoColumnIndex");
                        UpdateCellsWithSelectedCells(dataGridView, action, selectedCells, lineNoColumnIndex);
                        break;
                    case "2":
                        //月曜～金曜
                        var targetDateFrom = (DateTime)cutoffDateYmd;
                        UpdateCellsByMondayToSaturDay(dataGridView, targetDateFrom, action);
                        break;
                    case "3":
                        //月曜～土曜
                        targetDateFrom = (DateTime)cutoffDateYmd;
                        UpdateCellsByMondayToSaturDay(dataGridView, targetDateFrom, action, true);
                        break;

                    default:
                        break;
                }

                //合計行の更新
                count = UpdateTotalRecord(dataGridView);

                // Reached only after UpdateTotalRecord has finished. Its grand total is what the
                // event reports.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                // Closes the database and enforces a 500 ms minimum before the result event,
                // whether the operation succeeded or not.
                CurrentCondition.CurrentDbControl.CloseDb("");
                //元処理の最低処理時間
                int timeObj = 500;
                //処理が早かった場合でも少なくとも500ms以上は処理を行うものとする
                var dateTimeDone = DateTime.Now;
                var doneTime = dateTimeDone.Subtract(dateTimeBegin);
                int sleepTime = timeObj - (int)doneTime.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }
                // After an exception, count stays 0, so EventShowDetailData reports "0".
                if (opeCode == "4")
                {
                    EventDelegation(EventAfterDeleteRecords);
                }
                else
                {
                    EventDelegation(EventShowDetailData, count.ToString());
                }
            }
        }

        /// <summary>
        /// Applies the action to one day's column in every grid row. The day is found by its
        /// position in ColumnDisplayList.
        /// </summary>
        private void UpdateCellsWithSelectedDay(DataGridView grid, int day, WorkingHistoryAnalysisFormViewModel.ActionNoEnum actionNo)
        {
            var targetColumnNo = ColumnDisplayList.IndexOf(string.Format("{0:D2}", day));
            // Example: with ColumnDisplayList "21"–"30", "01"–"20", day 3 is at index 12, so the
            // target is date_01_display + 12.
            var columnIndex = this.ColumnNumberDate01displayIdxOnGrid + targetColumnNo;

            foreach(DataGridViewRow item in grid.Rows)
            {
                // With the own-only option set, rows that belong to another company are left
                // unchanged.
                if (this.CheckBoxUpdateOwnOnly && (item.Cells["own_kyosai_keiyaku_code"].Value.ToString() != CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                    || item.Cells["own_branch_code"].Value.ToString() != CurrentCondition.ReportingCompanyBranchCode))
                {
                    continue;
                }
                // Total rows pass through here too, but UpdateDayCell returns for them without
                // changing anything.
                this.UpdateDayCell(grid, item.Index, columnIndex, actionNo);
            }
        }

        /// <summary>
        /// Each pair is a row index and a column index from the user's selection.
        /// </summary>
        private void UpdateCellsWithSelectedCells(DataGridView grid, WorkingHistoryAnalysisFormViewModel.ActionNoEnum actionNo, List<KeyValuePair<int, int>> selectedCells, int lineNoColumnIndex)
        {
            foreach (var kv in selectedCells)
            {
                var rowIndex = kv.Key;
                var columnIndex = kv.Value;

                // Only day columns are changed: the cell must be at or after date_01_display, must
                // not be the line-number column, and must have a row index above 0. Cells in grid
                // row 0 are never updated here.
                if (ColumnNumberDate01displayIdxOnGrid <= columnIndex
                    && columnIndex != lineNoColumnIndex
                    && 0 < rowIndex)
                {
                    // The own-company check applies only while the option is set. The row is
                    // fetched just for that comparison.
                    if (this.CheckBoxUpdateOwnOnly)
                    {
                        var row = grid.Rows[rowIndex];
                        if ((row.Cells["own_kyosai_keiyaku_code"].Value.ToString() != CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                            || row.Cells["own_branch_code"].Value.ToString() != CurrentCondition.ReportingCompanyBranchCode))
                        {
                            continue;
                        }

                    }
                    // The selected column is used directly as the display column. UpdateDayCell
                    // finds its stamp cell at the fixed offset.
                    this.UpdateDayCell(grid, rowIndex, columnIndex, actionNo);
                }
            }
        }

        /// <summary>
        /// 月曜～土曜更新ボタン押下
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="cutoffDateYmd"></param>
        /// <param name="action"></param>
        /// <param name="saturDayToo"></param>
        private void UpdateCellsByMondayToSaturDay(DataGridView grid, DateTime cutoffDateYmd, WorkingHistoryAnalysisFormViewModel.ActionNoEnum action, bool saturDayToo = false)
        {
            //対象月の締日の月曜日までループ
            var targetDateTo = cutoffDateYmd.AddDays(1);
            // The period starts on the day after the cutoff, one month back, and display column
            // col is that start date plus col days. Example: for a cutoff on the 20th, col 0 is
            // the 21st of the previous month.
            var targetDateFrom = targetDateTo.AddMonths(-1);
            // Non-blank entries are consecutive days from the period start, so column position and
            // day offset stay in step. Blank padding at the end is skipped.
            var displayColList = this.ColumnDisplayList;
            var displayColCount = displayColList.Count;

            for (int col = 0; col < displayColCount; col++)
            {
                if (displayColList[col] == "")
                {
                    continue;
                }

                targetDateTo = targetDateFrom.AddDays(col);
                int selDay;
                // Monday to Friday are always updated, Saturday only when saturDayToo is true, and
                // Sunday is never updated.
                switch ((int)(targetDateTo.DayOfWeek))
                {
                    case (int)DayOfWeek.Monday:
                    case (int)DayOfWeek.Tuesday:
                    case (int)DayOfWeek.Wednesday:
                    case (int)DayOfWeek.Thursday:
                    case (int)DayOfWeek.Friday:
                        selDay = int.Parse(displayColList[col]);
                        break;
                    case (int)DayOfWeek.Saturday:
                        if (saturDayToo)
                        {
                            selDay = int.Parse(displayColList[col]);
                        }
                        else
                        {
                            continue;
                        }
                        break;
                    default:
                        continue;
                }

                if (displayColList[col] != "")
                {
                    // The update goes by day number, so UpdateCellsWithSelectedDay looks up the
                    // same column again through ColumnDisplayList.
                    UpdateCellsWithSelectedDay(grid, selDay, action);
                }

            }
        }

        /// <summary>
        /// 現場単位の不正表示を描画したメッセージを更新する。
        /// </summary>
        /// <param name="row">更新対象行</param>
        /// <param name="noUpdateSum">合計を更新しない場合 true</param>
        private void UpdateMessageOnRecord(DataGridViewRow row, bool noUpdateSum = false)
        {
            // Reads all 31 stamp cells and writes a message and, optionally, summary_stamps. Any
            // day with 4 or more stamps gives E2, and once E2 is set it cannot be replaced. A day
            // with 2 or 3 gives W1 if no E2 has been seen. A monthly sum over 30 then shows W2,
            // unless E2 was set. Example: 31 days of 1 each give a sum of 31 and W2.
            int sum = 0;
            int result = 0;

            // Assumes the 31 stamp columns are adjacent and start at date_01_stamps.
            for (int j = this.ColumnNumberDate01StampsIdxOnGrid; j < (this.ColumnNumberDate01StampsIdxOnGrid + 31); j++)
            {
                int stamp = 0;
                // Blank cells are skipped for the limit checks and count as 0 in the sum.
                string sStamp = Util.DbNullToStringEmpty(row.Cells[j].Value.ToString());
                if (!string.Empty.Equals(sStamp))
                {
                    stamp = int.Parse(sStamp);
                    // result 2 is sticky: a later day with 2 or 3 stamps cannot downgrade E2 to
                    // W1.
                    if (4 <= stamp)
                    {
                        Form.Invoke(new MethodInvoker(() => { row.Cells["message"].Value = "E2: エラー（４枚以上あり）"; }));
                        result = 2;
                    }
                    // With result 1, a later day of 4 or more still upgrades the message to E2 on
                    // its next pass.
                    if (result != 2 && 2 <= stamp && stamp <= 3)
                    {
                        Form.Invoke(new MethodInvoker(() => { row.Cells["message"].Value = "W1: 警告（２枚または３枚あり）"; }));
                        result = 1;
                    }
                }
                // Every day adds to the sum, even after an error has been found.
                sum = sum + stamp;
            }

            // UpdateStatusMessageInAllDailyRecords passes true here, so stored summaries are kept
            // while messages refresh.
            if (!noUpdateSum)
            {
                this.Form.Invoke(new MethodInvoker(() => { row.Cells["summary_stamps"].Value = sum; }));
            }

            // A month whose days are all 0 or 1 clears the message, or shows W2 when the sum is
            // over 30.
            if (result == 0)
            {
                this.Form.Invoke(new MethodInvoker(() => { row.Cells["message"].Value = 30 < sum ? "W2:警告（１か月で30枚超）" : ""; }));
            }
            else
            {
                // A W1 row whose sum is over 30 has its message replaced by W2. An E2 message is
                // never replaced.
                if (result != 2 && 30 < sum)
                {
                    this.Form.Invoke(new MethodInvoker(() => { row.Cells["message"].Value = "W2:警告（１か月で30枚超）"; }));
                }
            }
        }

        /// <summary>
        /// 合計行更新処理
        /// </summary>
        /// <param name="grid"></param>
        public int UpdateTotalRecord(DataGridView grid)
        {
            // Adds up summary_stamps and the 31 stamp columns over all non-total rows, writes the
            // results into the total row, and returns the grand summary sum. If the grid has no
            // row of type "T", nothing is written and it returns 0. If there are several, the last
            // one found receives the totals.
            DataGridViewRow sumRow;
            // Slot 0 holds the summary_stamps total, and slots 1–31 hold the totals for stamp days
            // 1–31.
            var sumList = new int[32];

            int rowCount = grid.Rows.Count;
            int colCount = sumList.Length;
            var indexTotal = -1;
            for (var j = 0; j < rowCount; j++)
            {

                DataGridViewRow row = grid.Rows[j];
                // Total rows are left out of the sums, so rerunning this does not count earlier
                // totals twice.
                if (Util.DbNullToStringEmpty(row.Cells["row_type"].Value) == "T")
                {
                    indexTotal = j;
                    continue;
                }
                sumList[0] = sumList[0] + Util.DbNullToZero(row.Cells["summary_stamps"].Value);
                for (int i = 1; i < colCount; i++)
                {
                    // Slot 1 maps to date_01_stamps, and slot 31 maps to the column 30 places
                    // after it.
                    int index = i + this.ColumnNumberDate01StampsIdxOnGrid - 1;
                    sumList[i] = sumList[i] + Util.DbNullToZero(row.Cells[index].Value);
                }
            }

            if (indexTotal < 0)
            {
                return 0;
            }

            // Read here, then written through Invoke like the other grid changes made from a
            // worker thread.
            sumRow = grid.Rows[indexTotal];
            Form.Invoke(new MethodInvoker(() => { sumRow.Cells["summary_stamps"].Value = sumList[0]; }));
            for (int i = 1; i < colCount; i++)
            {
                var col1 = i + this.ColumnNumberDate01StampsIdxOnGrid - 1;
                // The display column for the same day sits at the same offset from
                // date_01_display.
                var col2 = i + this.ColumnNumberDate01displayIdxOnGrid - 1;
                var s = sumList[i];
                var w = "";
                // Zero totals show as an empty display cell, but the stamp cell still gets 0.
                if (s != 0)
                {
                    w = s.ToString();
                }
                // s and w are declared inside the loop, so each Invoke writes the values for its
                // own day.
                Form.Invoke(new MethodInvoker(() => { sumRow.Cells[col1].Value = s; sumRow.Cells[col2].Value = w; }));
            }

            // メッセージ更新処理追加
            UpdateMessageOnRecord(sumRow);

            // Returns the sum of the rows' summary_stamps. UpdateMessageOnRecord, called on the
            // total row just before, has already rewritten that row's summary_stamps from its day
            // cells.
            return sumList[0];
        }
    }
}
