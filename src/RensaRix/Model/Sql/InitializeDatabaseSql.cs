/*
 * Builds, as plain strings, the DDL that recreates two separate groups of tables, and reduces such
 * a list to one hash string. GetSqlCreateTableForIndex and GetSqlCreateTableForCompany each return
 * a new list in which every table gets a DROP TABLE IF EXISTS directly followed by its CREATE
 * TABLE IF NOT EXISTS, so running a list in order replaces those tables with empty ones of the
 * layout written here. Nothing in this class opens a connection or runs SQL; that is left to
 * whoever receives the lists. GetTableSqlHash joins a list with semicolons and passes the result
 * to BrisaTra.Util.GetMd5, so both the text and the order of every statement feed into the hash.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BrisaTra;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 初期化用のDBアクセスクラス
    /// </summary>
    public partial class InitializeDatabaseSql
    {
        static Dictionary<string, string> DmlSqls;

        /// <summary>
        /// DDL文からmd5ハッシュ値を取得する
        /// </summary>
        /// <param name="sqlList"></param>
        /// <returns></returns>
        public static string GetTableSqlHash(List<string> sqlList)
        {
            // SQLからハッシュを生成します
            return BrisaTra.Util.GetMd5(string.Join(";", sqlList.ToArray()));
        }

        /// <summary>
        /// テーブルのDdl文を取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static List<string> GetSqlCreateTableForIndex()
        {
            // Statements are added in the order they have to run: for each of the eight tables
            // below, its DROP comes immediately before its CREATE, giving sixteen strings in all.
            // A new list is built on every call, so a caller may change it without affecting later
            // calls, but any reordering also changes what GetTableSqlHash returns for it.
            List<string> sqlList = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb = new StringBuilder();
            // The DROP is what lets the following CREATE take effect on an existing database: IF
            // NOT EXISTS alone would skip an older tm_system_setting and leave its old columns in
            // place. The price is that any rows already stored in the table are discarded when the
            // list runs.
            sb.Append(" DROP TABLE IF EXISTS tm_system_setting ");
            // Statements carry no trailing semicolon; GetTableSqlHash puts one between entries
            // only when it builds its hash input, and a null list makes its ToArray call throw
            // NullReferenceException.
            sqlList.Add(sb.ToString());
            // A fresh StringBuilder per statement keeps the previous statement out of this one;
            // appending to the old sb without replacing or clearing it would glue the CREATE onto
            // the DROP text already added to the list.
            sb = new StringBuilder();
            // Every fragment begins and ends with spaces so tokens from neighbouring Append calls
            // never run together. Because the hash covers this exact text, even a change in
            // spacing here produces a different hash for the list.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting ( ");
            sb.Append("   user_name TEXT NOT NULL ");
            sb.Append("   , category_code TEXT NOT NULL ");
            sb.Append("   , system_code TEXT NOT NULL ");
            sb.Append("   , value TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // The three-column key allows exactly one row per user_name, category_code and
            // system_code combination, so the same setting can hold a different value for each
            // user; a second insert with all three equal violates the key.
            sb.Append("   , CONSTRAINT tm_system_setting_PKC PRIMARY KEY (user_name,category_code,system_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_company_file ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_company_file ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , folder_name TEXT ");
            sb.Append("   , file_name TEXT ");
            sb.Append("   , file_status TEXT ");
            sb.Append("   , created_at TEXT ");
            sb.Append("   , created_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Keyed on the same two columns as tm_company further down, so rows here line up with
            // companies only by matching values. No REFERENCES clause appears in either list, so
            // the database does not check that a matching company row exists.
            sb.Append("   , CONSTRAINT tr_company_file_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_construction_file ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file ( ");
            sb.Append("   reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , reporter_branch_code TEXT NOT NULL ");
            sb.Append("   , contractor_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , contractor_branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , folder_name TEXT ");
            sb.Append("   , file_name TEXT ");
            sb.Append("   , file_status TEXT ");
            sb.Append("   , created_at TEXT ");
            sb.Append("   , created_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Five-column key made of the reporter's code pair, the contractor's code pair and
            // construction_code, so one construction can have a separate file row for every
            // reporter and contractor combination, but only one per combination.
            sb.Append("   , CONSTRAINT tr_construction_file_PKC PRIMARY KEY (reporter_kyosai_keiyaku_code,reporter_branch_code,contractor_kyosai_keiyaku_code,contractor_branch_code,construction_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_action_history ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_action_history ( ");
            // record_history_number is the entire primary key and is NOT NULL; this statement
            // declares no DEFAULT for it, and two rows carrying the same value violate the key.
            sb.Append("   record_history_number INTEGER NOT NULL ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , user_name TEXT ");
            sb.Append("   , action_code TEXT ");
            sb.Append("   , error_type TEXT ");
            sb.Append("   , content TEXT ");
            sb.Append("   , CONSTRAINT tr_action_history_PKC PRIMARY KEY (record_history_number) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_io_files_history ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history ( ");
            // Same single-column key as tr_action_history. Every other column is nullable TEXT,
            // including file_size and the date and time columns, so the schema places no presence
            // requirement on any of them.
            sb.Append("   record_history_number INTEGER NOT NULL ");
            sb.Append("   , io_at TEXT ");
            sb.Append("   , io_class TEXT ");
            sb.Append("   , file_class TEXT ");
            sb.Append("   , io_kyosai_keiyaku_code TEXT ");
            sb.Append("   , io_branch_code TEXT ");
            sb.Append("   , io_branch_business_code TEXT ");
            sb.Append("   , io_kyosai_keiyaku_name TEXT ");
            sb.Append("   , io_kyosai_keiyaku_name_alias TEXT ");
            sb.Append("   , file_path TEXT ");
            sb.Append("   , file_created_at TEXT ");
            sb.Append("   , file_status TEXT ");
            sb.Append("   , file_size TEXT ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("   , reporter_branch_code TEXT ");
            sb.Append("   , reporter_branch_business_code TEXT ");
            sb.Append("   , reporter_kyosai_keiyaku_name TEXT ");
            sb.Append("   , password TEXT ");
            sb.Append("   , construction_code TEXT ");
            sb.Append("   , application_construction_code TEXT ");
            sb.Append("   , construction_name TEXT ");
            sb.Append("   , construction_name_alias TEXT ");
            sb.Append("   , report_start_date TEXT ");
            sb.Append("   , report_end_date TEXT ");
            sb.Append("   , primary_kyosai_keiyaku_code TEXT ");
            sb.Append("   , primary_branch_code TEXT ");
            sb.Append("   , primary_branch_business_code TEXT ");
            sb.Append("   , primary_kyosai_keiyaku_name TEXT ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT ");
            sb.Append("   , first_branch_code TEXT ");
            sb.Append("   , first_branch_business_code TEXT ");
            sb.Append("   , first_kyosai_keiyaku_name TEXT ");
            sb.Append("   , receiver_kyosai_keiyaku_code TEXT ");
            sb.Append("   , receiver_branch_code TEXT ");
            sb.Append("   , receiver_branch_business_code TEXT ");
            sb.Append("   , receiver_kyosai_keiyaku_name TEXT ");
            sb.Append("   , CONSTRAINT tr_io_files_history_PKC PRIMARY KEY (record_history_number) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_classification ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_classification ( ");
            sb.Append("   category_code TEXT NOT NULL ");
            sb.Append("   , class_code TEXT NOT NULL ");
            sb.Append("   , class_name TEXT NOT NULL ");
            // Inserts that leave sort_number out get 0, so ordering by it leaves all such rows
            // tied with one another; because of NOT NULL, an explicit null is rejected rather than
            // replaced by the default.
            sb.Append("   , sort_number INTEGER default 0 NOT NULL ");
            // class_code only has to be unique within its category_code; the same class_code may
            // appear under several categories.
            sb.Append("   , CONSTRAINT tm_classification_PKC PRIMARY KEY (category_code,class_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_company ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_company ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            // An insert that omits corporate_number stores this fixed default string instead of
            // failing the NOT NULL check; an explicit null is still rejected.
            sb.Append("   , corporate_number TEXT default '0000000000000' NOT NULL ");
            sb.Append("   , data_type TEXT NOT NULL ");
            sb.Append("   , company_type TEXT NOT NULL ");
            sb.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , post_code TEXT NOT NULL ");
            sb.Append("   , prefecture TEXT NOT NULL ");
            sb.Append("   , address_1 TEXT NOT NULL ");
            sb.Append("   , address_2 TEXT NOT NULL ");
            sb.Append("   , address_3 TEXT ");
            sb.Append("   , tel TEXT ");
            sb.Append("   , fax TEXT ");
            sb.Append("   , contact_mail_address TEXT ");
            sb.Append("   , contact_department TEXT ");
            sb.Append("   , contact_position TEXT ");
            sb.Append("   , contact_person_name TEXT ");
            sb.Append("   , report_type TEXT ");
            sb.Append("   , cutoff_date TEXT ");
            sb.Append("   , cutoff_date_month_type TEXT ");
            sb.Append("   , company_name_alias TEXT ");
            // record_status falls back to 0 when an insert omits it; tm_worker declares the same
            // default, while tm_construction declares record_status with no default at all.
            sb.Append("   , record_status TEXT default 0 ");
            sb.Append("   , effective_date TEXT ");
            sb.Append("   , effective_date_termination TEXT ");
            sb.Append("   , branch_business_code TEXT ");
            sb.Append("   , ccus_company_id TEXT ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Same key as tr_company_file, so each company row can correspond to at most one file
            // row there.
            sb.Append("   , CONSTRAINT tm_company_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_branch_business ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_branch_business ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_business_code TEXT NOT NULL ");
            sb.Append("   , branch_business_name TEXT NOT NULL ");
            sb.Append("   , validity_status TEXT NOT NULL ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // branch_business_code is unique only within one kyosai_keiyaku_code. tm_company and
            // tm_construction both hold a branch_business_code column that can be matched against
            // this table by value; no constraint enforces that match.
            sb.Append("   , CONSTRAINT tm_branch_business_PKC PRIMARY KEY (kyosai_keiyaku_code, branch_business_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            return sqlList;
        }

        /// <summary>
        /// テーブルのDdl文を取得する
        /// </summary>
        /// <returns>SQL</returns>
        public static List<string> GetSqlCreateTableForCompany()
        {
            // Second, separate group of seven tables, again as DROP then CREATE pairs, fourteen
            // strings in all. Running this list recreates only these seven and leaves the eight
            // tables from GetSqlCreateTableForIndex and their rows untouched; each list is hashed
            // on its own through GetTableSqlHash.
            List<string> sqlList = new List<string>();
            StringBuilder sb = new StringBuilder();
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_worker ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sb.Append("   , corporate_number TEXT NOT NULL ");
            sb.Append("   , last_name TEXT NOT NULL ");
            sb.Append("   , first_name TEXT NOT NULL ");
            sb.Append("   , stamp_type TEXT NOT NULL ");
            sb.Append("   , first_book_delivered_date TEXT NOT NULL ");
            sb.Append("   , last_updated_date_of_book TEXT NOT NULL ");
            // These defaults apply only when an insert leaves the column out: number_of_book
            // becomes 1 and record_status becomes 0.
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
            // Worker codes are unique only within one kyosai_keiyaku_code. Unlike tm_construction
            // and tm_company, this key contains no branch_code.
            sb.Append("   , CONSTRAINT tm_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,kyosai_worker_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_construction ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_construction ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , construction_name TEXT NOT NULL ");
            // data_type and report_type are NOT NULL with default 1, so an insert may omit them
            // and get 1, but cannot set them to null.
            sb.Append("   , data_type TEXT default 1 NOT NULL ");
            sb.Append("   , report_type TEXT default 1 NOT NULL ");
            sb.Append("   , application_construction_code TEXT ");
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
            // These status columns default to 0, and electronic_application_status to 'N', when an
            // insert omits them; record_status just above has no default and stays null if
            // omitted.
            sb.Append("   , construction_status TEXT default 0 ");
            sb.Append("   , electronic_application_status TEXT default 'N' ");
            sb.Append("   , site_id TEXT ");
            // site_id_sub_number becomes 0 when omitted, while site_id itself has no default and
            // may be null.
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
            // Three-part key: the same construction_code may exist under different
            // kyosai_keiyaku_code and branch_code pairs, but only once within each pair.
            sb.Append("   , CONSTRAINT tm_construction_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code) ");
            sb.Append(" ) ");
            sqlList.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_import_header ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            // Neither import table declares a primary key or any NOT NULL column, so the schema
            // accepts duplicate rows and rows that are entirely null; any uniqueness per import
            // has to be enforced by the code that writes them.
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
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail ( ");
            sb.Append("   import_date TEXT ");
            // Detail rows share import_date, site_id and kyosai_keiyaku_code with the header
            // table; seq_no is a plain nullable INTEGER, not part of any key.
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
            // summary_stamps and the thirty-one numbered date columns are independent nullable
            // INTEGER columns; nothing in the schema derives summary_stamps from the others or
            // keeps them consistent.
            sb.Append("   , summary_stamps INTEGER ");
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
            sb.Append(" DROP TABLE IF EXISTS tr_ccus_bulk_import_file_save ");
            sqlList.Add(sb.ToString());
            sb = new StringBuilder();
            // The three save tables share a four-column key prefix: reporter code pair,
            // working_year_month and ccus_file_type. This one stops there, giving one row per
            // reporter, month and file type; tr_corporate_number_save adds ccus_company_id and
            // tr_import_worker_save adds ccus_company_id and technician_id, so those hold one row
            // per company or per technician within the same prefix.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_ccus_bulk_import_file_save( ");
            sb.Append("    reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , reporter_branch_code TEXT NOT NULL ");
            sb.Append("    , working_year_month TEXT NOT NULL ");
            sb.Append("    , ccus_file_type INTEGER NOT NULL ");
            sb.Append("    , file_hash TEXT ");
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
            sb.Append("    , import_availability_message TEXT ");
            sb.Append("    , kyosai_keiyaku_name TEXT ");
            sb.Append("    , corporate_number TEXT ");
            sb.Append("    , kyosai_keiyaku_code TEXT ");
            // display_flag and the flag columns below are nullable INTEGERs with no default, so a
            // flag left out of an insert is null rather than 0.
            sb.Append("    , display_flag INTEGER ");
            sb.Append("    , total_stamps INTEGER ");
            sb.Append("    , office_search_result TEXT ");
            sb.Append("    , import_method_extension_flag INTEGER ");
            sb.Append("    , non_target_import_flag INTEGER ");
            sb.Append("    , import_to_prime_flag INTEGER ");
            sb.Append("    , input_number_flag INTEGER ");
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
            // import_flag and total_stamps likewise have no default and are null when omitted;
            // only the six key columns are required.
            sb.Append("    , import_flag INTEGER ");
            sb.Append("    , ccus_company_name TEXT ");
            sb.Append("    , kyosai_worker_code TEXT ");
            sb.Append("    , last_name TEXT ");
            sb.Append("    , first_name TEXT ");
            sb.Append("    , total_stamps INTEGER ");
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

            // Nothing has been executed at this point; the fourteen statements are returned in the
            // order they have to run.
            return sqlList;
        }
    }
}
