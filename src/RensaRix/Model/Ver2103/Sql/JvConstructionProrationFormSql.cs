/*
 * Builds the SQL text for a proration screen and its calculation: each static method returns one
 * statement whose named @ parameters the caller binds, and none of the methods opens a connection
 * or keeps state between calls. The reads take working-history totals and per-worker rows of one
 * proration origin construction from the monthly table, or from the daily table summed over chosen
 * day columns. Saved tables (tr_*_save) pair with working tables (tw_*): a save pairs a delete by
 * origin key with row inserts, and a restore empties a working table and copies saved rows back
 * with INSERT … SELECT. The calculation stages worker stamps, selected first-tier companies and
 * their processing order, lack stamps and surplus stamps in working tables, and later selects join
 * or exclude against what earlier inserts wrote, so those tables have to be filled before they are
 * read. The functions used (STRFTIME, DATETIME with 'localtime', IFNULL, SUBSTR, ||) are SQLite
 * ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// Holds no fields; every member is a static method that allocates its own StringBuilder and
    /// returns finished text, so the calls do not depend on one another and may run in any order.
    /// Only GetSqlWhDaily takes an argument and is internal; every other method is public and
    /// parameterless and always returns the same text.
    /// </summary>
    public class JvConstructionProrationFormSql
    {
        /// <summary>
        /// 総人日を取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlTotalDaysFromWhMonthly()
        {
            // Every fragment starts and ends with spaces, so consecutive Append calls never join
            // two keywords or identifiers into one token; keep that padding on any fragment added
            // to a statement in this class.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            // SUM over zero matching rows yields NULL rather than 0, so a construction with no
            // monthly history in the given cutoff month still returns one row, with
            // total_stamps_sum NULL; a reader turning it into a number has to handle that case.
            sqlStatement.Append("    SUM(total_stamps) AS total_stamps_sum ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_working_history_monthly ");
            sqlStatement.Append(" WHERE ");
            // The origin construction is identified by the triple of contract code, branch code
            // and construction code; many statements below use these same three parameter names,
            // so one bound parameter set serves several of them.
            sqlStatement.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            // The cutoff-date condition limits the sum to one month's rows;
            // GetSqlTotalDaysFromWhMonthlyAllSpan is the same statement without it.
            sqlStatement.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 総人日を取得する(取得年月なし)
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlTotalDaysFromWhMonthlyAllSpan()
        {
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            // Same SUM as GetSqlTotalDaysFromWhMonthly but with no cutoff-date condition, so it
            // adds total_stamps over every month recorded for the origin construction. Example:
            // two months holding 120 and 80 stamps give 200. As there, no matching rows still
            // yields one row whose sum is NULL, not 0.
            sqlStatement.Append("    SUM(total_stamps) AS total_stamps_sum ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_working_history_monthly ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND branch_code = @prorateOriginationBranchCode ");
            // Only the three origin parameters appear in this statement;
            // @workingYearMonthCutoffDate is not referenced, so it need not be bound.
            sqlStatement.Append("    AND construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 労働者数、総人日を取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlCountWorkerStamps()
        {
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            // COUNT(*) counts monthly rows, not distinct workers, so a worker with two rows in the
            // month counts twice. With no match the count is 0 while the SUM beside it is NULL.
            // The count column carries no alias, so its result name is whatever the engine derives
            // from the expression; reading it by position avoids depending on that name.
            sqlStatement.Append("    COUNT(*) ");
            sqlStatement.Append("    , SUM(total_stamps) AS total_stamps_sum ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_working_history_monthly ");
            sqlStatement.Append(" WHERE ");
            // Unlike the two totals above, this filters on first_kyosai_keiyaku_code and
            // first_branch_code instead of kyosai_keiyaku_code and branch_code, binding them from
            // parameters named @ownKyosaiKeiyakuCode and @ownBranchCode. It therefore counts the
            // rows of one first-tier company on the given construction code in the month,
            // whichever contract and branch the rows are filed under.
            sqlStatement.Append("    first_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND first_branch_code = @ownBranchCode ");
            sqlStatement.Append("    AND construction_code = @constructionCode ");
            sqlStatement.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            
            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事から横原のみ取得するSQLを返却する<br />
        /// ※占有、受領、報告元はD処理の仕様が分からないため、使用しない。<br />
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectWhMonthly()
        {
            // Returns one row per monthly history row of the origin construction for one cutoff
            // month, widened with the destination chosen for the row's first-tier company and with
            // two CCUS company ids. GetSqlWhDaily builds the same columns in the same order from
            // daily history, so both results share one column layout.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            //月別稼働履歴テーブル
            sqlStatement.Append("    monthly.kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.branch_code ");
            sqlStatement.Append("    , monthly.construction_code ");
            sqlStatement.Append("    , monthly.first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.first_branch_code ");
            sqlStatement.Append("    , monthly.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.upper_branch_code ");
            sqlStatement.Append("    , monthly.own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.own_branch_code ");
            sqlStatement.Append("    , monthly.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.receiver_branch_code ");
            sqlStatement.Append("    , monthly.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.reporter_branch_code ");
            // Here the cutoff date is read from the monthly row itself; the daily variant has no
            // such column and echoes the parameter in this position instead.
            sqlStatement.Append("    , monthly.working_year_month_cutoff_date ");
            sqlStatement.Append("    , monthly.row_number ");
            sqlStatement.Append("    , monthly.kyosai_worker_code ");
            sqlStatement.Append("    , monthly.technician_id ");
            sqlStatement.Append("    , monthly.last_name ");
            sqlStatement.Append("    , monthly.first_name ");
            sqlStatement.Append("    , monthly.input_type ");
            // total_stamps is the stored monthly total; in the daily variant the same position
            // holds a sum computed from selected day columns.
            sqlStatement.Append("    , monthly.total_stamps ");
            //選択先一次下請テーブル
            sqlStatement.Append("    , fst.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , fst.prorate_destination_branch_code ");
            sqlStatement.Append("    , fst.prorate_destination_construction_code ");
            // display_order comes from the selection table and is NULL for rows whose first-tier
            // company has no selection.
            sqlStatement.Append("    , fst.display_order ");
            //CCUS企業
            sqlStatement.Append("    , fstCompany.ccus_company_id AS first_ccus_company_id ");
            sqlStatement.Append("    , ownCompany.ccus_company_id AS own_ccus_company_id ");
            // FROM
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_working_history_monthly monthly ");
            sqlStatement.Append("    LEFT JOIN tw_selected_first_company fst ");
            sqlStatement.Append("        ON monthly.first_kyosai_keiyaku_code = fst.first_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND monthly.first_branch_code = fst.first_branch_code ");
            sqlStatement.Append("    LEFT JOIN tm_company fstCompany ");
            sqlStatement.Append("        ON monthly.first_kyosai_keiyaku_code = fstCompany.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND monthly.first_branch_code = fstCompany.branch_code ");
            sqlStatement.Append("    LEFT JOIN tm_company ownCompany ");
            sqlStatement.Append("        ON monthly.own_kyosai_keiyaku_code = ownCompany.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND monthly.own_branch_code = ownCompany.branch_code ");
            // WHERE
            sqlStatement.Append(" WHERE ");
            // Origin key plus one cutoff month; all four parameters are needed by this statement.
            sqlStatement.Append("    monthly.kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND monthly.branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND monthly.construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append("    AND monthly.working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // ORDER BY
            sqlStatement.Append(" ORDER BY ");
            //月別稼働履歴テーブル
            sqlStatement.Append("    monthly.kyosai_keiyaku_code ");
            sqlStatement.Append("    , monthly.branch_code ");
            // A nine-character worker code gets a space inserted after its second character before
            // comparison, while a code of any other length is compared unchanged. Example:
            // 'AB1234567' sorts as 'AB 1234567'. Under the default binary collation the space
            // sorts below digits and letters, so a nine-character code sorts ahead of a longer
            // code with the same first two characters. The expression only drives the order; the
            // selected kyosai_worker_code is returned unchanged.
            sqlStatement.Append("   , CASE ");
            sqlStatement.Append("     WHEN LENGTH(monthly.kyosai_worker_code) = 9 ");
            sqlStatement.Append("       THEN SUBSTR(monthly.kyosai_worker_code, 1, 2) || ' ' || SUBSTR(monthly.kyosai_worker_code, 3) ");
            sqlStatement.Append("       ELSE monthly.kyosai_worker_code ");
            sqlStatement.Append("     END ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事から日別を除く横原際を取得し<br />
        /// 日別の総人日を合算したSQLを返却する<br />
        /// ※占有、受領、報告元はD処理の仕様が分からないため、使用しない。<br />
        /// </summary>
        /// <returns>SQL</returns>
        internal static string GetSqlWhDaily(List<int> targetDayColumnList)
        {
            // Builds the daily counterpart of GetSqlSelectWhMonthly: each tr_working_history row
            // of one working month becomes one output row whose input_type and total_stamps are
            // computed from the day columns listed in targetDayColumnList. Each entry is a day
            // number formatted to two digits inside a column name, so 3 addresses date_03 and
            // date_03_input_type. The list needs at least one entry; with none, the WHEN gets no
            // condition and the total gets no terms, and the text is not valid SQL.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            //日別稼働履歴テーブル
            sqlStatement.Append("    daily.kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.branch_code ");
            sqlStatement.Append("    , daily.construction_code ");
            sqlStatement.Append("    , daily.first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.first_branch_code ");
            sqlStatement.Append("    , daily.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.upper_branch_code ");
            sqlStatement.Append("    , daily.own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.own_branch_code ");
            sqlStatement.Append("    , daily.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.receiver_branch_code ");
            sqlStatement.Append("    , daily.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.reporter_branch_code ");
            // The cutoff date is not read from the daily table but echoed from the parameter, so
            // every row carries the caller's value and the column sits where the monthly query
            // puts working_year_month_cutoff_date.
            sqlStatement.Append("    , @workingYearMonthCutoffDate AS working_year_month_cutoff_date ");
            sqlStatement.Append("    , daily.row_number ");
            sqlStatement.Append("    , daily.kyosai_worker_code ");
            sqlStatement.Append("    , daily.technician_id ");
            sqlStatement.Append("    , daily.last_name ");
            sqlStatement.Append("    , daily.first_name ");
            // input_type becomes '1' when any listed day has input type '2' and '0' otherwise;
            // days not in the list are not looked at, and a NULL day input type simply fails its
            // comparison.
            sqlStatement.Append("    , CASE ");
            sqlStatement.Append("        WHEN ");
            //日入力は2が存在するか
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // The first condition gets an empty prefix and each later one an OR. Example: the
                // list [1, 2, 15] produces date_01_input_type = '2' OR date_02_input_type = '2' OR
                // date_15_input_type = '2'. Format D2 pads to two digits, so values 1 to 99 map to
                // date_01 to date_99, and each value must name a column that exists in the daily
                // table.
                sqlStatement.Append(string.Format("            {1} date_{0:D2}_input_type = '2' ", targetDayColumnList[i],
                    i == 0 ? "" : "OR"));
            }
            // The CASE maps a '2' day to '1', not to '2': the per-day codes and the resulting
            // input_type values are separate sets of values.
            sqlStatement.Append("            THEN '1' ");
            sqlStatement.Append("        ELSE '0' ");
            sqlStatement.Append("        END AS input_type ");
            //日の稼働数の合計
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // The first term is prefixed with a comma, which closes the input_type item and
                // opens the total item; later terms are joined with +. Example: [1, 2, 15]
                // produces , COALESCE(date_01, 0) + COALESCE(date_02, 0) + COALESCE(date_15, 0).
                // COALESCE turns an empty day into 0, since one NULL term would make the whole sum
                // NULL; days holding 4, NULL and 3 give 7.
                sqlStatement.Append(string.Format("            {1} COALESCE(date_{0:D2}, 0) ", targetDayColumnList[i],
                    i == 0 ? "," : "+"));
            }
            // The alias attaches to the whole summed expression, so the result lands in
            // total_stamps at the same position as in the monthly query.
            sqlStatement.Append("              AS total_stamps ");
            //選択先一次下請テーブル
            sqlStatement.Append("    , fst.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , fst.prorate_destination_branch_code ");
            sqlStatement.Append("    , fst.prorate_destination_construction_code ");
            sqlStatement.Append("    , fst.display_order ");
            //CCUS企業
            sqlStatement.Append("    , fstCompany.ccus_company_id AS first_ccus_company_id ");
            sqlStatement.Append("    , ownCompany.ccus_company_id AS own_ccus_company_id ");
            // FROM
            sqlStatement.Append(" FROM ");
            // Source is the daily history table, one row per worker row and working month, with
            // one column pair per day.
            sqlStatement.Append("    tr_working_history daily ");
            sqlStatement.Append("    LEFT JOIN tw_selected_first_company fst ");
            sqlStatement.Append("        ON daily.first_kyosai_keiyaku_code = fst.first_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND daily.first_branch_code = fst.first_branch_code ");
            sqlStatement.Append("    LEFT JOIN tm_company fstCompany ");
            sqlStatement.Append("        ON daily.first_kyosai_keiyaku_code = fstCompany.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND daily.first_branch_code = fstCompany.branch_code ");
            sqlStatement.Append("    LEFT JOIN tm_company ownCompany ");
            sqlStatement.Append("        ON daily.own_kyosai_keiyaku_code = ownCompany.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND daily.own_branch_code = ownCompany.branch_code ");
            // WHERE
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    daily.kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND daily.branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND daily.construction_code = @prorateOriginationConstructionCode ");
            // The daily table is filtered by @workingYearMonth, a different parameter from the
            // cutoff date echoed above; both must be bound, and nothing in the statement checks
            // that they refer to the same month.
            sqlStatement.Append("    AND daily.working_year_month = @workingYearMonth ");
            // ORDER BY
            sqlStatement.Append(" ORDER BY ");
            //日別稼働履歴テーブル
            sqlStatement.Append("    daily.kyosai_keiyaku_code ");
            sqlStatement.Append("    , daily.branch_code ");
            sqlStatement.Append("   , CASE ");
            sqlStatement.Append("     WHEN LENGTH(daily.kyosai_worker_code) = 9 ");
            sqlStatement.Append("       THEN SUBSTR(daily.kyosai_worker_code, 1, 2) || ' ' || SUBSTR(daily.kyosai_worker_code, 3) ");
            sqlStatement.Append("       ELSE daily.kyosai_worker_code ");
            sqlStatement.Append("     END ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事から調整日数を取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlWhMonthlyAdjustmentDays()
        {
            // Lists per-worker adjustment days of the origin construction for one cutoff month
            // together with the company-chain columns. Unlike GetSqlSelectWhMonthly it joins no
            // other table and has no ORDER BY, so rows arrive in engine order.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    kyosai_keiyaku_code ");
            sqlStatement.Append("    , branch_code ");
            sqlStatement.Append("    , construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , adjustment_days ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_working_history_monthly ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // Only nonzero adjustments are returned, positive or negative. A NULL adjustment_days
            // is excluded as well, because NULL <> 0 evaluates to unknown rather than true.
            sqlStatement.Append("    AND adjustment_days <> 0 ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分元の退避データ削除SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteOriginationConstructionSave()
        {
            // Deletes every saved origin row of the construction regardless of cutoff month. Run
            // before GetSqlInsertOriginationConstructionSave, it keeps a repeated save from adding
            // further rows for the same construction, since that insert has no conflict clause.
            StringBuilder sqlStatement = new StringBuilder();
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_prorate_origination_construction_save ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分元の退避データ登録SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertOriginationConstructionSave()
        {
            // Writes one saved origin row: the cutoff month, construction name, prorate type, site
            // id and total days all come from the caller, while registered_at is produced by the
            // database.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tr_prorate_origination_construction_save( ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_origination_construction_name ");
            sqlStatement.Append("    , prorate_type ");
            sqlStatement.Append("    , site_id ");
            sqlStatement.Append("    , total_days ");
            sqlStatement.Append("    , registered_at ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            // Values follow the column list one for one, nine entries each; a column added to the
            // list needs its value at the same position here.
            sqlStatement.Append("    @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @prorateOriginationConstructionName ");
            sqlStatement.Append("    , @prorateType ");
            sqlStatement.Append("    , @siteId ");
            sqlStatement.Append("    , @totalDays ");
            // STRFTIME with %Y%m%d%H%M%S renders the local time as fourteen digits with no
            // separators, so ordering registered_at as text matches ordering by time. The time is
            // taken when the statement executes, through SQLite's 'now' and 'localtime' modifiers,
            // not from a value passed in.
            sqlStatement.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分元の退避データ取得SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectOriginationConstructionSave()
        {
            // Reads back saved origin rows by origin key alone: rows of any cutoff month match,
            // and total_days, although the insert writes it, is not among the selected columns.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            // working_year_month_cutoff_date is returned so the reader can see which month the
            // saved row was taken for, since the filter does not restrict it.
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_origination_construction_name ");
            sqlStatement.Append("    , site_id ");
            sqlStatement.Append("    , registered_at ");
            sqlStatement.Append("    , prorate_type ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_prorate_origination_construction_save ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事の退避処理<br />
        /// 対象を削除する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteTrDestinationConstructionSave()
        {
            // Clears every saved destination row of one origin construction across all cutoff
            // months; GetSqlInsertTrDestinationConstructionSaveFromGrid, whose inserts have no
            // conflict clause, writes the replacement rows.
            StringBuilder sqlStatement = new StringBuilder();
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_prorate_destination_construction_save ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事の退避処理<br />
        /// 按分先グリッドの値を登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTrDestinationConstructionSaveFromGrid()
        {
            // Inserts one saved destination row per grid row: the caller supplies row_number, the
            // origin key and month, the destination contract, branch and construction with their
            // names, the application construction code, start and completion dates, the ratio, the
            // entered stamps and the display order.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tr_prorate_destination_construction_save( ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , prorate_destination_construction_name ");
            sqlStatement.Append("    , prorate_destination_application_construction_code ");
            sqlStatement.Append("    , construction_starting_date ");
            sqlStatement.Append("    , construction_completion_date ");
            sqlStatement.Append("    , prorate_ratio ");
            sqlStatement.Append("    , input_prorate_stamps ");
            sqlStatement.Append("    , display_order ");
            // Sixteen columns here and sixteen values below, in matching order; keep the two lists
            // aligned when either changes.
            sqlStatement.Append(") ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @rowNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuName ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionName ");
            sqlStatement.Append("    , @prorateDestinationApplicationConstructionCode ");
            sqlStatement.Append("    , @constructionStartingDate ");
            sqlStatement.Append("    , @constructionCompletionDate ");
            sqlStatement.Append("    , @prorateRatio ");
            sqlStatement.Append("    , @inputProrateStamps ");
            sqlStatement.Append("    , @displayOrder ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先一時テーブル削除SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllTwDestinationConstructionTemp()
        {
            // No WHERE clause: this empties tw_prorate_destination_construction for every origin
            // at once, not only the current one.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分・按分先の建退共契約工事の作業テーブルの更新処理<br />
        /// 退避テーブルから作業テーブルへの登録
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwDestinationConstructionTempFromSave()
        {
            // Restores the working destination table from the saved table for one origin. With
            // GetSqlDeleteAllTwDestinationConstructionTemp run first, the working table ends up
            // holding exactly the saved rows; without it, the copied rows are added beside
            // whatever the table already held.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            // There is no target column list, so the fifteen selected columns are placed into
            // tw_prorate_destination_construction by position. The select order must follow that
            // table's column order, and the save table's working_year_month_cutoff_date is not
            // part of the copy.
            sqlStatement.Append(" INTO tw_prorate_destination_construction ");
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , prorate_destination_construction_name ");
            sqlStatement.Append("    , prorate_destination_application_construction_code ");
            sqlStatement.Append("    , construction_starting_date ");
            sqlStatement.Append("    , construction_completion_date ");
            sqlStatement.Append("    , prorate_ratio ");
            sqlStatement.Append("    , input_prorate_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_prorate_destination_construction_save ");
            // Saved rows are chosen by origin key only, so rows saved under any cutoff month are
            // copied.
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先（画面画表示内容）取得SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectTwDestinationConstructionTemp()
        {
            // Reads the destination grid for display from the working table, adding each
            // destination company's alias from tm_company. Because the join is LEFT, a destination
            // without a master row still appears, with a NULL alias.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , prorate_destination_construction_name ");
            sqlStatement.Append("    , prorate_ratio ");
            sqlStatement.Append("    , input_prorate_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append("    , tm_company.company_name_alias ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , construction_starting_date ");
            sqlStatement.Append("    , construction_completion_date ");
            sqlStatement.Append("    , row_number ");
            // When the stored application construction code is NULL or an empty string, the
            // destination construction code is returned in its place; otherwise the stored code is
            // returned. IFNULL maps NULL to '' first so both cases reach the same WHEN. Example:
            // NULL or '' yields the construction code, while any non-empty stored value comes back
            // unchanged.
            sqlStatement.Append("    , CASE ");
            sqlStatement.Append("          WHEN IFNULL(prorate_destination_application_construction_code, '') = '' ");
            sqlStatement.Append("              THEN prorate_destination_construction_code ");
            sqlStatement.Append("              ELSE prorate_destination_application_construction_code ");
            sqlStatement.Append("      END AS prorate_destination_application_construction_code ");
            // FROM
            sqlStatement.Append(" FROM ");
            // No WHERE clause: the result covers whatever origins the working table currently
            // holds, not one origin passed in.
            sqlStatement.Append("    tw_prorate_destination_construction dest ");
            sqlStatement.Append("    LEFT JOIN tm_company ");
            sqlStatement.Append("        ON dest.prorate_destination_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND dest.prorate_destination_branch_code = tm_company.branch_code ");
            // order by
            sqlStatement.Append(" ORDER BY ");
            // A NULL display_order sorts as 10000, so rows without an order follow rows ordered
            // below 10000. Ties fall back to the origin branch and construction codes, which are
            // the same for two destinations of one origin, so such ties come back in engine order.
            sqlStatement.Append("    CASE WHEN display_order IS NULL THEN 10000 ELSE display_order END ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先（画面画表示内容）更新SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUpdateTwDestinationConstructionTemp()
        {
            // Writes the three editable grid values back to one working-table row, found by the
            // full six-column key of origin and destination. A key that matches no row updates
            // nothing and raises no error.
            StringBuilder sqlStatement = new StringBuilder();

            // UPDATE
            sqlStatement.Append(" UPDATE tw_prorate_destination_construction ");
            sqlStatement.Append(" SET ");
            // Only these three columns change; names, dates and codes set by the insert stay as
            // they were.
            sqlStatement.Append("    prorate_ratio = @prorateRatio ");
            sqlStatement.Append("    , input_prorate_stamps = @inputProrateStamps ");
            sqlStatement.Append("    , display_order = @displayOrder ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            sqlStatement.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先の建退共契約工事新規登録対象処理<br />
        /// 新規登録時にグリッドに無い行を登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwDestinationConstructionTemp()
        {
            // Adds a destination picked in the grid that is not yet in the working table.
            // prorate_ratio, input_prorate_stamps and display_order are absent from the column
            // list, so they take the table's column defaults until
            // GetSqlUpdateTwDestinationConstructionTemp sets them; if the display_order default is
            // NULL, the row sorts as 10000 in GetSqlSelectTwDestinationConstructionTemp.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            // Twelve columns and twelve values, in matching order.
            sqlStatement.Append(" INTO tw_prorate_destination_construction( ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , prorate_destination_construction_name ");
            sqlStatement.Append("    , prorate_destination_application_construction_code ");
            sqlStatement.Append("    , construction_starting_date ");
            sqlStatement.Append("    , construction_completion_date ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @rowNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuName ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionName ");
            sqlStatement.Append("    , @prorateDestinationApplicationConstructionCode ");
            sqlStatement.Append("    , @constructionStartingDate ");
            sqlStatement.Append("    , @constructionCompletionDate ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先の建退共契約工事削除対象処理<br />
        /// グリッドから行を削除した場合DB上の行を削除する<br />
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteTwDestinationConstructionTemp()
        {
            // Removes one destination from the working table by the six-column origin and
            // destination key; other destinations of the same origin stay in place.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            sqlStatement.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分結果テーブル削除SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllProrateResult()
        {
            // Empties tw_prorate_result for every origin. GetSqlSelectKyosaiWorkerStamps2 excludes
            // staged workers that have a row here, so right after this delete all staged worker
            // rows count as not yet handled.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_result ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分結果テーブル登録SQLを返却する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertProrateResult()
        {
            // Writes one proration result per worker and destination: the worker's chain of
            // contract and branch codes, cutoff month, row number and worker code, the destination
            // key, names, CCUS ids, two flags, the assigned stamps and the monthly input type.
            // Twenty-nine columns and twenty-nine values, in matching order.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_prorate_result( ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            // prorate_result_stamps is the amount assigned to this destination. The sixteen
            // columns from the origin key through kyosai_worker_code are the ones
            // GetSqlSelectKyosaiWorkerStamps2 compares, so inserting a result here hides the
            // matching staged worker from the first half of that query.
            sqlStatement.Append("    , prorate_result_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @seqNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @upperKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @upperBranchCode ");
            sqlStatement.Append("    , @ownKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @ownBranchCode ");
            sqlStatement.Append("    , @receiverKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @receiverBranchCode ");
            sqlStatement.Append("    , @reporterKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @reporterBranchCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @rowNumber ");
            sqlStatement.Append("    , @kyosaiWorkerCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @technicianId ");
            sqlStatement.Append("    , @lastName ");
            sqlStatement.Append("    , @firstName ");
            sqlStatement.Append("    , @firstCcusCompanyId ");
            sqlStatement.Append("    , @ownCcusCompanyId ");
            sqlStatement.Append("    , @businessConsignFlg ");
            sqlStatement.Append("    , @ccusImportFlg ");
            sqlStatement.Append("    , @prorateResultStamps ");
            sqlStatement.Append("    , @inputTypeMonthly ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分履歴を登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertProrateHistory()
        {
            // Appends a history row for one construction and cutoff month; number_of_times comes
            // from the caller and is not computed here, and registered_at gets the same
            // fourteen-digit local-time text as the origin save.
            StringBuilder sqlStatement = new StringBuilder();

            // INSERT
            sqlStatement.Append(" INSERT ");
            // The insert has no conflict clause, so recording the same construction and month
            // again adds another row.
            sqlStatement.Append(" INTO tr_prorate_history( ");
            sqlStatement.Append("    kyosai_keiyaku_code ");
            sqlStatement.Append("    , branch_code ");
            sqlStatement.Append("    , construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_type ");
            sqlStatement.Append("    , number_of_times ");
            sqlStatement.Append("    , registered_at ");
            sqlStatement.Append("    , registered_user ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @kyosaiKeiyakuCode ");
            sqlStatement.Append("    , @branchCode ");
            sqlStatement.Append("    , @constructionCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @prorateType ");
            sqlStatement.Append("    , @numberOfTimes ");
            sqlStatement.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlStatement.Append("    , @registeredUser ");
            sqlStatement.Append(" ) ");
            
            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分履歴取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectProrateHistory()
        {
            // Looks up history rows for one construction and month. Only the key columns and
            // prorate_type are selected, so the result shows whether, and under which types,
            // proration was recorded; one row comes back per recorded entry, with no ordering.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    kyosai_keiyaku_code ");
            sqlStatement.Append("    , branch_code ");
            sqlStatement.Append("    , construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_type ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_prorate_history ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStatement.Append("    AND branch_code = @branchCode ");
            sqlStatement.Append("    AND construction_code = @constructionCode ");
            sqlStatement.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 指定建退共契約工事の施工体系図から一次下請企業を取得目処取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlFirstCompanyFromTree()
        {
            // Lists the companies directly under the given contract on one construction in the
            // construction tree: rows whose upper company is the given contract and branch, minus
            // the row whose own company is that same pair. @kyosaiKeiyakuCode and @branchCode each
            // occur three times and are bound once by name. There is no DISTINCT, so two tree rows
            // for one company return it twice.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    tree.own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , tree.own_branch_code ");
            sqlStatement.Append("    , tm_company.kyosai_keiyaku_name ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_construction_tree tree ");
            // LEFT JOIN keeps a tree company that has no tm_company row; its kyosai_keiyaku_name
            // is then NULL.
            sqlStatement.Append("    LEFT JOIN tm_company ");
            sqlStatement.Append("        ON tree.own_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND tree.own_branch_code = tm_company.branch_code ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStatement.Append("    AND tree.branch_code = @branchCode ");
            sqlStatement.Append("    AND tree.construction_code = @constructionCode ");
            sqlStatement.Append("    AND ( ");
            sqlStatement.Append("        tree.upper_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStatement.Append("        AND tree.upper_branch_code = @branchCode ");
            sqlStatement.Append("    ) ");
            // NOT drops the row where the own pair equals the given pair. With a NULL in the own
            // pair the row is kept only when the other half of the pair differs, because NULL AND
            // FALSE is FALSE while NULL AND TRUE is unknown and WHERE keeps only true.
            sqlStatement.Append("    AND NOT ( ");
            sqlStatement.Append("        tree.own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStatement.Append("        AND tree.own_branch_code = @branchCode ");
            sqlStatement.Append("    ) ");
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    tree.own_kyosai_keiyaku_code ");
            // This is the only statement in the class that ends with a semicolon; anything
            // appended to it would fall after the end of the statement.
            sqlStatement.Append("    , tree.own_branch_code; ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分DB未選択　一次下請テーブルに登録した値を全消し
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllTwFirstCompany()
        {
            // Empties tw_first_company for all origins; GetSqlInsertTwFirstCompany fills it one
            // row per candidate company.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_first_company ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分DB未選択　一次下請を登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwFirstCompany()
        {
            // Adds one first-tier candidate for the origin construction, with its name, to
            // tw_first_company; GetSqlUnselectedFirstCompany lists those candidates that have no
            // selection.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_first_company( ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            // This placeholder is spelled @row_number, unlike @rowNumber in the other inserts; the
            // parameter the caller binds must carry this exact name.
            sqlStatement.Append("    @row_number ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuName ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        ///  按分更新処理の退避処理<br />
        /// 対象を削除する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteTrSelectedFirstCompanySave()
        {
            // Deletes saved first-company selections of the origin across every cutoff month,
            // while GetSqlInsertTwSelectedFirstCompanyTempFromSave restores one month only; after
            // a delete and re-save, only the months saved again remain.
            StringBuilder sqlStatement = new StringBuilder();
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_selected_first_company_save ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分更新処理の退避処理<br />
        /// 按分先選択下請企業グリッドの値を登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTrSelectedFirstCompanySave()
        {
            // Saves one first-tier company selected under one destination, with the worker count,
            // stamps and display order shown in the grid; fourteen columns and fourteen values in
            // matching order.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tr_selected_first_company_save( ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append("    , total_kyosai_worker ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @rowNumber ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuName ");
            sqlStatement.Append("    , @totalKyosaiWorker ");
            sqlStatement.Append("    , @totalStamps ");
            sqlStatement.Append("    , @displayOrder ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先選択下請企業テーブルを全削除する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllTwSelectedFirstCompanyTemp()
        {
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            // No WHERE clause: clears tw_selected_first_company for all origins and destinations.
            // GetSqlSelectWhMonthly, GetSqlWhDaily, GetSqlUnselectedFirstCompany and
            // GetSqlSelectProrateDest2 all read this table, so emptying it changes their results.
            sqlStatement.Append("    tw_selected_first_company ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先選択下請企業テーブル削除処理
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteOneTwSelectedFirstCompanyTemp()
        {
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            // Keyed on first-tier code and branch only, so the company is removed under every
            // origin and destination at once, not just under one destination row.
            sqlStatement.Append("    tw_selected_first_company ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先選択下請企業テーブル削除処理指定工事
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteTwSelectedFirstCompanyTempByConstruction()
        {
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            // Removes all first-tier companies selected under one origin and destination pair and
            // leaves those under other destinations; GetSqlDeleteOneTwSelectedFirstCompanyTemp
            // instead removes one company everywhere.
            sqlStatement.Append("    tw_selected_first_company ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append("    AND prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            sqlStatement.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先選択下請企業テーブルの退避データを登録する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwSelectedFirstCompanyTempFromSave()
        {
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            // No column list: the thirteen selected columns go into tw_selected_first_company by
            // position, so this order must follow that table's column order; the save table's
            // cutoff month is not copied.
            sqlStatement.Append(" INTO tw_selected_first_company ");
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append("    , total_kyosai_worker ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tr_selected_first_company_save ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            // The cutoff-month filter restores one month only;
            // GetSqlDeleteTrSelectedFirstCompanySave has no such filter and clears every month.
            sqlStatement.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // Both sort columns are pinned by the WHERE clause, so the copied rows go in without
            // any order among themselves; display order is applied by
            // GetSqlSelectTwSelectedFirstCompanyTemp when reading.
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分更新処理<br />
        /// 按分先選択工事下請企業取得済グリッドへの登録
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwSelectedFirstCompanyTemp()
        {
            // Adds one first-tier company picked for a destination, with its worker count and
            // stamps. display_order is not in the column list, so the row takes the column
            // default; if that default is NULL, the display query places the row after numbered
            // rows.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_selected_first_company( ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append("    , total_kyosai_worker ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @rowNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuName ");
            sqlStatement.Append("    , @totalKyosaiWorker ");
            sqlStatement.Append("    , @totalStamps ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先選択工事下請企業取得済グリッド表示内容取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectTwSelectedFirstCompanyTemp()
        {
            // Reads the selected-company grid for one origin, across all of its destinations, in
            // display order.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            // Builds the shown label as code, space, branch, space, name; code 'A', branch '01'
            // and name 'N' give 'A 01 N'. With ||, a NULL part makes the whole label NULL, so a
            // company stored without a name shows no label at all.
            sqlStatement.Append("    , first_kyosai_keiyaku_code || ' ' || first_branch_code || ' ' || first_kyosai_keiyaku_name AS FirstCompanyName2 ");
            sqlStatement.Append("    , total_kyosai_worker ");
            sqlStatement.Append("    , total_stamps ");
            // display_order is returned as TEXT for the grid cell; a NULL stays NULL after the
            // cast.
            sqlStatement.Append("    , CAST(display_order AS TEXT) AS display_order ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_selected_first_company ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sqlStatement.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");
            sqlStatement.Append(" ORDER BY ");
            // A NULL display order sorts as 10000, after explicitly ordered rows below that value;
            // ties go by first-tier code and then branch.
            sqlStatement.Append("    CASE WHEN display_order IS NULL THEN 10000 ELSE display_order END ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分未選択一次下請テーブルへ登録した値を取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUnselectedFirstCompany()
        {
            // Lists first-tier candidates from tw_first_company that have no row in
            // tw_selected_first_company, with each company's alias from tm_company, NULL when the
            // master row is absent.
            StringBuilder sqlStatement = new StringBuilder();

            // 値取得
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_name ");
            sqlStatement.Append("    , tm_company.company_name_alias ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_first_company fst ");
            sqlStatement.Append("    LEFT JOIN tm_company ");
            sqlStatement.Append("        ON first_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND first_branch_code = tm_company.branch_code ");
            sqlStatement.Append(" WHERE ");
            // The subquery matches on code and branch only, so a company selected under any origin
            // or destination in the working table counts as selected. There is no ORDER BY, so
            // rows come back in engine order.
            sqlStatement.Append("    NOT EXISTS ( ");
            sqlStatement.Append("        SELECT ");
            sqlStatement.Append("            * ");
            sqlStatement.Append("        FROM ");
            sqlStatement.Append("            tw_selected_first_company selected ");
            sqlStatement.Append("        WHERE ");
            sqlStatement.Append("            fst.first_kyosai_keiyaku_code = selected.first_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND fst.first_branch_code = selected.first_branch_code ");
            sqlStatement.Append("    ) ");
            return sqlStatement.ToString();
        }

        /// <summary> 
        /// 按分画面上の「表示順」を変更 ※「▲」「▼」ボタンのみ<br />
        /// 対象の表示順を変更する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUpdateTwSelectedFirstCompanyTemp()
        {
            // Sets the display order of a first-tier company after an up or down move. Matching on
            // code and branch only gives that company the same order under every destination where
            // it is selected, and moving one row past another needs one update per company
            // involved.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" UPDATE tw_selected_first_company ");
            sqlStatement.Append(" SET ");
            sqlStatement.Append("    display_order = @displayOrder ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分未選択一次下請テーブルを全削除する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllTwUnselectedFirstCompanySort()
        {
            // Clears tw_unselected_first_company_sort entirely, for all origins, before
            // GetSqlInsertTwUnselectedFirstCompanySort writes one row per company.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_unselected_first_company_sort ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分画面未選択一次下請テーブルデータ挿入
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwUnselectedFirstCompanySort()
        {
            // seq_number comes from the caller; nothing in the statement checks that it is unique
            // or without gaps.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_unselected_first_company_sort( ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @seqNumber ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分画面選択下請企業テーブルを全削除する
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllTwSelectedFirstCompanySort()
        {
            // Clears tw_selected_first_company_sort. GetSqlSelectKyosaiWorkerStamps and its wk2
            // variant inner-join on this table, so while it is empty they return no rows.
            StringBuilder sqlStatement = new StringBuilder();

            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_selected_first_company_sort ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 画面選択下請企業テーブルデータ挿入
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertTwSelectedFirstCompanySort()
        {
            // Records the position of one destination and first-tier pair in the processing order;
            // the worker queries sort by this seq_number and drop staged workers whose five-column
            // pair has no row here.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_selected_first_company_sort( ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @seqNumber ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分共済労働者稼働数取得テーブル全削除をする
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllKyosaiWorkerStamps()
        {
            // Empties the staging table of origin worker stamps for all origins, ahead of
            // GetSqlInsertKyosaiWorkerStamps.
            StringBuilder sqlStatement = new StringBuilder();
            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_origination_kyosai_worker_stamps ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分共済労働者稼働数取得テーブルデータ挿入
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertKyosaiWorkerStamps()
        {
            // Stages one worker row for proration: the company chain, cutoff month, row and worker
            // code, destination key, names, CCUS ids, two flags, the worker's total stamps and the
            // monthly input type. The layout mirrors GetSqlInsertProrateResult, with total_stamps
            // where that has prorate_result_stamps.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_prorate_origination_kyosai_worker_stamps( ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            // Twenty-nine columns and twenty-nine values, in matching order.
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @seqNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @upperKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @upperBranchCode ");
            sqlStatement.Append("    , @ownKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @ownBranchCode ");
            sqlStatement.Append("    , @receiverKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @receiverBranchCode ");
            sqlStatement.Append("    , @reporterKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @reporterBranchCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @rowNumber ");
            sqlStatement.Append("    , @kyosaiWorkerCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @technicianId ");
            sqlStatement.Append("    , @lastName ");
            sqlStatement.Append("    , @firstName ");
            sqlStatement.Append("    , @firstCcusCompanyId ");
            sqlStatement.Append("    , @ownCcusCompanyId ");
            sqlStatement.Append("    , @businessConsignFlg ");
            sqlStatement.Append("    , @ccusImportFlg ");
            sqlStatement.Append("    , @totalStamps ");
            sqlStatement.Append("    , @inputTypeMonthly ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 共済労働者稼働数テーブル取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectKyosaiWorkerStamps()
        {
            // Reads staged worker rows in the order kept in tw_selected_first_company_sort. The
            // INNER JOIN drops a worker whose destination and first-tier pair has no sort row and
            // repeats it when that pair has several sort rows; output is by seq_number, with ties
            // in engine order.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    worker.seq_number ");
            sqlStatement.Append("    , worker.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.prorate_origination_branch_code ");
            sqlStatement.Append("    , worker.prorate_origination_construction_code ");
            sqlStatement.Append("    , worker.first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.first_branch_code ");
            sqlStatement.Append("    , worker.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.upper_branch_code ");
            sqlStatement.Append("    , worker.own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.own_branch_code ");
            sqlStatement.Append("    , worker.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.receiver_branch_code ");
            sqlStatement.Append("    , worker.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.reporter_branch_code ");
            sqlStatement.Append("    , worker.working_year_month_cutoff_date ");
            sqlStatement.Append("    , worker.row_number ");
            sqlStatement.Append("    , worker.kyosai_worker_code ");
            sqlStatement.Append("    , worker.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.prorate_destination_branch_code ");
            sqlStatement.Append("    , worker.prorate_destination_construction_code ");
            sqlStatement.Append("    , worker.technician_id ");
            sqlStatement.Append("    , worker.last_name ");
            sqlStatement.Append("    , worker.first_name ");
            sqlStatement.Append("    , worker.first_ccus_company_id ");
            sqlStatement.Append("    , worker.own_ccus_company_id ");
            sqlStatement.Append("    , worker.business_consign_flg ");
            sqlStatement.Append("    , worker.ccus_import_flg ");
            sqlStatement.Append("    , worker.total_stamps ");
            sqlStatement.Append("    , worker.input_type_monthly ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_origination_kyosai_worker_stamps as worker ");
            // The join compares destination contract, branch and construction plus first-tier code
            // and branch; prorate_destination_branch_code appears twice, which does not change
            // which rows match.
            sqlStatement.Append(" INNER JOIN ");
            sqlStatement.Append("    tw_selected_first_company_sort AS sort ");
            sqlStatement.Append("    ON worker.prorate_destination_kyosai_keiyaku_code = sort.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND worker.prorate_destination_branch_code = sort.prorate_destination_branch_code ");
            sqlStatement.Append("        AND worker.prorate_destination_construction_code = sort.prorate_destination_construction_code ");
            sqlStatement.Append("        AND worker.prorate_destination_branch_code = sort.prorate_destination_branch_code ");
            sqlStatement.Append("        AND worker.first_kyosai_keiyaku_code = sort.first_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND worker.first_branch_code = sort.first_branch_code ");
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    sort.seq_number ");
            return sqlStatement.ToString();
        }

        /// <summary>
        /// 共済労働者稼働数取得SQLを返却する<br />
        /// ワーク2
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectKyosaiWorkerStampsWk2()
        {
            // Same read as GetSqlSelectKyosaiWorkerStamps but from
            // tw_prorate_origination_kyosai_worker_stamps_wk2; the sort table is shared, so one
            // seq_number order drives both.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    worker.seq_number ");
            sqlStatement.Append("    , worker.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.prorate_origination_branch_code ");
            sqlStatement.Append("    , worker.prorate_origination_construction_code ");
            sqlStatement.Append("    , worker.first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.first_branch_code ");
            sqlStatement.Append("    , worker.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.upper_branch_code ");
            sqlStatement.Append("    , worker.own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.own_branch_code ");
            sqlStatement.Append("    , worker.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.receiver_branch_code ");
            sqlStatement.Append("    , worker.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.reporter_branch_code ");
            sqlStatement.Append("    , worker.working_year_month_cutoff_date ");
            sqlStatement.Append("    , worker.row_number ");
            sqlStatement.Append("    , worker.kyosai_worker_code ");
            sqlStatement.Append("    , worker.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , worker.prorate_destination_branch_code ");
            sqlStatement.Append("    , worker.prorate_destination_construction_code ");
            sqlStatement.Append("    , worker.technician_id ");
            sqlStatement.Append("    , worker.last_name ");
            sqlStatement.Append("    , worker.first_name ");
            sqlStatement.Append("    , worker.first_ccus_company_id ");
            sqlStatement.Append("    , worker.own_ccus_company_id ");
            sqlStatement.Append("    , worker.business_consign_flg ");
            sqlStatement.Append("    , worker.ccus_import_flg ");
            sqlStatement.Append("    , worker.total_stamps ");
            sqlStatement.Append("    , worker.input_type_monthly ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_origination_kyosai_worker_stamps_wk2 as worker ");
            sqlStatement.Append(" INNER JOIN ");
            sqlStatement.Append("    tw_selected_first_company_sort AS sort ");
            sqlStatement.Append("    ON worker.prorate_destination_kyosai_keiyaku_code = sort.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND worker.prorate_destination_branch_code = sort.prorate_destination_branch_code ");
            sqlStatement.Append("        AND worker.prorate_destination_construction_code = sort.prorate_destination_construction_code ");
            sqlStatement.Append("        AND worker.prorate_destination_branch_code = sort.prorate_destination_branch_code ");
            sqlStatement.Append("        AND worker.first_kyosai_keiyaku_code = sort.first_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND worker.first_branch_code = sort.first_branch_code ");
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    sort.seq_number ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 共済労働者稼働数取得SQLを返却する<br />
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectKyosaiWorkerStamps2()
        {
            // Returns the workers still to handle: staged rows with no matching result yet,
            // followed by surplus rows, merged and ordered by seq_number. UNION ALL keeps
            // duplicates and takes column names from the first select, so surplus_stamps comes
            // back under the name total_stamps.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_origination_kyosai_worker_stamps as worker ");
            sqlStatement.Append(" WHERE ");
            // A staged row is hidden once tw_prorate_result holds a row equal on all sixteen
            // compared columns, origin key through kyosai_worker_code. Equality never holds for
            // NULL, so a staged row with NULL in any compared column, such as an empty receiver
            // pair, finds no match and is always returned.
            sqlStatement.Append("    NOT EXISTS ( ");
            sqlStatement.Append("        SELECT * FROM tw_prorate_result AS result ");
            sqlStatement.Append("        WHERE ");
            sqlStatement.Append("            worker.prorate_origination_kyosai_keiyaku_code = result.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.prorate_origination_branch_code = result.prorate_origination_branch_code ");
            sqlStatement.Append("            AND worker.prorate_origination_construction_code = result.prorate_origination_construction_code ");
            sqlStatement.Append("            AND worker.first_kyosai_keiyaku_code = result.first_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.first_branch_code = result.first_branch_code ");
            sqlStatement.Append("            AND worker.upper_kyosai_keiyaku_code = result.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.upper_branch_code = result.upper_branch_code ");
            sqlStatement.Append("            AND worker.own_kyosai_keiyaku_code = result.own_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.own_branch_code = result.own_branch_code ");
            sqlStatement.Append("            AND worker.receiver_kyosai_keiyaku_code = result.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.receiver_branch_code = result.receiver_branch_code ");
            sqlStatement.Append("            AND worker.reporter_kyosai_keiyaku_code = result.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.reporter_branch_code = result.reporter_branch_code ");
            sqlStatement.Append("            AND worker.working_year_month_cutoff_date = result.working_year_month_cutoff_date ");
            sqlStatement.Append("            AND worker.row_number = result.row_number ");
            sqlStatement.Append("            AND worker.kyosai_worker_code = result.kyosai_worker_code ");
            sqlStatement.Append("        ) ");
            sqlStatement.Append(" UNION ALL ");
            // The surplus half is not filtered against results; every row of
            // tw_kyosai_worker_surplus_stamps is appended.
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , surplus_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_kyosai_worker_surplus_stamps as surplus ");
            // ORDER BY applies to the combined result, so staged and surplus rows interleave by
            // seq_number, and equal values from the two tables come in engine order.
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    seq_number ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 共済労働者稼働数取得SQLを返却する<br />
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectKyosaiWorkerStamps2Wk2()
        {
            // Same as GetSqlSelectKyosaiWorkerStamps2 except that the staged rows and the results
            // come from the _wk2 tables.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , total_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_origination_kyosai_worker_stamps_wk2 as worker ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    NOT EXISTS ( ");
            sqlStatement.Append("        SELECT * FROM tw_prorate_result_wk2 AS result ");
            sqlStatement.Append("        WHERE ");
            sqlStatement.Append("            worker.prorate_origination_kyosai_keiyaku_code = result.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.prorate_origination_branch_code = result.prorate_origination_branch_code ");
            sqlStatement.Append("            AND worker.prorate_origination_construction_code = result.prorate_origination_construction_code ");
            sqlStatement.Append("            AND worker.first_kyosai_keiyaku_code = result.first_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.first_branch_code = result.first_branch_code ");
            sqlStatement.Append("            AND worker.upper_kyosai_keiyaku_code = result.upper_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.upper_branch_code = result.upper_branch_code ");
            sqlStatement.Append("            AND worker.own_kyosai_keiyaku_code = result.own_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.own_branch_code = result.own_branch_code ");
            sqlStatement.Append("            AND worker.receiver_kyosai_keiyaku_code = result.receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.receiver_branch_code = result.receiver_branch_code ");
            sqlStatement.Append("            AND worker.reporter_kyosai_keiyaku_code = result.reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND worker.reporter_branch_code = result.reporter_branch_code ");
            sqlStatement.Append("            AND worker.working_year_month_cutoff_date = result.working_year_month_cutoff_date ");
            sqlStatement.Append("            AND worker.row_number = result.row_number ");
            sqlStatement.Append("            AND worker.kyosai_worker_code = result.kyosai_worker_code ");
            sqlStatement.Append("        ) ");
            sqlStatement.Append(" UNION ALL ");
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , surplus_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" FROM ");
            // The surplus half still reads tw_kyosai_worker_surplus_stamps, the same table as the
            // non-wk2 query; this statement uses no wk2 surplus table.
            sqlStatement.Append("    tw_kyosai_worker_surplus_stamps as surplus ");
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    seq_number ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先共済労働者稼働数取得SQLを返却する<br />
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectProrateDest2()
        {
            // Returns destination rows for proration in row_number order, from two sources. The
            // first half lists destinations with no first-tier company selected for them, carrying
            // the entered input_prorate_stamps. The second half lists each destination that has
            // rows in tw_prorate_destination_lack_stamps, once per lack row, carrying lack_stamps
            // in the same column position.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , input_prorate_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append("    , ccus_company_id ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction as dest ");
            // INNER JOIN to tm_company, in both halves, drops any destination whose contract and
            // branch have no master row, and supplies ccus_company_id.
            sqlStatement.Append(" INNER JOIN tm_company ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        dest.prorate_destination_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND dest.prorate_destination_branch_code = tm_company.branch_code ");
            sqlStatement.Append(" WHERE ");
            // A destination leaves this half when tw_selected_first_company holds any row with the
            // same six-column origin and destination key.
            sqlStatement.Append("    NOT EXISTS ( ");
            sqlStatement.Append("        SELECT * FROM tw_selected_first_company AS selectedFirst ");
            sqlStatement.Append("        WHERE ");
            sqlStatement.Append("            dest.prorate_origination_kyosai_keiyaku_code = selectedFirst.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND dest.prorate_origination_branch_code = selectedFirst.prorate_origination_branch_code ");
            sqlStatement.Append("            AND dest.prorate_origination_construction_code = selectedFirst.prorate_origination_construction_code ");
            sqlStatement.Append("            AND dest.prorate_destination_kyosai_keiyaku_code = selectedFirst.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND dest.prorate_destination_branch_code = selectedFirst.prorate_destination_branch_code ");
            sqlStatement.Append("            AND dest.prorate_destination_construction_code = selectedFirst.prorate_destination_construction_code ");
            sqlStatement.Append("        ) ");
            // The second half has no such exclusion, so a destination with lack rows appears
            // whether or not companies are selected for it, and may appear in both halves. The
            // result keeps the first half's names, so lack_stamps is read under
            // input_prorate_stamps.
            sqlStatement.Append(" UNION ALL ");
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    surplus.row_number ");
            sqlStatement.Append("    , surplus.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , surplus.prorate_origination_branch_code ");
            sqlStatement.Append("    , surplus.prorate_origination_construction_code ");
            sqlStatement.Append("    , surplus.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , surplus.prorate_destination_branch_code ");
            sqlStatement.Append("    , surplus.prorate_destination_construction_code ");
            sqlStatement.Append("    , lack.lack_stamps ");
            sqlStatement.Append("    , surplus.display_order ");
            sqlStatement.Append("    , tm_company.ccus_company_id ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction as surplus ");
            sqlStatement.Append(" INNER JOIN tm_company ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        surplus.prorate_destination_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_branch_code = tm_company.branch_code ");
            // The lack table carries first-tier code and branch, but the join ignores them: a
            // destination with lack rows for three first-tier companies, say 5, 2 and 0 stamps,
            // comes back three times with those values.
            sqlStatement.Append(" INNER JOIN tw_prorate_destination_lack_stamps as lack ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        surplus.prorate_origination_kyosai_keiyaku_code = lack.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_origination_branch_code = lack.prorate_origination_branch_code ");
            sqlStatement.Append("        AND surplus.prorate_origination_construction_code = lack.prorate_origination_construction_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_kyosai_keiyaku_code = lack.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_branch_code = lack.prorate_destination_branch_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_construction_code = lack.prorate_destination_construction_code ");
            // Order is by row_number across both halves; rows from one destination share its
            // row_number and so sit together, in engine order among themselves.
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    row_number ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分先共済労働者稼働数取得SQLを返却する<br />
        /// ワーク2
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectProrateDest2Wk2()
        {
            // Same as GetSqlSelectProrateDest2 but reading destinations from
            // tw_prorate_destination_construction_wk2; the selected-company table and the lack
            // table are shared with that query.
            StringBuilder sqlStatement = new StringBuilder();

            // SELECT
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    row_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , input_prorate_stamps ");
            sqlStatement.Append("    , display_order ");
            sqlStatement.Append("    , ccus_company_id ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction_wk2 as dest ");
            sqlStatement.Append(" INNER JOIN tm_company ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        dest.prorate_destination_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND dest.prorate_destination_branch_code = tm_company.branch_code ");
            sqlStatement.Append(" WHERE ");
            sqlStatement.Append("    NOT EXISTS ( ");
            sqlStatement.Append("        SELECT * FROM tw_selected_first_company AS selectedFirst ");
            sqlStatement.Append("        WHERE ");
            sqlStatement.Append("            dest.prorate_origination_kyosai_keiyaku_code = selectedFirst.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND dest.prorate_origination_branch_code = selectedFirst.prorate_origination_branch_code ");
            sqlStatement.Append("            AND dest.prorate_origination_construction_code = selectedFirst.prorate_origination_construction_code ");
            sqlStatement.Append("            AND dest.prorate_destination_kyosai_keiyaku_code = selectedFirst.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("            AND dest.prorate_destination_branch_code = selectedFirst.prorate_destination_branch_code ");
            sqlStatement.Append("            AND dest.prorate_destination_construction_code = selectedFirst.prorate_destination_construction_code ");
            sqlStatement.Append("        ) ");
            sqlStatement.Append(" UNION ALL ");
            sqlStatement.Append(" SELECT ");
            sqlStatement.Append("    surplus.row_number ");
            sqlStatement.Append("    , surplus.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , surplus.prorate_origination_branch_code ");
            sqlStatement.Append("    , surplus.prorate_origination_construction_code ");
            sqlStatement.Append("    , surplus.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , surplus.prorate_destination_branch_code ");
            sqlStatement.Append("    , surplus.prorate_destination_construction_code ");
            sqlStatement.Append("    , lack.lack_stamps ");
            sqlStatement.Append("    , surplus.display_order ");
            sqlStatement.Append("    , tm_company.ccus_company_id ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_construction_wk2 as surplus ");
            sqlStatement.Append(" INNER JOIN tm_company ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        surplus.prorate_destination_kyosai_keiyaku_code = tm_company.kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_branch_code = tm_company.branch_code ");
            sqlStatement.Append(" INNER JOIN tw_prorate_destination_lack_stamps as lack ");
            sqlStatement.Append("    ON ");
            sqlStatement.Append("        surplus.prorate_origination_kyosai_keiyaku_code = lack.prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_origination_branch_code = lack.prorate_origination_branch_code ");
            sqlStatement.Append("        AND surplus.prorate_origination_construction_code = lack.prorate_origination_construction_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_kyosai_keiyaku_code = lack.prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_branch_code = lack.prorate_destination_branch_code ");
            sqlStatement.Append("        AND surplus.prorate_destination_construction_code = lack.prorate_destination_construction_code ");
            sqlStatement.Append(" ORDER BY ");
            sqlStatement.Append("    row_number ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分不足人日テーブル全削除
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllLackStamps()
        {
            // Empties the lack-stamps table for all origins; the second half of
            // GetSqlSelectProrateDest2 and of its wk2 variant reads it.
            StringBuilder sqlStatement = new StringBuilder();
            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_prorate_destination_lack_stamps ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分不足人日テーブルデータ挿入
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertLackStamps()
        {
            // Records the stamps a destination still lacks for one first-tier company. The row is
            // keyed by the six origin and destination columns plus first-tier code and branch, and
            // nothing here merges two inserts with the same key, so both rows are kept and both
            // are returned by the destination queries.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_prorate_destination_lack_stamps( ");
            sqlStatement.Append("    prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , lack_stamps ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @lackStamps ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }


        /// <summary>
        /// 按分余剰労働者稼働数テーブル全削除
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteAllSurplusStamps()
        {
            // Empties the surplus table for all origins; both Stamps2 queries append every row it
            // holds.
            StringBuilder sqlStatement = new StringBuilder();
            // DELETE
            sqlStatement.Append(" DELETE ");
            sqlStatement.Append(" FROM ");
            sqlStatement.Append("    tw_kyosai_worker_surplus_stamps ");

            return sqlStatement.ToString();
        }

        /// <summary>
        /// 按分余剰労働者稼働数テーブルデータ挿入
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertSurplusStamps()
        {
            // Stages one worker's surplus stamps in the same twenty-nine-column layout as the
            // staged worker rows, so the UNION ALL in GetSqlSelectKyosaiWorkerStamps2 lines them
            // up by position; surplus_stamps takes the place of total_stamps.
            StringBuilder sqlStatement = new StringBuilder();

            sqlStatement.Append(" INSERT ");
            sqlStatement.Append(" INTO tw_kyosai_worker_surplus_stamps( ");
            sqlStatement.Append("    seq_number ");
            sqlStatement.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_origination_branch_code ");
            sqlStatement.Append("    , prorate_origination_construction_code ");
            sqlStatement.Append("    , first_kyosai_keiyaku_code ");
            sqlStatement.Append("    , first_branch_code ");
            sqlStatement.Append("    , upper_kyosai_keiyaku_code ");
            sqlStatement.Append("    , upper_branch_code ");
            sqlStatement.Append("    , own_kyosai_keiyaku_code ");
            sqlStatement.Append("    , own_branch_code ");
            sqlStatement.Append("    , receiver_kyosai_keiyaku_code ");
            sqlStatement.Append("    , receiver_branch_code ");
            sqlStatement.Append("    , reporter_kyosai_keiyaku_code ");
            sqlStatement.Append("    , reporter_branch_code ");
            sqlStatement.Append("    , working_year_month_cutoff_date ");
            sqlStatement.Append("    , row_number ");
            sqlStatement.Append("    , kyosai_worker_code ");
            sqlStatement.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sqlStatement.Append("    , prorate_destination_branch_code ");
            sqlStatement.Append("    , prorate_destination_construction_code ");
            sqlStatement.Append("    , technician_id ");
            sqlStatement.Append("    , last_name ");
            sqlStatement.Append("    , first_name ");
            sqlStatement.Append("    , first_ccus_company_id ");
            sqlStatement.Append("    , own_ccus_company_id ");
            sqlStatement.Append("    , business_consign_flg ");
            sqlStatement.Append("    , ccus_import_flg ");
            sqlStatement.Append("    , surplus_stamps ");
            sqlStatement.Append("    , input_type_monthly ");
            sqlStatement.Append(" ) ");
            sqlStatement.Append(" VALUES ( ");
            sqlStatement.Append("    @seqNumber ");
            sqlStatement.Append("    , @prorateOriginationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateOriginationBranchCode ");
            sqlStatement.Append("    , @prorateOriginationConstructionCode ");
            sqlStatement.Append("    , @firstKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @firstBranchCode ");
            sqlStatement.Append("    , @upperKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @upperBranchCode ");
            sqlStatement.Append("    , @ownKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @ownBranchCode ");
            sqlStatement.Append("    , @receiverKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @receiverBranchCode ");
            sqlStatement.Append("    , @reporterKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @reporterBranchCode ");
            sqlStatement.Append("    , @workingYearMonthCutoffDate ");
            sqlStatement.Append("    , @rowNumber ");
            sqlStatement.Append("    , @kyosaiWorkerCode ");
            sqlStatement.Append("    , @prorateDestinationKyosaiKeiyakuCode ");
            sqlStatement.Append("    , @prorateDestinationBranchCode ");
            sqlStatement.Append("    , @prorateDestinationConstructionCode ");
            sqlStatement.Append("    , @technicianId ");
            sqlStatement.Append("    , @lastName ");
            sqlStatement.Append("    , @firstName ");
            sqlStatement.Append("    , @firstCcusCompanyId ");
            sqlStatement.Append("    , @ownCcusCompanyId ");
            sqlStatement.Append("    , @businessConsignFlg ");
            sqlStatement.Append("    , @ccusImportFlg ");
            sqlStatement.Append("    , @surplusStamps ");
            sqlStatement.Append("    , @inputTypeMonthly ");
            sqlStatement.Append(" ) ");

            return sqlStatement.ToString();
        }        
    }
}
