/*
 * Builds SQL text in SQLite's dialect (CREATE TABLE IF NOT EXISTS, INSERT OR IGNORE, strftime with
 * 'localtime') for a migration that parks table contents in *_temp tables and later copies them
 * back. Every method is static, keeps no state and returns a new string or list, so nothing
 * touches the database until a caller executes the result. The create lists make the temp tables
 * first. Each Insert…Temp method then copies a live table into its temp twin, and the matching
 * Insert… method without the Temp suffix copies the temp rows back into the live table, so each
 * restore must run after its create and save. Most copies use INSERT … SELECT with no column list,
 * so values move by column position and the temp definitions must match the live tables in column
 * count and order. A few save statements drop rows or overwrite columns, and the restore side
 * returns only what was saved.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// フォームSQLクラス
    /// </summary>
    public class Migration2207FormSql
    {
        #region SQL文（SELECT）

        /// <summary>
        /// tm_システム設定検索SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTmSystemSetting()
        {
            // Reads the DATABASE and APPLICATION settings side by side as database_version and
            // application_version, both taken from the value column of tm_system_setting.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     system1.value as database_version ");
            sb.Append("     , system2.value as application_version ");
            sb.Append(" FROM ");
            sb.Append("     tm_system_setting as system1 ");
            // The second alias is joined with no ON clause, so every row of system1 is paired with
            // every row of system2 before the WHERE clause filters the pairs.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_system_setting as system2 ");
            sb.Append(" WHERE ");
            sb.Append("     system1.system_code = 'DATABASE' ");
            // Because this condition tests system2, a pair survives only when an APPLICATION row
            // exists as well as a DATABASE row. With one row of each code the result is one row.
            // With two DATABASE rows and one APPLICATION row it is two rows, one per DATABASE row.
            sb.Append("     AND system2.system_code = 'APPLICATION' ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_会社ファイル検索SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTrCompanyFile()
        {
            // Returns every tr_company_file row with six columns of its tm_company row appended.
            // It covers all files, with no filter, so the caller sees each file once for each
            // company row that matches its key pair.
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
            // A LEFT JOIN keeps a file even when no company matches it; for such a file
            // company_type, kyosai_keiyaku_name and the other appended columns come back NULL.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company AS company ");
            // Both kyosai_keiyaku_code and branch_code must be equal. A company with the same
            // kyosai_keiyaku_code but another branch_code is not joined.
            sb.Append("     ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sb.Append("     AND file.branch_code = company.branch_code ");
            // SQLite treats NULL as smaller than any value, so in this descending sort the files
            // with no matching company come last. Rows with equal company_type have no further
            // ordering.
            sb.Append(" ORDER by company.company_type desc ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_工事検索SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTrConstruction()
        {
            // Looks up the tm_construction row with the fixed construction code that the
            // construction save statements below leave out. It returns one row holding that code
            // when such a row exists and an empty result when it does not, so the caller can
            // branch on the row count.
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
        /// tr_工事ファイル検索SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string SearchTrConstructionFile()
        {
            // Reads every row and column of tr_construction_file in no set order. Unlike
            // InsertTrConstructionFileTemp it keeps rows with the fixed construction code.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_file ");

            return sb.ToString();
        }
        #endregion

        #region SQL文（作成）
    
        /// <summary>
        /// CCUS_インデックス用一時テーブル作成SQL文リスト取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSqlCreateTableForIndexTemp()
        {
            // Returns six CREATE TABLE statements, one per temp table used by the save and restore
            // pairs in the next two regions: company file, construction file, action history, io
            // files history, company and system setting. Each statement is its own list entry, so
            // the caller runs them one at a time. They must all run before any Insert…Temp
            // statement of those regions, which would otherwise fail on a table that does not
            // exist.
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            // IF NOT EXISTS lets the list run again without error. However, a temp table that is
            // already there keeps its old rows, and a later save appends to them rather than
            // replacing them.
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            // These nine TEXT columns are filled by InsertTrCompanyFileTemp through SELECT *.
            // tr_company_file must have exactly nine columns in this order: a different count
            // makes SQLite reject the insert, and a different order silently puts values into the
            // wrong columns.
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , folder_name TEXT ");
            sb.Append("     , file_name TEXT ");
            sb.Append("     , file_status TEXT ");
            sb.Append("     , created_at TEXT ");
            sb.Append("     , created_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            // Twelve columns mirroring tr_construction_file by position. The save into this table
            // skips rows with the fixed construction code, so those rows are never restored from
            // here.
            sb.Append("     reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , contractor_kyosai_keiyaku_code TEXT ");
            sb.Append("     , contractor_branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , folder_name TEXT ");
            sb.Append("     , file_name TEXT ");
            sb.Append("     , file_status TEXT ");
            sb.Append("     , created_at TEXT ");
            sb.Append("     , created_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            // record_history_number is the only INTEGER column here. The other five use TEXT
            // affinity, so a number copied into one of them is stored as text, for example 5
            // becomes '5'.
            sb.Append("     record_history_number INTEGER ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , user_name TEXT ");
            sb.Append("     , action_code TEXT ");
            sb.Append("     , error_type TEXT ");
            sb.Append("     , content TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            // Thirty-five columns, copied positionally from tr_io_files_history by SELECT * and
            // copied back the same way. Adding, removing or moving a column in either table shifts
            // every value after that point.
            sb.Append("     record_history_number INTEGER ");
            sb.Append("     , io_at TEXT ");
            sb.Append("     , io_class TEXT ");
            sb.Append("     , file_class TEXT ");
            sb.Append("     , io_kyosai_keiyaku_code TEXT ");
            sb.Append("     , io_branch_code TEXT ");
            sb.Append("     , io_branch_business_code TEXT ");
            sb.Append("     , io_kyosai_keiyaku_name TEXT ");
            sb.Append("     , io_kyosai_keiyaku_name_alias TEXT ");
            sb.Append("     , file_path TEXT ");
            sb.Append("     , file_created_at TEXT ");
            sb.Append("     , file_status TEXT ");
            sb.Append("     , file_size TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sb.Append("     , reporter_branch_code TEXT ");
            sb.Append("     , reporter_branch_business_code TEXT ");
            sb.Append("     , reporter_kyosai_keiyaku_name TEXT ");
            sb.Append("     , password TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , construction_name TEXT ");
            sb.Append("     , construction_name_alias TEXT ");
            sb.Append("     , report_start_date TEXT ");
            sb.Append("     , report_end_date TEXT ");
            sb.Append("     , primary_kyosai_keiyaku_code TEXT ");
            sb.Append("     , primary_branch_code TEXT ");
            sb.Append("     , primary_branch_business_code TEXT ");
            sb.Append("     , primary_kyosai_keiyaku_name TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , first_branch_business_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_name TEXT ");
            sb.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sb.Append("     , receiver_branch_code TEXT ");
            sb.Append("     , receiver_branch_business_code TEXT ");
            sb.Append("     , receiver_kyosai_keiyaku_name TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            // Thirty-one columns mirroring tm_company. The default of 0 on record_status applies
            // only when an insert leaves that column out. The SELECT * copies supply every column,
            // so a NULL in the source stays NULL here.
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , corporate_number TEXT ");
            sb.Append("     , data_type TEXT ");
            sb.Append("     , company_type TEXT ");
            sb.Append("     , kyosai_keiyaku_name TEXT ");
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
            sb.Append("     , report_type TEXT ");
            sb.Append("     , cutoff_date TEXT ");
            sb.Append("     , cutoff_date_month_type TEXT ");
            sb.Append("     , company_name_alias TEXT ");
            sb.Append("     , record_status TEXT default 0 ");
            sb.Append("     , effective_date TEXT ");
            sb.Append("     , effective_date_termination TEXT ");
            sb.Append("     , branch_business_code TEXT ");
            sb.Append("     , ccus_company_id TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting_temp ( ");
            // Six columns with user_name first. InsertTmSystemSettingTemp fills them by position
            // and filters on that first column.
            sb.Append("     user_name TEXT ");
            sb.Append("     , category_code TEXT ");
            sb.Append("     , system_code TEXT ");
            sb.Append("     , value TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            // The six statements create unrelated tables, so their order in the list carries no
            // dependency between them.
            return list;
        }

        #endregion

        #region SQL文（データ退避）
        /// <summary>
        /// tr_会社ファイル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCompanyFileTemp()
        {
            // Saves every tr_company_file row into tr_company_file_temp unchanged.
            // InsertTrCompanyFile later copies them back, and an empty source simply saves
            // nothing.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_company_file_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_company_file ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_工事ファイル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionFileTemp()
        {
            // Saves tr_construction_file into its temp table, leaving out the rows with the fixed
            // construction code. InsertTrConstructionFile therefore restores every row except
            // those.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_file_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_file ");
            sb.Append("     WHERE ");
            // A row whose construction_code is NULL is left out too: comparing NULL with != yields
            // NULL, not true, so the WHERE clause rejects it.
            sb.Append("         construction_code != '11111111111111111111' ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_操作履歴テーブル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrActionHistoryTemp()
        {
            // Saves all of tr_action_history as-is. Its six columns must line up by position with
            // tr_action_history_temp, and InsertTrActionHistory reverses the copy.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_action_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_action_history ");

            return sb.ToString();
        }
        /// <summary>
        /// tm_企業テーブル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmCompanyTemp()
        {
            // Saves every tm_company row by position into the 31-column tm_company_temp, with no
            // filter, for InsertTmCompany to copy back.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_company_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_company ");

            return sb.ToString();
        }

        /// <summary>
        /// tm_システム設定テーブル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmSystemSettingTemp()
        {
            // Saves tm_system_setting rows into tm_system_setting_temp, except those owned by the
            // two user names tested below.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_system_setting_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_system_setting ");
            sb.Append("     WHERE ");
            // Rows for SYSTEM and ROOT are not saved, so InsertTmSystemSetting brings back only
            // other users' settings. A row with a NULL user_name is dropped as well, because both
            // comparisons yield NULL rather than true.
            sb.Append("         user_name != 'SYSTEM' ");
            sb.Append("         AND user_name != 'ROOT' ");

            return sb.ToString();
        }
        /// <summary>
        /// tr_入出力ファイル履歴テーブル一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrIoFilesHistoryTemp()
        {
            // Saves all of tr_io_files_history by position into the 35-column temp table;
            // InsertTrIoFilesHistory copies it back.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_io_files_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_io_files_history ");

            return sb.ToString();
        }
        #endregion

        #region SQL文（データ復元）
        /// <summary>
        /// tr_会社ファイル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCompanyFile()
        {
            // Appends every row of tr_company_file_temp to tr_company_file with a plain INSERT, so
            // it adds to whatever the live table already holds. It reads only the temp table, so
            // InsertTrCompanyFileTemp must have run first; an empty temp table inserts nothing and
            // is not an error.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_company_file ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_company_file_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_工事ファイル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionFile()
        {
            // Copies tr_construction_file_temp back into tr_construction_file by position. Rows
            // with the fixed construction code never reached the temp table, so this statement
            // does not bring them back.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_file ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_file_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_操作履歴テーブル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrActionHistory()
        {
            // Returns the saved action history rows to tr_action_history. The live table's column
            // order at this point must match tr_action_history_temp, because no column list is
            // given.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_action_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_action_history_temp ");

            return sb.ToString();
        }
        /// <summary>
        /// tm_企業テーブル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmCompany()
        {
            // Copies the 31 saved columns of tm_company_temp back into tm_company by position, so
            // tm_company must have 31 columns in the same order when this runs.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_company ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_company_temp ");

            return sb.ToString();
        }
        /// <summary>
        /// tm_システム設定テーブル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmSystemSetting()
        {
            // Restores only the settings that InsertTmSystemSettingTemp kept. Any SYSTEM or ROOT
            // rows already in tm_system_setting are neither read nor changed by this statement.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_system_setting ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_system_setting_temp ");

            return sb.ToString();
        }
        /// <summary>
        /// tr_入出力ファイル履歴テーブル登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrIoFilesHistory()
        {
            // Copies tr_io_files_history_temp back into tr_io_files_history. Both tables must
            // share the 35-column layout, because the copy is positional.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_io_files_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_io_files_history_temp ");

            return sb.ToString();
        }

        #endregion


        #region SQL文（データ一時退避用一覧作成）
        /// <summary>
        /// tm_企業検索SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSeacheCompany()
        {
            // Lists kyosai_keiyaku_code, branch_code and branch_business_code for every tm_company
            // row, in no set order. The first and last columns have the same names as the
            // @kyosaiKeiyakuCode and @branchBusinessCode parameters of InsertTmBranchBusiness, and
            // the last matches the single parameter of InsertTmConstructionTemp.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     kyosai_keiyaku_code ");
            sb.Append("     , branch_code ");
            sb.Append("     , branch_business_code ");
            sb.Append(" FROM ");
            sb.Append("     tm_company ");

            return sb.ToString();
        }
        /// <summary>
        /// tm_支店事業所登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTmBranchBusiness()
        {
            // Inserts one tm_branch_business row from the parameters @kyosaiKeiyakuCode,
            // @branchBusinessCode, @branchBusinessName, @validityStatus and @userName. Unlike the
            // bulk copies in this class, it names its eight target columns, so their order in the
            // table does not matter.
            StringBuilder sb = new StringBuilder();

            // With OR IGNORE, SQLite skips a row that would break a constraint of
            // tm_branch_business, such as a duplicate key, and the statement still succeeds. An
            // existing row is then left as it was, not updated with the new name or status.
            sb.Append(" INSERT OR IGNORE INTO tm_branch_business ( ");
            sb.Append("     kyosai_keiyaku_code ");
            sb.Append("     , branch_business_code ");
            sb.Append("     , branch_business_name ");
            sb.Append("     , validity_status ");
            sb.Append("     , registered_at ");
            sb.Append("     , registered_user ");
            sb.Append("     , updated_at ");
            sb.Append("     , updated_user ");
            sb.Append(" ) VALUES ( ");
            sb.Append("     @kyosaiKeiyakuCode ");
            sb.Append("     , @branchBusinessCode ");
            sb.Append("     , @branchBusinessName ");
            sb.Append("     , @validityStatus ");
            // Formats the current local time as a 14-digit yyyymmddHHMMSS string; for example,
            // 2:05:09 in the afternoon gives a value ending in 140509. The same expression fills
            // updated_at, so a new row starts with matching registration and update stamps.
            sb.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // The single @userName binding fills both registered_user and updated_user.
            sb.Append("     , @userName ");
            sb.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("     , @userName ");
            sb.Append(" ) ");

            return sb.ToString();
        }
        #endregion

        #region SQL文（ＣＣＵＳ作成）
        /// <summary>
        /// CCUS_コード表一時テーブル作成SQL文リスト取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            // Returns four CREATE TABLE statements, for the construction, worker, and
            // working-history import header and detail temp tables. The save and restore methods
            // in this region need these tables, so the list must be executed before any of those
            // methods.
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            // Forty-seven columns. InsertTmConstructionTemp fills them from an explicit 47-column
            // select, but InsertTmConstruction copies them back with SELECT *, so tm_construction
            // must have these 47 columns in this order at restore time.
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
            // This column and the next two are not copied from tm_construction. The save writes
            // '0' into all three for every row.
            sb.Append("     , designated_format_import_status TEXT ");
            sb.Append("     , prime_first_batch_csv_import_status TEXT ");
            sb.Append("     , multiple_construction_aggregation_status TEXT ");
            sb.Append("     , imported_at TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Twenty-two columns filled by SELECT * from tm_worker and copied back the same way,
            // so both tables must keep this exact order.
            sb.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , kyosai_worker_code TEXT ");
            sb.Append("     , corporate_number TEXT ");
            sb.Append("     , last_name TEXT ");
            sb.Append("     , first_name TEXT ");
            sb.Append("     , stamp_type TEXT ");
            sb.Append("     , first_book_delivered_date TEXT ");
            sb.Append("     , last_update_date_of_book TEXT ");
            // Besides the 31 daily counts of the detail table below, number_of_book is the only
            // INTEGER column in the four tables of this list.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Nineteen TEXT columns mirroring tr_working_history_import_header. The save filters
            // on construction_code, the fourth column.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Forty-seven columns: import_date and seq_no, twelve identifying and name columns,
            // summary_stamps, the 31 INTEGER columns date_01_stamps through date_31_stamps, and
            // import_whether last.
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
            list.Add(sb.ToString());

            // The four statements create unrelated tables, so their order carries no dependency.
            return list;
        }

        /// <summary>
        /// tm_工事一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmConstructionTemp()
        {
            // Saves tm_construction into tm_construction_temp with an explicit column list rather
            // than SELECT *, so four columns can take new values. Every copied row gets the value
            // bound to @branchBusinessCode and '0' in the three import-status columns. The 47
            // select expressions line up by position with the 47 temp columns. Each named source
            // column must exist in tm_construction or the statement fails, but the three status
            // columns are not read from it.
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
            // The parameter is one value per execution, and the statement has no filter by
            // company, so every row copied in one run gets the same branch_business_code whatever
            // its kyosai_keiyaku_code.
            sb.Append("         , @branchBusinessCode AS branch_business_code ");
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
            sb.Append("         , site_id_sub_number ");
            sb.Append("         , jv_name ");
            sb.Append("         , jv_status ");
            // These three columns are written as the text '0', not the integer 0; with TEXT
            // columns the stored value is the same string in either case.
            sb.Append("         , '0' as designated_format_import_status ");
            sb.Append("         , '0' as prime_first_batch_csv_import_status ");
            sb.Append("         , '0' as multiple_construction_aggregation_status ");
            sb.Append("         , imported_at ");
            sb.Append("         , registered_at ");
            sb.Append("         , registered_user ");
            sb.Append("         , updated_at ");
            sb.Append("         , updated_user ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction ");
            sb.Append("     WHERE ");
            // Rows with the fixed construction code, and rows with a NULL construction_code, are
            // left out, so InsertTmConstruction does not restore them.
            sb.Append("         construction_code != '11111111111111111111' ");

            return sb.ToString();
        }

        /// <summary>
        /// tm_約労一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmWorkerTemp()
        {
            // Saves all of tm_worker, unfiltered, into the 22-column tm_worker_temp.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴取込ヘッダ一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryImportHeaderTemp()
        {
            // Saves tr_working_history_import_header into its temp table, leaving out the fixed
            // construction code, as the construction and construction-file saves do.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_header_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header ");
            sb.Append("     WHERE ");
            // A NULL construction_code also fails this test and its header row is not saved.
            sb.Append("         construction_code != '11111111111111111111' ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴取込明細一時退避SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryImportDetailTemp()
        {
            // Saves every tr_working_history_import_detail row. There is no filter here, and the
            // temp detail table has no construction_code column to filter on.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_detail_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail ");

            return sb.ToString();
        }

        /// <summary>
        /// tm_工事登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmConstruction()
        {
            // Copies tm_construction_temp back into tm_construction. The restored rows carry the
            // branch_business_code bound during the save and '0' in the three import-status
            // columns, not the values tm_construction held before the save.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_construction ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_construction_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tm_約労登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTmWorker()
        {
            // Copies the saved worker rows back into tm_worker by position.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tm_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tm_worker_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴取込ヘッダ登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryImportHeader()
        {
            // Returns the saved header rows to tr_working_history_import_header. Rows with the
            // fixed construction code were not saved and so are not returned.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_header ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_header_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴取込明細登録SQL文取得
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryImportDetail()
        {
            // Returns every saved detail row to tr_working_history_import_detail by position; this
            // table has 47 columns.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_import_detail ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_import_detail_temp ");

            return sb.ToString();
        }
        #endregion

        #region SQL文（データ一時退避用一覧作成）
        /// <summary>
        /// CCUS_入場者一時テーブル作成SQL文リスト取得
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // Returns twelve CREATE TABLE statements for the temp tables of the last save and
            // restore group: construction and worker, construction tree, monthly, working history,
            // working-history monthly, the tw_ working-history difference table, certificate
            // report, three prorate save tables, prorate history and construction certificate
            // report.
            List<string> list = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            // Nine columns filled by SELECT * from tr_construction_and_worker;
            // InsertTrConstructionAndWorker copies them back.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Twenty-seven columns mirroring tr_construction_tree by position, from the key
            // columns through to updated_user.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Twenty-nine columns: nine key columns, working_year_month_cutoff_date, five each of
            // reference_number, reporting_date and additional_text, and four audit columns.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // After the 19 leading columns, each day has a TEXT input-type column followed by its
            // INTEGER column, date_01_input_type then date_01 and so on to date_31. Because the
            // copy is positional, tr_working_history must interleave them in the same way.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Thirty-four columns. InsertTrWorkingHistoryMonthlyTemp fills them from an explicit
            // list, and InsertTrWorkingHistoryMonthly copies them back by position, so
            // tr_working_history_monthly must have this layout at restore time.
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
            sb.Append("     , position_code TEXT ");
            sb.Append("     , input_type TEXT ");
            sb.Append("     , total_stamps INTEGER ");
            sb.Append("     , adjustment_days INTEGER ");
            sb.Append("     , memo TEXT ");
            // This flag and the memo and api_system_item columns are not read from the live table.
            // The save writes fixed values into them for every row.
            sb.Append("     , ccus_working_history_import_flg TEXT ");
            sb.Append("     , api_system_item_01 TEXT ");
            sb.Append("     , api_system_item_02 TEXT ");
            sb.Append("     , additional_text_01 TEXT ");
            sb.Append("     , additional_text_02 TEXT ");
            sb.Append("     , additional_text_03 TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Twenty columns for the tw_ difference table: thirteen key columns,
            // working_year_month_cutoff_date, row_number, kyosai_worker_code and four audit
            // columns.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // The stamp counts and totals here are TEXT columns, so numbers copied in are stored
            // as text. In the construction certificate report temp table further down, similar
            // counts are INTEGER.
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
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // This statement and the next four use CREATE TABLE without IF NOT EXISTS, unlike the
            // seven before them. Executing any of them when its table already exists fails. The
            // default of 1 on prorate_type does not apply to the SELECT * save, which supplies
            // every column.
            sb.Append(" CREATE TABLE tr_prorate_origination_construction_save_temp ( ");
            sb.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sb.Append("     , prorate_origination_branch_code TEXT ");
            sb.Append("     , prorate_origination_construction_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , prorate_type TEXT default 1 ");
            sb.Append("     , prorate_origination_construction_name TEXT ");
            sb.Append("     , site_id TEXT ");
            sb.Append("     , total_days INTEGER ");
            sb.Append("     , registered_at TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Fifteen columns. The first four match the origination table's key columns, followed
            // by the destination key columns and row_number. prorate_ratio, input_prorate_stamps
            // and display_order are INTEGER.
            sb.Append(" CREATE TABLE tr_prorate_destination_construction_save_temp ( ");
            sb.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sb.Append("     , prorate_origination_branch_code TEXT ");
            sb.Append("     , prorate_origination_construction_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sb.Append("     , prorate_destination_branch_code TEXT ");
            sb.Append("     , prorate_destination_construction_code TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , prorate_destination_kyosai_keiyaku_name TEXT ");
            sb.Append("     , prorate_destination_construction_name TEXT ");
            sb.Append("     , construction_starting_date TEXT ");
            sb.Append("     , construction_completion_date TEXT ");
            sb.Append("     , prorate_ratio INTEGER ");
            sb.Append("     , input_prorate_stamps INTEGER ");
            sb.Append("     , display_order INTEGER ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Fourteen columns: the origination and destination keys, then the first company's
            // key, row_number, name and INTEGER totals.
            sb.Append(" CREATE TABLE tr_selected_first_company_save_temp ( ");
            sb.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sb.Append("     , prorate_origination_branch_code TEXT ");
            sb.Append("     , prorate_origination_construction_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sb.Append("     , prorate_destination_branch_code TEXT ");
            sb.Append("     , prorate_destination_construction_code TEXT ");
            sb.Append("     , first_kyosai_keiyaku_code TEXT ");
            sb.Append("     , first_branch_code TEXT ");
            sb.Append("     , row_number INTEGER ");
            sb.Append("     , first_kyosai_keiyaku_name TEXT ");
            sb.Append("     , total_kyosai_worker INTEGER ");
            sb.Append("     , total_stamps INTEGER ");
            sb.Append("     , display_order INTEGER ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Ten columns. As above, DEFAULT 1 on prorate_type is unused by the positional SELECT
            // * copy.
            sb.Append(" CREATE TABLE tr_prorate_history_temp ( ");
            sb.Append("     kyosai_keiyaku_code TEXT ");
            sb.Append("     , branch_code TEXT ");
            sb.Append("     , construction_code TEXT ");
            sb.Append("     , working_year_month_cutoff_date TEXT ");
            sb.Append("     , prorate_type TEXT DEFAULT 1 ");
            sb.Append("     , number_of_times TEXT ");
            sb.Append("     , registered_at TEXT ");
            sb.Append("     , registered_user TEXT ");
            sb.Append("     , updated_at TEXT ");
            sb.Append("     , updated_user TEXT ");
            sb.Append(" ) ");
            list.Add(sb.ToString());

            sb = new StringBuilder();
            // Thirty-six columns, most of the counts and totals INTEGER. The positional copies in
            // both directions depend on tr_construction_certificate_report having this order.
            sb.Append(" CREATE TABLE tr_construction_certificate_report_temp ( ");
            sb.Append("    kyosai_keiyaku_code TEXT ");
            sb.Append("    , branch_code TEXT ");
            sb.Append("    , construction_code TEXT ");
            sb.Append("    , class_code TEXT ");
            sb.Append("    , row_number INTEGER ");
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
            sb.Append(" ) ");
            list.Add(sb.ToString());

            // The twelve statements create unrelated tables. The five without IF NOT EXISTS are
            // the last five, so on a repeated run the first seven succeed before the first of
            // those fails.
            return list;
        }

        /// <summary>
        /// tr_施工体系と入場者一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            // Saves all of tr_construction_and_worker into its 9-column temp table with no filter.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_and_worker ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_施工体系一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionTreeTemp()
        {
            // Saves tr_construction_tree as-is into the 27-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_tree_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_tree ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_月報一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrMonthlyTemp()
        {
            // Saves every tr_monthly row by position into tr_monthly_temp.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_monthly_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_monthly ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴月報一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            // Saves tr_working_history_monthly with an explicit list of 34 expressions that line
            // up by position with the temp columns. Thirty are copied unchanged, and each named
            // column must exist in the source. memo, ccus_working_history_import_flg and the two
            // api_system_item columns get fixed values instead, so the source table does not need
            // them.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_monthly_temp ");
            sb.Append("     SELECT ");
            sb.Append("         kyosai_keiyaku_code ");
            sb.Append("         , branch_code ");
            sb.Append("         , construction_code ");
            sb.Append("         , first_kyosai_keiyaku_code ");
            sb.Append("         , first_branch_code ");
            sb.Append("         , upper_kyosai_keiyaku_code ");
            sb.Append("         , upper_branch_code ");
            sb.Append("         , own_kyosai_keiyaku_code ");
            sb.Append("         , own_branch_code ");
            sb.Append("         , receiver_kyosai_keiyaku_code ");
            sb.Append("         , receiver_branch_code ");
            sb.Append("         , reporter_kyosai_keiyaku_code ");
            sb.Append("         , reporter_branch_code ");
            sb.Append("         , working_year_month_cutoff_date ");
            sb.Append("         , row_number ");
            sb.Append("         , kyosai_worker_code ");
            sb.Append("         , technician_id ");
            sb.Append("         , last_name ");
            sb.Append("         , first_name ");
            sb.Append("         , position_code ");
            sb.Append("         , input_type ");
            sb.Append("         , total_stamps ");
            sb.Append("         , adjustment_days ");
            // The memo column and the two api_system_item columns become empty text and the flag
            // becomes '0' for every row, whatever the source held.
            sb.Append("         , '' as memo ");
            sb.Append("         , '0' as ccus_working_history_import_flg ");
            sb.Append("         , '' as api_system_item_01 ");
            sb.Append("         , '' as api_system_item_02 ");
            sb.Append("         , additional_text_01 ");
            sb.Append("         , additional_text_02 ");
            sb.Append("         , additional_text_03 ");
            sb.Append("         , registered_at ");
            sb.Append("         , registered_user ");
            sb.Append("         , updated_at ");
            sb.Append("         , updated_user ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_monthly ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴入力用テーブル一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            // Saves every tr_working_history row by position, with its interleaved daily
            // input-type and count columns.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history ");

            return sb.ToString();
        }

        /// <summary>
        /// tw_就労履歴差分入力用テーブル一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            // Saves all of tw_working_history_difference into its 20-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tw_working_history_difference_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_difference ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_稼働実績分類別証紙報告テーブル一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCertificateReportTemp()
        {
            // Saves every tr_certificate_report row into tr_certificate_report_temp, where all
            // stamp columns are TEXT.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_certificate_report_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_certificate_report ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための元請作業所一覧一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateOriginationConstructionSaveTemp()
        {
            // Saves all of tr_prorate_origination_construction_save, whose temp table has nine
            // columns.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_origination_construction_save_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_origination_construction_save ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための按分先作業所一覧一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateDestinationConstructionSaveTemp()
        {
            // Saves all of tr_prorate_destination_construction_save into the 15-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_destination_construction_save_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_destination_construction_save ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための一次下請業者一覧一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrSelectedFirstCompanySaveTemp()
        {
            // Saves all of tr_selected_first_company_save into the 14-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_selected_first_company_save_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_selected_first_company_save ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_按分作成履歴テーブル一時退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateHistoryTemp()
        {
            // Saves all of tr_prorate_history into the 10-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_history_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_history ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_施工体系分類別証紙報告一時テーブル退避SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionCertificateReportTemp()
        {
            // Saves all of tr_construction_certificate_report into the 36-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_certificate_report_temp ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_certificate_report ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_施工体系と入場者登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionAndWorker()
        {
            // Copies the saved rows back into tr_construction_and_worker. From here to the end,
            // each statement restores one table of this group from its temp twin by position, so
            // each needs its save to have run first.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_and_worker ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_and_worker_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_施工体系登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionTree()
        {
            // Returns the 27-column construction tree rows to tr_construction_tree.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_tree ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_tree_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_月報登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrMonthly()
        {
            // Returns the saved monthly rows to tr_monthly.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_monthly ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_monthly_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴月報登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            // Restores tr_working_history_monthly from its temp table, carrying the empty memo and
            // api_system_item values and the '0' flag that the save wrote.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history_monthly ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_monthly_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_就労履歴入力用テーブル登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistory()
        {
            // Returns the working-history rows, with the daily column pairs in their saved order.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_working_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_working_history_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tw_就労履歴差分入力用テーブル登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTwWorkingHistoryDifference()
        {
            // Returns the saved difference rows to tw_working_history_difference.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tw_working_history_difference ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tw_working_history_difference_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_稼動実績分類別証紙報告テーブル登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCertificateReport()
        {
            // Returns the certificate report rows. Values stored as text in the temp table are
            // inserted as text, and the live table's column affinity decides how they are stored
            // there.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_certificate_report ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_certificate_report_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための元請作業所一覧登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateOriginationConstructionSave()
        {
            // Restores tr_prorate_origination_construction_save from its 9-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_origination_construction_save ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_origination_construction_save_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための按分先作業所一覧登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateDestinationConstructionSave()
        {
            // Restores tr_prorate_destination_construction_save from its 15-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_destination_construction_save ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_destination_construction_save_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_請求按分作成のための一次下請業者一覧登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrSelectedFirstCompanySave()
        {
            // Restores tr_selected_first_company_save from its 14-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_selected_first_company_save ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_selected_first_company_save_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_按分作成履歴テーブル登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrProrateHistory()
        {
            // Restores tr_prorate_history from its 10-column temp table.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_prorate_history ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_prorate_history_temp ");

            return sb.ToString();
        }

        /// <summary>
        /// tr_施工体系分類別証紙報告登録SQL文
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionCertificateReport()
        {
            // Restores tr_construction_certificate_report from its 36-column temp table, the last
            // of the twelve restores in this group.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_certificate_report ");
            sb.Append("     SELECT ");
            sb.Append("         * ");
            sb.Append("     FROM ");
            sb.Append("         tr_construction_certificate_report_temp ");

            return sb.ToString();
        }
        #endregion
    }
}
