/*
 * Builds SQL text for a schema migration and returns it as strings; nothing here opens a
 * connection or executes a statement. Three methods return ordered lists that drop and recreate
 * live tables with their keys, and three others create unconstrained _temp tables. Paired INSERT
 * ... SELECT statements copy live rows into those tables and later copy them back. Because each
 * recreate list drops a table before creating it, the backup copies must run before that list and
 * the restore copies after it, or the rows are lost. Every copy matches columns by position, so
 * each temp table's column order mirrors its live table.
 */
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Ver2201.Sql
{
    /// <summary>
    /// Has only static members. No method reads or writes the static fields; each method builds new
    /// StringBuilder instances and returns their text, so the C# calls share no state and their own
    /// order does not matter. What matters is the order in which the caller executes the returned
    /// SQL against one database.
    /// </summary>
    public class MigrationTo2103Sql
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// DML SQL群
        /// </summary>
        private static Dictionary<string, string> DmlSqls;

        /// <summary>
        /// DB構造変更を行うSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForIndex()
        {
            // Builds fourteen statements in seven DROP/CREATE pairs, in this order:
            // tm_system_setting, tr_company_file, tr_construction_file, tr_action_history,
            // tr_io_files_history, tm_classification and tm_company. Running the list empties all
            // seven tables. For six of them, GetSqlCreateTableForIndexTemp and the paired backup
            // and restore INSERTs below carry the rows across, provided the order is backup, then
            // this list, then restore.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // システム設定
            sb = new StringBuilder();
            // The DROP comes first so the CREATE that follows builds the new layout. With IF NOT
            // EXISTS alone, an existing table of an older shape would be kept unchanged. IF EXISTS
            // lets the statement succeed on a database where the table was never created.
            sb.Append(" DROP TABLE IF EXISTS tm_system_setting ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Because the table was dropped just before, IF NOT EXISTS never finds an existing
            // table at this point. It only changes the outcome if this statement is run without
            // the preceding DROP.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting ( ");
            sb.Append("   user_name TEXT NOT NULL ");
            sb.Append("   , category_code TEXT NOT NULL ");
            sb.Append("   , system_code TEXT NOT NULL ");
            sb.Append("   , value TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // The three-column key allows one value per user, category and system code. A second
            // row with the same triple is rejected, so the rows restored from
            // tm_system_setting_temp, which has no key, must not repeat a triple.
            sb.Append("   , CONSTRAINT tm_system_setting_PKC PRIMARY KEY (user_name,category_code,system_code) ");
            sb.Append(" ) ");
            // Each statement is its own list element. A table's DROP sits immediately before its
            // CREATE, so running the list front to back drops and rebuilds one table at a time.
            sqls.Add(sb.ToString());
            // 保存ファイル情報（会社単位）
            sb = new StringBuilder();
            // The DROP discards the company-file rows. InsertTrCompanyFileTemp must already have
            // copied them to tr_company_file_temp, so that InsertTrCompanyFile can put them back
            // after the CREATE below has run.
            sb.Append(" DROP TABLE IF EXISTS tr_company_file ");
            sqls.Add(sb.ToString());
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
            // Keyed on contract code plus branch code, the same pair that keys tm_company. This
            // lets SearchTrCompanyFile join the two tables on both columns and get at most one
            // company per file row.
            sb.Append("   , CONSTRAINT tr_company_file_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 保存ファイル情報（工事単位）
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_construction_file ");
            sqls.Add(sb.ToString());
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
            // Five key columns: reporter contract and branch, contractor contract and branch, and
            // construction code. Two rows that differ only in folder_name, file_name or status
            // collide on this key and cannot both be restored.
            sb.Append("   , CONSTRAINT tr_construction_file_PKC PRIMARY KEY (reporter_kyosai_keiyaku_code,reporter_branch_code,contractor_kyosai_keiyaku_code,contractor_branch_code,construction_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 操作履歴
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_action_history ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_action_history ( ");
            sb.Append("   record_history_number INTEGER NOT NULL ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , user_name TEXT ");
            sb.Append("   , action_code TEXT ");
            sb.Append("   , error_type TEXT ");
            sb.Append("   , content TEXT ");
            // record_history_number is the only key column and is NOT NULL here, while
            // tr_action_history_temp allows NULL. A backed-up row with a NULL or repeated number
            // makes the restore INSERT fail.
            sb.Append("   , CONSTRAINT tr_action_history_PKC PRIMARY KEY (record_history_number) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 入出力ファイル履歴
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_io_files_history ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Holds 35 columns: the key, file details, and code, branch, business-code and name
            // groups for the io, reporter, primary, first and receiver parties.
            // tr_io_files_history_temp lists the same 35 columns in the same order, and the
            // positional copies in both directions depend on that.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history ( ");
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
            sqls.Add(sb.ToString());
            // 区分
            sb = new StringBuilder();
            // No temp table or copy statement in this class covers tm_classification. Dropping it
            // discards its rows, and the recreated table starts empty.
            sb.Append(" DROP TABLE IF EXISTS tm_classification ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_classification ( ");
            sb.Append("   category_code TEXT NOT NULL ");
            sb.Append("   , class_code TEXT NOT NULL ");
            sb.Append("   , class_name TEXT NOT NULL ");
            // sort_number becomes 0 only when an INSERT leaves the column out. An explicit NULL is
            // rejected by NOT NULL rather than replaced with the default.
            sb.Append("   , sort_number INTEGER default 0 NOT NULL ");
            sb.Append("   , CONSTRAINT tm_classification_PKC PRIMARY KEY (category_code,class_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 会社
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_company ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // tm_company has 31 columns, ending with updated_at and updated_user. InsertTmCompany
            // copies tm_company_temp back with SELECT *, so both tables must keep the same 31
            // columns in the same order.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_company ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            // The default applies only to INSERTs that omit corporate_number. The restore from
            // tm_company_temp supplies every column, so a NULL held in the temp table reaches this
            // NOT NULL column and the INSERT fails instead of taking the default.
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
            sb.Append("   , record_status TEXT default 0 ");
            sb.Append("   , effective_date TEXT ");
            sb.Append("   , effective_date_termination TEXT ");
            sb.Append("   , branch_business_code TEXT ");
            // InsertTmCompanyTemp does not read this column from the old tm_company. It writes a
            // fixed string literal in this position, so every restored company row carries that
            // same value here.
            sb.Append("   , ccus_company_id TEXT ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // The key pair is (kyosai_keiyaku_code, branch_code). The restore fails if
            // tm_company_temp holds two rows with the same pair, or a NULL in either column.
            sb.Append("   , CONSTRAINT tm_company_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            #endregion テーブル変更

            // Returns fourteen strings: seven tables, each a DROP followed by a CREATE.
            return sqls;
        }

        /// <summary>
        /// DB構造変更を行うSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForCompany()
        {
            // Builds eight statements in four DROP/CREATE pairs: tm_worker, tm_construction,
            // tr_working_history_import_header and tr_working_history_import_detail. Only the
            // first two have temp tables (from GetSqlCreateTableForCompanyTemp) and backup and
            // restore INSERTs. The two import tables are recreated empty.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // 作業者
            sb = new StringBuilder();
            // Runs before CREATE so the worker table takes the new definition. Its rows must
            // already be in tm_worker_temp, which InsertTmWorkerTemp fills and InsertTmWorker
            // reads back after the CREATE.
            sb.Append(" DROP TABLE IF EXISTS tm_worker ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sb.Append("   , corporate_number TEXT NOT NULL ");
            sb.Append("   , last_name TEXT NOT NULL ");
            sb.Append("   , first_name TEXT NOT NULL ");
            sb.Append("   , stamp_type TEXT NOT NULL ");
            // These two date columns are NOT NULL here but nullable in tm_worker_temp. A worker
            // row lacking either date backs up without complaint and then makes the restore INSERT
            // fail.
            sb.Append("   , first_book_delivered_date TEXT NOT NULL ");
            sb.Append("   , last_updated_date_of_book TEXT NOT NULL ");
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
            // Workers are keyed by contract code plus worker code, with no branch code. The same
            // worker code therefore cannot appear twice under one contract, even across branches.
            sb.Append("   , CONSTRAINT tm_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,kyosai_worker_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // tm_construction is dropped here. Its rows survive only through
            // InsertTmConstructionTemp before this list and InsertTmConstruction after it.
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tm_construction ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_construction ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , construction_name TEXT NOT NULL ");
            // data_type and report_type become 1 only when an INSERT omits them, and both reject
            // an explicit NULL. The restore supplies both columns from tm_construction_temp, so
            // these defaults never fill a gap during migration.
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
            // construction_status and electronic_application_status take their defaults only for
            // INSERTs that omit them. The restore copies all 44 columns, so whatever
            // tm_construction_temp holds is kept, NULL included.
            sb.Append("   , construction_status TEXT default 0 ");
            sb.Append("   , electronic_application_status TEXT default 'N' ");
            sb.Append("   , site_id TEXT ");
            // InsertTmConstructionTemp does not read site_id_sub_number or jv_status from the old
            // table. It writes the constants 0 and '0' into their positions, and every restored
            // construction row ends up with those values.
            sb.Append("   , site_id_sub_number INTEGER default 0 ");
            sb.Append("   , jv_name TEXT ");
            sb.Append("   , jv_status TEXT default 0 ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Three-part key: contract, branch and construction code. Duplicate triples in
            // tm_construction_temp make the restore fail.
            sb.Append("   , CONSTRAINT tm_construction_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴取込表
            sb = new StringBuilder();
            // The import header and detail tables have no key and no NOT NULL column, so repeated
            // or partial rows are accepted. Nothing in this class backs them up, so dropping them
            // discards their rows.
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_import_header ");
            sqls.Add(sb.ToString());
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
            sqls.Add(sb.ToString());
            // 稼働履歴取込明細
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_import_detail ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // A detail row holds stamp counts for a worker: summary_stamps, plus date_01_stamps to
            // date_31_stamps, one column for each day number from 1 to 31. All of them are
            // nullable INTEGER columns.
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
            sqls.Add(sb.ToString());
            #endregion テーブル変更

            // Returns eight strings: four tables, each a DROP followed by a CREATE.
            return sqls;
        }

        /// <summary>
        /// DB構造変更を行うSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForWorkingHistory()
        {
            // Builds 24 statements in twelve DROP/CREATE pairs. The first seven tables have temp
            // tables from GetSqlCreateTableForConstructionTemp and matching copy statements:
            // monthly totals, construction-and-worker, working history, construction tree,
            // monthly, difference and certificate report. The three prorate save tables,
            // tr_prorate_history and tr_construction_certificate_report that follow have none, and
            // they come back empty.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // 稼働履歴月計
            sb = new StringBuilder();
            // InsertTrWorkingHistoryMonthlyTemp must have saved the monthly-total rows before this
            // DROP runs.
            sb.Append(" DROP TABLE IF EXISTS tr_working_history_monthly ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , first_branch_code TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , upper_branch_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , receiver_branch_code TEXT NOT NULL ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , reporter_branch_code TEXT NOT NULL ");
            // working_year_month_cutoff_date is part of the key, so the same parties and row
            // number can have one row per month.
            sb.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("   , row_number INTEGER NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT ");
            sb.Append("   , technician_id TEXT ");
            sb.Append("   , last_name TEXT ");
            sb.Append("   , first_name TEXT ");
            sb.Append("   , input_type TEXT ");
            sb.Append("   , total_stamps INTEGER ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Fifteen key columns: the construction triple; the first, upper, own, receiver and
            // reporter code-branch pairs; the month; and row_number. Rows for the same parties and
            // month are told apart only by row_number.
            sb.Append("   , CONSTRAINT tr_working_history_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 工事と作業者
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_construction_and_worker ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT NOT NULL ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            // The six-column key links a construction (contract, branch, code) to a worker of an
            // own contract and branch. Each worker appears at most once per construction and own
            // company.
            sb.Append("   , CONSTRAINT tr_construction_and_worker_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,own_kyosai_keiyaku_code,own_branch_code,kyosai_worker_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_working_history ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , first_branch_code TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , upper_branch_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , receiver_branch_code TEXT NOT NULL ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , reporter_branch_code TEXT NOT NULL ");
            sb.Append("   , working_year_month TEXT NOT NULL ");
            // row_number becomes 1 only when an INSERT omits it, so two inserts that omit it for
            // the same parties and month clash on the key. The restore supplies the value from
            // tr_working_history_temp, where a NULL is possible and is rejected here.
            sb.Append("   , row_number INTEGER default 1 NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT ");
            sb.Append("   , technician_id TEXT ");
            sb.Append("   , last_name TEXT ");
            sb.Append("   , first_name TEXT ");
            // Per-day data comes in 31 pairs, date_NN_input_type (TEXT) followed by date_NN
            // (INTEGER), for NN from 01 to 31. tr_working_history_temp repeats the pairs in the
            // same interleaved order, which the positional copy requires.
            sb.Append("   , date_01_input_type TEXT ");
            sb.Append("   , date_01 INTEGER ");
            sb.Append("   , date_02_input_type TEXT ");
            sb.Append("   , date_02 INTEGER ");
            sb.Append("   , date_03_input_type TEXT ");
            sb.Append("   , date_03 INTEGER ");
            sb.Append("   , date_04_input_type TEXT ");
            sb.Append("   , date_04 INTEGER ");
            sb.Append("   , date_05_input_type TEXT ");
            sb.Append("   , date_05 INTEGER ");
            sb.Append("   , date_06_input_type TEXT ");
            sb.Append("   , date_06 INTEGER ");
            sb.Append("   , date_07_input_type TEXT ");
            sb.Append("   , date_07 INTEGER ");
            sb.Append("   , date_08_input_type TEXT ");
            sb.Append("   , date_08 INTEGER ");
            sb.Append("   , date_09_input_type TEXT ");
            sb.Append("   , date_09 INTEGER ");
            sb.Append("   , date_10_input_type TEXT ");
            sb.Append("   , date_10 INTEGER ");
            sb.Append("   , date_11_input_type TEXT ");
            sb.Append("   , date_11 INTEGER ");
            sb.Append("   , date_12_input_type TEXT ");
            sb.Append("   , date_12 INTEGER ");
            sb.Append("   , date_13_input_type TEXT ");
            sb.Append("   , date_13 INTEGER ");
            sb.Append("   , date_14_input_type TEXT ");
            sb.Append("   , date_14 INTEGER ");
            sb.Append("   , date_15_input_type TEXT ");
            sb.Append("   , date_15 INTEGER ");
            sb.Append("   , date_16_input_type TEXT ");
            sb.Append("   , date_16 INTEGER ");
            sb.Append("   , date_17_input_type TEXT ");
            sb.Append("   , date_17 INTEGER ");
            sb.Append("   , date_18_input_type TEXT ");
            sb.Append("   , date_18 INTEGER ");
            sb.Append("   , date_19_input_type TEXT ");
            sb.Append("   , date_19 INTEGER ");
            sb.Append("   , date_20_input_type TEXT ");
            sb.Append("   , date_20 INTEGER ");
            sb.Append("   , date_21_input_type TEXT ");
            sb.Append("   , date_21 INTEGER ");
            sb.Append("   , date_22_input_type TEXT ");
            sb.Append("   , date_22 INTEGER ");
            sb.Append("   , date_23_input_type TEXT ");
            sb.Append("   , date_23 INTEGER ");
            sb.Append("   , date_24_input_type TEXT ");
            sb.Append("   , date_24 INTEGER ");
            sb.Append("   , date_25_input_type TEXT ");
            sb.Append("   , date_25 INTEGER ");
            sb.Append("   , date_26_input_type TEXT ");
            sb.Append("   , date_26 INTEGER ");
            sb.Append("   , date_27_input_type TEXT ");
            sb.Append("   , date_27 INTEGER ");
            sb.Append("   , date_28_input_type TEXT ");
            sb.Append("   , date_28 INTEGER ");
            sb.Append("   , date_29_input_type TEXT ");
            sb.Append("   , date_29 INTEGER ");
            sb.Append("   , date_30_input_type TEXT ");
            sb.Append("   , date_30 INTEGER ");
            sb.Append("   , date_31_input_type TEXT ");
            sb.Append("   , date_31 INTEGER ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Same fifteen-column key shape as the monthly totals table, except that the month
            // column is working_year_month rather than working_year_month_cutoff_date.
            sb.Append("   , CONSTRAINT tr_working_history_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month,row_number) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 工事ツリー
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_construction_tree ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // For each construction, the tree stores first, upper and own company codes together
            // with their names. All three names are NOT NULL here but nullable in
            // tr_construction_tree_temp, so a missing name blocks the restore.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , first_branch_code TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , upper_branch_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_name TEXT NOT NULL ");
            sb.Append("   , remarks_to_receptor TEXT ");
            sb.Append("   , reference_number_01 TEXT ");
            sb.Append("   , reference_number_02 TEXT ");
            sb.Append("   , reference_number_03 TEXT ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , created_kyosai_keiyaku_code TEXT ");
            sb.Append("   , created_branch_code TEXT ");
            sb.Append("   , created_environment TEXT ");
            sb.Append("   , imported_at TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Nine-column key: the construction triple plus the first, upper and own code-branch
            // pairs. Each position in a construction's tree appears once.
            sb.Append("   , CONSTRAINT tr_construction_tree_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 月報
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_monthly ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_monthly ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , first_branch_code TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , upper_branch_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("   , reference_number_01 TEXT ");
            sb.Append("   , reference_number_02 TEXT ");
            sb.Append("   , reference_number_03 TEXT ");
            sb.Append("   , reference_number_04 TEXT ");
            sb.Append("   , reference_number_05 TEXT ");
            sb.Append("   , reporting_date_01 TEXT ");
            sb.Append("   , reporting_date_02 TEXT ");
            sb.Append("   , reporting_date_03 TEXT ");
            sb.Append("   , reporting_date_04 TEXT ");
            sb.Append("   , reporting_date_05 TEXT ");
            sb.Append("   , additional_text_01 TEXT ");
            sb.Append("   , additional_text_02 TEXT ");
            sb.Append("   , additional_text_03 TEXT ");
            sb.Append("   , additional_text_04 TEXT ");
            sb.Append("   , additional_text_05 TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Keyed like the construction tree plus working_year_month_cutoff_date, giving one row
            // per tree position and month.
            sb.Append("   , CONSTRAINT tr_monthly_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,working_year_month_cutoff_date) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴差分
            sb = new StringBuilder();
            // tw_working_history_difference repeats the monthly-totals key but keeps only the
            // worker code and audit columns. It is dropped and rebuilt like the tr_ tables, and
            // InsertTwWorkingHistoryDifferenceTemp and InsertTwWorkingHistoryDifference carry its
            // rows.
            sb.Append(" DROP TABLE IF EXISTS tw_working_history_difference ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , first_branch_code TEXT NOT NULL ");
            sb.Append("   , upper_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , upper_branch_code TEXT NOT NULL ");
            sb.Append("   , own_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , own_branch_code TEXT NOT NULL ");
            sb.Append("   , receiver_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , receiver_branch_code TEXT NOT NULL ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , reporter_branch_code TEXT NOT NULL ");
            sb.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("   , row_number INTEGER NOT NULL ");
            sb.Append("   , kyosai_worker_code TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            sb.Append("   , CONSTRAINT tw_working_history_difference_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code,receiver_kyosai_keiyaku_code,receiver_branch_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,row_number) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 証紙報告
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_certificate_report ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report ( ");
            sb.Append("   kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , branch_code TEXT NOT NULL ");
            sb.Append("   , construction_code TEXT NOT NULL ");
            sb.Append("   , reporter_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("   , reporter_branch_code TEXT NOT NULL ");
            sb.Append("   , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("   , class_code TEXT NOT NULL ");
            sb.Append("   , row_number INTEGER NOT NULL ");
            sb.Append("   , reporting_month TEXT ");
            sb.Append("   , construction_completion_date TEXT ");
            sb.Append("   , reporting_date TEXT ");
            sb.Append("   , acceptance_date TEXT ");
            // Stamp counts and totals in this table are TEXT, and tr_certificate_report_temp
            // declares them TEXT as well, so the backup and restore round trip keeps values in the
            // form they were stored.
            sb.Append("   , acceptance_stamps TEXT ");
            sb.Append("   , pasting_date TEXT ");
            sb.Append("   , pasting_kyosai_worker_number TEXT ");
            sb.Append("   , pasting_stamps TEXT ");
            sb.Append("   , payout_date TEXT ");
            sb.Append("   , subcontract_name TEXT ");
            sb.Append("   , payout_kyosai_worker_number TEXT ");
            sb.Append("   , payout_stamps TEXT ");
            sb.Append("   , acceptance_stamps_total TEXT ");
            sb.Append("   , pasting_kyosai_worker_number_total TEXT ");
            sb.Append("   , pasting_stamps_total TEXT ");
            sb.Append("   , payout_kyosai_worker_number_total TEXT ");
            sb.Append("   , payout_stamps_total TEXT ");
            sb.Append("   , certificate_stamp_remaining_number TEXT ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , registered_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            // Eight-column key: construction triple, reporter pair, month, class_code and
            // row_number.
            sb.Append("   , CONSTRAINT tr_certificate_report_PKC PRIMARY KEY (kyosai_keiyaku_code,branch_code,construction_code,reporter_kyosai_keiyaku_code,reporter_branch_code,working_year_month_cutoff_date,class_code,row_number) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 按分元工事情報保存登録表
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_prorate_origination_construction_save ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Unlike the tables above, this CREATE has no IF NOT EXISTS. It still succeeds because
            // the DROP right before removes any existing table. Run alone against a database that
            // already has the table, it raises an error.
            sb.Append(" CREATE TABLE tr_prorate_origination_construction_save( ");
            sb.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sb.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            // prorate_type defaults to 1 and is outside the key, so one origin construction and
            // month allow a single saved row whatever its type.
            sb.Append("    , prorate_type TEXT default 1 NOT NULL ");
            sb.Append("    , prorate_origination_construction_name TEXT ");
            sb.Append("    , site_id TEXT ");
            sb.Append("    , total_days INTEGER ");
            sb.Append("    , registered_at TEXT ");
            sb.Append("    , CONSTRAINT tr_prorate_origination_construction_save_PKC PRIMARY KEY ( ");
            sb.Append("        prorate_origination_kyosai_keiyaku_code ");
            sb.Append("        , prorate_origination_branch_code ");
            sb.Append("        , prorate_origination_construction_code ");
            sb.Append("        , working_year_month_cutoff_date ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 按分先工事情報保存登録表
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_prorate_destination_construction_save ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Destination rows carry the origin key plus the destination construction triple.
            // row_number is NOT NULL but outside the key, so each destination construction can be
            // named only once per origin and month.
            sb.Append(" CREATE TABLE tr_prorate_destination_construction_save( ");
            sb.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sb.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            sb.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            sb.Append("    , row_number INTEGER NOT NULL ");
            sb.Append("    , prorate_destination_kyosai_keiyaku_name TEXT ");
            sb.Append("    , prorate_destination_construction_name TEXT ");
            sb.Append("    , construction_starting_date TEXT ");
            sb.Append("    , construction_completion_date TEXT ");
            sb.Append("    , prorate_ratio INTEGER ");
            sb.Append("    , input_prorate_stamps INTEGER ");
            sb.Append("    , display_order INTEGER ");
            sb.Append("    , CONSTRAINT tr_prorate_destination_construction_save_PKC PRIMARY KEY ( ");
            sb.Append("        prorate_origination_kyosai_keiyaku_code ");
            sb.Append("        , prorate_origination_branch_code ");
            sb.Append("        , prorate_origination_construction_code ");
            sb.Append("        , working_year_month_cutoff_date ");
            sb.Append("        , prorate_destination_kyosai_keiyaku_code ");
            sb.Append("        , prorate_destination_branch_code ");
            sb.Append("        , prorate_destination_construction_code ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 選定一次情報保存登録表
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_selected_first_company_save ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Extends the destination key with the first company's code and branch, giving one row
            // per origin, month, destination construction and first company.
            sb.Append(" CREATE TABLE tr_selected_first_company_save( ");
            sb.Append("    prorate_origination_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_branch_code TEXT NOT NULL ");
            sb.Append("    , prorate_origination_construction_code TEXT NOT NULL ");
            sb.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("    , prorate_destination_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , prorate_destination_branch_code TEXT NOT NULL ");
            sb.Append("    , prorate_destination_construction_code TEXT NOT NULL ");
            sb.Append("    , first_kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , first_branch_code TEXT NOT NULL ");
            sb.Append("    , row_number INTEGER NOT NULL ");
            sb.Append("    , first_kyosai_keiyaku_name TEXT ");
            sb.Append("    , total_kyosai_worker INTEGER ");
            sb.Append("    , total_stamps INTEGER ");
            sb.Append("    , display_order INTEGER ");
            sb.Append("    , CONSTRAINT tr_selected_first_company_save_PKC PRIMARY KEY ( ");
            sb.Append("        prorate_origination_kyosai_keiyaku_code ");
            sb.Append("        , prorate_origination_branch_code ");
            sb.Append("        , prorate_origination_construction_code ");
            sb.Append("        , working_year_month_cutoff_date ");
            sb.Append("        , prorate_destination_kyosai_keiyaku_code ");
            sb.Append("        , prorate_destination_branch_code ");
            sb.Append("        , prorate_destination_construction_code ");
            sb.Append("        , first_kyosai_keiyaku_code ");
            sb.Append("        , first_branch_code ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 按分履歴テーブル
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_prorate_history ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // Keyed on the construction triple and month only. number_of_times is a TEXT column
            // outside the key.
            sb.Append(" CREATE TABLE tr_prorate_history( ");
            sb.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , branch_code TEXT NOT NULL ");
            sb.Append("    , construction_code TEXT NOT NULL ");
            sb.Append("    , working_year_month_cutoff_date TEXT NOT NULL ");
            sb.Append("    , prorate_type TEXT DEFAULT 1 NOT NULL ");
            sb.Append("    , number_of_times TEXT ");
            sb.Append("    , registered_at TEXT ");
            sb.Append("    , registered_user TEXT ");
            sb.Append("    , updated_at TEXT ");
            sb.Append("    , updated_user TEXT ");
            sb.Append("    , CONSTRAINT tr_prorate_history_PKC PRIMARY KEY ( ");
            sb.Append("        kyosai_keiyaku_code ");
            sb.Append("        , branch_code ");
            sb.Append("        , construction_code ");
            sb.Append("        , working_year_month_cutoff_date ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 工事単位の証紙報告
            sb = new StringBuilder();
            sb.Append(" DROP TABLE IF EXISTS tr_construction_certificate_report ");
            sqls.Add(sb.ToString());
            sb = new StringBuilder();
            // No temp table or copy statement in this class covers this table, so its rows are
            // lost when it is dropped. Unlike tr_certificate_report, its stamp and amount columns
            // are INTEGER.
            sb.Append(" CREATE TABLE tr_construction_certificate_report( ");
            sb.Append("    kyosai_keiyaku_code TEXT NOT NULL ");
            sb.Append("    , branch_code TEXT NOT NULL ");
            sb.Append("    , construction_code TEXT NOT NULL ");
            sb.Append("    , class_code TEXT NOT NULL ");
            sb.Append("    , row_number INTEGER NOT NULL ");
            sb.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            sb.Append("    , prophase_carry_over_stamps INTEGER ");
            sb.Append("    , acceptance_payout_date TEXT ");
            sb.Append("    , financial_institution_name TEXT ");
            sb.Append("    , acceptance_stamps INTEGER ");
            sb.Append("    , acceptance_cumulative_stamps INTEGER ");
            sb.Append("    , pasting_stamps INTEGER ");
            sb.Append("    , subcontract_name TEXT ");
            sb.Append("    , payout_stamps INTEGER ");
            sb.Append("    , payout_cumulative_stamps INTEGER ");
            sb.Append("    , balance INTEGER ");
            sb.Append("    , pasting_kyosai_worker_number INTEGER ");
            sb.Append("    , payout_kyosai_worker_number INTEGER ");
            sb.Append("    , working_year_month TEXT ");
            sb.Append("    , remarks TEXT ");
            sb.Append("    , acceptance_stamps_total INTEGER ");
            sb.Append("    , acceptance_amount_total INTEGER ");
            sb.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            sb.Append("    , pasting_stamps_total INTEGER ");
            sb.Append("    , pasting_amount_total INTEGER ");
            sb.Append("    , payout_stamps_total INTEGER ");
            sb.Append("    , payout_amount_total INTEGER ");
            sb.Append("    , payout_cumulative_stamps_total INTEGER ");
            sb.Append("    , payout_cumulative_amount_total INTEGER ");
            sb.Append("    , balance_total INTEGER ");
            sb.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            sb.Append("    , payout_kyosai_worker_number_total INTEGER ");
            sb.Append("    , registered_at TEXT ");
            sb.Append("    , registered_user TEXT ");
            sb.Append("    , updated_at TEXT ");
            sb.Append("    , updated_user TEXT ");
            // Five-column key: construction triple, class_code and row_number. There is no month
            // column, so rows of one construction are distinguished by class and row number alone.
            sb.Append("    , CONSTRAINT tr_construction_certificate_report_PKC PRIMARY KEY ( ");
            sb.Append("        kyosai_keiyaku_code ");
            sb.Append("        , branch_code ");
            sb.Append("        , construction_code ");
            sb.Append("        , class_code ");
            sb.Append("        , row_number ");
            sb.Append("    ) ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());

            #endregion テーブル変更

            // Returns 24 strings: twelve tables, each a DROP followed by a CREATE.
            return sqls;
        }

        /// <summary>
        /// 退避用テーブルを作成するSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForIndexTemp()
        {
            // Creates six backup tables, one for each table rebuilt by GetSqlCreateTableForIndex
            // except tm_classification. They have no keys and no NOT NULL constraints, so any row
            // of the old tables fits. They use IF NOT EXISTS with no DROP, so a table left from an
            // earlier run keeps its rows, and later copies add to them.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // 保存ファイル情報（会社単位）退避用
            sb = new StringBuilder();
            // The column order copies tr_company_file exactly, because InsertTrCompanyFileTemp and
            // InsertTrCompanyFile move rows with SELECT * and match columns by position, not by
            // name.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            sb.Append("   kyosai_keiyaku_code TEXT ");
            sb.Append("   , branch_code TEXT ");
            sb.Append("   , folder_name TEXT ");
            sb.Append("   , file_name TEXT ");
            sb.Append("   , file_status TEXT ");
            sb.Append("   , created_at TEXT ");
            sb.Append("   , created_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 保存ファイル情報（工事単位）退避用
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            sb.Append("   reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("   , reporter_branch_code TEXT ");
            sb.Append("   , contractor_kyosai_keiyaku_code TEXT ");
            sb.Append("   , contractor_branch_code TEXT ");
            sb.Append("   , construction_code TEXT ");
            sb.Append("   , folder_name TEXT ");
            sb.Append("   , file_name TEXT ");
            sb.Append("   , file_status TEXT ");
            sb.Append("   , created_at TEXT ");
            sb.Append("   , created_user TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 操作履歴
            sb = new StringBuilder();
            // record_history_number is nullable here, unlike the key column it mirrors in
            // tr_action_history.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            sb.Append("   record_history_number INTEGER ");
            sb.Append("   , registered_at TEXT ");
            sb.Append("   , user_name TEXT ");
            sb.Append("   , action_code TEXT ");
            sb.Append("   , error_type TEXT ");
            sb.Append("   , content TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 入出力ファイル履歴
            sb = new StringBuilder();
            // Same 35 columns in the same order as tr_io_files_history. Reordering either side
            // would shift values into other columns during the positional copies wherever the
            // types allow it.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            sb.Append("   record_history_number INTEGER ");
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
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 会社
            sb = new StringBuilder();
            // 31 columns in the order of the rebuilt tm_company, including ccus_company_id, which
            // InsertTmCompanyTemp fills from a literal rather than from the old table.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            sb.Append("   kyosai_keiyaku_code TEXT ");
            sb.Append("   , branch_code TEXT ");
            sb.Append("   , corporate_number TEXT ");
            sb.Append("   , data_type TEXT ");
            sb.Append("   , company_type TEXT ");
            sb.Append("   , kyosai_keiyaku_name TEXT ");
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
            sb.Append("   , report_type TEXT ");
            sb.Append("   , cutoff_date TEXT ");
            sb.Append("   , cutoff_date_month_type TEXT ");
            sb.Append("   , company_name_alias TEXT ");
            // This default never takes effect during backup, because InsertTmCompanyTemp supplies
            // a value for every column, record_status included.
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
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // システム設定
            sb = new StringBuilder();
            // Receives only the settings rows that InsertTmSystemSettingTemp lets through. Rows
            // whose user_name is SYSTEM or ROOT never reach this table.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting_temp ( ");
            sb.Append("   user_name TEXT ");
            sb.Append("   , category_code TEXT ");
            sb.Append("   , system_code TEXT ");
            sb.Append("   , value TEXT ");
            sb.Append("   , updated_at TEXT ");
            sb.Append("   , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            #endregion テーブル変更

            // Returns six CREATE statements and no DROP.
            return sqls;
        }

        /// <summary>
        /// 保存ファイル情報（会社単位）退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrCompanyFileTemp()
        {
            // Copies every row of tr_company_file into the backup table. An INSERT with no column
            // list fed by SELECT * pairs columns by position and needs equal column counts.
            // tr_company_file_temp must already exist, so GetSqlCreateTableForIndexTemp has to run
            // first.
            StringBuilder sb = new StringBuilder();
            // The spaces at the fragment ends are what separate the keywords. Trimmed, these
            // fragments would join into 'INSERT INTO
            // tr_company_file_tempSELECT*FROMtr_company_file', which cannot be parsed.
            sb.Append(" INSERT INTO tr_company_file_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_company_file ");
            return sb.ToString();
        }

        /// <summary>
        /// 保存ファイル情報（工事単位）退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionFileTemp()
        {
            // Backs up tr_construction_file by position. The old table must offer twelve columns
            // in the order of tr_construction_file_temp.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_file_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_file ");
            return sb.ToString();
        }

        /// <summary>
        /// 操作履歴退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrActionHistoryTemp()
        {
            // Backs up all six columns of tr_action_history. It must run before the DROP in
            // GetSqlCreateTableForIndex, which otherwise removes the rows this reads.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_action_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_action_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 会社退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmCompanyTemp()
        {
            // Names the source columns one by one instead of using SELECT *. The old tm_company
            // therefore needs only the 30 named columns and may lack ccus_company_id, whose
            // position receives a literal.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_company_temp ");
            sb.Append("     SELECT ");
            sb.Append("         kyosai_keiyaku_code ");
            sb.Append("         ,branch_code ");
            sb.Append("         ,corporate_number ");
            sb.Append("         ,data_type ");
            sb.Append("         ,company_type ");
            sb.Append("         ,kyosai_keiyaku_name ");
            sb.Append("         ,post_code ");
            sb.Append("         ,prefecture ");
            sb.Append("         ,address_1 ");
            sb.Append("         ,address_2 ");
            sb.Append("         ,address_3 ");
            sb.Append("         ,tel ");
            sb.Append("         ,fax ");
            sb.Append("         ,contact_mail_address ");
            sb.Append("         ,contact_department ");
            sb.Append("         ,contact_position ");
            sb.Append("         ,contact_person_name ");
            sb.Append("         ,report_type ");
            sb.Append("         ,cutoff_date ");
            sb.Append("         ,cutoff_date_month_type ");
            sb.Append("         ,company_name_alias ");
            sb.Append("         ,record_status ");
            sb.Append("         ,effective_date ");
            sb.Append("         ,effective_date_termination ");
            sb.Append("         ,branch_business_code ");
            // This is a literal, not a column read, so every backed-up company gets the same
            // ccus_company_id. The alias only labels the expression, since the target columns are
            // matched by position.
            sb.Append("         ,'' as ccus_company_id ");
            sb.Append("         ,imported_at ");
            sb.Append("         ,registered_at ");
            sb.Append("         ,registered_user ");
            sb.Append("         ,updated_at ");
            sb.Append("         ,updated_user ");
            sb.Append("     FROM ");
            sb.Append("         tm_company ");
            return sb.ToString();
        }

        /// <summary>
        /// システム設定退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmSystemSettingTemp()
        {
            // Backs up settings except the rows for the SYSTEM and ROOT user names.
            // InsertTmSystemSetting therefore does not restore those rows after the rebuild.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_system_setting_temp");
            sb.Append("   SELECT ");
            sb.Append("     * ");
            sb.Append("   FROM ");
            sb.Append("     tm_system_setting ");
            sb.Append("   WHERE ");
            // The two != tests drop the named users. A row with a NULL user_name is also left out,
            // because both comparisons then yield NULL rather than true. Example: rows for ROOT,
            // SYSTEM and one other user yield only the other user's row.
            sb.Append("     user_name != 'SYSTEM' ");
            sb.Append("     AND user_name != 'ROOT' ");
            return sb.ToString();
        }

        /// <summary>
        /// 入出力ファイル履歴退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrIoFilesHistoryTemp()
        {
            // Backs up all rows of tr_io_files_history. The old table must present the 35 columns
            // of tr_io_files_history_temp in the same order.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_io_files_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_io_files_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 保存ファイル情報（会社単位）復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrCompanyFile()
        {
            // Restores company files after GetSqlCreateTableForIndex has rebuilt tr_company_file.
            // The target now has a two-column key whose columns are NOT NULL, so a duplicate pair
            // or a NULL key in the temp table makes the statement fail.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_company_file ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_company_file_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 保存ファイル情報（工事単位）復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionFile()
        {
            // Restores construction files. The five key columns are now NOT NULL and unique
            // together, so any temp row breaking either rule stops the INSERT.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_file ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_file_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 操作履歴復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrActionHistory()
        {
            // Restores the action history. record_history_number must be non-NULL and unique
            // across all temp rows.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_action_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_action_history_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 会社復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmCompany()
        {
            // Restores companies, including the literal ccus_company_id written during backup.
            // tm_company requires ten non-NULL columns: the key pair, corporate_number, data_type,
            // company_type, kyosai_keiyaku_name, post_code, prefecture, address_1 and address_2.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_company ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_company_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// システム設定復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmSystemSetting()
        {
            // Restores the settings saved by InsertTmSystemSettingTemp. That backup skipped the
            // SYSTEM and ROOT rows, so only the other users' settings come back.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_system_setting ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_system_setting_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 入出力ファイル履歴復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrIoFilesHistory()
        {
            // Restores the file history. record_history_number is the key, so repeated or NULL
            // numbers in the temp table stop the INSERT.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_io_files_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_io_files_history_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 保存ファイル情報（会社単位）を会社情報と合わせて取得するSQL
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string SearchTrCompanyFile()
        {
            // Returns every company-file row together with four columns from the matching company.
            // The LEFT OUTER JOIN keeps file rows that have no company, with NULL in those four
            // columns.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("   file.* ");
            sb.Append("   ,company.company_type ");
            sb.Append("   ,company.kyosai_keiyaku_name ");
            sb.Append("   ,company.company_name_alias ");
            sb.Append("   ,company.cutoff_date ");
            sb.Append(" FROM ");
            sb.Append("   tr_company_file AS file ");
            sb.Append(" LEFT OUTER JOIN ");
            sb.Append("   tm_company AS company ");
            // Joining on both columns of tm_company's primary key means each file row matches at
            // most one company, so the result has exactly as many rows as tr_company_file.
            sb.Append("   ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("   AND file.branch_code = company.branch_code ");
            // Sorts by company_type descending only. Rows with equal company_type have no defined
            // order among themselves.
            sb.Append(" ORDER by company.company_type desc");
            return sb.ToString();
        }

        #region 使用しないカラム名変更に関する処理

        /// <summary>
        /// 保存ファイル情報（工事単位）を取得するSQL
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string SearchTrConstructionFile()
        {
            // Returns all columns of every tr_construction_file row, unfiltered and unsorted, so
            // rows come back in whatever order the database yields.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("   * ");
            sb.Append(" FROM ");
            sb.Append("   tr_construction_file ");
            return sb.ToString();
        }

        /// <summary>
        /// 退避用テーブルを作成するSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            // Creates backup tables for tm_construction and tm_worker, the two tables of
            // GetSqlCreateTableForCompany that are copied back. Like the other temp tables, they
            // have no key or NOT NULL constraint and use IF NOT EXISTS with no DROP.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // 工事
            sb = new StringBuilder();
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
            // This position receives tm_construction's prefecture column. Copies in both
            // directions go by position, so the name used here has no effect on the data moved.
            sb.Append("     , perfecture TEXT ");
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
            // Sits between site_id and jv_name, matching where InsertTmConstructionTemp places the
            // constant 0.
            sb.Append("     , site_id_sub_number INTEGER ");
            sb.Append("     , jv_name TEXT ");
            sb.Append("     , jv_status TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 作業者
            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , corporate_number TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , stamp_type TEXT ");
            sb.Append("     , first_book_delivered_date TEXT ");
            // Receives last_updated_date_of_book from tm_worker by position. As with every temp
            // column, only its place in the list matters to the copies.
            sb.Append("     , last_update_date_of_book TEXT ");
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
            sqls.Add(sb.ToString());
            #endregion テーブル変更

            return sqls;
        }

        /// <summary>
        /// 工事退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmConstructionTemp()
        {
            // Backs up tm_construction with an explicit 44-column list. Constants fill
            // site_id_sub_number and jv_status, so the old table need not contain those two
            // columns, but every other listed column, jv_name included, must exist there.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_construction_temp ");
            sb.Append("     SELECT ");
            sb.Append("         kyosai_keiyaku_code ");
            sb.Append("         , branch_code ");
            sb.Append("         , construction_code ");
            sb.Append("         , kyosai_keiyaku_name ");
            sb.Append("         , construction_name ");
            sb.Append("         , data_type ");
            sb.Append("         , report_type ");
            sb.Append("         , business_code ");
            sb.Append("         , branch_business_code ");
            sb.Append("         , owner_name ");
            sb.Append("         , contractor_name ");
            sb.Append("         , contractor_type ");
            sb.Append("         , construction_starting_date ");
            sb.Append("         , construction_completion_date ");
            sb.Append("         , cutoff_date ");
            sb.Append("         , cutoff_date_month_type ");
            sb.Append("         , construction_name_alias ");
            sb.Append("         , company_name_alias ");
            sb.Append("         , post_code ");
            sb.Append("         , prefecture ");
            sb.Append("         , address_1 ");
            sb.Append("         , address_2 ");
            sb.Append("         , address_3 ");
            sb.Append("         , tel ");
            sb.Append("         , fax ");
            sb.Append("         , contact_mail_address ");
            sb.Append("         , contact_department ");
            sb.Append("         , contact_position ");
            sb.Append("         , contact_person_name ");
            sb.Append("         , additional_text_01 ");
            sb.Append("         , additional_text_02 ");
            sb.Append("         , additional_text_03 ");
            sb.Append("         , record_status ");
            sb.Append("         , construction_status ");
            sb.Append("         , electronic_application_status ");
            sb.Append("         , site_id ");
            // Integer 0 for every backed-up row, so after the restore each construction has
            // site_id_sub_number 0. This is also the value the live column's default would give.
            sb.Append("         , 0 as site_id_sub_number ");
            sb.Append("         , jv_name ");
            // Quoted '0', a text value that matches the TEXT type of jv_status; every restored
            // construction row gets it.
            sb.Append("         , '0' as jv_status ");
            sb.Append("         , imported_at ");
            sb.Append("         , registered_at ");
            sb.Append("         , registered_user ");
            sb.Append("         , updated_at ");
            sb.Append("         , updated_user ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業者退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmWorkerTemp()
        {
            // Backs up tm_worker with SELECT *, so the old table must have the 22 columns of
            // tm_worker_temp in the same order.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker ");
            return sb.ToString();
        }

        /// <summary>
        /// 工事復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmConstruction()
        {
            // Restores constructions into the rebuilt tm_construction. The seven NOT NULL columns
            // (key triple, kyosai_keiyaku_name, construction_name, data_type, report_type) must be
            // non-NULL in every temp row.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_construction ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業者復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTmWorker()
        {
            // Restores workers. The key pair and six other NOT NULL columns, the names and book
            // dates among them, must be filled in every temp row.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tm_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 退避用テーブルを作成するSQL群を取得する
        /// </summary>
        /// <returns>取得したSQL群</returns>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // Creates backup tables for the seven tables of GetSqlCreateTableForWorkingHistory
            // that are restored later. The prorate tables and tr_construction_certificate_report
            // get none.
            List<string> sqls = new List<string>();
            StringBuilder sb = new StringBuilder();

            #region テーブル変更
            // 工事と作業者
            sb = new StringBuilder();
            // Nine columns in the order of tr_construction_and_worker; the six key columns are
            // nullable here.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 工事ツリー
            sb = new StringBuilder();
            // 27 columns mirroring tr_construction_tree in order, with the three company names
            // nullable.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_name TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_name TEXT ");
            sb.Append("     , own_kyosai_keiyaku_name TEXT ");
            sb.Append("     , remarks_to_receptor TEXT ");
            sb.Append("     , reference_number_01 TEXT ");
            sb.Append("     , reference_number_02 TEXT ");
            sb.Append("     , reference_number_03 TEXT ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , created_kyosai_keiyaku_code TEXT ");
            sb.Append("     , created_branch_code TEXT ");
            sb.Append("     , created_environment TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 月報
            sb = new StringBuilder();
            // 29 columns mirroring tr_monthly, with reference numbers, reporting dates and
            // additional texts 01 to 05 in the same sequence.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_monthly_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , reference_number_01 TEXT ");
            sb.Append("     , reference_number_02 TEXT ");
            sb.Append("     , reference_number_03 TEXT ");
            sb.Append("     , reference_number_04 TEXT ");
            sb.Append("     , reference_number_05 TEXT ");
            sb.Append("     , reporting_date_01 TEXT ");
            sb.Append("     , reporting_date_02 TEXT ");
            sb.Append("     , reporting_date_03 TEXT ");
            sb.Append("     , reporting_date_04 TEXT ");
            sb.Append("     , reporting_date_05 TEXT ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , additional_text_04 TEXT ");
            sb.Append("     , additional_text_05 TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴
            sb = new StringBuilder();
            // 88 columns mirroring tr_working_history: 19 leading columns, 62 interleaved day
            // columns and 7 trailing ones, in the same order.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sb.Append("     , receiver_branch_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , working_year_month TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , technician_id TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , date_01_input_type TEXT ");
            sb.Append("     , date_01 INTEGER ");
            sb.Append("     , date_02_input_type TEXT ");
            sb.Append("     , date_02 INTEGER ");
            sb.Append("     , date_03_input_type TEXT ");
            sb.Append("     , date_03 INTEGER ");
            sb.Append("     , date_04_input_type TEXT ");
            sb.Append("     , date_04 INTEGER ");
            sb.Append("     , date_05_input_type TEXT ");
            sb.Append("     , date_05 INTEGER ");
            sb.Append("     , date_06_input_type TEXT ");
            sb.Append("     , date_06 INTEGER ");
            sb.Append("     , date_07_input_type TEXT ");
            sb.Append("     , date_07 INTEGER ");
            sb.Append("     , date_08_input_type TEXT ");
            sb.Append("     , date_08 INTEGER ");
            sb.Append("     , date_09_input_type TEXT ");
            sb.Append("     , date_09 INTEGER ");
            sb.Append("     , date_10_input_type TEXT ");
            sb.Append("     , date_10 INTEGER ");
            sb.Append("     , date_11_input_type TEXT ");
            sb.Append("     , date_11 INTEGER ");
            sb.Append("     , date_12_input_type TEXT ");
            sb.Append("     , date_12 INTEGER ");
            sb.Append("     , date_13_input_type TEXT ");
            sb.Append("     , date_13 INTEGER ");
            sb.Append("     , date_14_input_type TEXT ");
            sb.Append("     , date_14 INTEGER ");
            sb.Append("     , date_15_input_type TEXT ");
            sb.Append("     , date_15 INTEGER ");
            sb.Append("     , date_16_input_type TEXT ");
            sb.Append("     , date_16 INTEGER ");
            sb.Append("     , date_17_input_type TEXT ");
            sb.Append("     , date_17 INTEGER ");
            sb.Append("     , date_18_input_type TEXT ");
            sb.Append("     , date_18 INTEGER ");
            sb.Append("     , date_19_input_type TEXT ");
            sb.Append("     , date_19 INTEGER ");
            sb.Append("     , date_20_input_type TEXT ");
            sb.Append("     , date_20 INTEGER ");
            sb.Append("     , date_21_input_type TEXT ");
            sb.Append("     , date_21 INTEGER ");
            sb.Append("     , date_22_input_type TEXT ");
            sb.Append("     , date_22 INTEGER ");
            sb.Append("     , date_23_input_type TEXT ");
            sb.Append("     , date_23 INTEGER ");
            sb.Append("     , date_24_input_type TEXT ");
            sb.Append("     , date_24 INTEGER ");
            sb.Append("     , date_25_input_type TEXT ");
            sb.Append("     , date_25 INTEGER ");
            sb.Append("     , date_26_input_type TEXT ");
            sb.Append("     , date_26 INTEGER ");
            sb.Append("     , date_27_input_type TEXT ");
            sb.Append("     , date_27 INTEGER ");
            sb.Append("     , date_28_input_type TEXT ");
            sb.Append("     , date_28 INTEGER ");
            sb.Append("     , date_29_input_type TEXT ");
            sb.Append("     , date_29 INTEGER ");
            sb.Append("     , date_30_input_type TEXT ");
            sb.Append("     , date_30 INTEGER ");
            sb.Append("     , date_31_input_type TEXT ");
            sb.Append("     , date_31 INTEGER ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴月計
            sb = new StringBuilder();
            // 28 columns mirroring tr_working_history_monthly in order.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sb.Append("     , receiver_branch_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , technician_id TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , input_type TEXT ");
            sb.Append("     , total_stamps INTEGER ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 稼働履歴差分
            sb = new StringBuilder();
            // 20 columns mirroring tw_working_history_difference in order.
            sb.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sb.Append("     , upper_branch_code TEXT ");
            sb.Append("     , own_kyosai_keiyaku_code TEXT ");
            sb.Append("     , own_branch_code TEXT ");
            sb.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sb.Append("     , receiver_branch_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            // 証紙報告
            sb = new StringBuilder();
            // 30 columns mirroring tr_certificate_report, with the stamp counts kept as TEXT.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , class_code TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , reporting_month TEXT ");
            sb.Append("     , construction_completion_date TEXT ");
            sb.Append("     , reporting_date TEXT ");
            sb.Append("     , acceptance_date TEXT ");
            sb.Append("     , acceptance_stamps TEXT ");
            sb.Append("     , pasting_date TEXT ");
            sb.Append("     , pasting_kyosai_worker_number TEXT ");
            sb.Append("     , pasting_stamps TEXT ");
            sb.Append("     , payout_date TEXT ");
            sb.Append("     , subcontract_name TEXT ");
            sb.Append("     , payout_kyosai_worker_number TEXT ");
            sb.Append("     , payout_stamps TEXT ");
            sb.Append("     , acceptance_stamps_total TEXT ");
            sb.Append("     , pasting_kyosai_worker_number_total TEXT ");
            sb.Append("     , pasting_stamps_total TEXT ");
            sb.Append("     , payout_kyosai_worker_number_total TEXT ");
            sb.Append("     , payout_stamps_total TEXT ");
            sb.Append("     , certificate_stamp_remaining_number TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            sqls.Add(sb.ToString());
            #endregion テーブル変更

            // Returns seven CREATE statements and no DROP; rows already in an existing temp table
            // are kept.
            return sqls;
        }

        /// <summary>
        /// 工事と作業者退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            // Backs up the construction-worker links. It must run after
            // GetSqlCreateTableForConstructionTemp and before the DROP in
            // GetSqlCreateTableForWorkingHistory.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_and_worker ");
            return sb.ToString();
        }

        /// <summary>
        /// 工事ツリー退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionTreeTemp()
        {
            // Backs up the construction tree. The old table must have the 27 temp columns in the
            // same order.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_tree_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_tree ");
            return sb.ToString();
        }

        /// <summary>
        /// 月報退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrMonthlyTemp()
        {
            // Backs up tr_monthly, pairing its 29 columns with the temp table by position.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_monthly_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_monthly ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴月計退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            // Backs up the monthly totals, 28 columns by position, before their table is dropped.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_working_history_monthly_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_monthly ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            // Backs up the working history. If the old table's column count differs from the temp
            // table's 88, the INSERT fails rather than dropping or padding columns.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_working_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴差分退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            // Backs up the difference rows, 20 columns by position.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tw_working_history_difference_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_difference ");
            return sb.ToString();
        }

        /// <summary>
        /// 証紙報告退避用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrCertificateReportTemp()
        {
            // Backs up the certificate report, 30 columns by position.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_certificate_report_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_certificate_report ");
            return sb.ToString();
        }

        /// <summary>
        /// 工事と作業者復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionAndWorker()
        {
            // Restores the construction-worker links. All six key columns must be non-NULL and
            // unique together in the temp rows.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_and_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_and_worker_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 工事ツリー復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrConstructionTree()
        {
            // Restores the tree. The nine key columns and the three company names must be
            // non-NULL, and the key must not repeat.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_construction_tree ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_tree_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 月報復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrMonthly()
        {
            // Restores monthly rows. The ten-column key must be complete and unique in
            // tr_monthly_temp.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_monthly ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_monthly_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴月計復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            // Restores monthly totals against their fifteen-column key, which includes row_number.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_working_history_monthly ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_monthly_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrWorkingHistory()
        {
            // Restores the working history. A NULL row_number in the temp table is inserted
            // explicitly and rejected, rather than replaced by the column default of 1.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_working_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 稼働履歴差分復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTwWorkingHistoryDifference()
        {
            // Restores the difference rows against the same fifteen-column key shape as the
            // monthly totals.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tw_working_history_difference ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_difference_temp ");
            return sb.ToString();
        }

        /// <summary>
        /// 証紙報告復元用のINSERT
        /// </summary>
        /// <returns>取得したSQL</returns>
        public static string InsertTrCertificateReport()
        {
            // Restores the certificate report. Its eight-column key, including class_code and
            // row_number, must be complete and unique.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO tr_certificate_report ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_certificate_report_temp ");
            return sb.ToString();
        }

        #endregion 使用しないカラム名変更に関する処理
    }
}
