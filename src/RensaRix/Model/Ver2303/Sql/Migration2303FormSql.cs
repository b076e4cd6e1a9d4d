/*
 * Builds SQL text for a data migration step and returns it as strings; nothing here runs a
 * statement. The queries read the database and application version values from tm_system_setting,
 * company files joined to their companies, one fixed code in tm_construction, and all construction
 * files. The rest back up four tables through `_temp` copies. One method returns the CREATE TABLE
 * statements, four Insert…Temp methods copy each live table into its copy, and four matching
 * Insert methods copy the rows back. The copy-back only carries data after the temp tables have
 * been created and filled, so those statements must run in that order.
 */
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Ver2303.Sql
{
    /// <summary>
    /// 処理を変更する場合は、定義書を修正してください。
    /// </summary>
    public class Migration2303FormSql
    {
        /// <summary>
        /// Returns a query that puts two settings side by side in a single result row, as
        /// database_version and application_version.
        /// </summary>
        public static string SearchTmSystemSetting()
        {
            StringBuilder sb = new StringBuilder();

            // Every fragment begins and ends with a space. This keeps keywords and names apart
            // when the pieces are joined; without the spaces, "SELECT" and "system1.value" would
            // run together.
            sb.Append(" SELECT ");
            sb.Append("     system1.value as database_version ");
            sb.Append("     , system2.value as application_version ");
            sb.Append(" FROM ");
            sb.Append("     tm_system_setting as system1 ");
            // With no ON clause, this join pairs every row of system1 with every row of system2,
            // and the WHERE clause then keeps the DATABASE row on the left and the APPLICATION row
            // on the right. With one of each, that gives one row. If either row is missing, the
            // condition on that alias fails and no row comes back.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_system_setting as system2 ");
            sb.Append(" WHERE ");
            sb.Append("     system1.system_code = 'DATABASE' ");
            sb.Append("     AND system2.system_code = 'APPLICATION' ");

            return sb.ToString();
        }

        /// <summary>
        /// Returns every tr_company_file column, plus six company columns taken from tm_company.
        /// </summary>
        public static string SearchTrCompanyFile()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     file.* ");
            sb.Append("     , company.company_type ");
            sb.Append("     , company.kyosai_keiyaku_name ");
            sb.Append("     , company.company_name_alias ");
            sb.Append("     , company.cutoff_date ");
            sb.Append("     , company.branch_business_code ");
            sb.Append("     , company.corporate_number ");
            sb.Append(" FROM ");
            sb.Append("     tr_company_file AS file ");
            // A LEFT JOIN keeps file rows that have no matching company; for those rows, the six
            // company columns come back NULL.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company AS company ");
            // A match needs both kyosai_keiyaku_code and branch_code to be equal. A file that
            // matches a company on only one of them gets NULL company columns.
            sb.Append("     ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("     AND file.branch_code = company.branch_code ");
            // Rows are sorted only by company_type, from high to low. The order of rows with the
            // same company_type is left to the database.
            sb.Append(" ORDER by company.company_type desc ");

            return sb.ToString();
        }

        /// <summary>
        /// Returns a query against tm_construction for one fixed construction_code. An empty result
        /// means no row has that code.
        /// </summary>
        public static string SearchTrConstruction()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     construction_code ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("     construction_code = '11111111111111111111' ");

            return sb.ToString();
        }

        /// <summary>
        /// Returns all columns of tr_construction_file, with no filter and no ORDER BY, so row
        /// order is whatever the database returns.
        /// </summary>
        public static string SearchTrConstructionFile()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_file ");

            return sb.ToString();
        }

        /// <summary>
        /// Returns four CREATE TABLE statements in this order: construction, worker, import header,
        /// import detail. A caller runs them one by one before the Insert…Temp statements.
        /// </summary>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            var sql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            // IF NOT EXISTS leaves an existing table of this name, with its rows and columns,
            // untouched, so running the list again does not empty or reshape it. This statement
            // declares 47 columns.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_construction_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , kyosai_keiyaku_name TEXT ");
            sb.Append("     , construction_name TEXT ");
            sb.Append("     , data_type TEXT ");
            sb.Append("     , report_type TEXT ");
            sb.Append("     , business_code TEXT ");
            sb.Append("     , branch_business_code TEXT ");
            sb.Append("     , owner_name TEXT ");
            sb.Append("     , contractor_name TEXT ");
            sb.Append("     , contractor_type TEXT ");
            sb.Append("     , construction_starting_date TEXT ");
            sb.Append("     , construction_completion_date TEXT ");
            sb.Append("     , cutoff_date TEXT ");
            sb.Append("     , cutoff_date_month_type TEXT ");
            sb.Append("     , construction_name_alias TEXT ");
            sb.Append("     , company_name_alias TEXT ");
            sb.Append("     , post_code TEXT ");
            sb.Append("     , prefecture TEXT ");
            sb.Append("     , address_1 TEXT ");
            sb.Append("     , address_2 TEXT ");
            sb.Append("     , address_3 TEXT ");
            sb.Append("     , tel TEXT ");
            sb.Append("     , fax TEXT ");
            sb.Append("     , contact_mail_address TEXT ");
            sb.Append("     , contact_department TEXT ");
            sb.Append("     , contact_position TEXT ");
            sb.Append("     , contact_person_name TEXT ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , record_status TEXT ");
            sb.Append("     , construction_status TEXT ");
            sb.Append("     , electronic_application_status TEXT ");
            sb.Append("     , site_id TEXT ");
            // Most columns here are TEXT, including the date and timestamp columns;
            // site_id_sub_number is the only INTEGER column in this table.
            sb.Append("     , site_id_sub_number INTEGER ");
            sb.Append("     , jv_name TEXT ");
            sb.Append("     , jv_status TEXT ");
            sb.Append("     , designated_format_import_status TEXT ");
            sb.Append("     , prime_first_batch_csv_import_status TEXT ");
            sb.Append("     , multiple_construction_aggregation_status TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            // Each finished statement is added to the list before the builder is replaced, so each
            // list entry holds exactly one CREATE TABLE.
            sql.Add(sb.ToString());

            // A new builder is created for each table, so text from the previous statement does
            // not carry into the next entry.
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , corporate_number TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , stamp_type TEXT ");
            sb.Append("     , first_book_delivered_date TEXT ");
            sb.Append("     , last_update_date_of_book TEXT ");
            // number_of_book is the only INTEGER column among the 22 declared for tm_worker_temp.
            sb.Append("     , number_of_book INTEGER ");
            sb.Append("     , technician_id TEXT ");
            sb.Append("     , remarks TEXT ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , group_01 TEXT ");
            sb.Append("     , group_02 TEXT ");
            sb.Append("     , record_status TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sql.Add(sb.ToString());

            sb = new StringBuilder();
            // Declares 19 columns, all TEXT.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_header_temp ( ");
            sb.Append("     import_date TEXT ");
            sb.Append("     , kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , site_id TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , working_year_month TEXT ");
            sb.Append("     , construction_name TEXT ");
            sb.Append("     , prime_company_name TEXT ");
            sb.Append("     , first_company_name TEXT ");
            sb.Append("     , upper_company_name TEXT ");
            sb.Append("     , reporter_company_name TEXT ");
            sb.Append("     , folder_name TEXT ");
            sb.Append("     , file_name TEXT ");
            sb.Append(" ) ");
            sql.Add(sb.ToString());

            sb = new StringBuilder();
            // Declares 47 columns: 14 before summary_stamps, summary_stamps itself, 31 stamp
            // columns, and import_whether.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail_temp ( ");
            sb.Append("     import_date TEXT ");
            sb.Append("     , seq_no INTEGER ");
            sb.Append("     , prime_business_id TEXT ");
            sb.Append("     , prime_business_name TEXT ");
            sb.Append("     , site_id TEXT ");
            sb.Append("     , site_name TEXT ");
            sb.Append("     , kyosai_keiyaku_code TEXT ");
            sb.Append("     , business_id TEXT ");
            sb.Append("     , business_name TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , technician_id TEXT ");
            sb.Append("     , technician_name TEXT ");
            sb.Append("     , technician_name_kana TEXT ");
            sb.Append("     , import_kyosai_worker_code TEXT ");
            sb.Append("     , summary_stamps INTEGER ");
            // The stamp columns are numbered date_01 to date_31 and are all INTEGER.
            sb.Append("     , date_01_stamps INTEGER ");
            sb.Append("     , date_02_stamps INTEGER ");
            sb.Append("     , date_03_stamps INTEGER ");
            sb.Append("     , date_04_stamps INTEGER ");
            sb.Append("     , date_05_stamps INTEGER ");
            sb.Append("     , date_06_stamps INTEGER ");
            sb.Append("     , date_07_stamps INTEGER ");
            sb.Append("     , date_08_stamps INTEGER ");
            sb.Append("     , date_09_stamps INTEGER ");
            sb.Append("     , date_10_stamps INTEGER ");
            sb.Append("     , date_11_stamps INTEGER ");
            sb.Append("     , date_12_stamps INTEGER ");
            sb.Append("     , date_13_stamps INTEGER ");
            sb.Append("     , date_14_stamps INTEGER ");
            sb.Append("     , date_15_stamps INTEGER ");
            sb.Append("     , date_16_stamps INTEGER ");
            sb.Append("     , date_17_stamps INTEGER ");
            sb.Append("     , date_18_stamps INTEGER ");
            sb.Append("     , date_19_stamps INTEGER ");
            sb.Append("     , date_20_stamps INTEGER ");
            sb.Append("     , date_21_stamps INTEGER ");
            sb.Append("     , date_22_stamps INTEGER ");
            sb.Append("     , date_23_stamps INTEGER ");
            sb.Append("     , date_24_stamps INTEGER ");
            sb.Append("     , date_25_stamps INTEGER ");
            sb.Append("     , date_26_stamps INTEGER ");
            sb.Append("     , date_27_stamps INTEGER ");
            sb.Append("     , date_28_stamps INTEGER ");
            sb.Append("     , date_29_stamps INTEGER ");
            sb.Append("     , date_30_stamps INTEGER ");
            sb.Append("     , date_31_stamps INTEGER ");
            sb.Append("     , import_whether TEXT ");
            sb.Append(" ) ");
            sql.Add(sb.ToString());

            return sql;
        }

        /// <summary>
        /// INSERT … SELECT * matches columns by position, not by name. For example, tm_construction
        /// must yield exactly the 47 columns of tm_construction_temp in the same order, or the
        /// statement fails on the count or puts values in the wrong columns. The temp tables
        /// declare no keys, so running this twice appends a second copy of every row.
        /// </summary>
        public static string InsertTmConstructionTemp()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_construction_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction ");

            return sb.ToString();
        }

        /// <summary>
        /// Same positional copy: tm_worker must yield the 22 columns of tm_worker_temp, in the same
        /// order.
        /// </summary>
        public static string InsertTmWorkerTemp()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_working_history_import_header must line up, by position, with the 19 columns of its
        /// temp table.
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeaderTemp()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_header_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_working_history_import_detail must line up, by position, with the 47 columns of its
        /// temp table, including all 31 stamp columns.
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetailTemp()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_detail_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail ");

            return sb.ToString();
        }

        /// <summary>
        /// This is the reverse copy, from temp back to tm_construction. It appends rows and removes
        /// none, and it relies on tm_construction's current column order matching the 47 temp
        /// columns.
        /// </summary>
        public static string InsertTmConstruction()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_construction ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// Reverse copy for workers; its positional match needs tm_worker to have the 22 temp
        /// columns in the same order.
        /// </summary>
        public static string InsertTmWorker()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// Reverse copy for import headers; the 19 columns are matched by position.
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeader()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_header ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// Reverse copy for import details; the 47 columns are matched by position.
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetail()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_detail ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail_temp ");

            return sb.ToString();
        }
    }
}
