/*
 * Builds the SQL text that copies database tables out to holding tables named with a _temp suffix
 * and then back again. Every method is static, keeps no state, and only returns strings; the
 * caller runs them. The three GetSqlCreateTable methods return lists of CREATE TABLE statements
 * for the holding tables. Each Insert...Temp method fills one holding table from its base table,
 * and the Insert method of the same name without Temp copies those rows back into the base table.
 * The order that works is create, then fill, then copy back, because each step reads the table the
 * step before it wrote. Most copies use SELECT *, which pairs columns by position, so the column
 * order of a base table and its holding table must stay in step. A few read queries and one
 * parameterized UPDATE of a setting value fill out the class.
 */
using System.Collections.Generic;
using System.Text;

namespace RensaRix.Model.Ver2308.Sql
{
    /// <summary>
    /// 最適化改善対応:SQL文
    /// </summary>
    public class Migration2308FormSql
    {
        /// <summary>
        /// DB情報検索SQL
        /// </summary>
        public static string SearchTmSystemSetting() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Returns two setting values side by side in one row. The same table is used under two
            // aliases: system1 is restricted to system_code 'DATABASE' and system2 to
            // 'APPLICATION', and each alias's value column is renamed. The join has no ON clause,
            // so each system1 row is paired with each system2 row and only the WHERE picks the
            // pairs. For example, two DATABASE rows (say for two user_name values) and one
            // APPLICATION row give two result rows. With no APPLICATION row at all, the query
            // returns no row, because the WHERE test on system2 is not true for the NULL-padded
            // row.
            sql.Append(" SELECT ");
            sql.Append("     system1.value as database_version ");
            sql.Append("     , system2.value as application_version ");
            sql.Append(" FROM ");
            sql.Append("     tm_system_setting as system1 ");
            sql.Append(" LEFT JOIN ");
            sql.Append("     tm_system_setting as system2 ");
            sql.Append(" WHERE ");
            sql.Append("     system1.system_code = 'DATABASE' ");
            sql.Append("     AND system2.system_code = 'APPLICATION' ");

            return sql.ToString();
        }

        /// <summary>
        /// [工事業者ファイル管理テーブル]ファイル名削除用情報検索SQL
        /// </summary>
        public static string SearchTrCompanyFile() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Lists every file record together with some attributes of its company. The LEFT JOIN
            // keeps a file row even when no company has the same kyosai_keiyaku_code and
            // branch_code, and the six company columns are then NULL. A file whose key pair
            // matches several company rows appears once per match.
            sql.Append(" SELECT ");
            // file.* puts all file columns first, in table order, so code that reads results by
            // index finds company_type and the other company columns only after them.
            sql.Append("     file.* ");
            sql.Append("     , company.company_type ");
            sql.Append("     , company.kyosai_keiyaku_name ");
            sql.Append("     , company.company_name_alias ");
            sql.Append("     , company.cutoff_date ");
            sql.Append("     , company.branch_business_code ");
            sql.Append("     , company.corporate_number ");
            sql.Append(" FROM ");
            sql.Append("     tr_company_file AS file ");
            sql.Append(" LEFT JOIN ");
            sql.Append("     tm_company AS company ");
            sql.Append("     ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("     AND file.branch_code = company.branch_code ");
            // Sorting is by company_type alone, descending; rows that share a company_type come
            // back in no fixed order.
            sql.Append(" ORDER by company.company_type desc ");

            return sql.ToString();
        }

        /// <summary>
        /// [工事管理テーブル]存在確認用情報検索SQL
        /// </summary>
        public static string SearchTrConstruction() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Existence check for one construction. The query reads tm_construction and compares
            // construction_code with a fixed 20-character literal, so the result holds a row only
            // when a row has exactly that code; otherwise it is empty, not an error.
            sql.Append(" SELECT ");
            sql.Append("     construction_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_construction ");
            sql.Append(" WHERE ");
            sql.Append("     construction_code = '11111111111111111111' ");

