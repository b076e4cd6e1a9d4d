/*
 * Reads and writes working-history data for an analysis screen through DbControl. Each operation
 * pairs SQL text from WorkingHistoryAnalysisFormSql, WorkingHistoryFormSql or WorkingHistorySql
 * with values bound from a HashMap or a DataRow. The query methods return DataTables or a single
 * integer, falling back to 0 when no row comes back. UpsertRecord is the save path: for a created
 * or updated row it runs UpsertRecordAtMonth, which may rewrite the daily columns and then updates
 * or inserts monthly records for one or two closing periods chosen by the cutoff day. After a
 * successful monthly update it compares the edited row with its before-edit copy over the affected
 * days and, when they differ, updates the CCUS import flag before refreshing the monthly input
 * type.
 */
using SqliteController;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using BrisaTra;
using NLog;

namespace RensaRix.Model
{
    /// <summary>
    /// The model holds no instance state, so each call depends only on its arguments and on the
    /// database reached through the DbControl passed in.
    /// </summary>
    public class WorkingHistoryAnalysisFormModel : BaseModel
    {
        /// <summary>
        /// Shared class logger; in this class only the daily-update path writes to it, at Debug
        /// level.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Index of the date-01 input-type column in the edited DataRow. Day N's input type sits at
        /// this index plus N-1, so the 31 input-type columns span indexes 76 to 106.
        /// </summary>
        public const int ColumnNumberDate01InputTypeIdx = 76;
        /// <summary>
        /// Index of the date-01 stamps column. It directly follows the input-type block (76 + 31 =
        /// 107), so day N's stamps sit at 107 + N - 1.
        /// </summary>
        public const int ColumnNumberDate01StampsIdx = 107;
        /// <summary>
        /// Index of the date-31 stamps column, 107 + 30, which closes the stamps block.
        /// </summary>
        public const int ColumnNumberDate31StampsIdx = 137;
        #region 工事一覧取得
        public DataTable GetConstructionListForWorkingHistoryAnalysis(DbControl dbControl, string cutoffDateYmd)
        {
            // Takes characters 0-3 and 5-6, so the input needs a one-character separator after the
            // year, as in yyyy/MM/dd, which yields yyyyMM. A string shorter than seven characters
            // throws ArgumentOutOfRangeException.
            string sYm = cutoffDateYmd.Substring(0, 4) + cutoffDateYmd.Substring(5, 2);
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@yearMonth", sYm));
            string sql = WorkingHistoryAnalysisFormSql.GetSqlConstructionList();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
        #endregion
        #region ツリー情報取得
        /// <summary>
        /// Selects the tree rows for one construction, identified by the contract code, branch code
        /// and construction code in the map.
        /// </summary>
        public DataTable GetDtConstructionTree(DbControl dbControl, HashMap map)
        {
            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));

