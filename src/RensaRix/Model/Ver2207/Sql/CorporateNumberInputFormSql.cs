/*
 * Builds parameterized SQL text for the corporate-number input form. It covers a full read of the
 * company master, SELECT, DELETE and INSERT statements for two save tables, and a DELETE for
 * tr_import_worker_save. Every method is static, takes no arguments and returns a new string, so
 * no state is shared between calls. All statements on the save tables filter on, or write, the
 * same four keys: @reporterKyosaiKeiyakuCode, @reporterBranchCode, @workingYearMonth and
 * @ccusFileType. One bound parameter set therefore addresses the same rows across the SELECT,
 * DELETE and INSERT variants, and callers must bind every @ name a statement contains before
 * running it.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// Holds no fields; each method rebuilds its statement from string fragments, and each fragment
    /// starts with a space so the joined text never fuses two tokens.
    /// </summary>
    public class CorporateNumberInputFormSql
    {
        /// <summary>
        /// 事業者データ全件取得SQLを取得する
        /// </summary>
        /// <returns>事業者データ全件取得SQL</returns>
        public static string GetSqlSelectCompanyAll()
        {
            // The 31 columns listed here match, in the same order, those selected by
            // DokujiBulkImportSql.GetSqlSelectCompanyByCcusCompanyId; that method differs only in
            // filtering by ccus_company_id instead of ordering.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , data_type ");
            sql.Append("    , company_type ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , post_code ");
            sql.Append("    , prefecture ");
            sql.Append("    , address_1 ");
            sql.Append("    , address_2 ");
            sql.Append("    , address_3 ");
            sql.Append("    , tel ");
            sql.Append("    , fax ");
            sql.Append("    , contact_mail_address ");
            sql.Append("    , contact_department ");
            sql.Append("    , contact_position ");
            sql.Append("    , contact_person_name ");
            sql.Append("    , report_type ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , cutoff_date_month_type ");
            sql.Append("    , company_name_alias ");
            sql.Append("    , record_status ");
            sql.Append("    , effective_date ");
            sql.Append("    , effective_date_termination ");
            sql.Append("    , branch_business_code ");
            sql.Append("    , ccus_company_id ");
            sql.Append("    , imported_at ");
            sql.Append("    , registered_at ");
            sql.Append("    , registered_user ");
            sql.Append("    , updated_at ");
            sql.Append("    , updated_user ");
            sql.Append(" FROM ");
            sql.Append("    tm_company ");
            // Takes no parameters and returns every tm_company row; ordering by
            // kyosai_keiyaku_code then branch_code gives a stable order, so the branches of one
            // code come out next to each other.
            sql.Append(" ORDER BY ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 自社データ格納一時テーブルSELECTクエリを取得する
        /// </summary>
        public static string GetSqlSelectCcusBulkImportFileSave()
        {
            // Reads the saved rows for one reporter, branch, working month and file type; with no
            // match the result is empty rather than an error, and nothing here limits the result
            // to one row.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , ccus_file_type ");
            sql.Append("    , file_hash ");
            sql.Append(" FROM ");
            sql.Append("    tr_ccus_bulk_import_file_save ");
            sql.Append(" WHERE ");
            sql.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ccus_file_type = @ccusFileType ");

            return sql.ToString();
        }

        /// <summary>
        /// 法人番号格納一時テーブルSELECTクエリを取得する
        /// </summary>
        public static string GetSqlSelectCorporateNumberSave()
        {
            // Returns the sixteen saved columns for the same four keys, in the same order as the
            // INSERT column list in GetSqlInsertCorporateNumberSave, so a row read back here lines
            // up field for field with what was written.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("    reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , ccus_file_type ");
            sql.Append("    , ccus_company_Id ");
            sql.Append("    , import_availability_message ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , corporate_number ");
            sql.Append("    , kyosai_keiyaku_code ");
            sql.Append("    , display_flag ");
            sql.Append("    , total_stamps ");
            sql.Append("    , office_search_result ");
            sql.Append("    , import_method_extension_flag ");
            sql.Append("    , non_target_import_flag ");
            sql.Append("    , import_to_prime_flag ");
            sql.Append("    , input_number_flag ");
            sql.Append(" FROM ");
            sql.Append("    tr_corporate_number_save ");
            sql.Append(" WHERE ");
            sql.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ccus_file_type = @ccusFileType ");

            return sql.ToString();
        }

        /// <summary>
        /// 自社データ格納一時テーブルDELETEクエリを取得する
        /// </summary>
        public static string GetSqlDeleteCcusBulkImportFileSave()
        {
            // Uses the same four-key WHERE clause as GetSqlSelectCcusBulkImportFileSave, so it
            // removes exactly the rows that SELECT would return; with no match it deletes nothing
            // and raises no error.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_ccus_bulk_import_file_save ");
            sql.Append(" WHERE ");
            sql.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ccus_file_type = @ccusFileType ");

            return sql.ToString();
        }

        /// <summary>
        /// 法人番号格納一時テーブルDELETEクエリを取得する
        /// </summary>
        public static string GetSqlDeleteCorporateNumberSave()
        {
            // Clears the tr_corporate_number_save rows for one reporter, branch, month and file
            // type; run before GetSqlInsertCorporateNumberSave with the same keys, the saved set
            // afterwards holds only the newly inserted rows.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_corporate_number_save ");
            sql.Append(" WHERE ");
            sql.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ccus_file_type = @ccusFileType ");

            return sql.ToString();
        }

        /// <summary>
        /// CCUS一括取込一時記録DELETEクエリを取得する
        /// </summary>
        public static string GetSqlDeleteImportWorkerSave()
        {
            // Removes tr_import_worker_save rows under the same four keys as the other DELETEs
            // here, so one parameter set bound to all three DELETE statements clears the saved
            // data of one import across the three tables.
            StringBuilder sql = new StringBuilder();
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tr_import_worker_save ");
            sql.Append(" WHERE ");
            sql.Append("    reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("    AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ccus_file_type = @ccusFileType ");

            return sql.ToString();
        }

        /// <summary>
        /// 自社データ格納一時テーブルINSERTクエリを取得する
        /// </summary>
        public static string GetSqlInsertCcusBulkImportFileSave()
        {
            // Writes one row with five values; each @ name in VALUES pairs by position with the
            // column in the list above, so adding a column means adding its parameter at the same
            // place.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_ccus_bulk_import_file_save( ");
            sql.Append("    reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , ccus_file_type ");
            sql.Append("    , file_hash ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonth ");
            sql.Append("    , @ccusFileType ");
            sql.Append("    , @fileHash ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 法人番号格納一時テーブルINSERTクエリを取得する
        /// </summary>
        public static string GetSqlInsertCorporateNumberSave()
        {
            // Inserts one row whose sixteen columns and sixteen parameters are matched by
            // position, so the fifth column ccus_company_Id receives @ccusCompanyId; the two lists
            // must be edited together.
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tr_corporate_number_save( ");
            sql.Append("    reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , working_year_month ");
            sql.Append("    , ccus_file_type ");
            sql.Append("    , ccus_company_Id ");
            sql.Append("    , import_availability_message ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append("    , corporate_number ");
            sql.Append("    , kyosai_keiyaku_code ");
            sql.Append("    , display_flag ");
            sql.Append("    , total_stamps ");
            sql.Append("    , office_search_result ");
            sql.Append("    , import_method_extension_flag ");
            sql.Append("    , non_target_import_flag ");
            sql.Append("    , import_to_prime_flag ");
            sql.Append("    , input_number_flag ");
            sql.Append(" ) ");
            sql.Append(" VALUES ( ");
            sql.Append("    @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @workingYearMonth ");
            sql.Append("    , @ccusFileType ");
            sql.Append("    , @ccusCompanyId ");
            sql.Append("    , @importAvailabilityMessage ");
            sql.Append("    , @kyosaiKeiyakuName ");
            sql.Append("    , @corporateNumber ");
            sql.Append("    , @kyosaiKeiyakuCode ");
            sql.Append("    , @displayFlag ");
            sql.Append("    , @totalStamps ");
            sql.Append("    , @officeSearchResult ");
            sql.Append("    , @importMethodExtensionFlag ");
            sql.Append("    , @nonTargetImportFlag ");
            sql.Append("    , @importToPrimeFlag ");
            sql.Append("    , @inputNumberFlag ");
            sql.Append(" ) ");

            return sql.ToString();
        }
    }
}
