/*
 * Builds the SQL text used to clear, fill and read back two work tables,
 * tw_working_history_report_header and tw_working_history_report_statement. Every method is
 * static, takes no arguments and returns a fresh string, so no state is shared between calls. The
 * delete statements empty both tables, the insert statements add one row per execution through
 * named parameters, and the remaining queries read those rows back. They join the rows to
 * tm_company and tm_construction to fetch display names, to list error and warning rows, or to
 * count rows with no master record. The queries only see what the inserts have written into the
 * work tables.
 */
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    internal class DenshiResultReportFormSql
    {
        /// <summary>
        /// 就労状況報告書(ヘッダ情報)の削除
        /// </summary>
        public static string GetSQLDeleteWorkingHistoryReportHeader()
        {
            // Each fragment ends with a space, so joined fragments keep their tokens apart. For
            // example, "DELETE " followed by "    FROM " gives "DELETE     FROM ".
            StringBuilder sb = new StringBuilder();

            // With no WHERE clause, this removes every header row, not just the rows for one file.
            sb.Append("DELETE ");
            sb.Append("    FROM ");
            sb.Append("        tw_working_history_report_header ");
            
            return sb.ToString();
        }

        /// <summary>
        /// 就労状況報告書(内訳情報)の削除
        /// </summary>
        public static string GetSQLDeleteWorkingHistoryReportStatement()
        {
            StringBuilder sb = new StringBuilder();

            // Like the header delete, this has no WHERE clause and empties the whole statement
            // table.
            sb.Append("DELETE ");
            sb.Append("    FROM ");
            sb.Append("        tw_working_history_report_statement ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労状況報告書(ヘッダ情報)の登録
        /// </summary>
        public static string GetSQLInsertWorkingHistoryReportHeader()
        {
            // Each column in the list is paired by position with the parameter in the same place
            // in VALUES, so the two lists must stay the same length and order. The caller must
            // bind all 25 parameters, from @FileId to @Message, before executing.
            StringBuilder sb = new StringBuilder();

            sb.Append("INSERT ");
            sb.Append("    INTO tw_working_history_report_header( ");
            sb.Append("        file_id ");
            sb.Append("        , class_seq ");
            sb.Append("        , record_type ");
            sb.Append("        , kyosai_keiyaku_code ");
            sb.Append("        , branch_business_code ");
            sb.Append("        , construction_code ");
            sb.Append("        , site_id ");
            sb.Append("        , report_date ");
            sb.Append("        , reference_starting_date ");
            sb.Append("        , reference_completion_date ");
            sb.Append("        , create_date ");
            sb.Append("        , file_version ");
            sb.Append("        , extended_item_1 ");
            sb.Append("        , extended_item_2 ");
            sb.Append("        , extended_item_3 ");
            sb.Append("        , extended_item_4 ");
            sb.Append("        , extended_item_5 ");
            sb.Append("        , extended_item_6 ");
            sb.Append("        , extended_item_7 ");
            sb.Append("        , extended_item_8 ");
            sb.Append("        , extended_item_9 ");
            sb.Append("        , extended_item_10 ");
            // class_code, message_id and message are stored with the row. The output queries below
            // keep only rows whose class_code is 'E' or 'W'.
            sb.Append("        , class_code ");
            sb.Append("        , message_id ");
            sb.Append("        , message ");
            sb.Append("    ) ");
            sb.Append("    VALUES ( ");
            sb.Append("        @FileId ");
            sb.Append("        , @ClassSeq ");
            sb.Append("        , @RecordType ");
            sb.Append("        , @KyosaiKeiyakuCode ");
            sb.Append("        , @BranchBusinessCode ");
            sb.Append("        , @ConstructionCode ");
            sb.Append("        , @SiteId ");
            sb.Append("        , @ReportDate ");
            sb.Append("        , @ReferenceStartingDate ");
            sb.Append("        , @ReferenceCompletionDate ");
            sb.Append("        , @CreateDate ");
            sb.Append("        , @FileVersion ");
            sb.Append("        , @ExtendedItem_1 ");
            sb.Append("        , @ExtendedItem_2 ");
            sb.Append("        , @ExtendedItem_3 ");
            sb.Append("        , @ExtendedItem_4 ");
            sb.Append("        , @ExtendedItem_5 ");
            sb.Append("        , @ExtendedItem_6 ");
            sb.Append("        , @ExtendedItem_7 ");
            sb.Append("        , @ExtendedItem_8 ");
            sb.Append("        , @ExtendedItem_9 ");
            sb.Append("        , @ExtendedItem_10 ");
            sb.Append("        , @ClassCode ");
            sb.Append("        , @MessageId ");
            sb.Append("        , @Message ");
            sb.Append("    ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労状況報告書(内訳情報)の登録
        /// </summary>
        public static string GetSQLInsertWorkingHistoryReportStatement()
        {
            // Follows the same positional pairing as the header insert, with 26 columns.
            // working_history_item_id is the extra column that sets a statement row apart from a
            // header row.
            StringBuilder sb = new StringBuilder();

            sb.Append("INSERT ");
            sb.Append("    INTO tw_working_history_report_statement( ");
            sb.Append("        file_id ");
            sb.Append("        , working_history_item_id ");
            sb.Append("        , class_seq ");
            sb.Append("        , record_type ");
            sb.Append("        , first_kyosai_keiyaku_code ");
            sb.Append("        , first_corporate_number ");
            sb.Append("        , first_kyosai_keiyaku_name ");
            sb.Append("        , kyosai_keiyaku_code ");
            sb.Append("        , kyosai_worker_code ");
            sb.Append("        , last_name ");
            sb.Append("        , first_name ");
            sb.Append("        , total_stamps ");
            sb.Append("        , remarks ");
            sb.Append("        , extended_item_1 ");
            sb.Append("        , extended_item_2 ");
            sb.Append("        , extended_item_3 ");
            sb.Append("        , extended_item_4 ");
            sb.Append("        , extended_item_5 ");
            sb.Append("        , extended_item_6 ");
            sb.Append("        , extended_item_7 ");
            sb.Append("        , extended_item_8 ");
            sb.Append("        , extended_item_9 ");
            sb.Append("        , extended_item_10 ");
            sb.Append("        , class_code ");
            sb.Append("        , message_id ");
            sb.Append("        , message ");
            sb.Append("    ) ");
            sb.Append("    VALUES ( ");
            sb.Append("        @FileId ");
            sb.Append("        , @WorkingHistoryItemId ");
            sb.Append("        , @ClassSeq ");
            sb.Append("        , @RecordType ");
            sb.Append("        , @FirstKyosaiKeiyakuCode ");
            sb.Append("        , @FirstCorporateNumber ");
            sb.Append("        , @FirstKyosaiKeiyakuName ");
            sb.Append("        , @KyosaiKeiyakuCode ");
            sb.Append("        , @KyosaiWorkerCode ");
            sb.Append("        , @LastName ");
            sb.Append("        , @FirstName ");
            sb.Append("        , @TotalStamps ");
            sb.Append("        , @Remarks ");
            sb.Append("        , @ExtendedItem_1 ");
            sb.Append("        , @ExtendedItem_2 ");
            sb.Append("        , @ExtendedItem_3 ");
            sb.Append("        , @ExtendedItem_4 ");
            sb.Append("        , @ExtendedItem_5 ");
            sb.Append("        , @ExtendedItem_6 ");
            sb.Append("        , @ExtendedItem_7 ");
            sb.Append("        , @ExtendedItem_8 ");
            sb.Append("        , @ExtendedItem_9 ");
            sb.Append("        , @ExtendedItem_10 ");
            sb.Append("        , @ClassCode ");
            sb.Append("        , @MessageId ");
            sb.Append("        , @Message ");
            sb.Append("    ) ");

            return sb.ToString();
        }

        /// <summary>
        /// Returns one row per distinct combination of contract code, company name, create date,
        /// construction name and reference period across all header rows. Because both joins are
        /// LEFT JOINs, a header with no matching company or construction still appears, with a null
        /// name.
        /// </summary>
        public static string GetSQLOutputWorkingHistoryReportCaption()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            // DISTINCT merges the duplicate rows produced when several header rows share the same
            // values. It also merges the duplicates the OR join below can produce when one
            // construction_code matches more than one tm_construction row.
            sqlBuilder.Append(" SELECT DISTINCT header.kyosai_keiyaku_code ");
            sqlBuilder.Append("               , comp.kyosai_keiyaku_name ");
            sqlBuilder.Append("               , header.create_date ");
            sqlBuilder.Append("               , const.construction_name ");
            sqlBuilder.Append("               , header.reference_starting_date ");
            sqlBuilder.Append("               , header.reference_completion_date ");
            // The parentheses group the company join first, and the construction join is then
            // applied to that result.
            sqlBuilder.Append(" FROM(tw_working_history_report_header header ");
            sqlBuilder.Append(" LEFT JOIN tm_company comp ");
            sqlBuilder.Append("       ON  comp.kyosai_keiyaku_code = header.kyosai_keiyaku_code ");
            // The company match needs both the contract code and the branch business code, so a
            // header whose branch code is not in tm_company gets a null company name.
            sqlBuilder.Append("       AND comp.branch_business_code = header.branch_business_code ");
            sqlBuilder.Append(" ) LEFT JOIN tm_construction const ");
            sqlBuilder.Append("          ON const.construction_code = header.construction_code ");
            // A header construction code can match either the master construction_code or
            // application_construction_code.
            sqlBuilder.Append("          OR const.application_construction_code = header.construction_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Lists header rows flagged as errors or warnings, with a display caption for each,
        /// ordered by message_id.
        /// </summary>
        public static string GetSQLOutputWorkingHistoryReportHeaderInfo()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(" SELECT ");
            // Maps 'E' and 'W' to captions for display. Any other code gets an empty string, but
            // the WHERE clause below already keeps only those two codes.
            sqlBuilder.Append(" CASE header.class_code ");
            sqlBuilder.Append("     WHEN 'E' THEN 'エラー' ");
            sqlBuilder.Append("     WHEN 'W' THEN '警告' ");
            sqlBuilder.Append("     ELSE '' ");
            sqlBuilder.Append(" END AS class_caption ");
            sqlBuilder.Append(" ,header.class_code ");
            sqlBuilder.Append(" ,header.message_id ");
            sqlBuilder.Append(" ,header.message ");
            sqlBuilder.Append(" ,header.file_id ");
            sqlBuilder.Append(" FROM tw_working_history_report_header header ");
            sqlBuilder.Append(" WHERE header.class_code IN ('E','W') ");
            sqlBuilder.Append(" ORDER BY header.message_id; ");

            return sqlBuilder.ToString();
        }

        public static string GetSQLOutputWorkingHistoryReportStatementInfo()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append(" SELECT statem.kyosai_keiyaku_code ");
            sqlBuilder.Append(" , statem.kyosai_worker_code ");
            sqlBuilder.Append(" , statem.last_name ");
            sqlBuilder.Append(" , statem.first_name ");
            sqlBuilder.Append(" , statem.total_stamps ");
            sqlBuilder.Append(" , statem.remarks ");
            sqlBuilder.Append(" , CASE statem.class_code ");
            sqlBuilder.Append("     WHEN 'E' THEN 'エラー' ");
            sqlBuilder.Append("     WHEN 'W' THEN '警告' ");
            sqlBuilder.Append("     ELSE '' ");
            sqlBuilder.Append(" END AS class_caption ");
            sqlBuilder.Append(" , statem.class_code ");
            sqlBuilder.Append(" , statem.message_id ");
            sqlBuilder.Append(" , statem.message ");
            sqlBuilder.Append(" , statem.file_id ");
            // Builds a sort key from the worker code. A code exactly 9 characters long gets a
            // space after its first two characters, so "123456789" becomes "12 3456789". A code of
            // any other length, such as 8 characters, is used unchanged.
            sqlBuilder.Append("   , CASE ");
            sqlBuilder.Append("     WHEN LENGTH(statem.kyosai_worker_code) = 9 ");
            sqlBuilder.Append("       THEN SUBSTR(statem.kyosai_worker_code, 1, 2) || ' ' || SUBSTR(statem.kyosai_worker_code, 3) ");
            sqlBuilder.Append("       ELSE statem.kyosai_worker_code ");
            sqlBuilder.Append("     END AS kyosai_worker_code_order ");
            sqlBuilder.Append(" FROM tw_working_history_report_statement statem ");
            sqlBuilder.Append(" WHERE statem.class_code IN('E', 'W') ");
            sqlBuilder.Append(" AND statem.kyosai_keiyaku_code = @KyosaiKeiyakuCode ");
            // Rows are sorted by that derived key, and message_id breaks ties within one worker.
            sqlBuilder.Append(" ORDER BY kyosai_worker_code_order, statem.message_id; ");

            return sqlBuilder.ToString();
        }
        /// <summary>
        /// Produces the distinct companies that have at least one error or warning statement row.
        /// The result can drive one call of the statement query per contract code.
        /// </summary>
        public static string GetSQLCompanyListFromWorkingHistoryReport()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append("         SELECT DISTINCT statem.kyosai_keiyaku_code ");
            sqlBuilder.Append("               , comp.branch_code ");
            sqlBuilder.Append("               , comp.kyosai_keiyaku_name ");
            sqlBuilder.Append(" FROM tw_working_history_report_statement statem ");
            // The join uses only kyosai_keiyaku_code, not the branch code. A contract code with
            // several tm_company rows therefore yields one result row per branch_code. A code with
            // no company row yields nulls for branch_code and name.
            sqlBuilder.Append(" LEFT JOIN tm_company comp ");
            sqlBuilder.Append("       ON comp.kyosai_keiyaku_code = statem.kyosai_keiyaku_code ");
            sqlBuilder.Append(" WHERE statem.class_code IN('E', 'W') ");
            // Sorting is on the company columns, so rows with no matching company all have null
            // sort keys and are placed together.
            sqlBuilder.Append(" ORDER BY comp.kyosai_keiyaku_code, comp.branch_code ; ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Counts statement rows whose contract code has no row in tm_company, returned in the
        /// nullcompany column. A result above zero means at least one worker belongs to an unknown
        /// company.
        /// </summary>
        public static string GetSQLCheckCompanyNotExistedFromStatementInfo()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append("SELECT ");
            // The CASE turns each unmatched join row into 1 and each matched row into 0, so SUM
            // counts the unmatched rows. Under standard SQL, SUM over an empty statement table
            // gives NULL rather than 0.
            sqlBuilder.Append("SUM(CASE WHEN comp.kyosai_keiyaku_code IS NULL THEN 1 ELSE 0 END ) nullcompany ");
            sqlBuilder.Append("FROM tw_working_history_report_statement statem ");
            sqlBuilder.Append("LEFT JOIN tm_company comp ");
            sqlBuilder.Append("     ON comp.kyosai_keiyaku_code = statem.kyosai_keiyaku_code ; ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Returns two counts over header rows. nullcompany counts rows with no company matching
        /// both contract and branch business code. nullconstruction counts rows whose construction
        /// code matches neither construction_code nor application_construction_code.
        /// </summary>
        public static string GetSQLCheckCompanyAndConstructionNotExistedFromHeaderInfo()
        {
            StringBuilder sqlBuilder = new StringBuilder();

            sqlBuilder.Append("SELECT ");
            sqlBuilder.Append("SUM(CASE WHEN comp.kyosai_keiyaku_code IS NULL THEN 1 ELSE 0 END) nullcompany ");
            // const.construction_code is null only when the LEFT JOIN found no construction row,
            // so this counts headers with an unknown construction.
            sqlBuilder.Append(", SUM(CASE WHEN const.construction_code IS NULL THEN 1 ELSE 0 END ) nullconstruction ");
            sqlBuilder.Append("FROM(tw_working_history_report_header header ");
            sqlBuilder.Append("LEFT JOIN tm_company comp ");
            sqlBuilder.Append("      ON  comp.kyosai_keiyaku_code = header.kyosai_keiyaku_code ");
            // Uses the same join conditions as the caption query, so a zero count here means the
            // caption query will return non-null company and construction names.
            sqlBuilder.Append("      AND  comp.branch_business_code = header.branch_business_code) ");
            sqlBuilder.Append("LEFT JOIN tm_construction const ");
            sqlBuilder.Append("      ON  const.construction_code = header.construction_code ");
            sqlBuilder.Append("      OR const.application_construction_code = header.construction_code ");

            return sqlBuilder.ToString();
        }
    }

}