            // SELECT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlSelectConstructionTree();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
        #endregion
        #region 稼働実績調整日数取得
        /// <summary>
        /// Looks up the adjustment days for one worker on one construction and closing date. It
        /// reads the same map keys that UpdateTrWorkingHistoryMonthly fills, so a map shaped like
        /// that one supplies every value.
        /// </summary>
        public int GetAdjustmentDays(DbControl dbControl, HashMap map)
        {
            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchcode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            // The reporter keys are PascalCase, unlike the snake_case keys around them. A caller's
            // map must use these exact spellings, or the parameter receives whatever HashMap.Get
            // gives for a missing key.
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")));
            parameters.Add(new SQLiteParameter("@ReporterBranchCode", map.Get("ReporterBranchCode")));
            parameters.Add(new SQLiteParameter("@WorkingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")));
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));

            // SELECT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlSelectAdjustmentDays();
            var res = dbControl.QuerySelect(sql, parameters.ToArray());
            // No row is reported as 0 adjustment days.
            if (res.Rows.Count == 0)
            {
                return 0;
            }
            // Only the first cell of the first row is read. Its text must parse as Int32, so a
            // DBNull (empty text) or a non-integer value throws FormatException.
            return Int32.Parse(res.Rows[0][0].ToString());
        }
        #endregion
        #region 稼働実績部分合計取得
        /// <summary>
        /// Sums one worker's stamps for the yyyyMM month in WORKING_YEAR_MONTH, limited to the day
        /// columns in targetDayColumnList. That list shapes the SQL text, while the key values stay
        /// bound parameters.
        /// </summary>
        public int GetTotalStampsPartial(DbControl dbControl, HashMap map, List<int> targetDayColumnList)
        {
            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchcode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")));
            parameters.Add(new SQLiteParameter("@workingYearMonth", map.Get("WORKING_YEAR_MONTH")));
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));

            // SELECT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlTotalStampsPartial(targetDayColumnList);
            // Same rule as GetAdjustmentDays: 0 when no row comes back, and FormatException when
            // the first cell is not an integer.
            DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());
            if (dt.Rows.Count == 0)
            {
                return 0;
            }
            return Int32.Parse(dt.Rows[0][0].ToString());
        }
        #endregion
        #region 稼働実績確認画面 Filter Header
        /// <summary>
        /// Filters the confirmation screen's header rows for the own company; the combo mode and
        /// word mode go to the SQL builder.
        /// </summary>
        public DataTable FilterWorkingHistoryHeader(DbControl dbControl, HashMap mapForFilterDetail)
        {
            int iDetailFilterComboMode = mapForFilterDetail.GetInt("DetailFilterComboMode");
            int iDetailFilterWordMode = mapForFilterDetail.GetInt("DetailFilterWordMode");
            string stDetailFilterWord = mapForFilterDetail.Get("DetailFilterWord");
            string online_kyosai_keiyaku_code = mapForFilterDetail.Get("own_kyosai_keiyaku_code");
            string online_branch_code = mapForFilterDetail.Get("own_branch_code");

            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", online_kyosai_keiyaku_code));
            parameters.Add(new SQLiteParameter("@ownBranchCode", online_branch_code));
            // The filter word goes to the SQL builder together with the modes and is also bound as
            // @filterWord. The builder can shape the statement around it while the text itself
            // arrives as a parameter value.
            parameters.Add(new SQLiteParameter("@filterWord", stDetailFilterWord));

            // SELECT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlFilteredWorkingHistoryHeader(iDetailFilterComboMode, iDetailFilterWordMode, stDetailFilterWord);
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
        #endregion
        #region 稼働実績確認画面 Filter Detail
        /// <summary>
        /// Detail counterpart of FilterWorkingHistoryHeader, scoped by kyosai_worker_code instead
        /// of the own company codes, with the same mode and filter-word handling.
        /// </summary>
        public DataTable FilterWorkingHistoryDetailDaily(DbControl dbControl, HashMap mapForFilterDetail)
        {
            int iDetailFilterComboMode = mapForFilterDetail.GetInt("DetailFilterComboMode");
            int iDetailFilterWordMode = mapForFilterDetail.GetInt("DetailFilterWordMode");
            string stDetailFilterWord = mapForFilterDetail.Get("DetailFilterWord");
            string stKyosaiWorkerCode = mapForFilterDetail.Get("kyosai_worker_code");

            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", stKyosaiWorkerCode));
            parameters.Add(new SQLiteParameter("@filterWord", stDetailFilterWord));

            // SELECT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlFilteredWorkingHistoryDetailDaily(iDetailFilterComboMode, iDetailFilterWordMode, stDetailFilterWord);
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }
        #endregion
        #region 選択した工事別の稼働実績を日別一時テーブルにInsert
        /// <summary>
        /// Fills the daily temporary table for the chosen construction and the month in
        /// WORKING_YEAR_MONTH, using the cutoff-date range WorkingYearMonth1 to WorkingYearMonth2.
        /// It returns the count that ExecuteQuery reports.
        /// </summary>
        public int InsertWorkingHistoryToTemporaryTable(DbControl dbControl, HashMap map)
        {
            // パラメータ編集
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            parameters.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            // The reporter parameters take the own company codes, so the reporter bound here is
            // always the own company.
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", map.Get("own_branch_code")));
            parameters.Add(new SQLiteParameter("@workingYearMonth", map.Get("WORKING_YEAR_MONTH")));
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDateFrom", map.Get("WorkingYearMonth1")));
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDateTo", map.Get("WorkingYearMonth2")));

            // INSERT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlInsertWorkingHistoryDaily();
            return dbControl.ExecuteQuery(sql, parameters.ToArray());
        }
        /// <summary>
        /// Takes no parameters, so what it inserts depends only on the data already in the database
        /// when it runs.
        /// </summary>
        public int InsertWorkingHistorySummaryToTemporaryTable(DbControl dbControl)
        {
            // INSERT文作成
            string sql = WorkingHistoryAnalysisFormSql.GetSqlInsertWorkingHistoryDailySummary();
            return dbControl.ExecuteQuery(sql);
        }
        #endregion
        #region 更新
        /// <summary>
        /// Saves one edited row. Rows with row_edit_status C or U go through UpsertRecordAtMonth
        /// and return 1; D, any other status, or a non-string value return 0 without touching the
        /// database. cutoff_date is expected as yyyyMM, since 01 is appended to it to form a day.
        /// </summary>
        public int UpsertRecord(DbControl dbControl, DataRow row, string cutoffDay, string userName, //DataRow row に編集後の稼働実績が入っている
            List<ConstructionAdjustmentDaysInfo> constructionAdjustmentDaysInfoList, DataTable dtBeforeEdit) //constructionAdjustmentDaysInfoListは調整日数
        {
            // 今月の最終日時
            DateTime endDateOfMonth = Util.GetEndOfMonth(DateTime.Parse(Util.FormatDateTimeStringChanger(row["cutoff_date"]?.ToString() + "01", true)));

            // 今月の一日
            DateTime nStartDateOfMonth = endDateOfMonth.AddDays(1).AddMonths(-1);
            // Going from the month end forward one day and back one month lands on the first of
            // the same month, so this is always 1 and the to-day is the month's length.
            int intDateMonth1fromDay = nStartDateOfMonth.Day;
            int intDateMonth1toDay = endDateOfMonth.Day;
            // Subtracting the day number from the month end and adding one also lands on the first
            // of the same month, giving the same 1-to-length range.
            DateTime nStartDateOfMonth2 = endDateOfMonth.AddDays(-endDateOfMonth.Day).AddDays(1);
            int intDateMonth2fromDay = nStartDateOfMonth2.Day;
            int intDateMonth2toDay = endDateOfMonth.Day;
            // Despite the name, this is the same first-of-month date. So strDateOfNextMonth is the
            // yyyyMM of cutoff_date's own month, and that is what UpsertRecordAtMonth receives as
            // workingYearMonth.
            DateTime nStartDateOfNextMonth = endDateOfMonth.AddDays(1).AddMonths(-1);

            string strDateOfNextMonth = nStartDateOfNextMonth.ToString("yyyyMM");
            // 今月の集計年月
            string strDateOfMonth = endDateOfMonth.ToString("yyyyMM");
            int nextColumnPosition;
            // 今月分
            List<int> columnListForUpdate1 = CreateColumnList(0, intDateMonth1fromDay, intDateMonth1toDay, out nextColumnPosition);
            List<int> columnListForUpdate2 = CreateColumnList(nextColumnPosition, intDateMonth2fromDay, intDateMonth2toDay, out _);
            // The return value: 1 when an upsert ran, otherwise 0.
            int eventStatusCount = 0;
            // The as-cast yields null for a non-string cell, which falls through to default.
            switch ((row["row_edit_status"] as string))
            {
                case "C":
                case "U":
                    UpsertRecordAtMonth(dbControl, row, columnListForUpdate1, strDateOfNextMonth, cutoffDay, userName, constructionAdjustmentDaysInfoList, dtBeforeEdit);
                    eventStatusCount = 1;
                    break;
                case "D":
                    break;
                default:
                    break;
            }
            return eventStatusCount;
        }

        //表の１列(対象年月の１日～最終日)に対応する値を取得して、リストにして返す
        private static List<int> CreateColumnList(int startPosition, int monthStartDay, int monthEndDay, out int nextPosition)
        {
            // Always returns 31 slots. Slot kk gets consecutive day numbers starting at
            // monthStartDay when kk lies in [startPosition, startPosition + day count), and 0
            // otherwise; nextPosition reports the day count. Example: start 0 with days 1 to 30
            // gives slots 0-29 = 1..30, slot 30 = 0, and nextPosition 30.
            List<int> resList = new List<int>();
            int colDateTag = monthStartDay;
            nextPosition = monthEndDay - monthStartDay + 1;
            for (int kk = 0; kk < 31; kk++)
            {
                int val = 0;
                // Day numbers that would fall past slot 30 are dropped, because the loop stops at
                // 31 slots.
                if (startPosition <= kk && kk < (startPosition + nextPosition)) val = colDateTag++;
                resList.Add(val);
            }
            return resList;
        }

        /// <summary>
        /// Writes one edited row for its closing period. It updates the daily columns when
        /// row_number_1 is positive, then handles monthly records according to cutoffDay ("99" or a
        /// day number). For each period it updates the existing monthly record, or inserts one when
        /// the update touches no row.
        /// </summary>
        private void UpsertRecordAtMonth(DbControl dbControl, DataRow row, List<int> columnListForUpdateByDate,
            string workingYearMonth, string cutoffDay, string userName, // 'workingYearMonth'は対象年月
            List<ConstructionAdjustmentDaysInfo> constructionAdjustmentDaysInfoList, DataTable dtBeforeEdit)
        {
            // Takes the first adjustment entry that matches the nine company and construction
            // codes; worker, receiver and reporter codes are not compared. Its totals are read
            // below without a null check, so callers must supply a match or a
            // NullReferenceException follows.
            var solList = constructionAdjustmentDaysInfoList
                .Where(x =>
                    x.KyosaiKeiyakuCode == row["kyosai_keiyaku_code"].ToString() &&
                    x.BranchCode == row["branch_code"].ToString() &&
                    x.ConstructionCode == row["construction_code"].ToString() &&

                    x.FirstKyosaiKeiyakuCode == row["first_kyosai_keiyaku_code"].ToString() &&
                    x.FirstBranchCode == row["first_branch_code"].ToString() &&
                    x.UpperKyosaiKeiyakuCode == row["upper_kyosai_keiyaku_code"].ToString() &&
                    x.UpperBranchCode == row["upper_branch_code"].ToString() &&
                    x.OwnKyosaiKeiyakuCode == row["own_kyosai_keiyaku_code"].ToString() &&
                    x.OwnBranchCode == row["own_branch_code"].ToString())
                .FirstOrDefault();

            // The daily statement is built from the same day list that drives the parameter loop
            // below, so both must come from one list.
            string strUpdate = WorkingHistoryFormSql.GetSqlUpdateWorkingHistory(columnListForUpdateByDate);

            //' 日毎の稼働実績テーブルを更新する（対象年月の１日～最終日）
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            parameters.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            parameters.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            parameters.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));

            int count = columnListForUpdateByDate.Count;
            for (int kk = 0; kk < count; kk++)
            {
                //        'targetDate'は対象の日
                int targetDate = columnListForUpdateByDate[kk];

                // Zero entries mark slots without a day and add no parameter.
                if (targetDate != 0)
                {
                    // 入力区分, 稼働時間
                    string key = $"@date{targetDate:D2}InputType";
                    // Names are zero-padded; for example, day 5 binds @date05InputType and
                    // @date05.
                    string key2 = $"@date{targetDate:D2}";

                    // Slot kk reads column 76 + kk for the input type and 107 + kk for stamps.
                    // Because the list starts at slot 0, slot 0 is day 1, so day 1 comes from
                    // columns 76 and 107. Stamps pass through DbNullToZero.
                    parameters.Add(new SQLiteParameter(key, Util.DbNullToStringEmpty(row[kk + ColumnNumberDate01InputTypeIdx].ToString())));
                    parameters.Add(new SQLiteParameter(key2, Util.DbNullToZero(row[kk + ColumnNumberDate01StampsIdx])));

                }
            }

            parameters.Add(new SQLiteParameter("@updatedUser", userName));

            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["receiver_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", row["receiver_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", row["reporter_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));
            // row_number_1 decides whether the daily table is updated; it passes through
            // DbNullToZero, and any value of 0 or less skips the update.
            int iRowNumber = Util.DbNullToZero(row["row_number_1"]);
            parameters.Add(new SQLiteParameter("@rowNumber", iRowNumber));
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["cutoff_date"].ToString()));
            parameters.Add(new SQLiteParameter("@inputType", "1"));
            // Monthly totals come from the matched adjustment entry, not from the row's day
            // columns.
            parameters.Add(new SQLiteParameter("@totalStamps", solList.TotalStampsTargetMonthWithAdjust));

            // 稼働実績会社別画面から連動で更新されるケース
            if (0 < iRowNumber)
            {
                NLogger.Debug("******** update tr_working_history ********");
                NLogger.Debug("@kyosaiKeiyakuCode      = " + row["kyosai_keiyaku_code"].ToString());
                NLogger.Debug("@branchCode             = " + row["branch_code"].ToString());
                NLogger.Debug("@constructionCode       = " + row["construction_code"].ToString());
                NLogger.Debug("@firstKyosaiKeiyakuCode = " + row["first_kyosai_keiyaku_code"].ToString());
                NLogger.Debug("@firstBranchCode        = " + row["first_branch_code"].ToString());
                NLogger.Debug("@upperKyosaiKeiyakuCode = " + row["upper_kyosai_keiyaku_code"].ToString());
                NLogger.Debug("@upperBranchCode        = " + row["upper_branch_code"].ToString());
                NLogger.Debug("@ownKyosaiKeiyakuCode   = " + row["own_kyosai_keiyaku_code"].ToString());
                NLogger.Debug("@ownBranchCode          = " + row["own_branch_code"].ToString());
                NLogger.Debug("@workingYearMonth       = " + workingYearMonth);
                NLogger.Debug("@rowNumber              = " + iRowNumber.ToString());
                NLogger.Debug("@kyosaiWorkerCode       = " + row["kyosai_worker_code"].ToString());

                // The affected-row count is only logged; nothing below uses it.
                int affectedRowsUpdateDaily = dbControl.ExecuteQuery(strUpdate, parameters.ToArray());
                NLogger.Debug("affectedRowsUpdateDaily           = " + affectedRowsUpdateDaily.ToString());
            }

            // The monthly UPDATE and INSERT texts are shared by every block below. Each block
            // appends its own values to the parameter list already built for the daily update.
            string strUpdateMonthly = WorkingHistoryAnalysisFormSql.GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode();
            string strInsertMonthly = WorkingHistorySql.GetSqlInsertWorkingHistoryMonthly();
            DateTime dateTimecutoff;
            String stDateTimecutoff;
            // With 99, the closing date is the last day of cutoff_date's month.
            if (cutoffDay == "99")
            {
                dateTimecutoff = Util.GetEndOfMonth(
                    DateTime.Parse(Util.FormatDateTimeStringChanger(row["cutoff_date"]?.ToString() + "01", true)));
            }
            else
            {
                // Otherwise the two-digit day is appended to cutoff_date (yyyyMM followed by, say,
                // 20). int.Parse throws for a non-numeric cutoffDay.
                stDateTimecutoff = Util.FormatDateTimeStringChanger(
                    row["cutoff_date"]?.ToString() + string.Format("{0:D2}", int.Parse(cutoffDay)), true);
                // When the helper returns null for that text, the closing date falls back to the
                // month end, as with 99.
                if (stDateTimecutoff == null)
                {
                    dateTimecutoff = Util.GetEndOfMonth(
                        DateTime.Parse(Util.FormatDateTimeStringChanger(row["cutoff_date"]?.ToString() + "01", true)));
                }
                else
                {
                    dateTimecutoff = DateTime.Parse(stDateTimecutoff);
                }
            }

            // Three cases follow. With 99, only the same-month block runs. With a day smaller than
            // the month's length (e.g. 20 in a 30-day month), both the A and B blocks run. With a
            // day at or beyond the length (e.g. 30 or 31 in a 30-day month), only the A block
            // runs.
            bool flagAtoBMonth = (cutoffDay != "99");
            bool flagBAtoBMonth;
            if (cutoffDay == "99")
            {
                // 切替日が99
                flagBAtoBMonth = false;
            }
            else
            {
                // 切替日が99ではない
                flagBAtoBMonth = (Util.GetEndOfMonth(dateTimecutoff).Day > int.Parse(cutoffDay));    // true:Fの処理 false:Eの処理
            }

            // Finds the before-edit copy of this row by the nine codes plus cutoff_date and
            // kyosai_worker_code. Field<string> requires these columns to be string-typed in
            // dtBeforeEdit.
            List<DataRow> workingHistoryRowsForCheck =
                dtBeforeEdit.AsEnumerable().Where(x =>
                x.Field<string>("kyosai_keiyaku_code") == row["kyosai_keiyaku_code"].ToString() &&
                    x.Field<string>("branch_code") == row["branch_code"].ToString() &&
                    x.Field<string>("construction_code") == row["construction_code"].ToString() &&

                    x.Field<string>("first_kyosai_keiyaku_code") == row["first_kyosai_keiyaku_code"].ToString() &&
                    x.Field<string>("first_branch_code") == row["first_branch_code"].ToString() &&
                    x.Field<string>("upper_kyosai_keiyaku_code") == row["upper_kyosai_keiyaku_code"].ToString() &&
                    x.Field<string>("upper_branch_code") == row["upper_branch_code"].ToString() &&
                    x.Field<string>("own_kyosai_keiyaku_code") == row["own_kyosai_keiyaku_code"].ToString() &&
                    x.Field<string>("own_branch_code") == row["own_branch_code"].ToString() &&
                    x.Field<string>("cutoff_date") == row["cutoff_date"].ToString() &&
                    x.Field<string>("kyosai_worker_code") == row["kyosai_worker_code"].ToString()).ToList();
            // CopyToDataTable throws on an empty sequence, so an empty Clone with the same schema
            // is used when nothing matched, and the comparisons below are then skipped.
            DataTable dtWorkingHistoryForCheck = workingHistoryRowsForCheck.Count > 0
                ? workingHistoryRowsForCheck.CopyToDataTable()
                : dtBeforeEdit.Clone();

            // 日を跨いで編集するパターン
            if (flagAtoBMonth)
            {
                // A月分更新
                DateTime xxCutoffDate, yyCutoffDate;
                // GetCutoffDate yields two dates from the closing date and day. The first one,
                // minus one day, gives the yyyyMM bound as @workingYearMonth; the second one's day
                // number ends the compared range.
                Util.GetCutoffDate(dateTimecutoff, int.Parse(cutoffDay), out xxCutoffDate, out yyCutoffDate);
                DateTime cutoffDatePrevious = xxCutoffDate.AddDays(-1);
                string workingYearMonthPrevious = cutoffDatePrevious.ToString("yyyyMM");
                // The monthly record's closing date is the computed closing date itself, in
                // yyyyMMdd.
                string workingYearMonthCutoffDate = dateTimecutoff.ToString("yyyyMMdd");

                parameters.Add(new SQLiteParameter("@workingYearMonth", workingYearMonthPrevious));
                parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
                parameters.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
                parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
                parameters.Add(new SQLiteParameter("@totalStamps", solList.TotalStampsTargetMonthWithAdjust));
                parameters.Add(new SQLiteParameter("@adjustmentDays", solList.AdjustmentDaysTargetMonth));

                // A positive count means a monthly record existed, which leads to the follow-up
                // updates; otherwise a record is inserted below.
                int affectedRowsUpdate = dbControl.ExecuteQueryOne(strUpdateMonthly, parameters.ToArray());

                if (0 < affectedRowsUpdate)
                {
                    // With no before-edit copy, the comparison is skipped and only the input type
                    // is refreshed.
                    if (0 < dtWorkingHistoryForCheck.Rows.Count)
                    {
                        DataRow dRowWorkingHisrory = dtWorkingHistoryForCheck.Rows[0];
                        // 比較元
                        List<string> withBeforeWorkingHistoryList = GetWorkingHistoryValueListFromTo(dRowWorkingHisrory, 1, yyCutoffDate.Day);
                        // 比較先 1行目から指定した行まで
                        List<string> afterWorkingHistoryList = GetWorkingHistoryValueListFromTo(row, 1, yyCutoffDate.Day);
                        // Compares display strings for day 1 through the second GetCutoffDate day.
                        // Any difference triggers the CCUS flag update, which runs before the
                        // input-type update.
                        if (HasDifferenceWorkingHistoryByEditBeforeAfter(withBeforeWorkingHistoryList, afterWorkingHistoryList))
                        {
                            // ccus_working_history_import_flgを更新
                            UpdateCcusWorkingHistoryImportFlg(dbControl, row, workingYearMonthCutoffDate, userName);
                        }
                    }
                    // tr_working_historyを更新
                    UpdateTrWorkingHistoryMonthly(dbControl, row, workingYearMonthCutoffDate, userName);
                }

                // インサート
                if (affectedRowsUpdate < 1)
                {
                    // 締日情報
                    DateTime cutoffDateFromDb = DateTime.Today;
                    DateTime? cutoffDateTmp = Util.FormatDateTimeFromString(row["cutoff_date"].ToString() + "01");
                    // If cutoff_date plus 01 does not parse, today's date is used as the basis
                    // instead.
                    if (cutoffDateTmp.HasValue)
                    {
                        cutoffDateFromDb = cutoffDateTmp.Value;
                    }

                    DateTime xxCutoffDateM0, nCutoffDateM0;
                    // The insert keeps the caller's workingYearMonth. Its closing date is the
                    // second GetCutoffDate result, computed from the first of cutoff_date's month.
                    Util.GetCutoffDate(cutoffDateFromDb, int.Parse(cutoffDay), out xxCutoffDateM0, out nCutoffDateM0);
                    InsertTrWorkingHistoryMonthly(dbControl, row, strInsertMonthly, workingYearMonth, nCutoffDateM0.ToString("yyyyMMdd"), solList.TotalStampsTargetMonthWithAdjust, solList.AdjustmentDaysTargetMonth, userName);
                }
            }

            // 日を跨いで編集するパターン
            if (flagBAtoBMonth)
            {
                // B月分更新
                DateTime nCutoffDate;
                // The B period is one month after the closing date: both its yyyyMM and its
                // yyyyMMdd come from dateTimecutoff plus one month.
                string workingYearMonthNext = dateTimecutoff.AddMonths(1).ToString("yyyyMM");
                string workingYearMonthCutoffDate = dateTimecutoff.AddMonths(1).ToString("yyyyMMdd");

                parameters.Add(new SQLiteParameter("@workingYearMonth", workingYearMonthNext));
                parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
                parameters.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
                parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
                // The B period uses the next-month totals and adjustment days from the same
                // adjustment entry.
                parameters.Add(new SQLiteParameter("@totalStamps", solList.TotalStampsNextMonthWithAdjust));
                parameters.Add(new SQLiteParameter("@adjustmentDays", solList.AdjustmentDaysNextMonth));

                int affectedRowsUpdate = dbControl.ExecuteQueryOne(strUpdateMonthly, parameters.ToArray());

                if (0 < affectedRowsUpdate)
                {
                    if (0 < dtWorkingHistoryForCheck.Rows.Count)
                    {
                        DataRow dRowWorkingHisrory = dtWorkingHistoryForCheck.Rows[0];

                        // 比較元
                        int intDateNext2fromDay = dateTimecutoff.AddDays(1).Day;
                        // Compared days run from the day after the closing day to the month end;
                        // for example, closing day 20 in a 30-day month compares days 21 to 30.
                        int intDateNext2toDay = Util.GetEndOfMonth(dateTimecutoff).Day;
                        List<string> withBeforeWorkingHistoryList = GetWorkingHistoryValueListFromTo(dRowWorkingHisrory, intDateNext2fromDay, intDateNext2toDay);
                        // 比較先 1行目から指定した行まで
                        List<string> afterWorkingHistoryList = GetWorkingHistoryValueListFromTo(row, intDateNext2fromDay, intDateNext2toDay);
                        if (HasDifferenceWorkingHistoryByEditBeforeAfter(withBeforeWorkingHistoryList, afterWorkingHistoryList))
                        {
                            // ccus_working_history_import_flgを更新
                            UpdateCcusWorkingHistoryImportFlg(dbControl, row, workingYearMonthCutoffDate, userName);
                        }
                    }
                    // tr_working_historyを更新
                    UpdateTrWorkingHistoryMonthly(dbControl, row, workingYearMonthCutoffDate, userName);
                }

                // インサート
                if (affectedRowsUpdate < 1)
                {
                    // 締日情報
                    DateTime cutoffDateFromDb = DateTime.Today;
                    DateTime? cutoffDateTmp = Util.FormatDateTimeFromString(row["cutoff_date"].ToString() + "01");
                    if (cutoffDateTmp.HasValue)
                    {
                        // Here the basis is the month end of cutoff_date's month rather than its
                        // first day; the fallback is still today.
                        cutoffDateFromDb = Util.GetEndOfMonth(cutoffDateTmp.Value);
                    }

                    DateTime xxCutoffDateM0;
                    Util.GetCutoffDate(cutoffDateFromDb, int.Parse(cutoffDay), out xxCutoffDateM0, out nCutoffDate);
                    // The insert keeps the caller's workingYearMonth and binds the next-month
                    // totals.
                    InsertTrWorkingHistoryMonthly(dbControl, row, strInsertMonthly, workingYearMonth, nCutoffDate.ToString("yyyyMMdd"), solList.TotalStampsNextMonthWithAdjust, solList.AdjustmentDaysNextMonth, userName);
                }
            }

            // 同じ月で編集するパターン
            if (!flagAtoBMonth && !flagBAtoBMonth)
            {
                // 同じ月分更新
                string workingYearMonthCutoffDate = dateTimecutoff.ToString("yyyyMMdd");

                // Reached only when cutoffDay is 99, so the closing date is the month end. No
                // @workingYearMonth is added here; the value bound before the daily update is the
                // one in the list.
                parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
                parameters.Add(new SQLiteParameter("@totalStamps", solList.TotalStampsTargetMonthWithAdjust));
                parameters.Add(new SQLiteParameter("@adjustmentDays", solList.AdjustmentDaysTargetMonth));

                int affectedRowsUpdate = dbControl.ExecuteQueryOne(strUpdateMonthly, parameters.ToArray());

                if (0 < affectedRowsUpdate)
                {
                    if (0 < dtWorkingHistoryForCheck.Rows.Count)
                    {
                        // All 31 display columns are compared here, because the period covers the
                        // whole month.
                        DataRow dRowWorkingHisrory = dtWorkingHistoryForCheck.Rows[0];
                        // 比較元
                        List<string> withBeforeWorkingHistoryList = GetWorkingHistoryValueList(dRowWorkingHisrory);
                        // 比較先
                        List<string> afterWorkingHistoryList = GetWorkingHistoryValueList(row);
                        if (HasDifferenceWorkingHistoryByEditBeforeAfter(withBeforeWorkingHistoryList, afterWorkingHistoryList))
                        {
                            // ccus_working_history_import_flgを更新
                            UpdateCcusWorkingHistoryImportFlg(dbControl, row, workingYearMonthCutoffDate, userName);
                        }
                    }
                    // tr_working_historyを更新
                    UpdateTrWorkingHistoryMonthly(dbControl, row, workingYearMonthCutoffDate, userName);
                }

                // インサート
                if (affectedRowsUpdate < 1)
                {
                    // Inserts with the month-end closing date and the target-month totals.
                    InsertTrWorkingHistoryMonthly(dbControl, row, strInsertMonthly, workingYearMonth, workingYearMonthCutoffDate, solList.TotalStampsTargetMonthWithAdjust, solList.AdjustmentDaysTargetMonth, userName);
                }
            }
        }

        /// <summary>
        /// 月別就労実績を1行インサートする
        /// </summary>
        private void InsertTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, string strInsertMonthly, string workingYearMonth,
            string workingYearMonthCutoffDate, int totalStamps, int adjustmentDays, string userName)
        {
            // Parameters are added in two stages. The fourteen key values up to @workingYearMonth
            // come first, so the row-number lookup receives only those. The worker, user,
            // closing-date, stamp and row-number values for the INSERT follow.
            List<SQLiteParameter> parametersForInsert = new List<SQLiteParameter>();

            // 所属企業情報
            parametersForInsert.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["receiver_kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@receiverBranchCode", row["receiver_branch_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@reporterBranchCode", row["reporter_branch_code"].ToString()));
            // Binding @workingYearMonth completes the key set. The next line's lookup takes the
            // highest existing row number for those keys and adds one, so the first record for a
            // key set gets 1.
            parametersForInsert.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));

            // 最大行番号+1
            int iRowNumberMonthly = GetNextRowNumberOnMonthly(dbControl, parametersForInsert.ToArray()) + 1;

            // 作業職種情報
            parametersForInsert.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            parametersForInsert.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));

            // 登録者情報
            parametersForInsert.Add(new SQLiteParameter("@registeredUser", userName));

            // 締日情報
            parametersForInsert.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            // Fixed values: input type 1, an empty position code, an empty memo, and import flag
            // 0.
            parametersForInsert.Add(new SQLiteParameter("@inputType", "1"));
            parametersForInsert.Add(new SQLiteParameter("@positionCode", string.Empty));

            // 稼働情報
            parametersForInsert.Add(new SQLiteParameter("@totalStamps", totalStamps));
            parametersForInsert.Add(new SQLiteParameter("@adjustmentDays", adjustmentDays));

            // 行番号情報
            parametersForInsert.Add(new SQLiteParameter("@rowNumberMonthly", iRowNumberMonthly));

            // メモ情報
            parametersForInsert.Add(new SQLiteParameter("@memo", string.Empty));

            // CCUS工数インポートフラグ
            parametersForInsert.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));

            dbControl.ExecuteQuery(strInsertMonthly, parametersForInsert.ToArray());
        }

        // 月別稼働実績の最大行番号を取得
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Returns the highest existing row number, not the next one;
            // InsertTrWorkingHistoryMonthly adds 1. No row gives 0, and the cell passes through
            // DbNullToZero.
            int ret = 0;

            string sql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnMonthly();
            DataTable dt = dbControl.QuerySelect(sql, parameters);
            if (dt.Rows.Count == 0)
            {
                return ret;
            }
            ret = Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return ret;
        }

        /// <summary>
        /// Repacks the row into a HashMap, with cutoffDateYmd as the closing date and userName as
        /// updated_user, and hands it to UpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode.
        /// </summary>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, string cutoffDateYmd, string userName)
        {
            HashMap mapTmp = new HashMap();
            mapTmp.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            mapTmp.Put("branch_code", row["branch_code"].ToString());
            mapTmp.Put("construction_code", row["construction_code"].ToString());
            mapTmp.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            mapTmp.Put("first_branch_code", row["first_branch_code"].ToString());
            mapTmp.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            mapTmp.Put("upper_branch_code", row["upper_branch_code"].ToString());
            mapTmp.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            mapTmp.Put("own_branch_code", row["own_branch_code"].ToString());
            mapTmp.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString());
            mapTmp.Put("receiver_branch_code", row["receiver_branch_code"].ToString());
            mapTmp.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
            mapTmp.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
            mapTmp.Put("working_year_month_cutoff_date", cutoffDateYmd);
            mapTmp.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
            mapTmp.Put("technician_id", row["technician_id"].ToString());
            mapTmp.Put("updated_user", userName);

            UpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode(dbControl, mapTmp);
        }

        /// <summary>
        /// ccus_working_history_import_flgを更新
        /// 稼働実績会社別画面のUpdateCcusWorkingHistoryImportFlg関数を稼働実績登録で使わせてもらう関数
        /// 過去の締日が登録されている前提
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="cutoffDateYmdOfPreviousMonthForMonthly"></param>
        /// <param name="userName"></param>
        private void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl, DataRow row,
            string cutoffDateYmdOfPreviousMonthForMonthly, string userName)
        {
            // Builds the same key set as UpdateTrWorkingHistoryMonthly minus technician_id, then
            // calls the HashMap overload with the Manual action.
            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            map.Put("branch_code", row["branch_code"].ToString());
            map.Put("construction_code", row["construction_code"].ToString());
            map.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            map.Put("first_branch_code", row["first_branch_code"].ToString());
            map.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            map.Put("upper_branch_code", row["upper_branch_code"].ToString());
            map.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            map.Put("own_branch_code", row["own_branch_code"].ToString());
            map.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString());
            map.Put("receiver_branch_code", row["receiver_branch_code"].ToString());
            map.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
            map.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
            map.Put("working_year_month_cutoff_date", cutoffDateYmdOfPreviousMonthForMonthly);
            map.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
            map.Put("updated_user", userName);

            UpdateCcusWorkingHistoryImportFlg(dbControl, map, CcusWorkingHistoryImportFlgUpdateAction.Manual);
        }

        /// <summary>
        /// ワーキングデータ（稼働実績1ヶ月分）のリストを作ります。
        /// 稼働実績登録画面向けに複製させていただきました。
        /// </summary>
        /// <param name="dRowWorkingHisrory"></param>
        /// <returns></returns>
        private List<string> GetWorkingHistoryValueList(DataRow dRowWorkingHisrory)
        {
            // Expects all 31 columns, date_01_display to date_31_display, each holding a string.
            // Field<string> returns null for DBNull, and the ToString call that follows would then
            // throw NullReferenceException.
            List<string> list = new List<string>();

            for (int num = 1; num <= 31; num++)
            {
                list.Add(dRowWorkingHisrory.Field<string>($"date_{num:D2}_display").ToString());
            }

            return list;
        }

        /// <summary>
        /// ワーキングデータ（稼働実績1ヶ月分）のリストを作ります。
        /// fromDateからtoDateまで変更可能
        /// </summary>
        /// <param name="dRowWorkingHisrory"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        private List<string> GetWorkingHistoryValueListFromTo(DataRow dRowWorkingHisrory, int fromDate, int toDate)
        {
            // The range is inclusive: 21 to 30 yields ten values, and a fromDate above toDate
            // yields an empty list. The caller passes the same bounds for the before and after
            // rows, so the two lists have equal length.
            List<string> list = new List<string>();


            for (int num = fromDate; num <= toDate; num++)
            {
                list.Add(dRowWorkingHisrory.Field<string>($"date_{num:D2}_display").ToString());
            }

            return list;
        }
        #endregion
    }
}
