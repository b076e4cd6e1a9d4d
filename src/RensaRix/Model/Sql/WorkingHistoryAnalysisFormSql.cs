/*
 * Builds SQL text for a working-history analysis screen: every method is static, builds a new
 * string with its own StringBuilder, and leaves each @name parameter for the caller to bind, using
 * SQLite functions such as strftime, DATETIME with 'localtime' and rowid. The daily insert copies
 * one construction's month of tr_working_history rows into the work table tw_working_history as
 * detail rows with row_number_monthly 0. The daily-summary insert must run after it, since it
 * groups exactly those rows per worker into one total row marked -1. The header query reads rows
 * with row_number_monthly of 0 or more and the detail query reads rows of 0 or less, so the sign
 * of that column is the shared state that separates detail rows from totals. The remaining
 * statements list constructions and construction trees, read single rows and partial day totals
 * from tr_working_history, and read or update figures in tr_working_history_monthly under one
 * shared fifteen-condition key.
 */
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// Has no fields, so each returned string depends only on the arguments passed in, and the same
    /// call with the same arguments always produces the same text.
    /// </summary>
    public class WorkingHistoryAnalysisFormSql
    {
        /// <summary>
        /// 指定した年月に施工している工事リストのSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlConstructionList()
        {
            // Fragments carry their own leading spaces, which is what keeps keywords and
            // identifiers apart when they are concatenated; any fragment added here needs one too.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append(" SELECT ");
            sqlStr.Append("     * ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("     tm_construction ");
            sqlStr.Append(" WHERE  ");
            // COALESCE turns a null completion date into '', so null and empty are treated alike,
            // and such a construction is listed for any @yearMonth, even a month before its start,
            // because this branch of the OR does not look at the start date.
            sqlStr.Append("     COALESCE(construction_completion_date, '') = '' ");
            // BETWEEN compares text here, so @yearMonth must have the same six-character,
            // equal-width form as the first six characters of the stored dates for the text order
            // to match the intended order; a null start date makes BETWEEN yield null, which drops
            // the row unless its completion date is empty.
            sqlStr.Append("     OR @yearMonth BETWEEN SUBSTR(construction_starting_date, 1, 6) AND SUBSTR(construction_completion_date, 1, 6) ");

            // Returns the statement only; @yearMonth is bound by the caller before execution.
            return sqlStr.ToString();
        }

        /// <summary>
        /// ワーカーの調整率SQLを取得します
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectAdjustmentDays()
        {
            // Uses the same fifteen key conditions as
            // GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode, so the value read with one set of
            // bound parameters is the one that update overwrites with the same set.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append(" SELECT ");
            // COALESCE maps a stored null to 0, but when no row matches the key the result set is
            // empty rather than 0, so a missing row has to be handled apart from a zero.
            sqlStr.Append("    COALESCE(adjustment_days, 0) AS adjustment_days ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("    tr_working_history_monthly ");
            sqlStr.Append(" WHERE ");
            // Every condition uses =, so a monthly row holding null in any key column never
            // matches and cannot be read through this statement.
            sqlStr.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("    AND branch_code = @branchCode ");
            sqlStr.Append("    AND construction_code = @constructionCode ");
            sqlStr.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStr.Append("    AND first_branch_code = @firstBranchCode ");
            sqlStr.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlStr.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlStr.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlStr.Append("    AND own_branch_code = @ownBranchCode ");
            sqlStr.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlStr.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlStr.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // The monthly table is filtered by working_year_month_cutoff_date, whereas the
            // tr_working_history statements filter by working_year_month, so the parameter names
            // differ between them.
            sqlStr.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlStr.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// 就労履歴を日別形式に変換して登録するSQLを取得します
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertWorkingHistoryDaily()
        {
            // Fills the work table with one INSERT ... SELECT, so no rows pass through the
            // application; each source row that survives the joins and WHERE clause becomes one
            // work row with derived display and sort columns.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append(" INSERT INTO ");
            sqlStr.Append("     tw_working_history ");
            // INSERT ... SELECT matches columns by position, not by name, so the SELECT list below
            // must keep exactly this order; the AS names there are only labels.
            sqlStr.Append(" ( ");
            sqlStr.Append("     kyosai_worker_code, ");
            sqlStr.Append("     kyosai_worker_code_display, ");
            sqlStr.Append("     kyosai_worker_code_order, ");
            sqlStr.Append("     technician_id, ");
            sqlStr.Append("     last_name, ");
            sqlStr.Append("     first_name, ");
            sqlStr.Append("     construction_name, ");
            sqlStr.Append("     prime_company_name, ");
            sqlStr.Append("     first_company_name, ");
            sqlStr.Append("     upper_company_name, ");
            sqlStr.Append("     own_company_name, ");
            sqlStr.Append("     remarks, ");
            sqlStr.Append("     summary_stamps, ");
            sqlStr.Append("     date_01_display, ");
            sqlStr.Append("     date_02_display, ");
            sqlStr.Append("     date_03_display, ");
            sqlStr.Append("     date_04_display, ");
            sqlStr.Append("     date_05_display, ");
            sqlStr.Append("     date_06_display, ");
            sqlStr.Append("     date_07_display, ");
            sqlStr.Append("     date_08_display, ");
            sqlStr.Append("     date_09_display, ");
            sqlStr.Append("     date_10_display, ");
            sqlStr.Append("     date_11_display, ");
            sqlStr.Append("     date_12_display, ");
            sqlStr.Append("     date_13_display, ");
            sqlStr.Append("     date_14_display, ");
            sqlStr.Append("     date_15_display, ");
            sqlStr.Append("     date_16_display, ");
            sqlStr.Append("     date_17_display, ");
            sqlStr.Append("     date_18_display, ");
            sqlStr.Append("     date_19_display, ");
            sqlStr.Append("     date_20_display, ");
            sqlStr.Append("     date_21_display, ");
            sqlStr.Append("     date_22_display, ");
            sqlStr.Append("     date_23_display, ");
            sqlStr.Append("     date_24_display, ");
            sqlStr.Append("     date_25_display, ");
            sqlStr.Append("     date_26_display, ");
            sqlStr.Append("     date_27_display, ");
            sqlStr.Append("     date_28_display, ");
            sqlStr.Append("     date_29_display, ");
            sqlStr.Append("     date_30_display, ");
            sqlStr.Append("     date_31_display, ");
            sqlStr.Append("     date_01_ymd, ");
            sqlStr.Append("     date_02_ymd, ");
            sqlStr.Append("     date_03_ymd, ");
            sqlStr.Append("     date_04_ymd, ");
            sqlStr.Append("     date_05_ymd, ");
            sqlStr.Append("     date_06_ymd, ");
            sqlStr.Append("     date_07_ymd, ");
            sqlStr.Append("     date_08_ymd, ");
            sqlStr.Append("     date_09_ymd, ");
            sqlStr.Append("     date_10_ymd, ");
            sqlStr.Append("     date_11_ymd, ");
            sqlStr.Append("     date_12_ymd, ");
            sqlStr.Append("     date_13_ymd, ");
            sqlStr.Append("     date_14_ymd, ");
            sqlStr.Append("     date_15_ymd, ");
            sqlStr.Append("     date_16_ymd, ");
            sqlStr.Append("     date_17_ymd, ");
            sqlStr.Append("     date_18_ymd, ");
            sqlStr.Append("     date_19_ymd, ");
            sqlStr.Append("     date_20_ymd, ");
            sqlStr.Append("     date_21_ymd, ");
            sqlStr.Append("     date_22_ymd, ");
            sqlStr.Append("     date_23_ymd, ");
            sqlStr.Append("     date_24_ymd, ");
            sqlStr.Append("     date_25_ymd, ");
            sqlStr.Append("     date_26_ymd, ");
            sqlStr.Append("     date_27_ymd, ");
            sqlStr.Append("     date_28_ymd, ");
            sqlStr.Append("     date_29_ymd, ");
            sqlStr.Append("     date_30_ymd, ");
            sqlStr.Append("     date_31_ymd, ");
            sqlStr.Append("     date_01_input_type, ");
            sqlStr.Append("     date_02_input_type, ");
            sqlStr.Append("     date_03_input_type, ");
            sqlStr.Append("     date_04_input_type, ");
            sqlStr.Append("     date_05_input_type, ");
            sqlStr.Append("     date_06_input_type, ");
            sqlStr.Append("     date_07_input_type, ");
            sqlStr.Append("     date_08_input_type, ");
            sqlStr.Append("     date_09_input_type, ");
            sqlStr.Append("     date_10_input_type, ");
            sqlStr.Append("     date_11_input_type, ");
            sqlStr.Append("     date_12_input_type, ");
            sqlStr.Append("     date_13_input_type, ");
            sqlStr.Append("     date_14_input_type, ");
            sqlStr.Append("     date_15_input_type, ");
            sqlStr.Append("     date_16_input_type, ");
            sqlStr.Append("     date_17_input_type, ");
            sqlStr.Append("     date_18_input_type, ");
            sqlStr.Append("     date_19_input_type, ");
            sqlStr.Append("     date_20_input_type, ");
            sqlStr.Append("     date_21_input_type, ");
            sqlStr.Append("     date_22_input_type, ");
            sqlStr.Append("     date_23_input_type, ");
            sqlStr.Append("     date_24_input_type, ");
            sqlStr.Append("     date_25_input_type, ");
            sqlStr.Append("     date_26_input_type, ");
            sqlStr.Append("     date_27_input_type, ");
            sqlStr.Append("     date_28_input_type, ");
            sqlStr.Append("     date_29_input_type, ");
            sqlStr.Append("     date_30_input_type, ");
            sqlStr.Append("     date_31_input_type, ");
            sqlStr.Append("     date_01_stamps, ");
            sqlStr.Append("     date_02_stamps, ");
            sqlStr.Append("     date_03_stamps, ");
            sqlStr.Append("     date_04_stamps, ");
            sqlStr.Append("     date_05_stamps, ");
            sqlStr.Append("     date_06_stamps, ");
            sqlStr.Append("     date_07_stamps, ");
            sqlStr.Append("     date_08_stamps, ");
            sqlStr.Append("     date_09_stamps, ");
            sqlStr.Append("     date_10_stamps, ");
            sqlStr.Append("     date_11_stamps, ");
            sqlStr.Append("     date_12_stamps, ");
            sqlStr.Append("     date_13_stamps, ");
            sqlStr.Append("     date_14_stamps, ");
            sqlStr.Append("     date_15_stamps, ");
            sqlStr.Append("     date_16_stamps, ");
            sqlStr.Append("     date_17_stamps, ");
            sqlStr.Append("     date_18_stamps, ");
            sqlStr.Append("     date_19_stamps, ");
            sqlStr.Append("     date_20_stamps, ");
            sqlStr.Append("     date_21_stamps, ");
            sqlStr.Append("     date_22_stamps, ");
            sqlStr.Append("     date_23_stamps, ");
            sqlStr.Append("     date_24_stamps, ");
            sqlStr.Append("     date_25_stamps, ");
            sqlStr.Append("     date_26_stamps, ");
            sqlStr.Append("     date_27_stamps, ");
            sqlStr.Append("     date_28_stamps, ");
            sqlStr.Append("     date_29_stamps, ");
            sqlStr.Append("     date_30_stamps, ");
            sqlStr.Append("     date_31_stamps, ");
            // These thirteen code columns carry the source row's key into the work table, where
            // the header and detail queries filter and join on them.
            sqlStr.Append("     kyosai_keiyaku_code, ");
            sqlStr.Append("     branch_code, ");
            sqlStr.Append("     construction_code, ");
            sqlStr.Append("     first_kyosai_keiyaku_code, ");
            sqlStr.Append("     first_branch_code, ");
            sqlStr.Append("     upper_kyosai_keiyaku_code, ");
            sqlStr.Append("     upper_branch_code, ");
            sqlStr.Append("     own_kyosai_keiyaku_code, ");
            sqlStr.Append("     own_branch_code, ");
            sqlStr.Append("     receiver_kyosai_keiyaku_code, ");
            sqlStr.Append("     receiver_branch_code, ");
            sqlStr.Append("     reporter_kyosai_keiyaku_code, ");
            sqlStr.Append("     reporter_branch_code, ");
            // Receives wh.working_year_month in this insert; the summary insert writes the worker
            // code into this same column on total rows.
            sqlStr.Append("     cutoff_date, ");
            // The row-number, type and status columns below are filled with constants;
            // row_number_monthly 0 is the value the summary insert and both filtered queries
            // select on.
            sqlStr.Append("     row_number_monthly, ");
            sqlStr.Append("     row_number_1, ");
            sqlStr.Append("     row_number_2, ");
            sqlStr.Append("     row_type, ");
            sqlStr.Append("     row_error_status, ");
            sqlStr.Append("     row_edit_status, ");
            sqlStr.Append("     registered_at ");
            sqlStr.Append(" ) ");
            sqlStr.Append(" SELECT ");
            sqlStr.Append("     wh.kyosai_worker_code, ");
            // Puts a hyphen after the second character for display, e.g. '1234567890' becomes
            // '12-34567890'; SUBSTR from 3 with no length takes the rest of the string.
            sqlStr.Append("     SUBSTR(wh.kyosai_worker_code, 1, 2) || '-' || SUBSTR(wh.kyosai_worker_code, 3) AS kyosai_worker_code_display, ");
            // Builds a text sort key: a ten-character code gets '1' in front and any other length
            // gets '00', so '1234567890' becomes '11234567890' and '123456789' becomes
            // '00123456789', and every ten-character code sorts after every code of any other
            // length.
            sqlStr.Append("     CASE ");
            sqlStr.Append("         WHEN LENGTH(wh.kyosai_worker_code) = 10 ");
            sqlStr.Append("             THEN '1' || wh.kyosai_worker_code ");
            sqlStr.Append("             ELSE '00' || wh.kyosai_worker_code ");
            sqlStr.Append("     END AS kyosai_worker_code_order, ");
            sqlStr.Append("     wh.technician_id, ");
            sqlStr.Append("     wh.last_name, ");
            sqlStr.Append("     wh.first_name, ");
            // Names come from the joined master tables; a missing company or worker leaves its
            // name null without dropping the row, while a missing construction drops it through
            // the report_type test in the WHERE clause.
            sqlStr.Append("     cnst.construction_name, ");
            // tm_company is joined four times under separate aliases, each on a different code
            // pair of the history row, so one table supplies the prime, first, upper and own
            // company names.
            sqlStr.Append("     cmpnPrm.kyosai_keiyaku_name AS prime_company_name, ");
            sqlStr.Append("     cmpnFst.kyosai_keiyaku_name AS first_company_name, ");
            sqlStr.Append("     cmpnUpr.kyosai_keiyaku_name AS upper_company_name, ");
            sqlStr.Append("     cmpnOwn.kyosai_keiyaku_name AS own_company_name, ");
            // remarks comes from tm_worker matched on the own company code and worker code, so one
            // worker can carry different remarks under different own companies.
            sqlStr.Append("     wkr.remarks, ");
            // Adds the 31 day values with null counted as 0; e.g. 1 on one day, 0.5 on another and
            // null on the rest gives 1.5.
            sqlStr.Append("     COALESCE(date_01, 0) + ");
            sqlStr.Append("     COALESCE(date_02, 0) + ");
            sqlStr.Append("     COALESCE(date_03, 0) + ");
            sqlStr.Append("     COALESCE(date_04, 0) + ");
            sqlStr.Append("     COALESCE(date_05, 0) + ");
            sqlStr.Append("     COALESCE(date_06, 0) + ");
            sqlStr.Append("     COALESCE(date_07, 0) + ");
            sqlStr.Append("     COALESCE(date_08, 0) + ");
            sqlStr.Append("     COALESCE(date_09, 0) + ");
            sqlStr.Append("     COALESCE(date_10, 0) + ");
            sqlStr.Append("     COALESCE(date_11, 0) + ");
            sqlStr.Append("     COALESCE(date_12, 0) + ");
            sqlStr.Append("     COALESCE(date_13, 0) + ");
            sqlStr.Append("     COALESCE(date_14, 0) + ");
            sqlStr.Append("     COALESCE(date_15, 0) + ");
            sqlStr.Append("     COALESCE(date_16, 0) + ");
            sqlStr.Append("     COALESCE(date_17, 0) + ");
            sqlStr.Append("     COALESCE(date_18, 0) + ");
            sqlStr.Append("     COALESCE(date_19, 0) + ");
            sqlStr.Append("     COALESCE(date_20, 0) + ");
            sqlStr.Append("     COALESCE(date_21, 0) + ");
            sqlStr.Append("     COALESCE(date_22, 0) + ");
            sqlStr.Append("     COALESCE(date_23, 0) + ");
            sqlStr.Append("     COALESCE(date_24, 0) + ");
            sqlStr.Append("     COALESCE(date_25, 0) + ");
            sqlStr.Append("     COALESCE(date_26, 0) + ");
            sqlStr.Append("     COALESCE(date_27, 0) + ");
            sqlStr.Append("     COALESCE(date_28, 0) + ");
            sqlStr.Append("     COALESCE(date_29, 0) + ");
            sqlStr.Append("     COALESCE(date_30, 0) + ");
            sqlStr.Append("     COALESCE(date_31, 0) ");
            sqlStr.Append("     AS summary_stamps, ");
            // Concatenating with '' turns the value into text before comparing, so null (replaced
            // by '0') or a value whose text is '0' is shown blank, and any other value is stored
            // as its text, e.g. 1 becomes '1'.
            sqlStr.Append("     CASE WHEN COALESCE(date_01, '0') || '' = '0' THEN '' ELSE '' || date_01 END AS date_01_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_02, '0') || '' = '0' THEN '' ELSE '' || date_02 END AS date_02_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_03, '0') || '' = '0' THEN '' ELSE '' || date_03 END AS date_03_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_04, '0') || '' = '0' THEN '' ELSE '' || date_04 END AS date_04_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_05, '0') || '' = '0' THEN '' ELSE '' || date_05 END AS date_05_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_06, '0') || '' = '0' THEN '' ELSE '' || date_06 END AS date_06_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_07, '0') || '' = '0' THEN '' ELSE '' || date_07 END AS date_07_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_08, '0') || '' = '0' THEN '' ELSE '' || date_08 END AS date_08_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_09, '0') || '' = '0' THEN '' ELSE '' || date_09 END AS date_09_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_10, '0') || '' = '0' THEN '' ELSE '' || date_10 END AS date_10_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_11, '0') || '' = '0' THEN '' ELSE '' || date_11 END AS date_11_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_12, '0') || '' = '0' THEN '' ELSE '' || date_12 END AS date_12_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_13, '0') || '' = '0' THEN '' ELSE '' || date_13 END AS date_13_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_14, '0') || '' = '0' THEN '' ELSE '' || date_14 END AS date_14_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_15, '0') || '' = '0' THEN '' ELSE '' || date_15 END AS date_15_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_16, '0') || '' = '0' THEN '' ELSE '' || date_16 END AS date_16_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_17, '0') || '' = '0' THEN '' ELSE '' || date_17 END AS date_17_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_18, '0') || '' = '0' THEN '' ELSE '' || date_18 END AS date_18_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_19, '0') || '' = '0' THEN '' ELSE '' || date_19 END AS date_19_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_20, '0') || '' = '0' THEN '' ELSE '' || date_20 END AS date_20_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_21, '0') || '' = '0' THEN '' ELSE '' || date_21 END AS date_21_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_22, '0') || '' = '0' THEN '' ELSE '' || date_22 END AS date_22_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_23, '0') || '' = '0' THEN '' ELSE '' || date_23 END AS date_23_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_24, '0') || '' = '0' THEN '' ELSE '' || date_24 END AS date_24_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_25, '0') || '' = '0' THEN '' ELSE '' || date_25 END AS date_25_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_26, '0') || '' = '0' THEN '' ELSE '' || date_26 END AS date_26_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_27, '0') || '' = '0' THEN '' ELSE '' || date_27 END AS date_27_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_28, '0') || '' = '0' THEN '' ELSE '' || date_28 END AS date_28_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_29, '0') || '' = '0' THEN '' ELSE '' || date_29 END AS date_29_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_30, '0') || '' = '0' THEN '' ELSE '' || date_30 END AS date_30_display, ");
            sqlStr.Append("     CASE WHEN COALESCE(date_31, '0') || '' = '0' THEN '' ELSE '' || date_31 END AS date_31_display, ");
            // This insert leaves all 31 ymd columns as empty strings.
            sqlStr.Append("     '' AS date_01_ymd, ");
            sqlStr.Append("     '' AS date_02_ymd, ");
            sqlStr.Append("     '' AS date_03_ymd, ");
            sqlStr.Append("     '' AS date_04_ymd, ");
            sqlStr.Append("     '' AS date_05_ymd, ");
            sqlStr.Append("     '' AS date_06_ymd, ");
            sqlStr.Append("     '' AS date_07_ymd, ");
            sqlStr.Append("     '' AS date_08_ymd, ");
            sqlStr.Append("     '' AS date_09_ymd, ");
            sqlStr.Append("     '' AS date_10_ymd, ");
            sqlStr.Append("     '' AS date_11_ymd, ");
            sqlStr.Append("     '' AS date_12_ymd, ");
            sqlStr.Append("     '' AS date_13_ymd, ");
            sqlStr.Append("     '' AS date_14_ymd, ");
            sqlStr.Append("     '' AS date_15_ymd, ");
            sqlStr.Append("     '' AS date_16_ymd, ");
            sqlStr.Append("     '' AS date_17_ymd, ");
            sqlStr.Append("     '' AS date_18_ymd, ");
            sqlStr.Append("     '' AS date_19_ymd, ");
            sqlStr.Append("     '' AS date_20_ymd, ");
            sqlStr.Append("     '' AS date_21_ymd, ");
            sqlStr.Append("     '' AS date_22_ymd, ");
            sqlStr.Append("     '' AS date_23_ymd, ");
            sqlStr.Append("     '' AS date_24_ymd, ");
            sqlStr.Append("     '' AS date_25_ymd, ");
            sqlStr.Append("     '' AS date_26_ymd, ");
            sqlStr.Append("     '' AS date_27_ymd, ");
            sqlStr.Append("     '' AS date_28_ymd, ");
            sqlStr.Append("     '' AS date_29_ymd, ");
            sqlStr.Append("     '' AS date_30_ymd, ");
            sqlStr.Append("     '' AS date_31_ymd, ");
            // Input types are copied from the history row unchanged, day by day.
            sqlStr.Append("     date_01_input_type, ");
            sqlStr.Append("     date_02_input_type, ");
            sqlStr.Append("     date_03_input_type, ");
            sqlStr.Append("     date_04_input_type, ");
            sqlStr.Append("     date_05_input_type, ");
            sqlStr.Append("     date_06_input_type, ");
            sqlStr.Append("     date_07_input_type, ");
            sqlStr.Append("     date_08_input_type, ");
            sqlStr.Append("     date_09_input_type, ");
            sqlStr.Append("     date_10_input_type, ");
            sqlStr.Append("     date_11_input_type, ");
            sqlStr.Append("     date_12_input_type, ");
            sqlStr.Append("     date_13_input_type, ");
            sqlStr.Append("     date_14_input_type, ");
            sqlStr.Append("     date_15_input_type, ");
            sqlStr.Append("     date_16_input_type, ");
            sqlStr.Append("     date_17_input_type, ");
            sqlStr.Append("     date_18_input_type, ");
            sqlStr.Append("     date_19_input_type, ");
            sqlStr.Append("     date_20_input_type, ");
            sqlStr.Append("     date_21_input_type, ");
            sqlStr.Append("     date_22_input_type, ");
            sqlStr.Append("     date_23_input_type, ");
            sqlStr.Append("     date_24_input_type, ");
            sqlStr.Append("     date_25_input_type, ");
            sqlStr.Append("     date_26_input_type, ");
            sqlStr.Append("     date_27_input_type, ");
            sqlStr.Append("     date_28_input_type, ");
            sqlStr.Append("     date_29_input_type, ");
            sqlStr.Append("     date_30_input_type, ");
            sqlStr.Append("     date_31_input_type, ");
            // The raw day values land in the date_NN_stamps columns of the work table by position,
            // which is where the summary insert adds them up per worker.
            sqlStr.Append("     date_01, ");
            sqlStr.Append("     date_02, ");
            sqlStr.Append("     date_03, ");
            sqlStr.Append("     date_04, ");
            sqlStr.Append("     date_05, ");
            sqlStr.Append("     date_06, ");
            sqlStr.Append("     date_07, ");
            sqlStr.Append("     date_08, ");
            sqlStr.Append("     date_09, ");
            sqlStr.Append("     date_10, ");
            sqlStr.Append("     date_11, ");
            sqlStr.Append("     date_12, ");
            sqlStr.Append("     date_13, ");
            sqlStr.Append("     date_14, ");
            sqlStr.Append("     date_15, ");
            sqlStr.Append("     date_16, ");
            sqlStr.Append("     date_17, ");
            sqlStr.Append("     date_18, ");
            sqlStr.Append("     date_19, ");
            sqlStr.Append("     date_20, ");
            sqlStr.Append("     date_21, ");
            sqlStr.Append("     date_22, ");
            sqlStr.Append("     date_23, ");
            sqlStr.Append("     date_24, ");
            sqlStr.Append("     date_25, ");
            sqlStr.Append("     date_26, ");
            sqlStr.Append("     date_27, ");
            sqlStr.Append("     date_28, ");
            sqlStr.Append("     date_29, ");
            sqlStr.Append("     date_30, ");
            sqlStr.Append("     date_31, ");
            // The full key of the history row is copied so each work row can be matched to its
            // source by the same code columns.
            sqlStr.Append("     wh.kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.branch_code, ");
            sqlStr.Append("     wh.construction_code, ");
            sqlStr.Append("     wh.first_kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.first_branch_code, ");
            sqlStr.Append("     wh.upper_kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.upper_branch_code, ");
            sqlStr.Append("     wh.own_kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.own_branch_code, ");
            sqlStr.Append("     wh.receiver_kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.receiver_branch_code, ");
            sqlStr.Append("     wh.reporter_kyosai_keiyaku_code, ");
            sqlStr.Append("     wh.reporter_branch_code, ");
            // Written to cutoff_date by position.
            sqlStr.Append("     wh.working_year_month, ");
            // 0 marks detail rows: the summary insert reads only rows with 0, the header query
            // keeps 0 and above, and the detail query keeps 0 and below.
            sqlStr.Append("     0 AS row_number_monthly, ");
            // Carries the source row's row_number into the work table.
            sqlStr.Append("     wh.row_number AS row_number_1, ");
            sqlStr.Append("     0 AS row_number_2, ");
            // 'N' here and 'T' on total rows separate the two kinds of row by row_type as well as
            // by row_number_monthly.
            sqlStr.Append("     'N' AS row_type, ");
            sqlStr.Append("     '' AS row_error_status, ");
            sqlStr.Append("     'R' AS row_edit_status, ");
            sqlStr.Append("     wh.registered_at ");
            // wh is the only source of rows; every other alias is a lookup joined to it.
            sqlStr.Append(" FROM ");
            sqlStr.Append("     tr_working_history AS wh ");
            // The construction is matched on all three of its codes; it supplies construction_name
            // and the report_type tested at the end of the WHERE clause.
            sqlStr.Append(" LEFT JOIN tm_construction AS cnst ON (wh.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code AND wh.branch_code = cnst.branch_code AND wh.construction_code = cnst.construction_code) ");
            sqlStr.Append(" LEFT JOIN tm_company AS cmpnPrm ON (wh.kyosai_keiyaku_code = cmpnPrm.kyosai_keiyaku_code AND wh.branch_code = cmpnPrm.branch_code) ");
            sqlStr.Append(" LEFT JOIN tm_company AS cmpnFst ON (wh.first_kyosai_keiyaku_code = cmpnFst.kyosai_keiyaku_code AND wh.first_branch_code = cmpnFst.branch_code) ");
            sqlStr.Append(" LEFT JOIN tm_company AS cmpnUpr ON (wh.upper_kyosai_keiyaku_code = cmpnUpr.kyosai_keiyaku_code AND wh.upper_branch_code = cmpnUpr.branch_code) ");
            sqlStr.Append(" LEFT JOIN tm_company AS cmpnOwn ON (wh.own_kyosai_keiyaku_code = cmpnOwn.kyosai_keiyaku_code AND wh.own_branch_code = cmpnOwn.branch_code) ");
            // The worker master is matched on the history row's own company code, not on its
            // kyosai_keiyaku_code.
            sqlStr.Append(" LEFT JOIN tm_worker AS wkr ON (wh.own_kyosai_keiyaku_code = wkr.kyosai_keiyaku_code AND wh.kyosai_worker_code = wkr.kyosai_worker_code) ");
            // Narrows the copy to one construction, one reporter and one month; first, upper, own
            // and receiver codes are not restricted, so rows for all of them come across in one
            // execution.
            sqlStr.Append(" WHERE wh.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("     AND wh.branch_code = @branchCode ");
            sqlStr.Append("     AND wh.construction_code = @constructionCode ");
            sqlStr.Append("     AND wh.reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("     AND wh.reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("     AND wh.reporter_branch_code = @reporterBranchCode ");
            // @workingYearMonth is compared with =, so it must match the stored working_year_month
            // text exactly.
            sqlStr.Append("     AND wh.working_year_month = @workingYearMonth ");
            // Testing a column of the left-joined table here gives a null report_type when the
            // construction is missing, so such rows are excluded and the join acts like an inner
            // join; only constructions with report_type '1' are copied.
            sqlStr.Append("     AND cnst.report_type = '1' ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// 就労時間の集計結果を取得するSelect文作成
        /// </summary>
        /// <returns></returns>
        internal static string GetSqlTotalStampsPartial(System.Collections.Generic.List<int> targetDayColumnList)
        {
            // Sums only the days named in targetDayColumnList, so part of a month can be totalled;
            // the day numbers are written into the SQL text as column names, not bound as
            // parameters.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append(" SELECT ");
            // The list must hold at least one day, each from 1 to 31: an empty list leaves nothing
            // between SELECT and AS, which the database rejects, a null list throws at Count, and
            // a number outside the range names a column outside date_01 to date_31.
            for (int i = 0; i < targetDayColumnList.Count; i++)
            {
                // {0:D2} pads the day to two digits and {1} puts '+' before every term but the
                // first, so [3, 10, 11] gives COALESCE(date_03, 0) + COALESCE(date_10, 0) +
                // COALESCE(date_11, 0); a day listed twice is counted twice.
                sqlStr.Append(string.Format(
                "            {1} COALESCE(date_{0:D2}, 0) "
                , targetDayColumnList[i]
                , (i != 0) ? "+" : ""));
            }
            // All terms share one alias, so the result has a single total_stamps column however
            // many days are listed.
            sqlStr.Append("              AS total_stamps ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("    tr_working_history ");
            sqlStr.Append(" WHERE ");
            sqlStr.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("    AND branch_code = @branchCode ");
            sqlStr.Append("    AND construction_code = @constructionCode ");
            sqlStr.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStr.Append("    AND first_branch_code = @firstBranchCode ");
            sqlStr.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlStr.Append("    AND upper_branch_code = @upperBranchCode ");
            sqlStr.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlStr.Append("    AND own_branch_code = @ownBranchCode ");
            sqlStr.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlStr.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sqlStr.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // Uses working_year_month like the other tr_working_history reads, and technician_id
            // is not in the key, so each matching history row returns its own total.
            sqlStr.Append("    AND working_year_month = @workingYearMonth ");
            sqlStr.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// 就労履歴 日別サマリ データ挿入リクエストSQL取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertWorkingHistoryDailySummary()
        {
            // Adds one total row per worker from the detail rows already in tw_working_history, so
            // it has to run after GetSqlInsertWorkingHistoryDaily; it sums across every
            // construction and month loaded into the work table, not just one.
            StringBuilder sqlStr = new StringBuilder();

            // Columns not named in this list, such as kyosai_worker_code_display,
            // kyosai_worker_code_order, the receiver and reporter codes and registered_at, are
            // left to the table's defaults on total rows.
            sqlStr.Append(" INSERT INTO ");
            sqlStr.Append("     tw_working_history ");
            sqlStr.Append(" ( ");
            sqlStr.Append("     kyosai_worker_code, ");
            sqlStr.Append("     technician_id, ");
            sqlStr.Append("     last_name, ");
            sqlStr.Append("     first_name, ");
            sqlStr.Append("     construction_name, ");
            sqlStr.Append("     prime_company_name, ");
            sqlStr.Append("     first_company_name, ");
            sqlStr.Append("     upper_company_name, ");
            sqlStr.Append("     own_company_name, ");
            sqlStr.Append("     remarks, ");
            sqlStr.Append("     summary_stamps, ");
            sqlStr.Append("     date_01_display, ");
            sqlStr.Append("     date_02_display, ");
            sqlStr.Append("     date_03_display, ");
            sqlStr.Append("     date_04_display, ");
            sqlStr.Append("     date_05_display, ");
            sqlStr.Append("     date_06_display, ");
            sqlStr.Append("     date_07_display, ");
            sqlStr.Append("     date_08_display, ");
            sqlStr.Append("     date_09_display, ");
            sqlStr.Append("     date_10_display, ");
            sqlStr.Append("     date_11_display, ");
            sqlStr.Append("     date_12_display, ");
            sqlStr.Append("     date_13_display, ");
            sqlStr.Append("     date_14_display, ");
            sqlStr.Append("     date_15_display, ");
            sqlStr.Append("     date_16_display, ");
            sqlStr.Append("     date_17_display, ");
            sqlStr.Append("     date_18_display, ");
            sqlStr.Append("     date_19_display, ");
            sqlStr.Append("     date_20_display, ");
            sqlStr.Append("     date_21_display, ");
            sqlStr.Append("     date_22_display, ");
            sqlStr.Append("     date_23_display, ");
            sqlStr.Append("     date_24_display, ");
            sqlStr.Append("     date_25_display, ");
            sqlStr.Append("     date_26_display, ");
            sqlStr.Append("     date_27_display, ");
            sqlStr.Append("     date_28_display, ");
            sqlStr.Append("     date_29_display, ");
            sqlStr.Append("     date_30_display, ");
            sqlStr.Append("     date_31_display, ");
            sqlStr.Append("     date_01_ymd, ");
            sqlStr.Append("     date_02_ymd, ");
            sqlStr.Append("     date_03_ymd, ");
            sqlStr.Append("     date_04_ymd, ");
            sqlStr.Append("     date_05_ymd, ");
            sqlStr.Append("     date_06_ymd, ");
            sqlStr.Append("     date_07_ymd, ");
            sqlStr.Append("     date_08_ymd, ");
            sqlStr.Append("     date_09_ymd, ");
            sqlStr.Append("     date_10_ymd, ");
            sqlStr.Append("     date_11_ymd, ");
            sqlStr.Append("     date_12_ymd, ");
            sqlStr.Append("     date_13_ymd, ");
            sqlStr.Append("     date_14_ymd, ");
            sqlStr.Append("     date_15_ymd, ");
            sqlStr.Append("     date_16_ymd, ");
            sqlStr.Append("     date_17_ymd, ");
            sqlStr.Append("     date_18_ymd, ");
            sqlStr.Append("     date_19_ymd, ");
            sqlStr.Append("     date_20_ymd, ");
            sqlStr.Append("     date_21_ymd, ");
            sqlStr.Append("     date_22_ymd, ");
            sqlStr.Append("     date_23_ymd, ");
            sqlStr.Append("     date_24_ymd, ");
            sqlStr.Append("     date_25_ymd, ");
            sqlStr.Append("     date_26_ymd, ");
            sqlStr.Append("     date_27_ymd, ");
            sqlStr.Append("     date_28_ymd, ");
            sqlStr.Append("     date_29_ymd, ");
            sqlStr.Append("     date_30_ymd, ");
            sqlStr.Append("     date_31_ymd, ");
            sqlStr.Append("     date_01_input_type, ");
            sqlStr.Append("     date_02_input_type, ");
            sqlStr.Append("     date_03_input_type, ");
            sqlStr.Append("     date_04_input_type, ");
            sqlStr.Append("     date_05_input_type, ");
            sqlStr.Append("     date_06_input_type, ");
            sqlStr.Append("     date_07_input_type, ");
            sqlStr.Append("     date_08_input_type, ");
            sqlStr.Append("     date_09_input_type, ");
            sqlStr.Append("     date_10_input_type, ");
            sqlStr.Append("     date_11_input_type, ");
            sqlStr.Append("     date_12_input_type, ");
            sqlStr.Append("     date_13_input_type, ");
            sqlStr.Append("     date_14_input_type, ");
            sqlStr.Append("     date_15_input_type, ");
            sqlStr.Append("     date_16_input_type, ");
            sqlStr.Append("     date_17_input_type, ");
            sqlStr.Append("     date_18_input_type, ");
            sqlStr.Append("     date_19_input_type, ");
            sqlStr.Append("     date_20_input_type, ");
            sqlStr.Append("     date_21_input_type, ");
            sqlStr.Append("     date_22_input_type, ");
            sqlStr.Append("     date_23_input_type, ");
            sqlStr.Append("     date_24_input_type, ");
            sqlStr.Append("     date_25_input_type, ");
            sqlStr.Append("     date_26_input_type, ");
            sqlStr.Append("     date_27_input_type, ");
            sqlStr.Append("     date_28_input_type, ");
            sqlStr.Append("     date_29_input_type, ");
            sqlStr.Append("     date_30_input_type, ");
            sqlStr.Append("     date_31_input_type, ");
            sqlStr.Append("     date_01_stamps, ");
            sqlStr.Append("     date_02_stamps, ");
            sqlStr.Append("     date_03_stamps, ");
            sqlStr.Append("     date_04_stamps, ");
            sqlStr.Append("     date_05_stamps, ");
            sqlStr.Append("     date_06_stamps, ");
            sqlStr.Append("     date_07_stamps, ");
            sqlStr.Append("     date_08_stamps, ");
            sqlStr.Append("     date_09_stamps, ");
            sqlStr.Append("     date_10_stamps, ");
            sqlStr.Append("     date_11_stamps, ");
            sqlStr.Append("     date_12_stamps, ");
            sqlStr.Append("     date_13_stamps, ");
            sqlStr.Append("     date_14_stamps, ");
            sqlStr.Append("     date_15_stamps, ");
            sqlStr.Append("     date_16_stamps, ");
            sqlStr.Append("     date_17_stamps, ");
            sqlStr.Append("     date_18_stamps, ");
            sqlStr.Append("     date_19_stamps, ");
            sqlStr.Append("     date_20_stamps, ");
            sqlStr.Append("     date_21_stamps, ");
            sqlStr.Append("     date_22_stamps, ");
            sqlStr.Append("     date_23_stamps, ");
            sqlStr.Append("     date_24_stamps, ");
            sqlStr.Append("     date_25_stamps, ");
            sqlStr.Append("     date_26_stamps, ");
            sqlStr.Append("     date_27_stamps, ");
            sqlStr.Append("     date_28_stamps, ");
            sqlStr.Append("     date_29_stamps, ");
            sqlStr.Append("     date_30_stamps, ");
            sqlStr.Append("     date_31_stamps, ");
            sqlStr.Append("     kyosai_keiyaku_code, ");
            sqlStr.Append("     branch_code, ");
            sqlStr.Append("     construction_code, ");
            sqlStr.Append("     first_kyosai_keiyaku_code, ");
            sqlStr.Append("     first_branch_code, ");
            sqlStr.Append("     upper_kyosai_keiyaku_code, ");
            sqlStr.Append("     upper_branch_code, ");
            sqlStr.Append("     own_kyosai_keiyaku_code, ");
            sqlStr.Append("     own_branch_code, ");
            sqlStr.Append("     cutoff_date, ");
            sqlStr.Append("     row_number_monthly, ");
            sqlStr.Append("     row_number_1, ");
            sqlStr.Append("     row_number_2, ");
            sqlStr.Append("     row_type, ");
            sqlStr.Append("     row_error_status, ");
            sqlStr.Append("     row_edit_status ");
            sqlStr.Append(" ) ");
            // As in the daily insert, values are matched to the column list by position, so both
            // lists must keep the same order.
            sqlStr.Append(" SELECT ");
            // The grouping column, and the only work-table value copied unchanged into the total
            // row.
            sqlStr.Append("     kyosai_worker_code, ");
            // Names, companies and remarks are blank on the total row, so any filterMode that
            // compares one of them drops the total row unless @filterWord is ''.
            sqlStr.Append("     '' AS technician_id, ");
            sqlStr.Append("     '' AS last_name, ");
            sqlStr.Append("     '' AS first_name, ");
            sqlStr.Append("     '' AS construction_name, ");
            sqlStr.Append("     '' AS prime_company_name, ");
            sqlStr.Append("     '' AS first_company_name, ");
            sqlStr.Append("     '' AS upper_company_name, ");
            sqlStr.Append("     '' AS own_company_name, ");
            sqlStr.Append("     '' AS remarks, ");
            // Adds the 31 per-day sums with null stamps as 0; e.g. 1 on day 1 in two constructions
            // plus 1 on day 2 gives 3.
            sqlStr.Append("     SUM(COALESCE(date_01_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_02_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_03_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_04_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_05_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_06_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_07_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_08_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_09_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_10_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_11_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_12_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_13_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_14_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_15_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_16_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_17_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_18_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_19_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_20_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_21_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_22_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_23_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_24_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_25_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_26_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_27_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_28_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_29_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_30_stamps, 0)) + ");
            sqlStr.Append("     SUM(COALESCE(date_31_stamps, 0)) ");
            sqlStr.Append("     AS summary_stamps, ");
            // A day whose summed stamps are 0 shows blank; otherwise the sum is cast to an
            // integer, which drops any fraction, so sums of 1.5 and 2 show as 1 and 2.
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_01_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_01_stamps) AS INT) END AS date_01_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_02_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_02_stamps) AS INT) END AS date_02_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_03_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_03_stamps) AS INT) END AS date_03_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_04_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_04_stamps) AS INT) END AS date_04_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_05_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_05_stamps) AS INT) END AS date_05_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_06_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_06_stamps) AS INT) END AS date_06_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_07_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_07_stamps) AS INT) END AS date_07_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_08_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_08_stamps) AS INT) END AS date_08_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_09_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_09_stamps) AS INT) END AS date_09_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_10_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_10_stamps) AS INT) END AS date_10_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_11_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_11_stamps) AS INT) END AS date_11_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_12_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_12_stamps) AS INT) END AS date_12_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_13_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_13_stamps) AS INT) END AS date_13_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_14_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_14_stamps) AS INT) END AS date_14_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_15_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_15_stamps) AS INT) END AS date_15_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_16_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_16_stamps) AS INT) END AS date_16_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_17_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_17_stamps) AS INT) END AS date_17_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_18_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_18_stamps) AS INT) END AS date_18_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_19_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_19_stamps) AS INT) END AS date_19_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_20_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_20_stamps) AS INT) END AS date_20_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_21_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_21_stamps) AS INT) END AS date_21_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_22_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_22_stamps) AS INT) END AS date_22_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_23_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_23_stamps) AS INT) END AS date_23_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_24_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_24_stamps) AS INT) END AS date_24_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_25_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_25_stamps) AS INT) END AS date_25_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_26_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_26_stamps) AS INT) END AS date_26_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_27_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_27_stamps) AS INT) END AS date_27_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_28_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_28_stamps) AS INT) END AS date_28_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_29_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_29_stamps) AS INT) END AS date_29_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_30_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_30_stamps) AS INT) END AS date_30_display, ");
            sqlStr.Append("     CASE WHEN SUM(COALESCE(date_31_stamps, 0)) = 0 THEN '' ELSE CAST(SUM(date_31_stamps) AS INT) END AS date_31_display, ");
            // Dates and input types are blank on the total row; only the display and stamps
            // columns carry per-day figures.
            sqlStr.Append("     '' AS date_01_ymd, ");
            sqlStr.Append("     '' AS date_02_ymd, ");
            sqlStr.Append("     '' AS date_03_ymd, ");
            sqlStr.Append("     '' AS date_04_ymd, ");
            sqlStr.Append("     '' AS date_05_ymd, ");
            sqlStr.Append("     '' AS date_06_ymd, ");
            sqlStr.Append("     '' AS date_07_ymd, ");
            sqlStr.Append("     '' AS date_08_ymd, ");
            sqlStr.Append("     '' AS date_09_ymd, ");
            sqlStr.Append("     '' AS date_10_ymd, ");
            sqlStr.Append("     '' AS date_11_ymd, ");
            sqlStr.Append("     '' AS date_12_ymd, ");
            sqlStr.Append("     '' AS date_13_ymd, ");
            sqlStr.Append("     '' AS date_14_ymd, ");
            sqlStr.Append("     '' AS date_15_ymd, ");
            sqlStr.Append("     '' AS date_16_ymd, ");
            sqlStr.Append("     '' AS date_17_ymd, ");
            sqlStr.Append("     '' AS date_18_ymd, ");
            sqlStr.Append("     '' AS date_19_ymd, ");
            sqlStr.Append("     '' AS date_20_ymd, ");
            sqlStr.Append("     '' AS date_21_ymd, ");
            sqlStr.Append("     '' AS date_22_ymd, ");
            sqlStr.Append("     '' AS date_23_ymd, ");
            sqlStr.Append("     '' AS date_24_ymd, ");
            sqlStr.Append("     '' AS date_25_ymd, ");
            sqlStr.Append("     '' AS date_26_ymd, ");
            sqlStr.Append("     '' AS date_27_ymd, ");
            sqlStr.Append("     '' AS date_28_ymd, ");
            sqlStr.Append("     '' AS date_29_ymd, ");
            sqlStr.Append("     '' AS date_30_ymd, ");
            sqlStr.Append("     '' AS date_31_ymd, ");
            sqlStr.Append("     '' AS date_01_input_type, ");
            sqlStr.Append("     '' AS date_02_input_type, ");
            sqlStr.Append("     '' AS date_03_input_type, ");
            sqlStr.Append("     '' AS date_04_input_type, ");
            sqlStr.Append("     '' AS date_05_input_type, ");
            sqlStr.Append("     '' AS date_06_input_type, ");
            sqlStr.Append("     '' AS date_07_input_type, ");
            sqlStr.Append("     '' AS date_08_input_type, ");
            sqlStr.Append("     '' AS date_09_input_type, ");
            sqlStr.Append("     '' AS date_10_input_type, ");
            sqlStr.Append("     '' AS date_11_input_type, ");
            sqlStr.Append("     '' AS date_12_input_type, ");
            sqlStr.Append("     '' AS date_13_input_type, ");
            sqlStr.Append("     '' AS date_14_input_type, ");
            sqlStr.Append("     '' AS date_15_input_type, ");
            sqlStr.Append("     '' AS date_16_input_type, ");
            sqlStr.Append("     '' AS date_17_input_type, ");
            sqlStr.Append("     '' AS date_18_input_type, ");
            sqlStr.Append("     '' AS date_19_input_type, ");
            sqlStr.Append("     '' AS date_20_input_type, ");
            sqlStr.Append("     '' AS date_21_input_type, ");
            sqlStr.Append("     '' AS date_22_input_type, ");
            sqlStr.Append("     '' AS date_23_input_type, ");
            sqlStr.Append("     '' AS date_24_input_type, ");
            sqlStr.Append("     '' AS date_25_input_type, ");
            sqlStr.Append("     '' AS date_26_input_type, ");
            sqlStr.Append("     '' AS date_27_input_type, ");
            sqlStr.Append("     '' AS date_28_input_type, ");
            sqlStr.Append("     '' AS date_29_input_type, ");
            sqlStr.Append("     '' AS date_30_input_type, ");
            sqlStr.Append("     '' AS date_31_input_type, ");
            // Unlike the display columns these sums have no COALESCE, so a day that is null in
            // every detail row of the worker stays null here rather than 0.
            sqlStr.Append("     SUM(date_01_stamps), ");
            sqlStr.Append("     SUM(date_02_stamps), ");
            sqlStr.Append("     SUM(date_03_stamps), ");
            sqlStr.Append("     SUM(date_04_stamps), ");
            sqlStr.Append("     SUM(date_05_stamps), ");
            sqlStr.Append("     SUM(date_06_stamps), ");
            sqlStr.Append("     SUM(date_07_stamps), ");
            sqlStr.Append("     SUM(date_08_stamps), ");
            sqlStr.Append("     SUM(date_09_stamps), ");
            sqlStr.Append("     SUM(date_10_stamps), ");
            sqlStr.Append("     SUM(date_11_stamps), ");
            sqlStr.Append("     SUM(date_12_stamps), ");
            sqlStr.Append("     SUM(date_13_stamps), ");
            sqlStr.Append("     SUM(date_14_stamps), ");
            sqlStr.Append("     SUM(date_15_stamps), ");
            sqlStr.Append("     SUM(date_16_stamps), ");
            sqlStr.Append("     SUM(date_17_stamps), ");
            sqlStr.Append("     SUM(date_18_stamps), ");
            sqlStr.Append("     SUM(date_19_stamps), ");
            sqlStr.Append("     SUM(date_20_stamps), ");
            sqlStr.Append("     SUM(date_21_stamps), ");
            sqlStr.Append("     SUM(date_22_stamps), ");
            sqlStr.Append("     SUM(date_23_stamps), ");
            sqlStr.Append("     SUM(date_24_stamps), ");
            sqlStr.Append("     SUM(date_25_stamps), ");
            sqlStr.Append("     SUM(date_26_stamps), ");
            sqlStr.Append("     SUM(date_27_stamps), ");
            sqlStr.Append("     SUM(date_28_stamps), ");
            sqlStr.Append("     SUM(date_29_stamps), ");
            sqlStr.Append("     SUM(date_30_stamps), ");
            sqlStr.Append("     SUM(date_31_stamps), ");
            // Company codes are a single space, so in companyMode 1 of the detail query the total
            // row passes only if the bound own codes are single spaces too.
            sqlStr.Append("     ' ' AS kyosai_keiyaku_code, ");
            sqlStr.Append("     ' ' AS branch_code, ");
            // The marker text labels the total row; the detail query compares construction_code
            // with this exact literal to keep it from being replaced, so the two literals must
            // stay identical.
            sqlStr.Append("     '【日別合計】' AS construction_code, ");
            sqlStr.Append("     ' ' AS first_kyosai_keiyaku_code, ");
            sqlStr.Append("     ' ' AS first_branch_code, ");
            sqlStr.Append("     ' ' AS upper_kyosai_keiyaku_code, ");
            sqlStr.Append("     ' ' AS upper_branch_code, ");
            sqlStr.Append("     ' ' AS own_kyosai_keiyaku_code, ");
            sqlStr.Append("     ' ' AS own_branch_code, ");
            // Total rows hold the worker code in cutoff_date, where detail rows hold the working
            // year month.
            sqlStr.Append("     kyosai_worker_code AS cutoff_date, ");
            // -1 makes the header query skip this row and the detail query include it, and keeps
            // it out of this statement's own WHERE, so totals are never summed into totals, though
            // every execution inserts a further total row per worker.
            sqlStr.Append("     -1 AS row_number_monthly, ");
            sqlStr.Append("     0 AS row_number_1, ");
            sqlStr.Append("     0 AS row_number_2, ");
            sqlStr.Append("     'T' AS row_type, ");
            sqlStr.Append("     '' AS row_error_status, ");
            sqlStr.Append("     '' AS row_edit_status ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("     tw_working_history AS wh ");
            // Only detail rows are summed, and the work table is not narrowed by construction,
            // month or company, so the total covers everything currently loaded for the worker.
            sqlStr.Append(" WHERE wh.row_number_monthly = 0 ");
            // One total row per distinct kyosai_worker_code among the detail rows; a worker with
            // no detail rows gets none.
            sqlStr.Append(" GROUP BY ");
            sqlStr.Append("     kyosai_worker_code ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// 指定した条件でフィルタされた就労履歴データのHeaderを返却する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlFilteredWorkingHistoryHeader(int companyMode, int filterMode, string filterWord)
        {
            // Returns one summary line per worker group for the list part of the screen; the WHERE
            // clause grows according to companyMode and filterMode, and the filter value is read
            // from the @filterWord parameter that the caller binds.
            StringBuilder sqlStr = new StringBuilder();

            // SQL組み立て
            // filterModeごとに画面上のどの列の絞り込みかが異なってくるので間違えないよう注意して組み立てる
            sqlStr.Append(" SELECT ");
            // Selected columns missing from GROUP BY, such as technician_id, registered_at and
            // kyosai_worker_code_display, are taken by SQLite from one row of each group.
            sqlStr.Append("     tw.kyosai_worker_code, ");
            sqlStr.Append("     tw.technician_id, ");
            // The worker master name is used when present, else the one from tw3a; the same CASE
            // expressions are repeated in GROUP BY so the grouping follows the shown name.
            sqlStr.Append("     CASE WHEN tmw.last_name is null THEN tw3a.last_name ELSE tmw.last_name end as last_name, ");
            sqlStr.Append("     CASE WHEN tmw.first_name is null THEN tw3a.first_name ELSE tmw.first_name end as first_name, ");
            sqlStr.Append("     tw.own_company_name, ");
            sqlStr.Append("     tw.remarks, ");
            // Only row_number_monthly 0 rows add to the total; rows with a larger value still pass
            // the WHERE test and form groups but contribute 0.
            sqlStr.Append("     SUM(CASE WHEN row_number_monthly = 0 THEN tw.summary_stamps ELSE 0 END) AS summary_stamps, ");
            sqlStr.Append("     tmw.registered_at, ");
            // Company fields come from tm_company matched on the own codes and are null when no
            // company row matches.
            sqlStr.Append("     cmpnOwn.kyosai_keiyaku_code, ");
            sqlStr.Append("     cmpnOwn.kyosai_keiyaku_name, ");
            sqlStr.Append("     cmpnOwn.branch_code, ");
            sqlStr.Append("     cmpnOwn.company_name_alias, ");
            sqlStr.Append("     cmpnOwn.corporate_number, ");
            sqlStr.Append("     cmpnOwn.branch_business_code, ");
            // Workers found in tm_worker sort by its rowid and the rest by text starting with '9'
            // plus the own code; SQLite orders every integer before every text value, so all
            // registered workers precede all unregistered ones, which cluster by own code.
            sqlStr.Append("     CASE ");
            sqlStr.Append("       WHEN tmw.kyosai_worker_code IS NOT NULL ");
            sqlStr.Append("         THEN tmw.rowid ");
            sqlStr.Append("     ELSE '9' || tw.own_kyosai_keiyaku_code ");
            sqlStr.Append("     END AS display_order ");
            sqlStr.Append("     , tw.kyosai_worker_code_display ");
            sqlStr.Append("     , tw.kyosai_worker_code_order ");
            sqlStr.Append(" FROM ");
            // tw is the work table filled by the two inserts; tw2a and tw3a read the same table to
            // find a fallback name.
            sqlStr.Append("     tw_working_history AS tw ");
            // 自社情報を結合（対自社：その会社で最後に作業した現場を取得する）
            sqlStr.Append("   LEFT JOIN ( ");
            sqlStr.Append("     SELECT ");
            sqlStr.Append("       own_kyosai_keiyaku_code ");
            sqlStr.Append("       , kyosai_worker_code ");
            // MAX compares construction_code values as stored, picking the highest code for each
            // own company and worker pair.
            sqlStr.Append("       , MAX(construction_code) AS const_code ");
            sqlStr.Append("     FROM ");
            sqlStr.Append("       tw_working_history AS tw2 ");
            sqlStr.Append("     GROUP BY ");
            sqlStr.Append("       own_kyosai_keiyaku_code, kyosai_worker_code ");
            sqlStr.Append("     ) AS tw2a ON tw.kyosai_worker_code = tw2a.kyosai_worker_code AND tw.own_kyosai_keiyaku_code = tw2a.own_kyosai_keiyaku_code ");
            // Joined on that highest code, so at most one name per own company and worker comes
            // through: the one recorded under that construction.
            sqlStr.Append("   LEFT JOIN ( ");
            sqlStr.Append("     SELECT ");
            sqlStr.Append("       construction_code ");
            sqlStr.Append("       , own_kyosai_keiyaku_code ");
            sqlStr.Append("       , kyosai_worker_code ");
            sqlStr.Append("       , last_name ");
            sqlStr.Append("       , first_name ");
            sqlStr.Append("     FROM ");
            sqlStr.Append("       tw_working_history AS tw3 ");
            sqlStr.Append("     GROUP BY ");
            // last_name and first_name are not grouped, so if rows under that construction hold
            // different names SQLite returns those of one of them.
            sqlStr.Append("       construction_code, own_kyosai_keiyaku_code, kyosai_worker_code ");
            sqlStr.Append("     ) AS tw3a ON tw2a.kyosai_worker_code = tw3a.kyosai_worker_code AND tw2a.own_kyosai_keiyaku_code = tw3a.own_kyosai_keiyaku_code ");
            sqlStr.Append("        AND tw2a.const_code = tw3a.construction_code ");
            // Uses the same own company code and worker code pairing as the daily insert's remarks
            // lookup.
            sqlStr.Append("   LEFT JOIN tm_worker AS tmw ");
            sqlStr.Append("     ON tw.own_kyosai_keiyaku_code = tmw.kyosai_keiyaku_code ");
            sqlStr.Append("        AND tw.kyosai_worker_code = tmw.kyosai_worker_code ");
            // 自社情報を結合
            sqlStr.Append(" LEFT JOIN tm_company AS cmpnOwn ON (tw.own_kyosai_keiyaku_code = cmpnOwn.kyosai_keiyaku_code AND tw.own_branch_code = cmpnOwn.branch_code) ");
            sqlStr.Append(" WHERE ");
            // Keeps detail rows and drops the -1 total rows written by the summary insert.
            sqlStr.Append("     0 <= row_number_monthly ");
            // 表示モード
            // 1=対自社、2=対自社以外、それ以外の場合は他条件なし
            switch (companyMode)
            {
                // Both own codes must equal the bound values.
                case 1:
                    // 対自社
                    sqlStr.Append("     AND tw.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
                    sqlStr.Append("     AND tw.own_branch_code = @ownBranchCode ");
                    break;
                case 2:
                    // 対自社以外
                    sqlStr.Append("     AND ( tw.own_kyosai_keiyaku_code != @ownKyosaiKeiyakuCode ");
                    sqlStr.Append("     OR tw.own_branch_code != @ownBranchCode ) ");
                    break;
                default:
                    // 表示モードが不正な場合は何もしない
                    break;
            }
            // フィルター条件式
            switch (filterMode)
            {
                // Compares the copied tw.last_name, not the displayed name that may come from
                // tm_worker; every filter here uses =, so only a whole-value match is kept.
                case 2:
                    // 姓
                    sqlStr.Append("     AND tw.last_name = @filterWord ");
                    break;
                case 3:
                    // 名
                    sqlStr.Append("     AND tw.first_name = @filterWord ");
                    break;
                // Modes 4, 9 and 10 add no condition and return the same rows as an unknown mode.
                case 4:
                    // 経験日数
                    break;
                case 5:
                    // 自社
                    sqlStr.Append("     AND tw.own_company_name = @filterWord ");
                    break;
                case 6:
                    // 一次会社
                    sqlStr.Append("     AND tw.first_company_name = @filterWord ");
                    break;
                case 7:
                    // 上位会社
                    sqlStr.Append("     AND tw.upper_company_name = @filterWord ");
                    break;
                case 8:
                    // 備考
                    sqlStr.Append("     AND tw.remarks = @filterWord ");
                    break;
                case 9:
                    break;
                case 10:
                    // 未使用
                    break;
                // The daily insert writes row_error_status as '', so rows left as loaded match
                // only a @filterWord of ''.
                case 11:
                    // エラー文字
                    sqlStr.Append("     AND tw.row_error_status = @filterWord ");
                    break;
                default:
                    // 未定義
                    break;
            }
            // Groups by worker plus shown name, own company name, remarks, company fields and sort
            // keys, so a worker with rows under two own companies or two remarks values yields two
            // header lines.
            sqlStr.Append(" GROUP BY ");
            sqlStr.Append("     tw.kyosai_worker_code, ");
            sqlStr.Append("     CASE WHEN tmw.last_name is null THEN tw3a.last_name ELSE tmw.last_name end, ");
            sqlStr.Append("     CASE WHEN tmw.first_name is null THEN tw3a.first_name ELSE tmw.first_name end, ");
            sqlStr.Append("     tw.own_company_name, ");
            sqlStr.Append("     tw.remarks, ");
            sqlStr.Append("     cmpnOwn.kyosai_keiyaku_code, ");
            sqlStr.Append("     cmpnOwn.kyosai_keiyaku_name, ");
            sqlStr.Append("     cmpnOwn.branch_code, ");
            sqlStr.Append("     cmpnOwn.company_name_alias, ");
            sqlStr.Append("     cmpnOwn.corporate_number, ");
            sqlStr.Append("     cmpnOwn.branch_business_code, ");
            // display_order is the alias from the SELECT list, which SQLite accepts in GROUP BY.
            sqlStr.Append("     display_order, ");
            sqlStr.Append("     tw.kyosai_worker_code_order ");
            // OrderBY
            sqlStr.Append(" ORDER BY ");
            // Registered workers come first in tm_worker rowid order, then the rest;
            // kyosai_worker_code_order breaks ties, putting codes of other lengths before
            // ten-character ones.
            sqlStr.Append("     display_order, tw.kyosai_worker_code_order ");


            return sqlStr.ToString();
        }

        /// <summary>
        /// 指定した条件でフィルタされた就労履歴データを日別で返却する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlFilteredWorkingHistoryDetailDaily(int companyMode, int filterMode, string filterWord)
        {
            // Returns every work-table row for one worker, detail rows and the worker's total rows
            // alike, under the same companyMode and filterMode conditions as the header query.
            StringBuilder sqlStr = new StringBuilder();

            // SQL組み立て
            // filterModeごとに画面上のどの列の絞り込みかが異なってくるので間違えないよう注意して組み立てる
            sqlStr.Append(" SELECT ");
            // The raw construction_code is returned alongside construction_code_display, so the
            // stored key stays available even when another code is shown.
            sqlStr.Append("     tw.construction_code, ");
            sqlStr.Append("     tw.construction_name, ");
            sqlStr.Append("     tw.kyosai_worker_code, ");
            sqlStr.Append("     tw.technician_id, ");
            sqlStr.Append("     tw.last_name, ");
            sqlStr.Append("     tw.first_name, ");
            sqlStr.Append("     tw.own_company_name, ");
            sqlStr.Append("     tw.first_company_name, ");
            sqlStr.Append("     tw.upper_company_name, ");
            sqlStr.Append("     tw.prime_company_name, ");
            sqlStr.Append("     tw.remarks, ");
            // message is an empty string on every row of this result.
            sqlStr.Append("     '' AS message, ");
            sqlStr.Append("     tw.registered_at, ");
            sqlStr.Append("     tw.summary_stamps, ");
            // Day columns come back as stored: display text for detail rows and cast sums for
            // total rows.
            sqlStr.Append("     date_01_display, ");
            sqlStr.Append("     date_02_display, ");
            sqlStr.Append("     date_03_display, ");
            sqlStr.Append("     date_04_display, ");
            sqlStr.Append("     date_05_display, ");
            sqlStr.Append("     date_06_display, ");
            sqlStr.Append("     date_07_display, ");
            sqlStr.Append("     date_08_display, ");
            sqlStr.Append("     date_09_display, ");
            sqlStr.Append("     date_10_display, ");
            sqlStr.Append("     date_11_display, ");
            sqlStr.Append("     date_12_display, ");
            sqlStr.Append("     date_13_display, ");
            sqlStr.Append("     date_14_display, ");
            sqlStr.Append("     date_15_display, ");
            sqlStr.Append("     date_16_display, ");
            sqlStr.Append("     date_17_display, ");
            sqlStr.Append("     date_18_display, ");
            sqlStr.Append("     date_19_display, ");
            sqlStr.Append("     date_20_display, ");
            sqlStr.Append("     date_21_display, ");
            sqlStr.Append("     date_22_display, ");
            sqlStr.Append("     date_23_display, ");
            sqlStr.Append("     date_24_display, ");
            sqlStr.Append("     date_25_display, ");
            sqlStr.Append("     date_26_display, ");
            sqlStr.Append("     date_27_display, ");
            sqlStr.Append("     date_28_display, ");
            sqlStr.Append("     date_29_display, ");
            sqlStr.Append("     date_30_display, ");
            sqlStr.Append("     date_31_display, ");
            sqlStr.Append("     date_01_ymd, ");
            sqlStr.Append("     date_02_ymd, ");
            sqlStr.Append("     date_03_ymd, ");
            sqlStr.Append("     date_04_ymd, ");
            sqlStr.Append("     date_05_ymd, ");
            sqlStr.Append("     date_06_ymd, ");
            sqlStr.Append("     date_07_ymd, ");
            sqlStr.Append("     date_08_ymd, ");
            sqlStr.Append("     date_09_ymd, ");
            sqlStr.Append("     date_10_ymd, ");
            sqlStr.Append("     date_11_ymd, ");
            sqlStr.Append("     date_12_ymd, ");
            sqlStr.Append("     date_13_ymd, ");
            sqlStr.Append("     date_14_ymd, ");
            sqlStr.Append("     date_15_ymd, ");
            sqlStr.Append("     date_16_ymd, ");
            sqlStr.Append("     date_17_ymd, ");
            sqlStr.Append("     date_18_ymd, ");
            sqlStr.Append("     date_19_ymd, ");
            sqlStr.Append("     date_20_ymd, ");
            sqlStr.Append("     date_21_ymd, ");
            sqlStr.Append("     date_22_ymd, ");
            sqlStr.Append("     date_23_ymd, ");
            sqlStr.Append("     date_24_ymd, ");
            sqlStr.Append("     date_25_ymd, ");
            sqlStr.Append("     date_26_ymd, ");
            sqlStr.Append("     date_27_ymd, ");
            sqlStr.Append("     date_28_ymd, ");
            sqlStr.Append("     date_29_ymd, ");
            sqlStr.Append("     date_30_ymd, ");
            sqlStr.Append("     date_31_ymd, ");
            sqlStr.Append("     date_01_input_type, ");
            sqlStr.Append("     date_02_input_type, ");
            sqlStr.Append("     date_03_input_type, ");
            sqlStr.Append("     date_04_input_type, ");
            sqlStr.Append("     date_05_input_type, ");
            sqlStr.Append("     date_06_input_type, ");
            sqlStr.Append("     date_07_input_type, ");
            sqlStr.Append("     date_08_input_type, ");
            sqlStr.Append("     date_09_input_type, ");
            sqlStr.Append("     date_10_input_type, ");
            sqlStr.Append("     date_11_input_type, ");
            sqlStr.Append("     date_12_input_type, ");
            sqlStr.Append("     date_13_input_type, ");
            sqlStr.Append("     date_14_input_type, ");
            sqlStr.Append("     date_15_input_type, ");
            sqlStr.Append("     date_16_input_type, ");
            sqlStr.Append("     date_17_input_type, ");
            sqlStr.Append("     date_18_input_type, ");
            sqlStr.Append("     date_19_input_type, ");
            sqlStr.Append("     date_20_input_type, ");
            sqlStr.Append("     date_21_input_type, ");
            sqlStr.Append("     date_22_input_type, ");
            sqlStr.Append("     date_23_input_type, ");
            sqlStr.Append("     date_24_input_type, ");
            sqlStr.Append("     date_25_input_type, ");
            sqlStr.Append("     date_26_input_type, ");
            sqlStr.Append("     date_27_input_type, ");
            sqlStr.Append("     date_28_input_type, ");
            sqlStr.Append("     date_29_input_type, ");
            sqlStr.Append("     date_30_input_type, ");
            sqlStr.Append("     date_31_input_type, ");
            sqlStr.Append("     date_01_stamps, ");
            sqlStr.Append("     date_02_stamps, ");
            sqlStr.Append("     date_03_stamps, ");
            sqlStr.Append("     date_04_stamps, ");
            sqlStr.Append("     date_05_stamps, ");
            sqlStr.Append("     date_06_stamps, ");
            sqlStr.Append("     date_07_stamps, ");
            sqlStr.Append("     date_08_stamps, ");
            sqlStr.Append("     date_09_stamps, ");
            sqlStr.Append("     date_10_stamps, ");
            sqlStr.Append("     date_11_stamps, ");
            sqlStr.Append("     date_12_stamps, ");
            sqlStr.Append("     date_13_stamps, ");
            sqlStr.Append("     date_14_stamps, ");
            sqlStr.Append("     date_15_stamps, ");
            sqlStr.Append("     date_16_stamps, ");
            sqlStr.Append("     date_17_stamps, ");
            sqlStr.Append("     date_18_stamps, ");
            sqlStr.Append("     date_19_stamps, ");
            sqlStr.Append("     date_20_stamps, ");
            sqlStr.Append("     date_21_stamps, ");
            sqlStr.Append("     date_22_stamps, ");
            sqlStr.Append("     date_23_stamps, ");
            sqlStr.Append("     date_24_stamps, ");
            sqlStr.Append("     date_25_stamps, ");
            sqlStr.Append("     date_26_stamps, ");
            sqlStr.Append("     date_27_stamps, ");
            sqlStr.Append("     date_28_stamps, ");
            sqlStr.Append("     date_29_stamps, ");
            sqlStr.Append("     date_30_stamps, ");
            sqlStr.Append("     date_31_stamps, ");
            // Receiver and reporter codes come back too; on total rows they hold whatever the
            // table defaults are, since the summary insert does not set them.
            sqlStr.Append("     tw.kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.branch_code, ");
            sqlStr.Append("     tw.first_kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.first_branch_code, ");
            sqlStr.Append("     tw.upper_kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.upper_branch_code, ");
            sqlStr.Append("     tw.own_kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.own_branch_code, ");
            sqlStr.Append("     tw.cutoff_date, ");
            // Lets the caller tell rows apart: 0 for detail rows, -1 for total rows.
            sqlStr.Append("     tw.row_number_monthly, ");
            sqlStr.Append("     tw.row_number_1, ");
            sqlStr.Append("     tw.row_number_2, ");
            sqlStr.Append("     tw.row_type, ");
            sqlStr.Append("     tw.row_error_status, ");
            sqlStr.Append("     tw.row_edit_status, ");
            sqlStr.Append("     tw.receiver_kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.receiver_branch_code, ");
            sqlStr.Append("     tw.reporter_kyosai_keiyaku_code, ");
            sqlStr.Append("     tw.reporter_branch_code ,");
            // The total row keeps its marker; any other row shows the construction's
            // application_construction_code when it is set and non-empty, else its own
            // construction_code.
            sqlStr.Append("     CASE  ");
            sqlStr.Append("     WHEN tw.construction_code = '【日別合計】' THEN tw.construction_code");
            sqlStr.Append("     ELSE ");
            sqlStr.Append("        CASE ");
            // IFNULL with the '' comparison treats a null and an empty code alike, including when
            // the LEFT JOIN found no construction.
            sqlStr.Append("        WHEN IFNULL(construction.application_construction_code, '') = '' THEN tw.construction_code ");
            sqlStr.Append("        ELSE construction.application_construction_code ");
            sqlStr.Append("        END ");
            sqlStr.Append("     END ");
            sqlStr.Append("     AS construction_code_display ");

            sqlStr.Append(" FROM ");
            sqlStr.Append("     tw_working_history AS tw ");
            // LEFT JOIN keeps rows with no matching construction; the total row, with single-space
            // codes and the marker, matches only if tm_construction holds such codes.
            sqlStr.Append("   LEFT JOIN tm_construction AS construction ");
            sqlStr.Append("     ON tw.kyosai_keiyaku_code = construction.kyosai_keiyaku_code ");
            sqlStr.Append("     AND tw.branch_code = construction.branch_code ");
            sqlStr.Append("     AND tw.construction_code = construction.construction_code ");
            sqlStr.Append(" WHERE ");
            // Restricts the result to the one worker bound through @kyosaiWorkerCode.
            sqlStr.Append("     tw.kyosai_worker_code = @kyosaiWorkerCode ");
            // 0 and below keeps detail rows and total rows, the opposite boundary from the header
            // query.
            sqlStr.Append("     AND tw.row_number_monthly <= 0 ");
            // 表示モード
            // 1=対自社、2=対自社以外、それ以外の場合は他条件なし
            switch (companyMode)
            {
                // Total rows carry single-space own codes, so they pass here only if the bound
                // codes are single spaces.
                case 1:
                    // 対自社
                    sqlStr.Append("     AND tw.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
                    sqlStr.Append("     AND tw.own_branch_code = @ownBranchCode ");
                    break;
                case 2:
                    // 対自社以外
                    sqlStr.Append("     AND ( tw.own_kyosai_keiyaku_code != @ownKyosaiKeiyakuCode ");
                    sqlStr.Append("     OR tw.own_branch_code != @ownBranchCode ) ");
                    // The total row sums every company's rows, so it is left out here as in mode 1.
                    sqlStr.Append("     AND tw.row_number_monthly = 0 ");
                    break;
                default:
                    // 表示モードが不正な場合は何もしない
                    break;
            }
            // フィルター条件式
            switch (filterMode)
            {
                // Total rows have blank names, companies and remarks, so modes 2, 3 and 5 to 8
                // drop them unless @filterWord is ''.
                case 2:
                    // 姓
                    sqlStr.Append("     AND tw.last_name = @filterWord ");
                    break;
                case 3:
                    // 名
                    sqlStr.Append("     AND tw.first_name = @filterWord ");
                    break;
                case 4:
                    // 経験日数
                    break;
                case 5:
                    // 自社
                    sqlStr.Append("     AND tw.own_company_name = @filterWord ");
                    break;
                case 6:
                    // 一次会社
                    sqlStr.Append("     AND tw.first_company_name = @filterWord ");
                    break;
                case 7:
                    // 上位会社
                    sqlStr.Append("     AND tw.upper_company_name = @filterWord ");
                    break;
                case 8:
                    // 備考
                    sqlStr.Append("     AND tw.remarks = @filterWord ");
                    break;
                case 9:
                    break;
                case 10:
                    // 未使用
                    break;
                // Total rows have an empty row_error_status, so they are kept only when
                // @filterWord is ''.
                case 11:
                    // エラー文字
                    sqlStr.Append("     AND tw.row_error_status = @filterWord ");
                    break;
                default:
                    // 未定義
                    break;
            }

            sqlStr.Append(" ORDER BY ");
            // Ascending by the construction's registered_at; SQLite puts nulls first, so total
            // rows and rows whose construction is missing lead, and rows sharing a value have no
            // fixed order.
            sqlStr.Append("     construction.registered_at ");
            
            return sqlStr.ToString();
        }

        /// <summary>
        /// 就労履歴データを一行分取得するSQLを返却する（就労者CDも条件に加かある）
        /// </summary>
        /// <returns></returns>
        public static string GetSqlWorkingHistoryOneWithWorkerCode()
        {
            // Fetches the 31 raw day values of tr_working_history rows identified by the full key,
            // month, worker code and technician_id.
            StringBuilder sqlStr = new StringBuilder();

            // SQL組み立て
            sqlStr.Append(" SELECT ");
            sqlStr.Append("     date_01, ");
            sqlStr.Append("     date_02, ");
            sqlStr.Append("     date_03, ");
            sqlStr.Append("     date_04, ");
            sqlStr.Append("     date_05, ");
            sqlStr.Append("     date_06, ");
            sqlStr.Append("     date_07, ");
            sqlStr.Append("     date_08, ");
            sqlStr.Append("     date_09, ");
            sqlStr.Append("     date_10, ");
            sqlStr.Append("     date_11, ");
            sqlStr.Append("     date_12, ");
            sqlStr.Append("     date_13, ");
            sqlStr.Append("     date_14, ");
            sqlStr.Append("     date_15, ");
            sqlStr.Append("     date_16, ");
            sqlStr.Append("     date_17, ");
            sqlStr.Append("     date_18, ");
            sqlStr.Append("     date_19, ");
            sqlStr.Append("     date_20, ");
            sqlStr.Append("     date_21, ");
            sqlStr.Append("     date_22, ");
            sqlStr.Append("     date_23, ");
            sqlStr.Append("     date_24, ");
            sqlStr.Append("     date_25, ");
            sqlStr.Append("     date_26, ");
            sqlStr.Append("     date_27, ");
            sqlStr.Append("     date_28, ");
            sqlStr.Append("     date_29, ");
            sqlStr.Append("     date_30, ");
            sqlStr.Append("     date_31 ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("     tr_working_history ");
            sqlStr.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("     AND branch_code = @branchCode ");
            sqlStr.Append("     AND construction_code = @constructionCode ");
            sqlStr.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStr.Append("     AND first_branch_code = @firstBranchCode ");
            sqlStr.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlStr.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlStr.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlStr.Append("     AND own_branch_code = @ownBranchCode ");
            sqlStr.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlStr.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlStr.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("     AND working_year_month = @workingYearMonth ");
            sqlStr.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            // Null and empty technician_id count as equal on both sides, so a stored null matches
            // a bound '' and a bound null matches a stored ''; any other value needs an exact
            // match.
            sqlStr.Append("     AND COALESCE(technician_id, '') = COALESCE(@technicianId, '') ");

            return sqlStr.ToString();
        }

        /// <summary>
        /// 就労月報経験日数調整データを更新するSQLを返却する（就労者CDも条件に加かある）
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode()
        {
            // Writes total_stamps and adjustment_days with the same key that
            // GetSqlSelectAdjustmentDays reads; when no row matches, nothing changes and no row is
            // created.
            StringBuilder sqlStr = new StringBuilder();

            // SQL組み立て
            sqlStr.Append(" UPDATE tr_working_history_monthly ");
            sqlStr.Append(" SET ");
            // Both figures come from bound parameters; the statement computes neither.
            sqlStr.Append("   total_stamps = @totalStamps ");
            sqlStr.Append("   , adjustment_days = @adjustmentDays ");
            // The database sets updated_at from its local clock as fourteen digits, year, month,
            // day, hour, minute and second, rather than taking it from a parameter.
            sqlStr.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlStr.Append("   , updated_user = @updatedUser ");
            sqlStr.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("     AND branch_code = @branchCode ");
            sqlStr.Append("     AND construction_code = @constructionCode ");
            sqlStr.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlStr.Append("     AND first_branch_code = @firstBranchCode ");
            sqlStr.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlStr.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlStr.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlStr.Append("     AND own_branch_code = @ownBranchCode ");
            sqlStr.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlStr.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlStr.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlStr.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlStr.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlStr.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlStr.ToString();
        }
        /// <summary>
        /// 工事ツリー情報を取得するSQL文をStringで返却します
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectConstructionTree()
        {
            // Returns the tree rows of one construction, each with the first, upper and own code
            // pairs that the other statements use in their keys; every matching row is returned,
            // so there may be more than one.
            StringBuilder sqlStr = new StringBuilder();

            sqlStr.Append(" SELECT ");
            sqlStr.Append("    kyosai_keiyaku_code ");
            sqlStr.Append("    , branch_code ");
            sqlStr.Append("    , construction_code ");
            sqlStr.Append("    , first_kyosai_keiyaku_code ");
            sqlStr.Append("    , first_branch_code ");
            sqlStr.Append("    , upper_kyosai_keiyaku_code ");
            sqlStr.Append("    , upper_branch_code ");
            sqlStr.Append("    , own_kyosai_keiyaku_code ");
            sqlStr.Append("    , own_branch_code ");
            sqlStr.Append(" FROM ");
            sqlStr.Append("    tr_construction_tree ");
            sqlStr.Append(" WHERE ");
            sqlStr.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlStr.Append("    AND branch_code = @branchCode ");
            sqlStr.Append("    AND construction_code = @constructionCode ");

            return sqlStr.ToString();
        }

    }
}