            return sql.ToString();
        }

        /// <summary>
        /// [工事単位ファイル管理テーブル]取得用情報検索SQL
        /// </summary>
        public static string SearchTrConstructionFile() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Reads every row and column of tr_construction_file with no filter and no ORDER BY,
            // so the order of rows is whatever the database returns.
            sql.Append(" SELECT ");
            sql.Append("     * ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_file ");

            return sql.ToString();
        }

        /// <summary>
        /// 選択した項目をインデックスの中間テーブル作成用SQL（クエリの配列を返す）
        /// </summary>
        public static List<string> GetSqlCreateTableForIndexTemp() {
            // SQL文一時格納用リスト
            List<string> SqlList = new List<string>();

            // SQL文格納用変数
            StringBuilder sql;

            // 工事業者ファイル管理テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Seven statements are built, one per holding table: company file, construction file,
            // action history, I/O file history, company, system setting and branch business. Each
            // uses IF NOT EXISTS, so running the list a second time keeps the existing tables and
            // their rows; if the Insert...Temp methods then run again, the copied rows are added a
            // second time. No column has a key or constraint, so the holding tables accept
            // duplicate rows and NULLs.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            // InsertTrCompanyFileTemp and InsertTrCompanyFile both copy with SELECT * and no
            // column list, so these nine columns must appear in the same count and order as in
            // tr_company_file. A different count makes the INSERT fail, and a swapped order puts
            // values in the wrong columns.
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , created_at TEXT ");
            sql.Append("     , created_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 工事単位ファイル管理テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            // Twelve columns, holding both a reporter code pair and a contractor code pair. They
            // are paired by position with tr_construction_file in both directions of the copy.
            sql.Append("     reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , contractor_kyosai_keiyaku_code TEXT ");
            sql.Append("     , contractor_branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , created_at TEXT ");
            sql.Append("     , created_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 実行履歴テーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            // record_history_number is declared INTEGER and every other column here is TEXT. The
            // copy does not renumber rows, so the numbers from tr_action_history are kept as they
            // are.
            sql.Append("     record_history_number INTEGER ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , user_name TEXT ");
            sql.Append("     , action_code TEXT ");
            sql.Append("     , error_type TEXT ");
            sql.Append("     , content TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // I/Oファイル管理テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            // Thirty-six columns that line up one for one with the 36 expressions of
            // InsertTrIoFilesHistoryTemp. Adding or moving a column means changing both lists at
            // the same position, and also checking tr_io_files_history, since the copy back uses
            // SELECT *.
            sql.Append("     record_history_number INTEGER ");
            sql.Append("     , io_at TEXT ");
            sql.Append("     , io_class TEXT ");
            sql.Append("     , file_class TEXT ");
            sql.Append("     , io_kyosai_keiyaku_code TEXT ");
            sql.Append("     , io_branch_code TEXT ");
            sql.Append("     , io_branch_business_code TEXT ");
            sql.Append("     , io_kyosai_keiyaku_name TEXT ");
            sql.Append("     , io_kyosai_keiyaku_name_alias TEXT ");
            sql.Append("     , file_path TEXT ");
            sql.Append("     , file_created_at TEXT ");
            sql.Append("     , file_status TEXT ");
            sql.Append("     , file_size TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , reporter_branch_business_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_name TEXT ");
            sql.Append("     , password TEXT ");
            sql.Append("     , construction_code TEXT ");
            // application_construction_code is the 20th column. InsertTrIoFilesHistoryTemp fills
            // it with an empty string instead of reading it from the source table.
            sql.Append("     , application_construction_code TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , construction_name_alias TEXT ");
            sql.Append("     , report_start_date TEXT ");
            sql.Append("     , report_end_date TEXT ");
            sql.Append("     , primary_kyosai_keiyaku_code TEXT ");
            sql.Append("     , primary_branch_code TEXT ");
            sql.Append("     , primary_branch_business_code TEXT ");
            sql.Append("     , primary_kyosai_keiyaku_name TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , first_branch_business_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , receiver_branch_business_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_name TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 協力会社情報マスタテーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            // Thirty-one columns paired by position with tm_company in both copies.
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , corporate_number TEXT ");
            sql.Append("     , data_type TEXT ");
            sql.Append("     , company_type TEXT ");
            sql.Append("     , kyosai_keiyaku_name TEXT ");
            sql.Append("     , post_code TEXT ");
            sql.Append("     , prefecture TEXT ");
            sql.Append("     , address_1 TEXT ");
            sql.Append("     , address_2 TEXT ");
            sql.Append("     , address_3 TEXT ");
            sql.Append("     , tel TEXT ");
            sql.Append("     , fax TEXT ");
            sql.Append("     , contact_mail_address TEXT ");
            sql.Append("     , contact_department TEXT ");
            sql.Append("     , contact_position TEXT ");
            sql.Append("     , contact_person_name TEXT ");
            sql.Append("     , report_type TEXT ");
            sql.Append("     , cutoff_date TEXT ");
            sql.Append("     , cutoff_date_month_type TEXT ");
            sql.Append("     , company_name_alias TEXT ");
            // The default 0 only applies when an INSERT leaves record_status out.
            // InsertTmCompanyTemp copies every column with SELECT *, so a NULL record_status in
            // tm_company stays NULL here and does not become 0.
            sql.Append("     , record_status TEXT default 0 ");
            sql.Append("     , effective_date TEXT ");
            sql.Append("     , effective_date_termination TEXT ");
            sql.Append("     , branch_business_code TEXT ");
            sql.Append("     , ccus_company_id TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // システム設定マスタテーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting_temp ( ");
            // user_name, category_code and system_code are the three columns that
            // UpdateSystemSettingProperty uses to pick rows. value holds the setting text.
            sql.Append("     user_name TEXT ");
            sql.Append("     , category_code TEXT ");
            sql.Append("     , system_code TEXT ");
            sql.Append("     , value TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 支店事業所マスタテーブル作成用SQLを作成
            sql = new StringBuilder();
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_branch_business_temp ( ");
            // The extra spaces at the end of these fragments do not change the SQL. The columns
            // still pair by position with tm_branch_business.
            sql.Append("     kyosai_keiyaku_code TEXT  ");
            sql.Append("     , branch_business_code TEXT  ");
            sql.Append("     , branch_business_name TEXT ");
            sql.Append("     , validity_status TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());
            
            // Each call builds a new list, so changes the caller makes to it do not affect later
            // calls. All seven tables must exist before the Insert...Temp methods that fill them
            // run.
            return SqlList;
        }

        /// <summary>
        /// [工事業者ファイル管理テーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrCompanyFileTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every row of tr_company_file into its holding table, with no filter. The
            // INSERT names no target columns, so SELECT * must supply exactly the nine columns
            // declared for tr_company_file_temp, in the same order.
            sql.Append(" INSERT INTO tr_company_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file ");

            return sql.ToString();
        }

        /// <summary>
        /// [工事単位ファイル管理テーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrConstructionFileTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every tr_construction_file row into the holding table. The source must give
            // the twelve columns in the holding table's order, with the reporter pair before the
            // contractor pair.
            sql.Append(" INSERT INTO tr_construction_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file ");

            return sql.ToString();
        }

        /// <summary>
        /// [実行履歴テーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrActionHistoryTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies all action history rows into the holding table, including
            // record_history_number as it stands. Running this twice without clearing the holding
            // table doubles its rows.
            sql.Append(" INSERT INTO tr_action_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history ");

            return sql.ToString();
        }

        /// <summary>
        /// [協力会社情報マスタテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTmCompanyTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every company row into tm_company_temp. The INSERT supplies a value for every
            // column, including record_status, so the holding table's default is never used here.
            sql.Append(" INSERT INTO tm_company_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_company ");

            return sql.ToString();
        }

        /// <summary>
        /// [システム設定マスタテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTmSystemSettingTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies system settings except those whose user_name is 'SYSTEM' or 'ROOT', so
            // InsertTmSystemSetting can later add back only the other users' rows.
            sql.Append(" INSERT INTO tm_system_setting_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_system_setting ");
            sql.Append("     WHERE ");
            // A row with a NULL user_name is also left out, because NULL != 'SYSTEM' gives NULL,
            // not true, and the WHERE drops it.
            sql.Append("         user_name != 'SYSTEM' ");
            sql.Append("         AND user_name != 'ROOT' ");

            return sql.ToString();
        }

        /// <summary>
        /// [I/Oファイル管理テーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrIoFilesHistoryTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Unlike most copies here, the source columns are named one by one. The statement
            // therefore depends on tr_io_files_history having each named column, not on its column
            // order, and the 36 expressions must match the holding table's 36 columns in order.
            sql.Append(" INSERT INTO tr_io_files_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         record_history_number ");
            sql.Append("         , io_at ");
            sql.Append("         , io_class ");
            sql.Append("         , file_class ");
            sql.Append("         , io_kyosai_keiyaku_code ");
            sql.Append("         , io_branch_code ");
            sql.Append("         , io_branch_business_code ");
            sql.Append("         , io_kyosai_keiyaku_name ");
            sql.Append("         , io_kyosai_keiyaku_name_alias ");
            sql.Append("         , file_path ");
            sql.Append("         , file_created_at ");
            sql.Append("         , file_status ");
            sql.Append("         , file_size ");
            sql.Append("         , reporter_kyosai_keiyaku_code ");
            sql.Append("         , reporter_branch_code ");
            sql.Append("         , reporter_branch_business_code ");
            sql.Append("         , reporter_kyosai_keiyaku_name ");
            sql.Append("         , password ");
            sql.Append("         , construction_code ");
            // Every copied row gets an empty string here, whatever the source holds. Later tests
            // against '' match these rows, but IS NULL tests do not.
            sql.Append("         , '' as application_construction_code ");
            sql.Append("         , construction_name ");
            sql.Append("         , construction_name_alias ");
            sql.Append("         , report_start_date ");
            sql.Append("         , report_end_date ");
            sql.Append("         , primary_kyosai_keiyaku_code ");
            sql.Append("         , primary_branch_code ");
            sql.Append("         , primary_branch_business_code ");
            sql.Append("         , primary_kyosai_keiyaku_name ");
            sql.Append("         , first_kyosai_keiyaku_code ");
            sql.Append("         , first_branch_code ");
            sql.Append("         , first_branch_business_code ");
            sql.Append("         , first_kyosai_keiyaku_name ");
            sql.Append("         , receiver_kyosai_keiyaku_code ");
            sql.Append("         , receiver_branch_code ");
            sql.Append("         , receiver_branch_business_code ");
            sql.Append("         , receiver_kyosai_keiyaku_name ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history ");

            return sql.ToString();
        }

        /// <summary>
        /// [支店事業所マスタテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTmBranchBusinessTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies all eight branch business columns by position, with no filter.
            sql.Append(" INSERT INTO tm_branch_business_temp ");
            sql.Append("     SELECT ");
            sql.Append("     * ");
            sql.Append("     FROM ");
            sql.Append("         tm_branch_business ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事業者ファイル管理テーブル]
        /// </summary>
        public static string InsertTrCompanyFile() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies holding-table rows back into tr_company_file. INSERT only adds rows, so rows
            // already in tr_company_file stay. If the table still holds the rows that were copied
            // out, each one is present twice afterwards.
            sql.Append(" INSERT INTO tr_company_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事単位ファイル管理テーブル]
        /// </summary>
        public static string InsertTrConstructionFile() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Positional copy back of the twelve construction-file columns. tr_construction_file
            // must have the holding table's column order, or reporter and contractor values change
            // places.
            sql.Append(" INSERT INTO tr_construction_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [実行履歴テーブル]
        /// </summary>
        public static string InsertTrActionHistory() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds the action history rows back with their original record_history_number values.
            // Rows still in tr_action_history that carry the same numbers are not replaced, so the
            // same number can then appear twice.
            sql.Append(" INSERT INTO tr_action_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [協力会社情報マスタテーブル]
        /// </summary>
        public static string InsertTmCompany() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the 31 company columns back by position. A record_status that was NULL when
            // copied out is written back as NULL.
            sql.Append(" INSERT INTO tm_company ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_company_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [システム設定マスタテーブル]
        /// </summary>
        public static string InsertTmSystemSetting() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds back only the rows InsertTmSystemSettingTemp kept. SYSTEM and ROOT rows were
            // never copied, so whatever SYSTEM or ROOT rows tm_system_setting holds at this point
            // are left alone by this statement.
            sql.Append(" INSERT INTO tm_system_setting ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_system_setting_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [I/Oファイル管理テーブル]
        /// </summary>
        public static string InsertTrIoFilesHistory() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // SELECT * reads the holding table's 36 columns, with application_construction_code in
            // 20th place. tr_io_files_history needs that column in the same place for every value
            // to land in the right column, and after this copy that column holds the empty string
            // written by InsertTrIoFilesHistoryTemp.
            sql.Append(" INSERT INTO tr_io_files_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [支店事業所マスタテーブル]
        /// </summary>
        public static string InsertTmBranchBusiness() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the eight branch business columns back by position, with no filter and no
            // check for rows already present.
            sql.Append(" INSERT INTO tm_branch_business ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_branch_business_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// [システム設定マスタ]バージョン更新用更新SQL
        /// </summary>
        public static string UpdateSystemSettingProperty() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // The six @ names are placeholders that the caller binds, so values are never part of
            // the SQL text. A row changes only when user_name, category_code and system_code all
            // match. No match updates zero rows without an error, and if several rows match, they
            // all get the same value, updated_at and updated_user.
            sql.Append("UPDATE tm_system_setting ");
            sql.Append("    SET ");
            sql.Append("        value = @value ");
            sql.Append("        , updated_at = @updatedAt ");
            sql.Append("        , updated_user = @updatedUser ");
            sql.Append("    WHERE ");
            sql.Append("        user_name = @userName ");
            sql.Append("        AND category_code = @categoryCode ");
            sql.Append("        AND system_code = @systemCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 選択した項目を現場の中間テーブル作成用SQL（クエリの配列を返す）
        /// </summary>
        public static List<string> GetSqlCreateTableForCompanyTemp() {
            // SQL文一時格納用リスト
            List<string> SqlList = new List<string>();

            // SQL文格納用変数
            StringBuilder sql;

            // 工事管理テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Four statements are built: construction, worker, and the header and detail tables
            // for working-history imports, each with IF NOT EXISTS. This holding table has 48
            // columns, which match the 48 expressions of InsertTmConstructionTemp in order.
            // application_construction_code is the 8th column.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_construction_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , kyosai_keiyaku_name TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , data_type TEXT ");
            sql.Append("     , report_type TEXT ");
            sql.Append("     , application_construction_code TEXT ");
            sql.Append("     , business_code TEXT ");
            sql.Append("     , branch_business_code TEXT ");
            sql.Append("     , owner_name TEXT ");
            sql.Append("     , contractor_name TEXT ");
            sql.Append("     , contractor_type TEXT ");
            sql.Append("     , construction_starting_date TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , cutoff_date TEXT ");
            sql.Append("     , cutoff_date_month_type TEXT ");
            sql.Append("     , construction_name_alias TEXT ");
            sql.Append("     , company_name_alias TEXT ");
            sql.Append("     , post_code TEXT ");
            sql.Append("     , prefecture TEXT ");
            sql.Append("     , address_1 TEXT ");
            sql.Append("     , address_2 TEXT ");
            sql.Append("     , address_3 TEXT ");
            sql.Append("     , tel TEXT ");
            sql.Append("     , fax TEXT ");
            sql.Append("     , contact_mail_address TEXT ");
            sql.Append("     , contact_department TEXT ");
            sql.Append("     , contact_position TEXT ");
            sql.Append("     , contact_person_name TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , record_status TEXT ");
            sql.Append("     , construction_status TEXT ");
            sql.Append("     , electronic_application_status TEXT ");
            sql.Append("     , site_id TEXT ");
            // site_id_sub_number is the only INTEGER column here; dates such as
            // construction_starting_date are stored as TEXT like the other columns.
            sql.Append("     , site_id_sub_number INTEGER ");
            sql.Append("     , jv_name TEXT ");
            sql.Append("     , jv_status TEXT ");
            sql.Append("     , designated_format_import_status TEXT ");
            sql.Append("     , prime_first_batch_csv_import_status TEXT ");
            sql.Append("     , multiple_construction_aggregation_status TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 技能労働者マスタテーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Twenty-two worker columns, with number_of_book as the only INTEGER. They are paired
            // by position with tm_worker in both copies.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , corporate_number TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , stamp_type TEXT ");
            sql.Append("     , first_book_delivered_date TEXT ");
            sql.Append("     , last_update_date_of_book TEXT ");
            sql.Append("     , number_of_book INTEGER ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , remarks TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , group_01 TEXT ");
            sql.Append("     , group_02 TEXT ");
            sql.Append("     , record_status TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 実就労履歴取込ヘッダテーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Nineteen header columns, from import_date through file_name. The layout is copied by
            // position, so it must match tr_working_history_import_header exactly.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_header_temp ( ");
            sql.Append("     import_date TEXT ");
            sql.Append("     , kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , prime_company_name TEXT ");
            sql.Append("     , first_company_name TEXT ");
            sql.Append("     , upper_company_name TEXT ");
            sql.Append("     , reporter_company_name TEXT ");
            sql.Append("     , folder_name TEXT ");
            sql.Append("     , file_name TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 実就労履歴取込明細テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Forty-seven columns: identifying fields, summary_stamps, one INTEGER column per day
            // from date_01_stamps to date_31_stamps, and import_whether last. SELECT * copies need
            // the same sequence in tr_working_history_import_detail.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_import_detail_temp ( ");
            sql.Append("     import_date TEXT ");
            sql.Append("     , seq_no INTEGER ");
            sql.Append("     , prime_business_id TEXT ");
            sql.Append("     , prime_business_name TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , site_name TEXT ");
            sql.Append("     , kyosai_keiyaku_code TEXT ");
            sql.Append("     , business_id TEXT ");
            sql.Append("     , business_name TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , technician_name TEXT ");
            sql.Append("     , technician_name_kana TEXT ");
            sql.Append("     , import_kyosai_worker_code TEXT ");
            sql.Append("     , summary_stamps INTEGER ");
            sql.Append("     , date_01_stamps INTEGER ");
            sql.Append("     , date_02_stamps INTEGER ");
            sql.Append("     , date_03_stamps INTEGER ");
            sql.Append("     , date_04_stamps INTEGER ");
            sql.Append("     , date_05_stamps INTEGER ");
            sql.Append("     , date_06_stamps INTEGER ");
            sql.Append("     , date_07_stamps INTEGER ");
            sql.Append("     , date_08_stamps INTEGER ");
            sql.Append("     , date_09_stamps INTEGER ");
            sql.Append("     , date_10_stamps INTEGER ");
            sql.Append("     , date_11_stamps INTEGER ");
            sql.Append("     , date_12_stamps INTEGER ");
            sql.Append("     , date_13_stamps INTEGER ");
            sql.Append("     , date_14_stamps INTEGER ");
            sql.Append("     , date_15_stamps INTEGER ");
            sql.Append("     , date_16_stamps INTEGER ");
            sql.Append("     , date_17_stamps INTEGER ");
            sql.Append("     , date_18_stamps INTEGER ");
            sql.Append("     , date_19_stamps INTEGER ");
            sql.Append("     , date_20_stamps INTEGER ");
            sql.Append("     , date_21_stamps INTEGER ");
            sql.Append("     , date_22_stamps INTEGER ");
            sql.Append("     , date_23_stamps INTEGER ");
            sql.Append("     , date_24_stamps INTEGER ");
            sql.Append("     , date_25_stamps INTEGER ");
            sql.Append("     , date_26_stamps INTEGER ");
            sql.Append("     , date_27_stamps INTEGER ");
            sql.Append("     , date_28_stamps INTEGER ");
            sql.Append("     , date_29_stamps INTEGER ");
            sql.Append("     , date_30_stamps INTEGER ");
            sql.Append("     , date_31_stamps INTEGER ");
            sql.Append("     , import_whether TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // Each call returns a new four-element list. Every table in it must exist before the
            // matching Insert...Temp method runs.
            return SqlList;
        }

        /// <summary>
        /// [工事情報マスタテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTmConstructionTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Columns are listed by name instead of SELECT *, so the source order of
            // tm_construction does not matter here. Only the 48 names must exist.
            sql.Append(" INSERT INTO tm_construction_temp ");
            sql.Append("     SELECT ");
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         , branch_code ");
            sql.Append("         , construction_code ");
            sql.Append("         , kyosai_keiyaku_name ");
            sql.Append("         , construction_name ");
            sql.Append("         , data_type ");
            sql.Append("         , report_type ");
            // The source value is not read; every copied row gets an empty string in the 8th
            // position, which is application_construction_code in the holding table.
            sql.Append("         , '' as application_construction_code ");
            sql.Append("         , business_code ");
            sql.Append("         , branch_business_code ");
            sql.Append("         , owner_name ");
            sql.Append("         , contractor_name ");
            sql.Append("         , contractor_type ");
            sql.Append("         , construction_starting_date ");
            sql.Append("         , construction_completion_date ");
            sql.Append("         , cutoff_date ");
            sql.Append("         , cutoff_date_month_type ");
            sql.Append("         , construction_name_alias ");
            sql.Append("         , company_name_alias ");
            sql.Append("         , post_code ");
            sql.Append("         , prefecture ");
            sql.Append("         , address_1 ");
            sql.Append("         , address_2 ");
            sql.Append("         , address_3 ");
            sql.Append("         , tel ");
            sql.Append("         , fax ");
            sql.Append("         , contact_mail_address ");
            sql.Append("         , contact_department ");
            sql.Append("         , contact_position ");
            sql.Append("         , contact_person_name ");
            sql.Append("         , additional_text_01 ");
            sql.Append("         , additional_text_02 ");
            sql.Append("         , additional_text_03 ");
            sql.Append("         , record_status ");
            sql.Append("         , construction_status ");
            sql.Append("         , electronic_application_status ");
            sql.Append("         , site_id ");
            sql.Append("         , site_id_sub_number ");
            sql.Append("         , jv_name ");
            sql.Append("         , jv_status ");
            sql.Append("         , designated_format_import_status ");
            sql.Append("         , prime_first_batch_csv_import_status ");
            sql.Append("         , multiple_construction_aggregation_status ");
            sql.Append("         , imported_at ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            sql.Append("         tm_construction ");

            return sql.ToString();
        }

        /// <summary>
        /// [技能労働者マスタテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTmWorkerTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every worker row with SELECT *, so tm_worker must give the 22 columns in the
            // holding table's order.
            sql.Append(" INSERT INTO tm_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker ");

            return sql.ToString();
        }

        /// <summary>
        /// [実就労履歴取込ヘッダテーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeaderTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies all import header rows with no filter. The holding table has no key, so a
            // second run adds a second copy of each row.
            sql.Append(" INSERT INTO tr_working_history_import_header_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_header ");

            return sql.ToString();
        }

        /// <summary>
        /// [実就労履歴取込明細テーブル]一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetailTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies all 47 detail columns by position, including the 31 per-day stamp counts.
            sql.Append(" INSERT INTO tr_working_history_import_detail_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_detail ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事情報マスタテーブル]
        /// </summary>
        public static string InsertTmConstruction() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies construction rows back with SELECT *. tm_construction must have
            // application_construction_code in 8th place, and every row receives the empty string
            // written there by InsertTmConstructionTemp.
            sql.Append(" INSERT INTO tm_construction ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_construction_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [技能労働者マスタテーブル]
        /// </summary>
        public static string InsertTmWorker() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds worker rows back by position. Rows still in tm_worker are kept, so any left
            // there end up beside their copies.
            sql.Append(" INSERT INTO tm_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [実就労履歴取込ヘッダテーブル]
        /// </summary>
        public static string InsertTrWorkingHistoryImportHeader() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies header rows back with SELECT *. The 19 columns must match
            // tr_working_history_import_header in count and order.
            sql.Append(" INSERT INTO tr_working_history_import_header ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_header_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [実就労履歴取込明細テーブル]
        /// </summary>
        public static string InsertTrWorkingHistoryImportDetail() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies detail rows back. Per-day stamp values move position by position, so a column
            // order that differs in the base table would move counts to the wrong day.
            sql.Append(" INSERT INTO tr_working_history_import_detail ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_import_detail_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 選択した項目を工事の中間テーブル作成用SQL（クエリの配列を返す）
        /// </summary>
        public static List<string> GetSqlCreateTableForConstructionTemp() {
            // SQL文一時格納用リスト
            List<string> SqlList = new List<string>();

            // SQL文格納用変数
            StringBuilder sql;

            // 工事従事者テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Thirteen statements are built in list order. The first seven use IF NOT EXISTS. The
            // last six, starting with tr_prorate_origination_construction_save_temp, use plain
            // CREATE TABLE, so running one of them when its table already exists fails, and
            // whether the rest of the list still runs depends on how the caller handles that
            // error. The first table here has nine columns, ending with imported_at, registered_at
            // and registered_user.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 工事階層テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Twenty-seven columns describing each company's place in a construction: first, upper
            // and own code pairs, their names, reference numbers and created_* fields.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_name TEXT ");
            sql.Append("     , own_kyosai_keiyaku_name TEXT ");
            sql.Append("     , remarks_to_receptor TEXT ");
            sql.Append("     , reference_number_01 TEXT ");
            sql.Append("     , reference_number_02 TEXT ");
            sql.Append("     , reference_number_03 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , created_kyosai_keiyaku_code TEXT ");
            sql.Append("     , created_branch_code TEXT ");
            sql.Append("     , created_environment TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 月報テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Twenty-nine columns with five reference_number, five reporting_date and five
            // additional_text slots, all TEXT. They are paired by position with tr_monthly.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , reference_number_01 TEXT ");
            sql.Append("     , reference_number_02 TEXT ");
            sql.Append("     , reference_number_03 TEXT ");
            sql.Append("     , reference_number_04 TEXT ");
            sql.Append("     , reference_number_05 TEXT ");
            sql.Append("     , reporting_date_01 TEXT ");
            sql.Append("     , reporting_date_02 TEXT ");
            sql.Append("     , reporting_date_03 TEXT ");
            sql.Append("     , reporting_date_04 TEXT ");
            sql.Append("     , reporting_date_05 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , additional_text_04 TEXT ");
            sql.Append("     , additional_text_05 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 就労履歴テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Eighty-eight columns. After the identifying fields and worker name, each day from 01
            // to 31 has a TEXT input type column followed by an INTEGER value column, in
            // alternating order. A copy by position therefore needs the same alternation in
            // tr_working_history.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , date_01_input_type TEXT ");
            sql.Append("     , date_01 INTEGER ");
            sql.Append("     , date_02_input_type TEXT ");
            sql.Append("     , date_02 INTEGER ");
            sql.Append("     , date_03_input_type TEXT ");
            sql.Append("     , date_03 INTEGER ");
            sql.Append("     , date_04_input_type TEXT ");
            sql.Append("     , date_04 INTEGER ");
            sql.Append("     , date_05_input_type TEXT ");
            sql.Append("     , date_05 INTEGER ");
            sql.Append("     , date_06_input_type TEXT ");
            sql.Append("     , date_06 INTEGER ");
            sql.Append("     , date_07_input_type TEXT ");
            sql.Append("     , date_07 INTEGER ");
            sql.Append("     , date_08_input_type TEXT ");
            sql.Append("     , date_08 INTEGER ");
            sql.Append("     , date_09_input_type TEXT ");
            sql.Append("     , date_09 INTEGER ");
            sql.Append("     , date_10_input_type TEXT ");
            sql.Append("     , date_10 INTEGER ");
            sql.Append("     , date_11_input_type TEXT ");
            sql.Append("     , date_11 INTEGER ");
            sql.Append("     , date_12_input_type TEXT ");
            sql.Append("     , date_12 INTEGER ");
            sql.Append("     , date_13_input_type TEXT ");
            sql.Append("     , date_13 INTEGER ");
            sql.Append("     , date_14_input_type TEXT ");
            sql.Append("     , date_14 INTEGER ");
            sql.Append("     , date_15_input_type TEXT ");
            sql.Append("     , date_15 INTEGER ");
            sql.Append("     , date_16_input_type TEXT ");
            sql.Append("     , date_16 INTEGER ");
            sql.Append("     , date_17_input_type TEXT ");
            sql.Append("     , date_17 INTEGER ");
            sql.Append("     , date_18_input_type TEXT ");
            sql.Append("     , date_18 INTEGER ");
            sql.Append("     , date_19_input_type TEXT ");
            sql.Append("     , date_19 INTEGER ");
            sql.Append("     , date_20_input_type TEXT ");
            sql.Append("     , date_20 INTEGER ");
            sql.Append("     , date_21_input_type TEXT ");
            sql.Append("     , date_21 INTEGER ");
            sql.Append("     , date_22_input_type TEXT ");
            sql.Append("     , date_22 INTEGER ");
            sql.Append("     , date_23_input_type TEXT ");
            sql.Append("     , date_23 INTEGER ");
            sql.Append("     , date_24_input_type TEXT ");
            sql.Append("     , date_24 INTEGER ");
            sql.Append("     , date_25_input_type TEXT ");
            sql.Append("     , date_25 INTEGER ");
            sql.Append("     , date_26_input_type TEXT ");
            sql.Append("     , date_26 INTEGER ");
            sql.Append("     , date_27_input_type TEXT ");
            sql.Append("     , date_27 INTEGER ");
            sql.Append("     , date_28_input_type TEXT ");
            sql.Append("     , date_28 INTEGER ");
            sql.Append("     , date_29_input_type TEXT ");
            sql.Append("     , date_29 INTEGER ");
            sql.Append("     , date_30_input_type TEXT ");
            sql.Append("     , date_30 INTEGER ");
            sql.Append("     , date_31_input_type TEXT ");
            sql.Append("     , date_31 INTEGER ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 就労履歴（月集計）テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Thirty-four columns with one row per worker and month. Counts such as total_stamps
            // and adjustment_days are INTEGER, and the flag and memo columns are TEXT.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , position_code TEXT ");
            sql.Append("     , input_type TEXT ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , adjustment_days INTEGER ");
            sql.Append("     , memo TEXT ");
            sql.Append("     , ccus_working_history_import_flg TEXT ");
            sql.Append("     , api_system_item_01 TEXT ");
            sql.Append("     , api_system_item_02 TEXT ");
            sql.Append("     , additional_text_01 TEXT ");
            sql.Append("     , additional_text_02 TEXT ");
            sql.Append("     , additional_text_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 【通知用】就労履歴一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Twenty columns: the identifying code pairs, working_year_month_cutoff_date,
            // row_number and kyosai_worker_code, plus the registered/updated fields.
            sql.Append(" CREATE TABLE IF NOT EXISTS tw_working_history_difference_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , upper_kyosai_keiyaku_code TEXT ");
            sql.Append("     , upper_branch_code TEXT ");
            sql.Append("     , own_kyosai_keiyaku_code TEXT ");
            sql.Append("     , own_branch_code TEXT ");
            sql.Append("     , receiver_kyosai_keiyaku_code TEXT ");
            sql.Append("     , receiver_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 工事用指定数量管理票作成テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Thirty columns. The stamp and worker counts here are declared TEXT, while
            // tr_construction_certificate_report_temp declares same-named columns INTEGER. Each
            // holding table is filled only from its own base table.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_certificate_report_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , class_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , reporting_month TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , reporting_date TEXT ");
            sql.Append("     , acceptance_date TEXT ");
            sql.Append("     , acceptance_stamps TEXT ");
            sql.Append("     , pasting_date TEXT ");
            sql.Append("     , pasting_kyosai_worker_number TEXT ");
            sql.Append("     , pasting_stamps TEXT ");
            sql.Append("     , payout_date TEXT ");
            sql.Append("     , subcontract_name TEXT ");
            sql.Append("     , payout_kyosai_worker_number TEXT ");
            sql.Append("     , payout_stamps TEXT ");
            sql.Append("     , acceptance_stamps_total TEXT ");
            sql.Append("     , pasting_kyosai_worker_number_total TEXT ");
            sql.Append("     , pasting_stamps_total TEXT ");
            sql.Append("     , payout_kyosai_worker_number_total TEXT ");
            sql.Append("     , payout_stamps_total TEXT ");
            sql.Append("     , certificate_stamp_remaining_number TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // プロレートワークデータ（元請工事保存用テーブル）一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Plain CREATE TABLE: this fails if the table is already there, unlike the seven
            // statements before it. prorate_type's default 1 applies only when an INSERT omits the
            // column, and the SELECT * copy always supplies it.
            sql.Append(" CREATE TABLE tr_prorate_origination_construction_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_type TEXT default 1 ");
            sql.Append("     , prorate_origination_construction_name TEXT ");
            sql.Append("     , site_id TEXT ");
            sql.Append("     , total_days INTEGER ");
            sql.Append("     , registered_at TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // プロレートワークデータ（先方工事保存用テーブル）一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Sixteen columns, with prorate_destination_application_construction_code in 11th
            // place. InsertTrProrateDestinationConstructionSaveTemp writes an empty string into
            // that column.
            sql.Append(" CREATE TABLE tr_prorate_destination_construction_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_destination_branch_code TEXT ");
            sql.Append("     , prorate_destination_construction_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_name TEXT ");
            sql.Append("     , prorate_destination_construction_name TEXT ");
            sql.Append("     , prorate_destination_application_construction_code TEXT ");
            sql.Append("     , construction_starting_date TEXT ");
            sql.Append("     , construction_completion_date TEXT ");
            sql.Append("     , prorate_ratio INTEGER ");
            sql.Append("     , input_prorate_stamps INTEGER ");
            sql.Append("     , display_order INTEGER ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // プロレートワークデータ（選択した一次会社保存用テーブル）一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Fourteen columns linking an origination construction and a destination construction
            // to a selected first-tier company, with total_kyosai_worker, total_stamps and
            // display_order as INTEGER.
            sql.Append(" CREATE TABLE tr_selected_first_company_save_temp ( ");
            sql.Append("     prorate_origination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_origination_branch_code TEXT ");
            sql.Append("     , prorate_origination_construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_destination_kyosai_keiyaku_code TEXT ");
            sql.Append("     , prorate_destination_branch_code TEXT ");
            sql.Append("     , prorate_destination_construction_code TEXT ");
            sql.Append("     , first_kyosai_keiyaku_code TEXT ");
            sql.Append("     , first_branch_code TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , first_kyosai_keiyaku_name TEXT ");
            sql.Append("     , total_kyosai_worker INTEGER ");
            sql.Append("     , total_stamps INTEGER ");
            sql.Append("     , display_order INTEGER ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // プロレート実績履歴テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Ten columns. As with the origination save table, DEFAULT 1 for prorate_type has no
            // effect on the SELECT * copy, which supplies a value for every column.
            sql.Append(" CREATE TABLE tr_prorate_history_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date TEXT ");
            sql.Append("     , prorate_type TEXT DEFAULT 1 ");
            sql.Append("     , number_of_times TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 工事用指定数量管理票作成テーブル一時テーブル作成用SQLを作成（直接取込工事用）
            sql = new StringBuilder();
            // Thirty-seven columns with manual_entry_flag in 6th place.
            // InsertTrConstructionCertificateReportTemp sets that column to '0' for every copied
            // row.
            sql.Append(" CREATE TABLE tr_construction_certificate_report_temp ( ");
            sql.Append("    kyosai_keiyaku_code TEXT ");
            sql.Append("    , branch_code TEXT ");
            sql.Append("    , construction_code TEXT ");
            sql.Append("    , class_code TEXT ");
            sql.Append("    , row_number INTEGER ");
            sql.Append("    , manual_entry_flag TEXT ");
            sql.Append("    , kyosai_keiyaku_establishment_date TEXT ");
            sql.Append("    , prophase_carry_over_stamps INTEGER ");
            sql.Append("    , acceptance_payout_date TEXT ");
            sql.Append("    , financial_institution_name TEXT ");
            sql.Append("    , acceptance_stamps INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps INTEGER ");
            sql.Append("    , pasting_stamps INTEGER ");
            sql.Append("    , subcontract_name TEXT ");
            sql.Append("    , payout_stamps INTEGER ");
            sql.Append("    , payout_cumulative_stamps INTEGER ");
            sql.Append("    , balance INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number INTEGER ");
            sql.Append("    , payout_kyosai_worker_number INTEGER ");
            sql.Append("    , working_year_month TEXT ");
            sql.Append("    , remarks TEXT ");
            sql.Append("    , acceptance_stamps_total INTEGER ");
            sql.Append("    , acceptance_amount_total INTEGER ");
            sql.Append("    , acceptance_cumulative_stamps_total INTEGER ");
            sql.Append("    , pasting_stamps_total INTEGER ");
            sql.Append("    , pasting_amount_total INTEGER ");
            sql.Append("    , payout_stamps_total INTEGER ");
            sql.Append("    , payout_amount_total INTEGER ");
            sql.Append("    , payout_cumulative_stamps_total INTEGER ");
            sql.Append("    , payout_cumulative_amount_total INTEGER ");
            sql.Append("    , balance_total INTEGER ");
            sql.Append("    , pasting_kyosai_worker_number_total INTEGER ");
            sql.Append("    , payout_kyosai_worker_number_total INTEGER ");
            sql.Append("    , registered_at TEXT ");
            sql.Append("    , registered_user TEXT ");
            sql.Append("    , updated_at TEXT ");
            sql.Append("    , updated_user TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // 同一工期束ね一次会社集計テーブル一時テーブル作成用SQLを作成
            sql = new StringBuilder();
            // Four TEXT columns relating a contractor's construction to a construction_code. This
            // is the last statement in the list.
            sql.Append(" CREATE TABLE tr_multiple_construction_aggregation_temp ( ");
            sql.Append("     contractor_kyosai_keiyaku_code TEXT ");
            sql.Append("     , contractor_branch_code TEXT ");
            sql.Append("     , contractor_construction_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append(" ) ");
            SqlList.Add(sql.ToString());

            // Each call returns a new 13-element list. The holding tables in it must exist before
            // the thirteen matching Insert...Temp methods run.
            return SqlList;
        }

        /// <summary>
        /// 工事従事者テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrConstructionAndWorkerTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies all nine construction-worker columns by position, with no filter.
            sql.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事階層テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrConstructionTreeTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the construction tree table whole; the 27 columns must be in the holding
            // table's order.
            sql.Append(" INSERT INTO tr_construction_tree_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree ");

            return sql.ToString();
        }

        /// <summary>
        /// 月報テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrMonthlyTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every monthly report row with SELECT *, pairing its 29 columns by position.
            sql.Append(" INSERT INTO tr_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴（月集計）テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrWorkingHistoryMonthlyTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the monthly working-history summary with SELECT *; the 34 columns must match
            // the holding table's order.
            sql.Append(" INSERT INTO tr_working_history_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("     * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrWorkingHistoryTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies every working-history row. The 88 columns, including the 31 type and value
            // pairs per day, are paired by position.
            sql.Append(" INSERT INTO tr_working_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history ");

            return sql.ToString();
        }

        /// <summary>
        /// 【通知用】就労履歴テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTwWorkingHistoryDifferenceTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the difference table into its holding table with no filter. As with the
            // others, running it twice doubles the rows.
            sql.Append(" INSERT INTO tw_working_history_difference_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事用指定数量管理票作成テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrCertificateReportTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies certificate report rows with SELECT *. Any numbers in the source land in the
            // TEXT count columns of the holding table.
            sql.Append(" INSERT INTO tr_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report ");

            return sql.ToString();
        }

        /// <summary>
        /// プロレートワークデータ（元請工事保存用テーブル）一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrProrateOriginationConstructionSaveTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the origination save table with SELECT *, so the source must give its nine
            // columns in the holding table's order, with prorate_type in 5th place.
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save ");

            return sql.ToString();
        }

        /// <summary>
        /// プロレートワークデータ（先方工事保存用テーブル）一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrProrateDestinationConstructionSaveTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Columns are named one by one, so the source order does not matter and only the
            // listed names must exist in tr_prorate_destination_construction_save.
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         prorate_origination_kyosai_keiyaku_code ");
            sql.Append("         , prorate_origination_branch_code ");
            sql.Append("         , prorate_origination_construction_code ");
            sql.Append("         , working_year_month_cutoff_date ");
            sql.Append("         , prorate_destination_kyosai_keiyaku_code ");
            sql.Append("         , prorate_destination_branch_code ");
            sql.Append("         , prorate_destination_construction_code ");
            sql.Append("         , row_number ");
            sql.Append("         , prorate_destination_kyosai_keiyaku_name ");
            sql.Append("         , prorate_destination_construction_name ");
            // Not read from the source; every copied row gets an empty string in 11th place, which
            // is the destination application construction code column of the holding table.
            sql.Append("         , '' as prorate_destination_application_construction_code ");
            sql.Append("         , construction_starting_date ");
            sql.Append("         , construction_completion_date ");
            sql.Append("         , prorate_ratio ");
            sql.Append("         , input_prorate_stamps ");
            sql.Append("         , display_order ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save ");

            return sql.ToString();
        }

        /// <summary>
        /// プロレートワークデータ（選択した一次会社保存用テーブル）一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrSelectedFirstCompanySaveTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the selected-first-company save rows with SELECT *, pairing all 14 columns by
            // position.
            sql.Append(" INSERT INTO tr_selected_first_company_save_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save ");

            return sql.ToString();
        }

        /// <summary>
        /// プロレート実績履歴テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrProrateHistoryTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies prorate history rows whole; number_of_times is TEXT in the holding table, so
            // values are kept as the source gives them.
            sql.Append(" INSERT INTO tr_prorate_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事用指定数量管理票作成テーブル一時テーブルに選択した項目を追加するSQLを作成（直接取込工事用）
        /// </summary>
        public static string InsertTrConstructionCertificateReportTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Columns are named, so the source order does not matter. The 37 expressions must
            // match the holding table's 37 columns in order.
            sql.Append(" INSERT INTO tr_construction_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         , branch_code ");
            sql.Append("         , construction_code ");
            sql.Append("         , class_code ");
            sql.Append("         , row_number ");
            // manual_entry_flag is not read from the source; every copied row gets the text '0' in
            // 6th place.
            sql.Append("         , '0' as manual_entry_flag ");
            sql.Append("         , kyosai_keiyaku_establishment_date ");
            sql.Append("         , prophase_carry_over_stamps ");
            sql.Append("         , acceptance_payout_date ");
            sql.Append("         , financial_institution_name ");
            sql.Append("         , acceptance_stamps ");
            sql.Append("         , acceptance_cumulative_stamps ");
            sql.Append("         , pasting_stamps ");
            sql.Append("         , subcontract_name ");
            sql.Append("         , payout_stamps ");
            sql.Append("         , payout_cumulative_stamps ");
            sql.Append("         , balance ");
            sql.Append("         , pasting_kyosai_worker_number ");
            sql.Append("         , payout_kyosai_worker_number ");
            sql.Append("         , working_year_month ");
            sql.Append("         , remarks ");
            sql.Append("         , acceptance_stamps_total ");
            sql.Append("         , acceptance_amount_total ");
            sql.Append("         , acceptance_cumulative_stamps_total ");
            sql.Append("         , pasting_stamps_total ");
            sql.Append("         , pasting_amount_total ");
            sql.Append("         , payout_stamps_total ");
            sql.Append("         , payout_amount_total ");
            sql.Append("         , payout_cumulative_stamps_total ");
            sql.Append("         , payout_cumulative_amount_total ");
            sql.Append("         , balance_total ");
            sql.Append("         , pasting_kyosai_worker_number_total ");
            sql.Append("         , payout_kyosai_worker_number_total ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report ");

            return sql.ToString();
        }

        /// <summary>
        /// 同一工期束ね一次会社集計テーブル一時テーブルに選択した項目を追加するSQLを作成
        /// </summary>
        public static string InsertTrMultipleConstructionAggregationTemp() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the four aggregation columns with SELECT *, with no filter.
            sql.Append(" INSERT INTO tr_multiple_construction_aggregation_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_multiple_construction_aggregation ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事従事者テーブル]
        /// </summary>
        public static string InsertTrConstructionAndWorker() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds construction-worker rows back by position. Rows already present in
            // tr_construction_and_worker stay, so any left there appear twice.
            sql.Append(" INSERT INTO tr_construction_and_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事階層テーブル]
        /// </summary>
        public static string InsertTrConstructionTree() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the tree rows back with SELECT *; the 27 columns must match
            // tr_construction_tree in count and order.
            sql.Append(" INSERT INTO tr_construction_tree ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [月報テーブル]
        /// </summary>
        public static string InsertTrMonthly() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies monthly rows back. INSERT only adds rows, so tr_monthly keeps any rows it
            // already has.
            sql.Append(" INSERT INTO tr_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [就労履歴（月集計）テーブル]
        /// </summary>
        public static string InsertTrWorkingHistoryMonthly() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds monthly working-history rows back by position, with no check for rows already
            // present.
            sql.Append(" INSERT INTO tr_working_history_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [就労履歴テーブル]
        /// </summary>
        public static string InsertTrWorkingHistory() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the 88-column working-history rows back. A base table whose day columns were
            // ordered differently would get the type and value columns swapped.
            sql.Append(" INSERT INTO tr_working_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [【通知用】就労履歴テーブル]
        /// </summary>
        public static string InsertTwWorkingHistoryDifference() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds the difference rows back by position from the holding table.
            sql.Append(" INSERT INTO tw_working_history_difference ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事用指定数量管理票作成テーブル]
        /// </summary>
        public static string InsertTrCertificateReport() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies certificate report rows back with SELECT *. The TEXT values from the holding
            // table go into whatever column types tr_certificate_report declares.
            sql.Append(" INSERT INTO tr_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [プロレートワークデータ（元請工事保存用テーブル）]
        /// </summary>
        public static string InsertTrProrateOriginationConstructionSave() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies the nine origination save columns back by position, with prorate_type in 5th
            // place.
            sql.Append(" INSERT INTO tr_prorate_origination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_origination_construction_save_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [プロレートワークデータ（先方工事保存用テーブル）]
        /// </summary>
        public static string InsertTrProrateDestinationConstructionSave() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies back with SELECT *. tr_prorate_destination_construction_save must have the
            // destination application construction code column in 11th place, and every row gets
            // the empty string written there earlier.
            sql.Append(" INSERT INTO tr_prorate_destination_construction_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_destination_construction_save_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [プロレートワークデータ（選択した一次会社保存用テーブル）]
        /// </summary>
        public static string InsertTrSelectedFirstCompanySave() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds the selected-first-company rows back by position, with no filter.
            sql.Append(" INSERT INTO tr_selected_first_company_save ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_selected_first_company_save_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [プロレート実績履歴テーブル]
        /// </summary>
        public static string InsertTrProrateHistory() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies prorate history rows back by position. The holding table's DEFAULT 1 plays no
            // part, because every column already has a value.
            sql.Append(" INSERT INTO tr_prorate_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_prorate_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [工事用指定数量管理票作成テーブル]（直接取込工事用）
        /// </summary>
        public static string InsertTrConstructionCertificateReport() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Copies back with SELECT *. tr_construction_certificate_report must have
            // manual_entry_flag in 6th place, and every row then holds '0' there.
            sql.Append(" INSERT INTO tr_construction_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_certificate_report_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// テーブルに一時テーブルを追加するSQLを作成
        /// [同一工期束ね一次会社集計テーブル]
        /// </summary>
        public static string InsertTrMultipleConstructionAggregation() {
            // SQL文格納用変数
            StringBuilder sql = new StringBuilder();

            // Adds the four aggregation columns back by position. This is the last copy-back
            // statement the class builds.
            sql.Append(" INSERT INTO tr_multiple_construction_aggregation ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_multiple_construction_aggregation_temp ");

            return sql.ToString();
        }
    }
}
