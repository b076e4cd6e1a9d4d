/*
 * Reads and writes working-history data for the detail editing grid. SQL text comes from
 * WorkingHistoryFormSql and runs on a DbControl, with parameters taken from HashMap entries or
 * from the edited DataRow. The lookups and the remarks update bind their parameters and return the
 * query result or affected count directly. UpsertRecord is the main write path: it splits the
 * cutoff period into up to two calendar months, maps the grid's 31 day positions to calendar days
 * with CreateColumnList, and calls UpsertRecordAtMonth once per month. That method tries updates
 * on the monthly and daily tables first, inserts only where an update touched no rows, then adds
 * or deletes a difference record.
 */
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.Model
{
    /// <summary>
    /// 就労履歴編集（詳細表）画面 Model
    /// </summary>
    public class WorkingHistoryFormModel : BaseModel
    {
        /// <summary>
        /// グリッドの列位置
        /// </summary>
        public const int ColumnNumberLastName = 2;
        public const int ColumnNumberFirstName = 3;
        public const int ColumnNumberPositionName = 4;
        public const int ColumnNumberOwnCompany = 5;
        public const int ColumnNumberFirstCompany = 6;
        public const int ColumnNumberUpperCompany = 7;
        public const int ColumnNumberRemarks = 8;
        /// <summary>
        /// Positions jump from 8 to 11, so grid positions 9 and 10 have no named constant here.
        /// </summary>
        public const int ColumnNumberStatus = 11;
        public const int ColumnNumberSummaryStamps = 12;

        /// <summary>
        /// グリッドの日毎の列位置（表示順）を 1～31日固定でしているため
        /// セッターで設定した値を使って、UpsertRecord で最適な列の位置を切り替える必要がある！
        /// </summary>
        public int ColumnNumberDate01displayIdxOnGrid { get; set; }

        /// <summary>
        /// Values of DetailFilterComboMode, which FilterWorkingHistory reads from the map and
        /// passes unchanged to GetSqlFilteredWorkingHistory together with the word mode.
        /// </summary>
        public const int ComboModeAll = 0;//全て
        public const int ComboModeOwn = 1;//自社のみ
        public const int ComboModeOthers = 2;//他社のみ

        /// <summary>
        /// 請負会社に向けた備考欄を取得し、フォーム項目に展開する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetRemarksToReceptor(DbControl dbControl, HashMap map)
        {
            // Each key is read from the map and bound to a same-named SQL parameter. The site key,
            // the first and upper company pairs and the own company pair select the remarks row,
            // and all nine parameters are bound even if some values are empty.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@branchCode", branchCode));
            cmdParams.Add(new SQLiteParameter("@constructionCode", constructionCode));
            cmdParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            cmdParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            //SQL
            string sql = WorkingHistoryFormSql.GetSqlRemarksToReceptor();
            // Execute
            DataTable table = dbControl.QuerySelect(sql, cmdParams.ToArray());
            // The table goes back as QuerySelect returned it, so callers read columns by the names
            // the remarks SQL selects.
            return table;
        }

        /// <summary>
        /// 就労履歴を絞り込む
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="mapForFilterDetail"></param>
        /// <returns></returns>
        public DataTable FilterWorkingHistory(DbControl dbControl, HashMap mapForFilterDetail)
        {
            // Both modes are read with GetInt. The statement text is built from the modes and the
            // word, so it can differ from call to call.
            int ComboMode = mapForFilterDetail.GetInt("DetailFilterComboMode");
            int WordMode = mapForFilterDetail.GetInt("DetailFilterWordMode");
            string Word = mapForFilterDetail.Get("DetailFilterWord");
            string own_kyosai_keiyaku_code = mapForFilterDetail.Get("own_kyosai_keiyaku_code");
            string own_branch_code = mapForFilterDetail.Get("own_branch_code");
            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", own_kyosai_keiyaku_code));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", own_branch_code));
            // The word is bound as @filterWord beside the own company codes, whichever statement
            // text the builder returns for the chosen modes.
            cmdParams.Add(new SQLiteParameter("@filterWord", Word));
            //SQL
            string sql = WorkingHistoryFormSql.GetSqlFilteredWorkingHistory(ComboMode, WordMode, Word);            
            // Execute
            DataTable table = dbControl.QuerySelect(sql, cmdParams.ToArray());
            return table;
        }

        /// <summary>
        /// 自社・1次会社の情報を取得します
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="kyosaiKeiyakuCode">共済契約コード</param>
        /// <param name="branchCode">支店コード</param>
        /// <param name="constructionCode">工事現場コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自社 共済契約コード</param>
        /// <param name="ownBranchCode">自社 支店コード</param>
        /// <returns>実行結果</returns>
        public DataTable GetFirstCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            // Binds the site key and the own company pair. GetUpperCompanyInformation binds the
            // same five parameters and differs only in the SQL it runs.
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@branchCode", branchCode));
            cmdParams.Add(new SQLiteParameter("@constructionCode", constructionCode));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            //SQL
            string sql = WorkingHistoryFormSql.GetSqlFirstCompanyInformation();
            // Execute
            DataTable table = dbControl.QuerySelect(sql, cmdParams.ToArray());
            return table;
        }

        /// <summary>
        /// 自社・2次会社情報（1次請け）を取得します
        /// </summary>
        /// <param name="dbControl">DbControl</param>
        /// <param name="kyosaiKeiyakuCode">共済契約コード</param>
        /// <param name="branchCode">支店コード</param>
        /// <param name="constructionCode">工事現場コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自社 共済契約コード</param>
        /// <param name="ownBranchCode">自社 支店コード</param>
        /// <returns>実行結果</returns>
        public DataTable GetUpperCompanyInformation(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            // Identical binding to GetFirstCompanyInformation; only the statement from
            // GetSqlUpperCompanyInformation differs.
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@branchCode", branchCode));
            cmdParams.Add(new SQLiteParameter("@constructionCode", constructionCode));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            //SQL
            string sql = WorkingHistoryFormSql.GetSqlUpperCompanyInformation();
            // Execute
            DataTable table = dbControl.QuerySelect(sql, cmdParams.ToArray());
            return table;
        }

        /// <summary>
        /// 請負会社に向けた備考欄を更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="remarksToReceptor"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public int UpdateRemarksToReceptor(DbControl dbControl, string remarksToReceptor, string userName,
            string kyosaiKeiyakuCode, string branchCode, string constructionCode,
            string firstKyosaiKeiyakuCode, string firstBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode,
            string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            // The remark text and the updating user are bound first, then the nine codes that pick
            // the row to change. The value from ExecuteQueryOne is returned unchanged.
            cmdParams.Add(new SQLiteParameter("@remarksToReceptor", remarksToReceptor));
            cmdParams.Add(new SQLiteParameter("@updatedUser", userName));            
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@branchCode", branchCode));
            cmdParams.Add(new SQLiteParameter("@constructionCode", constructionCode));
            cmdParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@firstBranchCode", firstBranchCode));
            cmdParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@upperBranchCode", upperBranchCode));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", ownBranchCode));
            //SQL
            string sql = WorkingHistoryFormSql.GetSqlUpdateRemarksToReceptor();
            // Execute
            int ret = dbControl.ExecuteQueryOne(sql, cmdParams.ToArray());
            return ret;
        }

        /// <summary>
        /// 詳細編集フォームで AddNewRow と AfterRowUpdate の時に使う
        /// </summary>
        /// <param name="dbControl">データベースへのアクセス</param>
        /// <param name="row">登録する行</param>
        /// <param name="cutoffDateYmd">対象年月</param>
        /// <param name="map">パラメータ格納用ハッシュマップ</param>
        /// <param name="columnNumberDate01displayIdxOnGrid">グリッドの日付列01の表示順位置</param>
        /// <param name="dtBeforeEdit">編集前の行</param>
        public int UpsertRecord(DbControl dbControl, DataRow row,
            DateTime cutoffDateYmd, HashMap map, int columnNumberDate01displayIdxOnGrid,
            DataTable dtBeforeEdit)
        {
            // Stored on the instance because UpsertRecordAtMonth reads this property to find each
            // day's input-type and value columns in the row. It must be set before either month is
            // written.
            ColumnNumberDate01displayIdxOnGrid = columnNumberDate01displayIdxOnGrid;

            string cutOffDate = map.Get("cutoff_date"); //変数cutoffDateと命名衝突するため
            // A non-numeric cutoff value makes int.Parse throw here, before any database write
            // happens.
            int cutoffDate = int.Parse(cutOffDate);

            DateTime cutoffDateMonth1;
            DateTime cutoffDateMonth2;
            // Fills cutoffDateMonth1 and cutoffDateMonth2. The code below treats the first as the
            // period's start date and the second as its end date, and derives every day range from
            // them.
            BrisaTra.Util.GetCutoffDate(cutoffDateYmd, cutoffDate, out cutoffDateMonth1, out cutoffDateMonth2);

            // Month1（当月）年月、開始日・終了日を取得
            string workingYearMonth1 = cutoffDateMonth1.ToString("yyyyMM");
            // Each month becomes a yyyyMM key. Each UpsertRecordAtMonth call binds its key as
            // @workingYearMonth.
            string workingYearMonth2 = cutoffDateMonth2.ToString("yyyyMM");

            // These defaults survive only when the cutoff value is "99" and both dates fall in one
            // month. Month1 then covers the start day through the end day, month2 stays at 0..0,
            // and only month1 is written.
            int month1StartDay = cutoffDateMonth1.Day;
            int month1EndDay = cutoffDateMonth2.Day;

            // Month2（次月）開始日・終了日を取得
            int month2StartDay = 0;
            int month2EndDay = 0;
            bool isExistRerocrdInMonth2 = false;
            bool isInsertMonth2 = false;

            // Only month numbers are compared. Example: period dates on the 21st of a 30-day month
            // and the 20th of the next month give month1 days 21..30 and month2 days 1..20, so
            // both months are written.
            if (cutoffDateMonth1.Month != cutoffDateMonth2.Month)
            {
                // 月をまたぐ場合、Month1月の終了日が定まる
                month1StartDay = cutoffDateMonth1.Day;
                // When the period spans two months, month1 runs to the last calendar day of its
                // own month, not to the end date.
                DateTime endOfMonth = BrisaTra.Util.GetEndOfMonth(cutoffDateMonth1);
                month1EndDay = endOfMonth.Day;

                // Whenever month2 is written, it starts on day 1.
                month2StartDay = 1;
                // Month2月の終了日は、締め日、または、月末日となる                  
                month2EndDay = cutoffDateMonth2.Day;

                isExistRerocrdInMonth2 = true;
            }
            else if (cutOffDate != "99" && cutoffDateMonth1.Month == cutoffDateMonth2.Month)
            {
                // 月をまたがない場合、Month1月は更新対象外となる
                workingYearMonth1 = "";
                // Blanking workingYearMonth1 is what skips the month1 write in the switch below.
                // The zero days also make CreateColumnList return an all-zero list and a next
                // position of 0, so month2 fills grid positions from 0.
                month1StartDay = 0;
                month1EndDay = 0;
                // 月をまたがない場合、Month2月の開始日と終了日は締日となる
                month2StartDay = 1;
                month2EndDay = cutoffDateMonth2.Day;
                isExistRerocrdInMonth2 = true;
                // Set only in this branch. It lets the month2 call insert a monthly record, which
                // the month2 call of a period spanning two months does not do.
                isInsertMonth2 = true;
            }

            // Month1（当月） 、Month2（翌月）のInsert/Updateに利用する更新日付カラムのリストを返却する
            int setPosition;
            // Month1 fills grid positions from 0 and reports how many it used, and month2
            // continues from that position. In the example above, month1 takes positions 0..9 for
            // days 21..30, month2 takes positions 10..29 for days 1..20, and position 30 stays 0.
            var columnListForUpdateByDateMonth1 = CreateColumnList(0, month1StartDay, month1EndDay, out setPosition);
            var columnListForUpdateByDateMonth2 = CreateColumnList(setPosition, month2StartDay, month2EndDay, out setPosition);

            // Writes the edit status to the console on every call, including rows that are then
            // ignored.
            Console.WriteLine("行編集ステータス = " + row["row_edit_status"]);
            int ret = 0;
            // The as-cast yields null for DBNull or non-string values. Such rows, like any status
            // other than C or U, fall through with no write and a return of 0.
            switch (row["row_edit_status"] as string)
            {
                // 新規追加・更新ともに Update/Insert を実行する
                case "C":
                case "U":
                    // 当月（Month1）の登録または更新
                    if (workingYearMonth1 != "")
                    {
                        // Passing false for isUpdateMonth2 selects row_number_1 as the daily row
                        // number and allows a monthly insert if the monthly update finds nothing.
                        UpsertRecordAtMonth(dbControl, row, columnListForUpdateByDateMonth1, workingYearMonth1, dtBeforeEdit, false, map);
                    }
                    // 翌月（Month2）の登録または更新（月をまたがない場合はisExistRerocrdInMonth2がFalseなのでUpdate・Insert対象外となる）
                    if (isExistRerocrdInMonth2)
                    {
                        // Passing true for isUpdateMonth2 selects row_number_2. The monthly insert
                        // is then skipped unless isInsertMonth2 is true.
                        UpsertRecordAtMonth(dbControl, row, columnListForUpdateByDateMonth2, workingYearMonth2, dtBeforeEdit, true, map, isInsertMonth2);
                    }
                    // 1 only signals that a C or U row was processed. It does not count affected
                    // rows.
                    ret = 1;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 就労履歴差異情報を作業者の代表日付け分だけ取得する。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable SearchWorkingHistoryDifference(DbControl dbControl, HashMap map)
        {
            // Parameters
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Contractor codes come from the SelectedContractor keys, not from kyosai_keiyaku_code
            // and branch_code, so the map must carry those entries.
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("SelectedContractorKyosaiKeiyakuCode")));
            paramList.Add(new SQLiteParameter("@branch_code", map.Get("SelectedContractorBranchCode")));
            paramList.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            // The cutoff key is taken from the map as given and is not derived here.
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date", map.Get("working_year_month_cutoff_date")));
            //SQL
            string sql = WorkingHistoryFormSql.GetSQLSearchWorkingHistoryDifference();
            // Execute
            DataTable table = dbControl.QuerySelect(sql, paramList.ToArray());
            return table;
        }

        #region privateメソッド

        /// <summary>
        /// Month1（当月） 、Month2（翌月）のInsert/Updateに利用する更新日付カラムのリストを返却する
        /// </summary>
        /// <param name="startPosition"></param>
        /// <param name="monthStartDay"></param>
        /// <param name="monthEndDay"></param>
        /// <param name="nextPosition"></param>
        /// <returns></returns>
        private static List<int> CreateColumnList(int startPosition, int monthStartDay, int monthEndDay, out int nextPosition)
        {
            // 列定義に対して、28日のケースであれば29～31列を0（更新対象外）とし、その値を返却する。
            List<int> columnList = new List<int>();

            // 更新日付
            int dayValue = monthStartDay;
            // nextPosition first holds the day count, which sets how many positions receive days.
            // Example: start position 0 with days 21..30 gives a count of 10, so positions 0..9
            // hold 21..30 and the rest hold 0.
            nextPosition = monthEndDay - monthStartDay + 1;

            // Always yields 31 entries, one per grid day position. An entry of 0 means that
            // position is not written for this month.
            for (var columnPosition = 0; columnPosition < 31; columnPosition++)
            {
                int day = 0;
                if (startPosition <= columnPosition && columnPosition < startPosition + nextPosition)
                {
                    // Post-increment assigns the current day and then advances, so consecutive
                    // positions get consecutive calendar days.
                    day = dayValue++;
                }
                columnList.Add(day);
            }

            // 月またがない場合は、パラメータ作成させないフラグとして0を指定する
            if (monthStartDay == 0 && monthEndDay == 0)
            {
                // With a 0..0 range the count would be 1, but the one in-range position still
                // receives day 0. Resetting to 0 makes the next month start at this same position.
                nextPosition = 0;
            }

            return columnList;
        }

        /// <summary>
        /// 詳細編集フォームの編集行で AddNewRow と AfterRowUpdate の時に使う
        /// </summary>
        /// <param name="dbControl">データベースへのアクセス</param>
        /// <param name="row">登録する行</param>
        /// <param name="columnListForUpdateByDate">日ごとの更新リスト</param>
        /// <param name="workingYearMonth">更新対象の月</param>
        /// <param name="isUpdateMonth2">翌月を更新する</param>
        /// <param name="isInsertMonth2">翌月レコードInsertタイミングの場合 true</param>
        private void UpsertRecordAtMonth(DbControl dbControl, DataRow row, List<int> columnListForUpdateByDate,
            string workingYearMonth, DataTable dtBeforeEdit, bool isUpdateMonth2, HashMap map, bool isInsertMonth2 = false)
        {
            // Receiver codes, reporter codes and the user come from the map. Every other key comes
            // from the edited row, so the update, insert and difference statements see the same
            // row fields.
            string receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            string receiverBranchCode = map.Get("receiver_branch_code");
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");
            string registeredUser = map.Get("USER_NAME");

            // The day list goes to the SQL builder, and the loops below add @dateNN parameters
            // only for its nonzero entries. The statement and the parameters must therefore agree
            // on which days appear.
            string sql = WorkingHistoryFormSql.GetSqlUpdateWorkingHistory(columnListForUpdateByDate);

            // Parameters
            List<SQLiteParameter> cmdParams = new List<SQLiteParameter>();
            // This list feeds both the monthly update and the daily update, so it holds the worker
            // fields, the per-day values, the keys and both row numbers.
            cmdParams.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            cmdParams.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));
            cmdParams.Add(new SQLiteParameter("@positionCode", row["position_code"].ToString()));
            // DBNull.ToString() returns an empty string, so a DBNull adjustment value is sent as
            // "0", like an empty one.
            string adjustmentDays = row["adjustment_days"].ToString();
            if(string.IsNullOrEmpty(adjustmentDays))
            {
                adjustmentDays = "0";
            }
            cmdParams.Add(new SQLiteParameter("@adjustmentDays", adjustmentDays));
            cmdParams.Add(new SQLiteParameter("@memo", row["memo"].ToString()));

            // 対象の日のみ（ddが指定されているもの）@date 制御
            int datecolumnUpateListLength = columnListForUpdateByDate.Count;
            for (var i = 0; i < datecolumnUpateListLength; i++)
            {
                // Despite its name, ddStr is the calendar day held at grid position i, not text.
                int ddStr = columnListForUpdateByDate[i];
                //ddが0 の場合は動的に作ったカラム名で値を取得できないためifブロックに入れる。
                if (ddStr != 0)
                {
                    // 日付けカラム（２７）～（３４）
                    string date_dd_inputType_columnName = string.Format("@date{0:D2}InputType", ddStr);
                    string date_dd_columnName = string.Format("@date{0:D2}", ddStr);
                    // The parameter name uses the calendar day, while the row column uses position
                    // i. Input types sit in 31 columns from base+62 and values in 31 columns from
                    // base+93. Example: with base 10 and position 10 holding day 1,
                    // @date01InputType reads row[82] and @date01 reads row[113].
                    cmdParams.Add(new SQLiteParameter(date_dd_inputType_columnName, BrisaTra.Util.DbNullToStringEmpty(row[ColumnNumberDate01displayIdxOnGrid + 62 + i].ToString())));
                    cmdParams.Add(new SQLiteParameter(date_dd_columnName, BrisaTra.Util.DbNullToZero(row[ColumnNumberDate01displayIdxOnGrid + 93 + i])));
                }
            }

            cmdParams.Add(new SQLiteParameter("@updatedUser", registeredUser));
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            cmdParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            // The yyyyMM key that UpsertRecord chose for this call, blank never reaching here.
            cmdParams.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));

            // row_number（当月） : rowNumberMonthly
            int rowNumberMonthly = BrisaTra.Util.DbNullToZero(row["row_number_monthly"]);
            cmdParams.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthly));

            // row_number: rowNumber
            int rowNumber = 0;
            // The daily row number comes from row_number_1 for the month1 call and from
            // row_number_2 for the month2 call, each passed through DbNullToZero.
            if (!isUpdateMonth2) // (isUpdateMonth2 : false 当月)
            {
                rowNumber = BrisaTra.Util.DbNullToZero(row["row_number_1"]);
            }
            else // isUpdateMonth2 : true 翌月
            {
                rowNumber = BrisaTra.Util.DbNullToZero(row["row_number_2"]);
            }
            cmdParams.Add(new SQLiteParameter("@rowNumber", rowNumber));
            // The row's own cutoff_date is bound as the cutoff key. The map's cutoff day is used
            // only by UpsertRecord to build the day ranges.
            cmdParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["cutoff_date"].ToString()));
            cmdParams.Add(new SQLiteParameter("@inputType", "1"));// 年月単位入力は"数字入力"に更新
            // summary_stamps is bound as the raw column object, unlike the string conversions used
            // for most row fields.
            cmdParams.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            cmdParams.Add(new SQLiteParameter("@registeredUser", registeredUser));


            // 就労履歴月次データのUPDATE
            string sqModeUpdatelMonthly = WorkingHistoryFormSql.GetSqlUpdateWorkingHistoryMonthly();
            bool isUpdatedMonthlyWorks = false;
            bool isInsertedDailyWorks = false;

            // The monthly update runs first. A positive count marks the monthly record as present,
            // which triggers the CCUS check and input-type update and blocks the monthly insert
            // below.
            int retMonthly = dbControl.ExecuteQuery(sqModeUpdatelMonthly, cmdParams.ToArray());
            if (0 < retMonthly)
            {
                isUpdatedMonthlyWorks = true;


                // 就労履歴差異確認対象データか
                var beforeEditRows = dtBeforeEdit.AsEnumerable()
                    .Where(x => x.Field<string>("kyosai_keiyaku_code") == row["kyosai_keiyaku_code"].ToString()
                        && x.Field<string>("branch_code") == row["branch_code"].ToString()
                        && x.Field<string>("construction_code") == row["construction_code"].ToString()
                        && x.Field<string>("first_kyosai_keiyaku_code") == row["first_kyosai_keiyaku_code"].ToString()
                        && x.Field<string>("first_branch_code") == row["first_branch_code"].ToString()
                        && x.Field<string>("upper_kyosai_keiyaku_code") == row["upper_kyosai_keiyaku_code"].ToString()
                        && x.Field<string>("upper_branch_code") == row["upper_branch_code"].ToString()
                        && x.Field<string>("own_kyosai_keiyaku_code") == row["own_kyosai_keiyaku_code"].ToString()
                        && x.Field<string>("own_branch_code") == row["own_branch_code"].ToString()
                        && x.Field<string>("cutoff_date") == row["cutoff_date"].ToString()
                        && x.Field<string>("kyosai_worker_code") == row["kyosai_worker_code"].ToString()
                    );
                // CopyToDataTable throws on an empty sequence, so an empty clone with the same
                // columns is used when no pre-edit row matches the eleven key fields.
                DataTable workingHistoryDifference = beforeEditRows.Any() ? beforeEditRows.CopyToDataTable() : dtBeforeEdit.Clone();

                if (0 < workingHistoryDifference.Rows.Count)
                {
                    // 編集前後の値を比較し、差異があればCCUS連携取込対象フラグを更新する
                    DataRow dRowWorkingHisrory = workingHistoryDifference.Rows[0];
                    // Only the 31 date_NN_display strings are compared, with null treated as
                    // empty. Changes to other fields do not set the CCUS import flag.
                    List<string> editBeforeValueList = this.GetWorkingHistoryValueList(dRowWorkingHisrory);
                    List<string> editAfterValueList = this.GetWorkingHistoryValueList(row);
                    if (this.HasDifferenceWorkingHistoryByEditBeforeAfter(editBeforeValueList, editAfterValueList))
                    {
                        // CCUS連携の取込対象としてフラグを更新する
                        this.UpdateCcusWorkingHistoryImportFlg(dbControl, row, map);
                    }
                }

                // 就労履歴月締めテーブルのInputTypeを1:入力データとして更新
                this.UpdateTrWorkingHistoryMonthly(dbControl, row, map);
            }

            // 就労履歴日次データのUPDATE
            int ret = dbControl.ExecuteQuery(sql, cmdParams.ToArray());
            // A positive count means the daily row already existed. The flag then blocks the daily
            // insert below.
            if (0 < ret)
            {
                isInsertedDailyWorks = true;
            }

            //Insert文作成
            sql = WorkingHistoryFormSql.GetSqlInsertWorkingHistory(columnListForUpdateByDate);

            // A fresh list is built for the inserts. Its first fourteen entries are added before
            // the row-number lookups, so those max queries are bound with only the keys, receiver,
            // reporter and month.
            cmdParams = new List<SQLiteParameter>();
            cmdParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            cmdParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            cmdParams.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            cmdParams.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));


            // row_number: rowNumber
            int rowNumberDaily = this.GetNextRowNumberOnDaily(dbControl, cmdParams.ToArray()) + 1;
            int rowNumberMonthy = this.GetNextRowNumberOnMonthly(dbControl, cmdParams.ToArray()) + 1;
            cmdParams.Add(new SQLiteParameter("@rowNumber", rowNumberDaily));

            // Worker fields and day values are added after the lookups, so they play no part in
            // the max queries.
            cmdParams.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            cmdParams.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            cmdParams.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            cmdParams.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));
            cmdParams.Add(new SQLiteParameter("@positionCode", row["position_code"].ToString()));
            adjustmentDays = row["adjustment_days"].ToString();
            // Same rule as in the update list: an empty or DBNull adjustment value is sent as "0".
            if (string.IsNullOrEmpty(adjustmentDays))
            {
                adjustmentDays = "0";
            }
            cmdParams.Add(new SQLiteParameter("@adjustmentDays", adjustmentDays));
            cmdParams.Add(new SQLiteParameter("@memo", row["memo"].ToString()));
            cmdParams.Add(new SQLiteParameter("@registeredUser", registeredUser));

            // 対象の日のみ（ddが指定されているもの）@date 制御
            datecolumnUpateListLength = columnListForUpdateByDate.Count;
            for (var i = 0; i < datecolumnUpateListLength; i++)
            {
                int ddStr = columnListForUpdateByDate[i];
                //ddが0 の場合は動的に作ったカラム名で値を取得できないためifブロックに入れる。
                if (ddStr != 0)
                {
                    // 日付けカラム（２７）～（３４）
                    string date_dd_inputType_columnName = string.Format("@date{0:D2}InputType", ddStr);
                    string date_dd_columnName = string.Format("@date{0:D2}", ddStr);
                    // Same day-to-column mapping as the update loop, so both statements read
                    // identical columns for a given position.
                    cmdParams.Add(new SQLiteParameter(date_dd_inputType_columnName, BrisaTra.Util.DbNullToStringEmpty(row[ColumnNumberDate01displayIdxOnGrid + 62 + i].ToString())));
                    cmdParams.Add(new SQLiteParameter(date_dd_columnName, BrisaTra.Util.DbNullToZero(row[ColumnNumberDate01displayIdxOnGrid + 93 + i])));
                }
            }

            cmdParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["cutoff_date"].ToString()));
            cmdParams.Add(new SQLiteParameter("@inputType", "1"));// 年月単位入力は"数字入力"に更新
            cmdParams.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            cmdParams.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));        // CCUS取込対象外で登録する
            // This monthly number is the freshly computed max plus one, not the row's
            // row_number_monthly that the update list uses.
            cmdParams.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthy));

            // 翌月のInsertはしない(isInsertMonth2 : false), Insert月次データ登録
            if (!(isUpdatedMonthlyWorks) && !isUpdateMonth2 | isInsertMonth2)
            {
                // The | binds tighter than &&. The insert runs only when the monthly update
                // touched nothing and this is the month1 call or isInsertMonth2 is true. Its SQL
                // comes from WorkingHistorySql.
                string sqlNew = WorkingHistorySql.GetSqlInsertWorkingHistoryMonthly();
                dbControl.ExecuteQuery(sqlNew, cmdParams.ToArray());
            }

            // 就労履歴日次データのINSERT
            if (!(isInsertedDailyWorks))
            {
                // The daily insert uses the statement built from the same day list and runs only
                // when the daily update touched no row.
                dbControl.ExecuteQuery(sql, cmdParams.ToArray());
            }


            // 就労履歴差異情報画面の更新
            bool isDifferenceFlag = false;
            // "1", or "True" as Mono commits a ticked check box cell into this string column, counts as flagged.
            if (row["difference_flg"].ToString() == "1" || row["difference_flg"].ToString() == bool.TrueString)
            {
                isDifferenceFlag = true;
            }
            string sqlSelectWorkingHistoryDifference = WorkingHistoryFormSql.GetSQLSelectWorkingHistoryDifference();
            // The existence check reuses the insert parameter list and looks the difference record
            // up by whichever of those entries its SQL names.
            int workingHistoryDifferenceCount = dbControl.QuerySelect(sqlSelectWorkingHistoryDifference, cmdParams.ToArray()).Rows.Count;
            // Four outcomes: no record with the flag set inserts one, and a record with the flag
            // clear deletes it. The other two combinations change nothing.
            if (workingHistoryDifferenceCount == 0)
            {
                if (isDifferenceFlag)
                {
                    // 就労年月締月次情報を更新していた時は再度連番取得
                    if (isUpdatedMonthlyWorks)
                    {
                        // After a monthly update, the list's @rowNumberMonthly holds a
                        // max-plus-one value. The existing monthly number is looked up and
                        // appended as a further @rowNumberMonthly entry before the difference
                        // insert.
                        int calcedRowNumberMonthly = this.GetRowNumberMonthly(dbControl, cmdParams);
                        cmdParams.Add(new SQLiteParameter("@rowNumberMonthly", calcedRowNumberMonthly));
                    }

                    // 差異情報として登録
                    string sqlInsertWorkingHistoryDifference = WorkingHistoryFormSql.GetSQLInsertWorkingHistoryDifference();
                    // Inserts the difference record with the full insert parameter list, including
                    // the appended monthly number when one was added.
                    dbControl.ExecuteQuery(sqlInsertWorkingHistoryDifference, cmdParams.ToArray());
                }
            }
            else
            {
                if (!isDifferenceFlag)
                {
                    // 差異情報削除
                    string sqlDeleteWorkingHistoryDifference = WorkingHistoryFormSql.GetSQLDeleteWorkingHistoryDifference();
                    // Deletes the difference record when the row's flag is no longer set.
                    dbControl.ExecuteQuery(sqlDeleteWorkingHistoryDifference, cmdParams.ToArray());
                }
            }
        }

        /// <summary>
        /// 表示中の作業者の代表日付で就労履歴月次情報の連番を取得します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private int GetRowNumberMonthly(DbControl dbControl, List<SQLiteParameter> parameters)
        {
            // Returns 0 when the query yields no rows. Otherwise it returns the first row's
            // row_number passed through DbNullToZero.
            string sql = WorkingHistoryFormSql.GetSqlRowNumberMonthly();
            DataTable dt = dbControl.QuerySelect(sql, parameters.ToArray());
            if (dt.Rows.Count == 0)
            {
                return 0;
            }

            return BrisaTra.Util.DbNullToZero(dt.Rows[0]["row_number"]);
        }

        /// <summary>
        /// 就労履歴情報を取得し、差異データ更新対象の値リストを取得する
        /// </summary>
        /// <param name="dRowWorkingHisrory"></param>
        /// <returns></returns>
        private List<string> GetWorkingHistoryValueList(DataRow dRowWorkingHisrory)
        {
            // Produces 31 strings in day order, date_01_display through date_31_display, so two
            // lists compare by position. A missing column or a non-string value makes
            // Field<string> throw.
            List<string> returnList = new List<string>();
            for (var i = 1; i <= 31; i++)
            {
                returnList.Add(dRowWorkingHisrory.Field<string>(string.Format("date_{0:D2}_display", i)) ?? string.Empty);
            }
            return returnList;
        }


        /// <summary>
        /// 現在の連番から次の連番を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnDaily(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // 初期値は0
            int maxRowNumber = 0;
            // 就労履歴 日次データ の 連番最大値を取得
            string sql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnDaily();
            // Despite the method name, this returns the current maximum, or 0 when no row comes
            // back. The caller adds 1.
            DataTable dt = dbControl.QuerySelect(sql, parameters);

            if (dt.Rows.Count == 0)
            {
                return maxRowNumber;
            }

            maxRowNumber = Util.DbNullToZero(dt.Rows[0]["row_number"]);

            return maxRowNumber;
        }

        /// <summary>
        /// 現在の連番から次の連番を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // 初期値は0
            int maxRowNumber = 0;
            // 就労履歴 月次データ の 連番最大値を取得
            string sql = WorkingHistoryFormSql.GetSqlMaxRowNumberOnMonthly();
            // Same pattern against the monthly table, bound with the same parameter array as the
            // daily lookup.
            DataTable dt = dbControl.QuerySelect(sql, parameters);

            if (dt.Rows.Count == 0)
            {
                return maxRowNumber;
            }

            maxRowNumber = Util.DbNullToZero(dt.Rows[0]["row_number"]);

            return maxRowNumber;
        }


        /// <summary>
        /// 締処理（月次）の入力区分ステータス更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="hashMap"></param>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, HashMap hashMap)
        {
            // 引数をHashMap に格納
            HashMap paraMap = new HashMap();
            // Keys and the cutoff come from the row. Receiver, reporter and user come from the
            // caller's map, under the same keys that UpsertRecordAtMonth reads.
            paraMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            paraMap.Put("branch_code", row["branch_code"].ToString());
            paraMap.Put("construction_code", row["construction_code"].ToString());
            paraMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            paraMap.Put("first_branch_code", row["first_branch_code"].ToString());
            paraMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            paraMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
            paraMap.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            paraMap.Put("own_branch_code", row["own_branch_code"].ToString());
            paraMap.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            paraMap.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            paraMap.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            paraMap.Put("ReporterBranchCode", hashMap.Get("ReporterBranchCode"));
            paraMap.Put("working_year_month_cutoff_date", row["cutoff_date"].ToString());
            // The monthly record is identified by the row's row_number_monthly, converted with
            // DbNullToZero and stored as text.
            paraMap.Put("row_number", BrisaTra.Util.DbNullToZero(row["row_number_monthly"]).ToString());
            paraMap.Put("updated_user", hashMap.Get("USER_NAME"));

            // 就労履歴 月次テーブルの 入力区分をUPDATE
            UpdateTrWorkingHistoryMonthlyInputType(dbControl, paraMap);
        }

        /// <summary>
        /// 就労履歴日次テーブルの編集に伴う連携取込対象フラグ更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="hashMap"></param>
        private void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl, DataRow row, HashMap hashMap)
        {
            // 引数をHashMap に格納
            HashMap paraMap = new HashMap();
            // Same keys as UpdateTrWorkingHistoryMonthly, except that the worker code replaces
            // row_number and is stored as the raw row value rather than a string.
            paraMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            paraMap.Put("branch_code", row["branch_code"].ToString());
            paraMap.Put("construction_code", row["construction_code"].ToString());
            paraMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            paraMap.Put("first_branch_code", row["first_branch_code"].ToString());
            paraMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            paraMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
            paraMap.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            paraMap.Put("own_branch_code", row["own_branch_code"].ToString());
            paraMap.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            paraMap.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            paraMap.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            paraMap.Put("ReporterBranchCode", hashMap.Get("ReporterBranchCode"));
            paraMap.Put("working_year_month_cutoff_date", row["cutoff_date"].ToString());
            paraMap.Put("kyosai_worker_code", row["kyosai_worker_code"]);
            paraMap.Put("updated_user", hashMap.Get("USER_NAME"));
            // 就労履歴 日次テーブルの 連携取込対象フラグを更新
            UpdateCcusWorkingHistoryImportFlg(dbControl, paraMap, BaseModel.CcusWorkingHistoryImportFlgUpdateAction.Manual);
        }
            #endregion

        }
}
