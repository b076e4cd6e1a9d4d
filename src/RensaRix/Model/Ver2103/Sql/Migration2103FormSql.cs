/*
 * Builds, as plain strings, the SQL that carries data across a schema change. Three methods return
 * CREATE TABLE IF NOT EXISTS statements for keyless *_temp copies of fifteen tables. One INSERT
 * ... SELECT per table copies the main rows into its temp twin, and a mirror INSERT ... SELECT per
 * table copies them back. Two further methods return read queries over the company file and
 * construction file tables. Every method is static, builds its own StringBuilder and returns a new
 * string or list, so calls share no state and nothing here touches a database. The statements
 * depend on their order of use: a temp table must exist before its backup insert, and because
 * restores copy columns by position, the main table must by then have the temp table's column
 * count and order.
 */
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    /// <summary>
    /// バージョン2103へのマイグレーション用フォームSql
    /// </summary>
    public class Migration2103FormSql
    {
        /// <summary>
        /// Logger resolved once per class through NLog's GetCurrentClassLogger and held in a static
        /// field shared by all calls.
        /// </summary>
        private static NLog.Logger NLogger = LogManager.GetCurrentClassLogger();

        static Dictionary<string, string> DmlSqls;

        #region テーブル作成

        /// <summary>
        ///  テーブルの作成SQLリストを取得する
        /// </summary>
        /// <returns>テーブルの作成SQLリスト</returns>
        public static List<string> GetSqlCreateTableForIndexTemp()
        {
            // Collects six CREATE statements in a fixed order: company file, construction file,
            // action history, io files history, company, system setting. Each list entry is one
            // complete statement, and the list is new on every call.
            List<string> sqlList = new List<string>();
            // One builder per statement. The variable is pointed at a new instance before each
            // table, so no text from the previous statement carries into the next.
            StringBuilder sql;

            // -------------------
            // 事業主ファイル情報
            //--------------------
            sql = new StringBuilder();
            // IF NOT EXISTS leaves an existing temp table and its rows untouched. Nothing here
            // empties it, so a second backup run into the same table appends another copy of every
            // row. Every fragment starts with a space, so tokens from consecutive Append calls
            // never run together.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            // Temp tables declare only names and types, with no key, unique constraint or index,
            // so they accept duplicate and NULL rows. These nine columns must match
            // tr_company_file in number and order, because both the backup and the restore use
            // SELECT *.
            sql.Append("   kyosai_keiyaku_code TEXT ");
            sql.Append("   , branch_code TEXT ");
            sql.Append("   , folder_name TEXT ");
            sql.Append("   , file_name TEXT ");
            sql.Append("   , file_status TEXT ");
            sql.Append("   , created_at TEXT ");                    // 作成日時
            sql.Append("   , created_user TEXT ");                  // 作成者
            sql.Append("   , updated_at TEXT ");                    // 更新日時
            sql.Append("   , updated_user TEXT ");                  // 更新者
            sql.Append(" ) ");
            // ToString copies the builder's current text into the list before the variable moves
            // on to the next builder.
            sqlList.Add(sql.ToString());

            // ---------------------
            // 工事ファイル情報
            // ---------------------
            sql = new StringBuilder();
            // Twelve columns in this order. tr_construction_file must have the same count and
            // order, because the copies in both directions map values by position, not by name.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            sql.Append("   reporter_kyosai_keiyaku_code TEXT ");        // 報告者／共済契約コード
            sql.Append("   , reporter_branch_code TEXT ");              // 報告者／枝番
            sql.Append("   , contractor_kyosai_keiyaku_code TEXT ");    // 受託者名／共済契約コード
            sql.Append("   , contractor_branch_code TEXT ");            // 受託者名／枝番
            sql.Append("   , construction_code TEXT ");                 // 工事コード
            sql.Append("   , folder_name TEXT ");                       // フォルダ名
            sql.Append("   , file_name TEXT ");                         // ファイル名
            sql.Append("   , file_status TEXT ");                       // ファイル状態
            sql.Append("   , created_at TEXT ");                        // 作成日時
            sql.Append("   , created_user TEXT ");                      // 作成者
            sql.Append("   , updated_at TEXT ");                        // 更新日時
            sql.Append("   , updated_user TEXT ");                      // 更新者
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // ----------------------
            // 操作履歴情報
            // ----------------------
            sql = new StringBuilder();
            // Six columns. record_history_number is a plain INTEGER with no key, so the numbers
            // copied from the main table are stored as given rather than generated.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            sql.Append("   record_history_number INTEGER ");       // レコード識別番号
            sql.Append("   , registered_at TEXT ");                // 登録日時
            sql.Append("   , user_name TEXT ");                    // ユーザー名
            sql.Append("   , action_code TEXT ");                  // 作業コード
            sql.Append("   , error_type TEXT ");                   // 対象エラー種類
            sql.Append("   , content TEXT ");                      // 備考
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // ------------------
            // 履歴情報／送受情報
            // ------------------
            sql = new StringBuilder();
            // Thirty-five columns, grouped by party: sender, reporter, primary, first
            // subcontractor and receiver, most with code, branch, business code and name. The
            // backup moves all of them, password included, by position with no transformation.
            sql.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            sql.Append("   record_history_number INTEGER ");                    // レコード識別番号
            sql.Append("   , io_at TEXT ");                                     // 送受信日時
            sql.Append("   , io_class TEXT ");                                  // 送受信区分
            sql.Append("   , file_class TEXT ");                                // ファイル種別
            sql.Append("   , io_kyosai_keiyaku_code TEXT ");                    // 送受信者／共済契約コード
            sql.Append("   , io_branch_code TEXT ");                            // 送受信者／枝番
            sql.Append("   , io_branch_business_code TEXT ");                   // 送受信者／支部営業所コード
            sql.Append("   , io_kyosai_keiyaku_name TEXT ");                    // 送受信者／共済契約者名
            sql.Append("   , io_kyosai_keiyaku_name_alias TEXT ");              // 送受信者／共済契約者略称
            sql.Append("   , file_path TEXT ");                                 // ファイルパス
            sql.Append("   , file_created_at TEXT ");                           // ファイル作成日時
            sql.Append("   , file_status TEXT ");                               // ファイル状態
            sql.Append("   , file_size TEXT ");                                 // ファイルサイズ
            sql.Append("   , reporter_kyosai_keiyaku_code TEXT ");              // 報告者／共済契約コード
            sql.Append("   , reporter_branch_code TEXT ");                      // 報告者／枝番
            sql.Append("   , reporter_branch_business_code TEXT ");             // 報告者／支部営業所コード
            sql.Append("   , reporter_kyosai_keiyaku_name TEXT ");              // 報告者／共済契約者名
            sql.Append("   , password TEXT ");                                  // パスワード
            sql.Append("   , construction_code TEXT ");                         // 工事コード
            sql.Append("   , construction_name TEXT ");                         // 工事名称
            sql.Append("   , construction_name_alias TEXT ");                   // 工事略称
            sql.Append("   , report_start_date TEXT ");                         // 報告書作成開始日
            sql.Append("   , report_end_date TEXT ");                           // 報告書作成終了日
            sql.Append("   , primary_kyosai_keiyaku_code TEXT ");               // 元請者／共済契約コード
            sql.Append("   , primary_branch_code TEXT ");                       // 元請者／枝番
            sql.Append("   , primary_branch_business_code TEXT ");              // 元請者／支部営業所コード
            sql.Append("   , primary_kyosai_keiyaku_name TEXT ");               // 元請者／共済契約者名
            sql.Append("   , first_kyosai_keiyaku_code TEXT ");                 // 一次下請者／共済契約コード
            sql.Append("   , first_branch_code TEXT ");                         // 一次下請者／枝番
            sql.Append("   , first_branch_business_code TEXT ");                // 一次下請者／支部営業所コード
            sql.Append("   , first_kyosai_keiyaku_name TEXT ");                 // 一次下請者／共済契約者名
            sql.Append("   , receiver_kyosai_keiyaku_code TEXT ");              // 受信者／共済契約コード
            sql.Append("   , receiver_branch_code TEXT ");                      // 受信者／枝番
            sql.Append("   , receiver_branch_business_code TEXT ");             // 受信者／支部営業所コード
            sql.Append("   , receiver_kyosai_keiyaku_name TEXT ");              // 受信者／共済契約者名
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // --------------
            // 事業主情報
            // --------------
            sql = new StringBuilder();
            // Thirty-one columns. ccus_company_id sits 26th, between branch_business_code and
            // imported_at, which is the slot where InsertTmCompanyTemp supplies an empty string.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            sql.Append("   kyosai_keiyaku_code TEXT ");
            sql.Append("   , branch_code TEXT ");
            sql.Append("   , corporate_number TEXT ");
            sql.Append("   , data_type TEXT ");
            sql.Append("   , company_type TEXT ");
            sql.Append("   , kyosai_keiyaku_name TEXT ");
            sql.Append("   , post_code TEXT ");
            sql.Append("   , prefecture TEXT ");
            sql.Append("   , address_1 TEXT ");
            sql.Append("   , address_2 TEXT ");
            sql.Append("   , address_3 TEXT ");
            sql.Append("   , tel TEXT ");
            sql.Append("   , fax TEXT ");
            sql.Append("   , contact_mail_address TEXT ");
            sql.Append("   , contact_department TEXT ");
            sql.Append("   , contact_position TEXT ");
            sql.Append("   , contact_person_name TEXT ");
            sql.Append("   , report_type TEXT ");
            sql.Append("   , cutoff_date TEXT ");
            sql.Append("   , cutoff_date_month_type TEXT ");
            sql.Append("   , company_name_alias TEXT ");
            // The default applies only when an INSERT leaves this column out. InsertTmCompanyTemp
            // supplies every column, so copied rows keep their source value, NULL included.
            sql.Append("   , record_status TEXT default 0 ");
            sql.Append("   , effective_date TEXT ");
            sql.Append("   , effective_date_termination TEXT ");
            sql.Append("   , branch_business_code TEXT ");
            sql.Append("   , ccus_company_id TEXT ");
            sql.Append("   , imported_at TEXT ");
            sql.Append("   , registered_at TEXT ");
            sql.Append("   , registered_user TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // -----------------------
            // システム設定情報
            // -----------------------
            sql = new StringBuilder();
            // Six columns. The backup fills this table only with rows whose user_name passes the
            // SYSTEM/ROOT filter in InsertTmSystemSettingTemp.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_system_setting_temp ( ");
            sql.Append("   user_name TEXT ");
            sql.Append("   , category_code TEXT ");
            sql.Append("   , system_code TEXT ");
            sql.Append("   , value TEXT ");
            sql.Append("   , updated_at TEXT ");
            sql.Append("   , updated_user TEXT ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // The list order is the order of the Add calls. These temp tables reference none of
            // each other, so they can be created in any order.
            return sqlList;
        }

        #endregion テーブル作成

        #region バックアップ

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrCompanyFileTemp()
        {
            // Backup step: copies every row of tr_company_file into tr_company_file_temp. With no
            // column list on either side, values fill the nine temp columns by position. The
            // statement fails if the two tables differ in column count, and puts values into the
            // wrong columns if they differ only in order.
            StringBuilder sql = new StringBuilder();

            // Requires tr_company_file_temp to exist already, which the first CREATE from
            // GetSqlCreateTableForIndexTemp provides. There is no WHERE clause, so an empty source
            // inserts zero rows without error.
            sql.Append(" INSERT INTO tr_company_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrConstructionFileTemp()
        {
            // The same positional copy for construction files: the twelve temp columns take the
            // values of tr_construction_file's columns in order.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_file_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrActionHistoryTemp()
        {
            // Copies action history verbatim, record_history_number included, so the restore puts
            // back the same numbers.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_action_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTmCompanyTemp()
        {
            // Unlike the SELECT * backups, this one lists its source columns explicitly. It
            // therefore never reads ccus_company_id from tm_company, yet still produces the
            // thirty-one values tm_company_temp expects.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_company_temp ");
            sql.Append("     SELECT ");
            // This list must match tm_company_temp column for column. The names after SELECT
            // identify source columns only; the target column is chosen by position.
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         ,branch_code ");
            sql.Append("         ,corporate_number ");
            sql.Append("         ,data_type ");
            sql.Append("         ,company_type ");
            sql.Append("         ,kyosai_keiyaku_name ");
            sql.Append("         ,post_code ");
            sql.Append("         ,prefecture ");
            sql.Append("         ,address_1 ");
            sql.Append("         ,address_2 ");
            sql.Append("         ,address_3 ");
            sql.Append("         ,tel ");
            sql.Append("         ,fax ");
            sql.Append("         ,contact_mail_address ");
            sql.Append("         ,contact_department ");
            sql.Append("         ,contact_position ");
            sql.Append("         ,contact_person_name ");
            sql.Append("         ,report_type ");
            sql.Append("         ,cutoff_date ");
            sql.Append("         ,cutoff_date_month_type ");
            sql.Append("         ,company_name_alias ");
            sql.Append("         ,record_status ");
            sql.Append("         ,effective_date ");
            sql.Append("         ,effective_date_termination ");
            sql.Append("         ,branch_business_code ");
            // The constant supplies the 26th value. Every backed-up company therefore gets an
            // empty string, not NULL, in ccus_company_id, whatever tm_company holds.
            sql.Append("         ,'' as ccus_company_id ");
            sql.Append("         ,imported_at ");
            sql.Append("         ,registered_at ");
            sql.Append("         ,registered_user ");
            sql.Append("         ,updated_at ");
            sql.Append("         ,updated_user ");
            sql.Append("     FROM ");
            // No WHERE clause, so all company rows are copied, whatever their record_status.
            sql.Append("         tm_company ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTmSystemSettingTemp()
        {
            // The only backup with a filter. Rows whose user_name is 'SYSTEM' or 'ROOT' are not
            // copied to the temp table, so the later restore never supplies them.
            StringBuilder sql = new StringBuilder();

            // This fragment ends without a space, but the next one starts with spaces, so the word
            // boundary still holds. Any fragment inserted between them needs a leading space.
            sql.Append(" INSERT INTO tm_system_setting_temp");
            sql.Append("   SELECT ");
            sql.Append("     * ");
            sql.Append("   FROM ");
            sql.Append("     tm_system_setting ");
            sql.Append("   WHERE ");
            // A row with a NULL user_name also drops out, because the comparison yields NULL
            // rather than true and WHERE rejects it. Example: 'ROOT' is excluded, 'admin' is kept,
            // NULL is excluded.
            sql.Append("     user_name != 'SYSTEM' ");
            sql.Append("     AND user_name != 'ROOT' ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrIoFilesHistoryTemp()
        {
            // Copies the thirty-five io history columns by position into the table created by the
            // fourth statement of GetSqlCreateTableForIndexTemp.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_io_files_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history ");

            return sql.ToString();
        }

        #endregion バックアップ

        #region リストア

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrCompanyFile()
        {
            // Restore step, the reverse of InsertTrCompanyFileTemp. It appends, so rows already in
            // tr_company_file stay. If the main table still holds the backed-up rows when this
            // runs, each appears twice, unless a constraint on the main table rejects the insert.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_company_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_company_file_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrConstructionFile()
        {
            // Appends every row of tr_construction_file_temp to tr_construction_file. The main
            // table must have twelve columns in the temp order at that moment.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_file ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_file_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrActionHistory()
        {
            // Writes the stored record_history_number values back unchanged. If the main table
            // enforces uniqueness on that column, existing rows with the same numbers make the
            // insert fail.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_action_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_action_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTmCompany()
        {
            // Appends all thirty-one temp columns to tm_company with SELECT *. tm_company must by
            // then have ccus_company_id, or some column, in the 26th position. Against a
            // thirty-column tm_company the counts differ and the insert fails.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_company ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_company_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTmSystemSetting()
        {
            // Restores only what the filtered backup stored, so no 'SYSTEM', 'ROOT' or NULL-user
            // rows come from the temp table. Any such rows in tm_system_setting are whatever that
            // table already holds.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_system_setting ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_system_setting_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrIoFilesHistory()
        {
            // Appends the io history rows back, all thirty-five columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_io_files_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_io_files_history_temp ");

            return sql.ToString();
        }

        #endregion リストア

        #region 事業主ファイル情報

        /// <summary>
        ///  情報を検索する
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string SearchTrCompanyFile()
        {
            // A read query, not part of backup or restore. Each company file row comes back with
            // four columns of its company, matched on code and branch together. A file row whose
            // code matches but whose branch does not gets NULLs.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("   file.* ");
            sql.Append("   ,company.company_type ");
            sql.Append("   ,company.kyosai_keiyaku_name ");
            sql.Append("   ,company.company_name_alias ");
            sql.Append("   ,company.cutoff_date ");
            sql.Append(" FROM ");
            // LEFT OUTER JOIN keeps file rows that have no company, with NULL in the four company
            // columns. If tm_company holds two rows for the same code and branch, the file row is
            // returned twice.
            sql.Append("   tr_company_file AS file ");
            sql.Append(" LEFT OUTER JOIN ");
            sql.Append("   tm_company AS company ");
            sql.Append("   ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sql.Append("   AND file.branch_code = company.branch_code ");
            // Sorts by company_type descending; the column is TEXT, so '2' comes before '10'
            // because '2' is greater than '1' at the first character. The order among equal types,
            // and where NULLs from unmatched rows fall, is left to the database.
            sql.Append(" ORDER by company.company_type desc");

            return sql.ToString();
        }
        #endregion 事業主ファイル情報

        #region テーブル作成

        /// <summary>
        ///  テーブルの作成SQLリストを取得する
        /// </summary>
        /// <returns>テーブルの作成SQLリスト</returns>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            // Second group of temp tables: construction, then worker, returned in that order. They
            // use the same keyless IF NOT EXISTS form as the first group.
            List<string> sqlList = new List<string>();
            StringBuilder sql;

            // --------------
            // 工事情報
            // --------------
            sql = new StringBuilder();
            // Forty-four columns. Positions 37 (site_id_sub_number) and 39 (jv_status) are where
            // InsertTmConstructionTemp places constants instead of source values.
            sql.Append(" CREATE TABLE IF NOT EXISTS tm_construction_temp ( ");
            sql.Append("     kyosai_keiyaku_code TEXT ");
            sql.Append("     , branch_code TEXT ");
            sql.Append("     , construction_code TEXT ");
            sql.Append("     , kyosai_keiyaku_name TEXT ");
            sql.Append("     , construction_name TEXT ");
            sql.Append("     , data_type TEXT ");
            sql.Append("     , report_type TEXT ");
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
            // Column named perfecture, 20th. Copies go by position, so it receives the source's
            // prefecture value, and the restore writes it into whatever column is 20th in
            // tm_construction.
            sql.Append("     , perfecture TEXT ");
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
            // INTEGER, matching the numeric 0 the backup supplies. It is the only non-TEXT column
            // in this table.
            sql.Append("     , site_id_sub_number INTEGER ");
            sql.Append("     , jv_name TEXT ");
            sql.Append("     , jv_status TEXT ");
            sql.Append("     , imported_at TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // --------------
            // 従業員情報
            // --------------
            sql = new StringBuilder();
            // Twenty-two columns, with number_of_book the only INTEGER, 9th. The backup uses
            // SELECT *, so tm_worker must have exactly these columns in this order.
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
            sqlList.Add(sql.ToString());

            // Returns the two statements in a new list on every call, so callers may change it
            // without affecting later calls.
            return sqlList;
        }
        #endregion テーブル作成

        #region バックアップ
        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTmConstructionTemp()
        {
            // Explicit column list, so the backup never reads site_id_sub_number or jv_status from
            // tm_construction. Those two slots are filled with constants; every other value comes
            // from the listed source column in order.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_construction_temp ");
            sql.Append("     SELECT ");
            sql.Append("         kyosai_keiyaku_code ");
            sql.Append("         , branch_code ");
            sql.Append("         , construction_code ");
            sql.Append("         , kyosai_keiyaku_name ");
            sql.Append("         , construction_name ");
            sql.Append("         , data_type ");
            sql.Append("         , report_type ");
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
            // Source column prefecture feeds the temp column perfecture. Only its position, 20th,
            // decides the target.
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
            // Numeric 0 for every row in the INTEGER column, whatever the source holds.
            sql.Append("         , 0 as site_id_sub_number ");
            sql.Append("         , jv_name ");
            // Quoted, so jv_status receives the text '0', while site_id_sub_number above receives
            // the number 0; each matches its declared column type.
            sql.Append("         , '0' as jv_status ");
            sql.Append("         , imported_at ");
            sql.Append("         , registered_at ");
            sql.Append("         , registered_user ");
            sql.Append("         , updated_at ");
            sql.Append("         , updated_user ");
            sql.Append("     FROM ");
            // No filter: every construction row is copied, whatever its record_status or
            // construction_status.
            sql.Append("         tm_construction ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTmWorkerTemp()
        {
            // Positional copy of all tm_worker rows. It relies on tm_worker having the same
            // twenty-two columns, in order, as tm_worker_temp.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker ");

            return sql.ToString();
        }

        #endregion バックアップ

        #region リストア
        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTmConstruction()
        {
            // Appends all forty-four temp columns with SELECT *. tm_construction must at that
            // point have columns at positions 37 and 39, and restored rows carry 0 and '0' there
            // from the backup.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_construction ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_construction_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTmWorker()
        {
            // Appends the worker rows back in the same column order they were copied out.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tm_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tm_worker_temp ");

            return sql.ToString();
        }

        #endregion リストア

        #region 表示系
        /// <summary>
        ///  情報を検索する
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string SearchTrConstructionFile()
        {
            // Returns every construction file row and column, with no join, filter or ORDER BY, so
            // the row order is whatever the database yields.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("   * ");
            sql.Append(" FROM ");
            sql.Append("   tr_construction_file ");

            return sql.ToString();
        }
        #endregion 表示系


        #region テーブル作成

        /// <summary>
        ///  テーブルの作成SQLリストを取得する
        /// </summary>
        /// <returns>テーブルの作成SQLリスト</returns>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // Third and largest group, seven temp tables returned in creation order: construction
            // and worker, tree, monthly, working history, working history monthly, difference,
            // certificate report.
            List<string> sqlList = new List<string>();
            StringBuilder sql;

            // -------------------
            // 工事－従業員情報
            // -------------------
            sql = new StringBuilder();
            // Nine columns pairing a construction (code, branch, construction code) with a worker
            // under an own code and branch.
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
            sqlList.Add(sql.ToString());

            // -------------------
            // 工事ツリー情報
            // -------------------
            sql = new StringBuilder();
            // Twenty-seven columns. The first, upper and own code/branch pairs each have a name
            // column further on, in the same first, upper, own order.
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
            sqlList.Add(sql.ToString());

            // -------------------
            // 月別情報
            // -------------------
            sql = new StringBuilder();
            // Twenty-nine columns: nine key columns, then working_year_month_cutoff_date, then
            // five each of reference numbers, reporting dates and additional texts, then the four
            // audit columns.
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
            sqlList.Add(sql.ToString());

            // -------------------
            // 就労履歴情報
            // -------------------
            sql = new StringBuilder();
            // Eighty-eight columns, and tr_working_history must match all of them in order:
            // nineteen leading columns, thirty-one day pairs, then seven trailing columns.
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
            sql.Append("     , reciever_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reciever_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            // Each day has a TEXT input type followed by an INTEGER value, date_01 through
            // date_31, always in that pair order. Swapping one pair would move those values into
            // each other's columns when copied.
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
            sqlList.Add(sql.ToString());

            // ------------------
            // 就労履歴月別
            // ------------------
            sql = new StringBuilder();
            // Twenty-eight columns. It holds a single input_type and total_stamps rather than
            // thirty-one day pairs, and the same thirteen leading key columns as
            // tr_working_history.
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
            sql.Append("     , reciever_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reciever_branch_code TEXT ");
            sql.Append("     , reporter_kyosai_keiyaku_code TEXT ");
            sql.Append("     , reporter_branch_code TEXT ");
            sql.Append("     , working_year_month_cutoff_date_month TEXT ");
            sql.Append("     , row_number INTEGER ");
            sql.Append("     , kyosai_worker_code TEXT ");
            sql.Append("     , technician_id TEXT ");
            sql.Append("     , last_name TEXT ");
            sql.Append("     , first_name TEXT ");
            sql.Append("     , input_type TEXT ");
            sql.Append("     , total_stamps INTEGER ");
            // The names additional_test_01 to 03 are used as they stand. The copies go by
            // position, so these receive whatever the source holds in slots 22 to 24.
            sql.Append("     , additional_test_01 TEXT ");
            sql.Append("     , additional_test_02 TEXT ");
            sql.Append("     , additional_test_03 TEXT ");
            sql.Append("     , registered_at TEXT ");
            sql.Append("     , registered_user TEXT ");
            sql.Append("     , updated_at TEXT ");
            sql.Append("     , updated_user TEXT ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            // ------------------
            // 就労履歴差分
            // ------------------
            sql = new StringBuilder();
            // Twenty columns. This table spells receiver_ where the two working history tables use
            // reciever_; the positional copies do not depend on the names.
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
            sqlList.Add(sql.ToString());

            // ------------------
            // 証紙報告情報
            // ------------------
            sql = new StringBuilder();
            // Thirty columns, mostly TEXT, even for stamp counts and totals. row_number is the
            // only INTEGER column.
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
            sqlList.Add(sql.ToString());

            // Returns the seven statements in a new list, in the order they were added.
            return sqlList;
        }
        #endregion テーブル作成

        #region バックアップ
        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            // Copies the nine construction and worker columns by position into the first table of
            // the third group.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_and_worker_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrConstructionTreeTemp()
        {
            // Copies the twenty-seven tree columns by position; the source must keep the same
            // column order.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_tree_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrMonthlyTemp()
        {
            // Copies the twenty-nine monthly columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            // Copies the working history monthly rows, all twenty-eight columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_working_history_monthly_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            // Copies all eighty-eight working history columns. A single missing or extra day
            // column in the source makes the counts differ, and the insert fails.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_working_history_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTwWorkingHistoryDifferenceTemp()
        {
            // Copies the difference table. Its tw_ prefix differs from the tr_ tables, but the
            // copy works the same way.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tw_working_history_difference_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference ");

            return sql.ToString();
        }

        /// <summary>
        /// 本体側テーブルから一時テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>一時テーブルへのINSERTSQL</returns>
        public static string InsertTrCertificateReportTemp()
        {
            // Copies the thirty certificate report columns by position, stamp counts kept as text.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_certificate_report_temp ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report ");

            return sql.ToString();
        }

        #endregion バックアップ

        #region リストア
        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrConstructionAndWorker()
        {
            // Restore side of the third group. Each method appends from a temp table into its main
            // table, keeping existing main rows, and needs layouts that match by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_and_worker ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_and_worker_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrConstructionTree()
        {
            // Appends the tree rows back; tr_construction_tree must have twenty-seven columns in
            // the temp order.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_construction_tree ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_construction_tree_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrMonthly()
        {
            // Appends the monthly rows back; twenty-nine columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_monthly_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            // Appends the working history monthly rows back; twenty-eight columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_working_history_monthly ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_monthly_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrWorkingHistory()
        {
            // Appends all eighty-eight working history columns back, day pairs in the order they
            // were copied out.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_working_history ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_working_history_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTwWorkingHistoryDifference()
        {
            // Appends the difference rows back; twenty columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tw_working_history_difference ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history_difference_temp ");

            return sql.ToString();
        }

        /// <summary>
        /// 一時テーブルから本体側テーブルへデータ挿入するSQLを取得する
        /// </summary>
        /// <returns>INSERTSQL</returns>
        public static string InsertTrCertificateReport()
        {
            // Appends the certificate report rows back, the last restore in this group; thirty
            // columns by position.
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO tr_certificate_report ");
            sql.Append("     SELECT ");
            sql.Append("         * ");
            sql.Append("     FROM ");
            sql.Append("         tr_certificate_report_temp ");

            return sql.ToString();
        }

        #endregion リストア
    }
}
