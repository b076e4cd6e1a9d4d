/*
 * Builds, as unexecuted SQL strings, a schema migration that drops and recreates seven tables,
 * with staging tables through which the rows of four of them can be carried across. Nothing here
 * opens a connection; the caller runs the strings. To keep the rows, the order must be:
 * GetSqlCreateTableForCompanyTemp, the four Insert…Temp copies, GetSqlCreateTableForCompany, then
 * the four copy-back Insert methods. Every copy is INSERT … SELECT *, which matches columns by
 * position. Each staging table therefore declares the same count and order of columns as its
 * source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2308.Sql
{
    /// <summary>
    /// バージョン移行処理用のSQLを格納するクラス
    /// </summary>
    public class MigrationTo2303Sql
    {
        /// <summary>
        /// 現場情報テーブルを作成
        /// </summary>
        /// <returns>SQLリスト</returns>
        public static List<String> GetSqlCreateTableForCompany()
        {
            // Collects fourteen statements, a DROP followed by its CREATE for each of seven
            // tables. List order is execution order: CREATE uses IF NOT EXISTS, so without the
            // DROP running first the old definition would stay in place and the CREATE would do
            // nothing.
            var sqlList = new List<String>();
            var sb = new StringBuilder();

            sb = new StringBuilder();
            // Dropping deletes every row of tm_worker, so InsertTmWorkerTemp must already have
            // copied them out if they are to survive. IF EXISTS lets this run on a database where
            // the table was never created.
            sb.Append(" DROP TABLE IF EXISTS tm_worker ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // Fragments are joined with no separator, so each one keeps a leading or trailing
            // space. A new column line without one would fuse with its neighbour's tokens.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker ( ");

            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sb.Append("   , corporate_number TEXT NOT NULL ");
            sb.Append("   , last_name TEXT NOT NULL ");
            sb.Append("   , first_name TEXT NOT NULL ");
            sb.Append("   , stamp_type TEXT NOT NULL ");
            sb.Append("   , first_book_delivered_date TEXT NOT NULL ");
            sb.Append("   , last_updated_date_of_book TEXT NOT NULL ");
            // A default applies only when an INSERT omits the column. The copy-back from
            // tm_worker_temp supplies every column through SELECT *, so a NULL number_of_book or
            // record_status stays NULL instead of becoming 1 or 0.
            sb.Append("   , number_of_book TEXT default 1 ");
            sb.Append("   , technician_id TEXT ");
            sb.Append("   , remarks TEXT ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , group_01 TEXT ");
            sb.Append("   , group_02 TEXT ");
            sb.Append("   , record_status TEXT default 0 ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");

            // The composite key allows only one row per pair of contract code and worker code.
            // tm_worker_temp has no key, so duplicate pairs staged there would violate this key
            // during the copy-back.
            sb.Append("   , CONSTRAINT tm_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,kyosai_worker_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // Like the tm_worker drop, this removes all construction rows, so
            // InsertTmConstructionTemp has to run before it.
            sb.Append(" DROP TABLE IF EXISTS tm_construction ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_construction ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , construction_name TEXT NOT NULL ");
            // data_type and report_type are NOT NULL with default 1. InsertTmConstruction inserts
            // a NULL from tm_construction_temp as NULL, so it violates the constraint rather than
            // taking the default.
            sb.Append("   , data_type TEXT default 1 NOT NULL ");
            sb.Append("   , report_type TEXT default 1 NOT NULL ");
            sb.Append("   , business_code TEXT ");
            sb.Append("   , branch_business_code TEXT ");
            sb.Append("   , owner_name TEXT ");
            sb.Append("   , contractor_name TEXT ");
            sb.Append("   , contractor_type TEXT ");
            sb.Append("   , construction_starting_date TEXT ");
            sb.Append("   , construction_completion_date TEXT ");
            sb.Append("   , cutoff_date TEXT ");
            sb.Append("   , cutoff_date_month_type TEXT ");
            sb.Append("   , construction_name_alias TEXT ");
            sb.Append("   , company_name_alias TEXT ");
            sb.Append("   , post_code TEXT ");
            sb.Append("   , prefecture TEXT ");
            sb.Append("   , address_1 TEXT ");
            sb.Append("   , address_2 TEXT ");
            sb.Append("   , address_3 TEXT ");
            sb.Append("   , tel TEXT ");
            sb.Append("   , fax TEXT ");
            sb.Append("   , contact_mail_address TEXT ");
            sb.Append("   , contact_department TEXT ");
            sb.Append("   , contact_position TEXT ");
            sb.Append("   , contact_person_name TEXT ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , record_status TEXT ");
            sb.Append("   , construction_status TEXT default 0 ");
            // electronic_application_status defaults to the text 'N'. Most other status columns
            // default to 0, record_status has no default, and site_id_sub_number is the only
            // INTEGER column, defaulting to 0.
            sb.Append("   , electronic_application_status TEXT default 'N' ");
            sb.Append("   , site_id TEXT ");
            sb.Append("   , site_id_sub_number INTEGER default 0 ");
            sb.Append("   , jv_name TEXT ");
            sb.Append("   , jv_status TEXT default 0 ");
            sb.Append("   , designated_format_import_status TEXT default 0 ");
            sb.Append("   , prime_first_batch_csv_import_status TEXT default 0 ");
            sb.Append("   , multiple_construction_aggregation_status TEXT default 0 ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");

            // Rows are keyed by contract code, branch code and construction code together. The
            // same construction code may therefore repeat under another contract or branch.
            sb.Append("   , CONSTRAINT tm_construction_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // The header and detail tables are created without a key or NOT NULL. Their copy-back
            // accepts every staged row, duplicates and NULLs included.
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_import_header ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_header ( ");
            sb.Append("   import_date TEXT ");
            sb.Append("   , kyosai_keiyaku_code TEXT ");
            sb.Append("   , branch_code TEXT ");
            sb.Append("   , construction_code TEXT ");
            sb.Append("   , site_id TEXT ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT ");
            sb.Append("   , first_branch_code TEXT ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("   , upper_branch_code TEXT ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("   , reporter_branch_code TEXT ");
            sb.Append("   , working_year_month TEXT ");
            sb.Append("   , construction_name TEXT ");
            sb.Append("   , prime_company_name TEXT ");
            sb.Append("   , first_company_name TEXT ");
            sb.Append("   , upper_company_name TEXT ");
            sb.Append("   , reporter_company_name TEXT ");
            sb.Append("   , folder_name TEXT ");
            sb.Append("   , file_name TEXT ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_import_detail ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // No foreign key ties detail rows to the header table, so the database does not check
            // that a matching header row exists for an import_date.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail ( ");
            sb.Append("   import_date TEXT ");
            sb.Append("   , seq_no INTEGER ");
            sb.Append("   , prime_business_id TEXT ");
            sb.Append("   , prime_business_name TEXT ");
            sb.Append("   , site_id TEXT ");
            sb.Append("   , site_name TEXT ");
            sb.Append("   , kyosai_keiyaku_code TEXT ");
            sb.Append("   , business_id TEXT ");
            sb.Append("   , business_name TEXT ");
            sb.Append("   , kyosai_worker_code TEXT ");
            sb.Append("   , technician_id TEXT ");
            sb.Append("   , technician_name TEXT ");
            sb.Append("   , technician_name_kana TEXT ");
            sb.Append("   , import_kyosai_worker_code TEXT ");
            sb.Append("   , summary_stamps INTEGER ");
            // date_01_stamps to date_31_stamps are thirty-one numbered INTEGER columns after
            // summary_stamps. With the 14 leading columns and import_whether they make 47 columns,
            // the same count the staging table declares.
            sb.Append("   , date_01_stamps INTEGER ");
            sb.Append("   , date_02_stamps INTEGER ");
            sb.Append("   , date_03_stamps INTEGER ");
            sb.Append("   , date_04_stamps INTEGER ");
            sb.Append("   , date_05_stamps INTEGER ");
            sb.Append("   , date_06_stamps INTEGER ");
            sb.Append("   , date_07_stamps INTEGER ");
            sb.Append("   , date_08_stamps INTEGER ");
            sb.Append("   , date_09_stamps INTEGER ");
            sb.Append("   , date_10_stamps INTEGER ");
            sb.Append("   , date_11_stamps INTEGER ");
            sb.Append("   , date_12_stamps INTEGER ");
            sb.Append("   , date_13_stamps INTEGER ");
            sb.Append("   , date_14_stamps INTEGER ");
            sb.Append("   , date_15_stamps INTEGER ");
            sb.Append("   , date_16_stamps INTEGER ");
            sb.Append("   , date_17_stamps INTEGER ");
            sb.Append("   , date_18_stamps INTEGER ");
            sb.Append("   , date_19_stamps INTEGER ");
            sb.Append("   , date_20_stamps INTEGER ");
            sb.Append("   , date_21_stamps INTEGER ");
            sb.Append("   , date_22_stamps INTEGER ");
            sb.Append("   , date_23_stamps INTEGER ");
            sb.Append("   , date_24_stamps INTEGER ");
            sb.Append("   , date_25_stamps INTEGER ");
            sb.Append("   , date_26_stamps INTEGER ");
            sb.Append("   , date_27_stamps INTEGER ");
            sb.Append("   , date_28_stamps INTEGER ");
            sb.Append("   , date_29_stamps INTEGER ");
            sb.Append("   , date_30_stamps INTEGER ");
            sb.Append("   , date_31_stamps INTEGER ");
            sb.Append("   , import_whether TEXT ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // This table and the two after it are dropped with no staging copy anywhere in this
            // class, so their rows are gone once these statements run.
            sb.Append(" DROP TABLE IF EXISTS tr_ccus_bulk_import_file_save ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_ccus_bulk_import_file_save( ");
            sb.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , reporter_branch_code TEXT NOT NULL ");
            sb.Append("    , working_year_month TEXT NOT NULL ");
            sb.Append("    , ccus_file_type INTEGER NOT NULL ");
            sb.Append("    , file_hash TEXT ");
            // The key is reporter contract code, reporter branch code, working year-month and
            // ccus_file_type, which allows one file_hash per combination.
            sb.Append("    , CONSTRAINT tr_ccus_bulk_import_file_save_PKC PRIMARY KEY ( ");
            sb.Append("        reporter_kyosai_keiyaku_code ");
            sb.Append("        , reporter_branch_code ");
            sb.Append("        , working_year_month ");
            sb.Append("        , ccus_file_type ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_corporate_number_save ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_corporate_number_save( ");
            sb.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , reporter_branch_code TEXT NOT NULL ");
            sb.Append("    , working_year_month TEXT NOT NULL ");
            sb.Append("    , ccus_file_type INTEGER NOT NULL ");
            sb.Append("    , ccus_company_id TEXT NOT NULL ");
            // Only the five key columns are NOT NULL; the message, name, number, stamp count and
            // flag columns may be NULL.
            sb.Append("    , import_availability_message TEXT ");
            sb.Append("    , kyosai_keiyaku_name TEXT ");
            sb.Append("    , corporate_number TEXT ");
            sb.Append("    , kyosai_keiyaku_code TEXT ");
            sb.Append("    , display_flag INTEGER ");
            sb.Append("    , total_stamps INTEGER ");
            sb.Append("    , office_search_result TEXT ");
            sb.Append("    , import_method_extension_flag INTEGER ");
            sb.Append("    , non_target_import_flag INTEGER ");
            sb.Append("    , import_to_prime_flag INTEGER ");
            sb.Append("    , input_number_flag INTEGER ");
            // This key is the four-column key of tr_ccus_bulk_import_file_save plus
            // ccus_company_id, giving one row per company within each such combination.
            sb.Append("    , CONSTRAINT tr_corporate_number_save_PKC PRIMARY KEY ( ");
            sb.Append("        reporter_kyosai_keiyaku_code ");
            sb.Append("        , reporter_branch_code ");
            sb.Append("        , working_year_month ");
            sb.Append("        , ccus_file_type ");
            sb.Append("        , ccus_company_Id ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_import_worker_save ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_import_worker_save( ");
            sb.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , reporter_branch_code TEXT NOT NULL ");
            sb.Append("    , working_year_month TEXT NOT NULL ");
            sb.Append("    , ccus_file_type INTEGER NOT NULL ");
            sb.Append("    , ccus_company_id TEXT NOT NULL ");
            sb.Append("    , technician_id TEXT NOT NULL ");
            // As in the previous table, only the key columns are NOT NULL, here six of them;
            // import_flag, the names and total_stamps may be NULL.
            sb.Append("    , import_flag INTEGER ");
            sb.Append("    , ccus_company_name TEXT ");
            sb.Append("    , kyosai_worker_code TEXT ");
            sb.Append("    , last_name TEXT ");
            sb.Append("    , first_name TEXT ");
            sb.Append("    , total_stamps INTEGER ");
            // Extends the tr_corporate_number_save key with technician_id, so a technician appears
            // once per company per combination. The same technician under two ccus_company_id
            // values yields two rows.
            sb.Append("    , CONSTRAINT tr_import_worker_save_PKC PRIMARY KEY ( ");
            sb.Append("        reporter_kyosai_keiyaku_code ");
            sb.Append("        , reporter_branch_code ");
            sb.Append("        , working_year_month ");
            sb.Append("        , ccus_file_type ");
            sb.Append("        , ccus_company_id ");
            sb.Append("        , technician_id ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            // The caller receives the statements unexecuted and must run them in list order.
            return sqlList;
        }

        /// <summary>
        /// 現場情報テーブルを作成【TEMP】
        /// </summary>
        /// <returns></returns>
        public static List<String> GetSqlCreateTableForCompanyTemp()
        {
            // Builds four CREATE TABLE statements for staging tables that mirror tm_construction,
            // tm_worker and the two working history tables column for column. They have no keys,
            // NOT NULL or defaults, so any row the source holds can be copied in.
            var sqlList = new List<String>();
            var sb = new StringBuilder();

            sb = new StringBuilder();
            // No DROP precedes these statements. A staging table left from an earlier run is kept
            // with its rows, and the later Insert…Temp call adds the source rows to them.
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
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // Column order here must match tm_worker, since the copy is positional in both
            // directions.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , corporate_number TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , stamp_type TEXT ");
            sb.Append("     , first_book_delivered_date TEXT ");
            // This name differs from tm_worker's last_updated_date_of_book. SELECT * does not
            // care: the eighth column maps to the eighth column either way.
            sb.Append("     , last_update_date_of_book TEXT ");
            // Declared INTEGER here but TEXT with default 1 in tm_worker, so the declared type
            // differs across the round trip.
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
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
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
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            // Mirrors the 47 columns of tr_working_history_import_detail in the same order,
            // including the thirty-one numbered stamp columns.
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
            sqlList.Add(sb.ToString());

            // Running these statements only creates the staging tables; the Insert…Temp methods do
            // the copying, and both must happen before GetSqlCreateTableForCompany drops the
            // sources.
            return sqlList;
        }

        /// <summary>
        /// 工事情報テーブルデータをコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTmConstructionTemp()
        {
            StringBuilder sb = new StringBuilder();

            // Copies every row of tm_construction into the staging table by column position. It
            // fails if tm_construction does not exist, since the SELECT names that table.
            sb.Append(" INSERT INTO tm_construction_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業員情報テーブルデータをコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTmWorkerTemp()
        {
            StringBuilder sb = new StringBuilder();

            // Positional copy for workers: values land by order, so last_updated_date_of_book in
            // tm_worker fills last_update_date_of_book here.
            sb.Append(" INSERT INTO tm_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker ");

            return sb.ToString();
        }

        /// <summary>
        /// 労働者作業履歴情報(ヘッダ部)をコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTrWorkingHistoryImportHeaderTemp()
        {
            StringBuilder sb = new StringBuilder();

            // Copies all header rows with no filter. The staging table has no key, so running this
            // twice would hold each row twice.
            sb.Append(" INSERT INTO tr_working_history_import_header_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header ");

            return sb.ToString();
        }

        /// <summary>
        /// 労働者作業履歴情報(明細部)をコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTrWorkingHistoryImportDetailTemp()
        {
            StringBuilder sb = new StringBuilder();

            // Copies every detail row, all 47 columns, into the staging table before the source is
            // dropped.
            sb.Append(" INSERT INTO tr_working_history_import_detail_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail ");

            return sb.ToString();
        }

        /// <summary>
        /// 一時テーブルから、工事情報テーブルにデータをコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTmConstruction()
        {
            StringBuilder sb = new StringBuilder();

            // Copy-back into the recreated tm_construction; it must run after
            // GetSqlCreateTableForCompany. Each staged row must satisfy the new NOT NULL columns
            // and the three-column primary key, or the INSERT is rejected.
            sb.Append(" INSERT INTO tm_construction ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// 一時テーブルから、作業員情報テーブルにデータをコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTmWorker()
        {
            StringBuilder sb = new StringBuilder();

            // Copy-back into the recreated tm_worker. Staged rows need non-NULL values in its
            // eight NOT NULL columns and unique pairs of contract code and worker code.
            sb.Append(" INSERT INTO tm_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// 労働者作業履歴情報(ヘッダ部)を一時テーブルから、元テーブルにコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTrWorkingHistoryImportHeader()
        {
            StringBuilder sb = new StringBuilder();

            // Restores header rows after the rebuild. The recreated table has no constraints, so
            // every staged row goes back unchanged.
            sb.Append(" INSERT INTO tr_working_history_import_header ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// 労働者作業履歴情報(明細部)を一時テーブルから、元テーブルにコピー
        /// </summary>
        /// <returns>SQL</returns>
        public static string InsertTrWorkingHistoryImportDetail()
        {
            StringBuilder sb = new StringBuilder();

            // Restores detail rows. As with the header, nothing in this class empties or drops the
            // staging tables afterwards.
            sb.Append(" INSERT INTO tr_working_history_import_detail ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail_temp ");

            return sb.ToString();
        }
    }
}
