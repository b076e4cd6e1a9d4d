/*
 * Builds SQL text, returned as strings, that moves rows of a set of tables through *_temp copies
 * and back. Each covered table has three statements: a CREATE TABLE IF NOT EXISTS for its temp
 * copy, an INSERT ... SELECT that fills the temp copy from the main table (sometimes rewriting
 * columns on the way), and an INSERT ... SELECT * that fills the main table back from the temp
 * copy. The create lists must run before the fills, and the copy-back reads what the temp fill
 * wrote. Other methods return read queries and parameterized statements for tr_working_history,
 * including an UPDATE built from a list of per-day stamp values. Nothing here opens a connection
 * or runs SQL: callers execute the text and bind any @ parameters.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using NLog;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// Every SQL builder here is static, reads no fields and builds its text from scratch on each
    /// call, so the methods can be called in any order and repeated calls return equal strings.
    /// Statements are grouped by region: company files, construction files, action history, I/O
    /// history and companies first, then constructions, workers and the construction/worker, tree,
    /// monthly and working-history tables.
    /// </summary>
    public class Migration2010FormSql
    {
        private static Logger NLogger = LogManager.GetCurrentClassLogger();

        public Migration2010FormSql() { }

        //DML SQLを持つDictionary型
        private static Dictionary<string, string> DmlSqls;

        #region "作成テーブル用SQL(一時テーブル)"

        /// <summary>
        /// テーブル作成SQL(一時テーブル)
        /// </summary>
        public static List<string> GetSqlCreateTableForIndexTemp()
        {
            // Statements go into the list one per table, in creation order: tr_company_file_temp,
            // tr_construction_file_temp, tr_action_history_temp, tr_io_files_history_temp,
            // tm_company_temp. Each entry is one complete statement with no trailing semicolon, so
            // a caller can run the entries one at a time in list order.
            List<string> resultList = new List<string>();
            StringBuilder strComSql = new StringBuilder();

            //---------------------------------
            //本体テーブル定義
            //---------------------------------
            //添付ファイル情報(会社)
            strComSql = new StringBuilder();
            // IF NOT EXISTS makes a rerun skip a temp table that is already there; that table then
            // keeps its existing columns and any rows left in it, and the next fill appends to
            // them. Every fragment starts or ends with spaces so that joined fragments never fuse
            // two words together.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_company_file_temp ( ");
            // These columns must stay in the same count and order as tr_company_file, because
            // InsertTrCompanyFileTemp and InsertTrCompanyFile copy with SELECT * and no column
            // list, so values pair up by position, not by name.
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , folder_name TEXT ");
            strComSql.Append("   , file_name TEXT ");
            strComSql.Append("   , file_status TEXT ");
            strComSql.Append("   , created_at TEXT ");
            strComSql.Append("   , created_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            // ToString takes this statement's text before the builder is replaced for the next
            // table, so no statement carries text from the one before it.
            resultList.Add(strComSql.ToString());

            //添付ファイル情報(工事)
            strComSql = new StringBuilder();
            // Twelve columns copied by position to and from tr_construction_file; the reporter and
            // contractor code pairs come before construction_code and must keep that place in both
            // tables.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_file_temp ( ");
            strComSql.Append("   reporter_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reporter_branch_code TEXT ");
            strComSql.Append("   , contractor_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , contractor_branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , folder_name TEXT ");
            strComSql.Append("   , file_name TEXT ");
            strComSql.Append("   , file_status TEXT ");
            strComSql.Append("   , created_at TEXT ");
            strComSql.Append("   , created_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //操作履歴テーブル
            strComSql = new StringBuilder();
            // Six columns copied by position to and from tr_action_history with SELECT *;
            // record_history_number is declared INTEGER while the rest are TEXT.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_action_history_temp ( ");
            strComSql.Append("   record_history_number INTEGER ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , user_name TEXT ");
            strComSql.Append("   , action_code TEXT ");
            strComSql.Append("   , error_type TEXT ");
            strComSql.Append("   , content TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //通信履歴テーブル
            strComSql = new StringBuilder();
            // The same four fields (kyosai_keiyaku_code, branch_code, branch_business_code,
            // kyosai_keiyaku_name) repeat for the io, reporter, primary, first and receiver
            // parties. Keep each group's order intact, since any copy of this table by position
            // depends on it.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_io_files_history_temp ( ");
            strComSql.Append("   record_history_number INTEGER ");
            strComSql.Append("   , io_at TEXT ");
            strComSql.Append("   , io_class TEXT ");
            strComSql.Append("   , file_class TEXT ");
            strComSql.Append("   , io_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , io_branch_code TEXT ");
            strComSql.Append("   , io_branch_business_code TEXT ");
            strComSql.Append("   , io_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , file_path TEXT ");
            strComSql.Append("   , file_created_at TEXT ");
            strComSql.Append("   , file_status TEXT ");
            strComSql.Append("   , file_size TEXT ");
            strComSql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reporter_branch_code TEXT ");
            strComSql.Append("   , reporter_branch_business_code TEXT ");
            strComSql.Append("   , reporter_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , password TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , construction_name TEXT ");
            strComSql.Append("   , report_start_date TEXT ");
            strComSql.Append("   , report_end_date TEXT ");
            strComSql.Append("   , primary_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , primary_branch_code TEXT ");
            strComSql.Append("   , primary_branch_business_code TEXT ");
            strComSql.Append("   , primary_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , first_branch_code TEXT ");
            strComSql.Append("   , first_branch_business_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , receiver_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , receiver_branch_code TEXT ");
            strComSql.Append("   , receiver_branch_business_code TEXT ");
            strComSql.Append("   , receiver_kyosai_keiyaku_name TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //会社テーブル
            strComSql = new StringBuilder();
            // Unlike the temp tables above, this one is filled by InsertTmCompanyTemp from an
            // explicit select list, so these 30 columns are what that list must line up with one
            // by one, and the copy-back InsertTmCompany then expects tm_company to have this same
            // layout.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tm_company_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , corporate_number TEXT ");
            strComSql.Append("   , data_type TEXT ");
            strComSql.Append("   , company_type TEXT ");
            strComSql.Append("   , kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , post_code TEXT ");
            strComSql.Append("   , prefecture TEXT ");
            strComSql.Append("   , address_1 TEXT ");
            strComSql.Append("   , address_2 TEXT ");
            strComSql.Append("   , address_3 TEXT ");
            strComSql.Append("   , tel TEXT ");
            strComSql.Append("   , fax TEXT ");
            strComSql.Append("   , contact_mail_address TEXT ");
            strComSql.Append("   , contact_department TEXT ");
            strComSql.Append("   , contact_position TEXT ");
            strComSql.Append("   , contact_person_name TEXT ");
            strComSql.Append("   , report_type TEXT ");
            strComSql.Append("   , cutoff_date TEXT ");
            strComSql.Append("   , cutoff_date_month_type TEXT ");
            strComSql.Append("   , company_name_alias TEXT ");
            // The default 0 applies only when an insert leaves record_status out;
            // InsertTmCompanyTemp always supplies 'Y', so rows filled by it never take the
            // default.
            strComSql.Append("   , record_status TEXT default 0 ");
            strComSql.Append("   , effective_date TEXT ");
            strComSql.Append("   , effective_date_termination TEXT ");
            // Filled by InsertTmCompanyTemp from branch_code with a '0000' prefix rather than read
            // from tm_company.
            strComSql.Append("   , branch_business_code TEXT ");
            strComSql.Append("   , imported_at TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            // Callers that run the list in order have every temp table in place before any
            // Insert…Temp statement needs it.
            return resultList;
        }

        /// <summary>
        /// 添付ファイル情報(会社)のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCompanyFileTemp()
        {
            // Copies every row of tr_company_file unchanged into tr_company_file_temp, which must
            // already exist from GetSqlCreateTableForIndexTemp. With no WHERE clause an empty
            // source copies nothing and is not an error; rows already in the temp table stay, so
            // running this twice leaves each source row there twice.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_company_file_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_company_file ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 添付ファイル情報(工事)のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionFileTemp()
        {
            // Same positional SELECT * copy as InsertTrCompanyFileTemp, from tr_construction_file
            // into its twelve-column temp table; both tables must keep matching column order.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_file_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_file ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 操作履歴テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrActionHistoryTemp()
        {
            // Positional SELECT * copy of tr_action_history into its six-column temp table; an
            // empty source simply copies nothing.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_action_history_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_action_history ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 会社テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmCompanyTemp()
        {
            // Reshapes tm_company rows on the way in rather than copying them as they are. The
            // select list is explicit and follows tm_company_temp's column order, because INSERT
            // without a column list still pairs by position; the aliases only name the values and
            // do not steer where they land. Three columns are rewritten, the rest pass through
            // unchanged.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_company_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     kyosai_keiyaku_code ");
            strComSql.Append("     ,branch_code ");
            // corporate_number is not read from tm_company; every copied row gets an empty string
            // in that column.
            strComSql.Append("     ,'' as corporate_number ");
            strComSql.Append("     ,data_type ");
            strComSql.Append("     ,company_type ");
            strComSql.Append("     ,kyosai_keiyaku_name ");
            strComSql.Append("     ,post_code ");
            strComSql.Append("     ,prefecture ");
            strComSql.Append("     ,address_1 ");
            strComSql.Append("     ,address_2 ");
            strComSql.Append("     ,address_3 ");
            strComSql.Append("     ,tel ");
            strComSql.Append("     ,fax ");
            strComSql.Append("     ,contact_mail_address ");
            strComSql.Append("     ,contact_department ");
            strComSql.Append("     ,contact_position ");
            strComSql.Append("     ,contact_person_name ");
            strComSql.Append("     ,report_type ");
            strComSql.Append("     ,cutoff_date ");
            strComSql.Append("     ,cutoff_date_month_type ");
            strComSql.Append("     ,company_name_alias ");
            // record_status is forced to 'Y' for every row, whatever tm_company held.
            strComSql.Append("     ,'Y' as record_status ");
            strComSql.Append("     ,effective_date ");
            strComSql.Append("     ,effective_date_termination ");
            // || joins strings, so branch_code '01' gives '000001' and '123' gives '0000123': the
            // prefix is always four zeros, not padding to a fixed width. A null branch_code makes
            // the whole result null, because concatenation with null yields null.
            strComSql.Append("     ,'0000' || branch_code as branch_business_code ");
            strComSql.Append("     ,imported_at ");
            strComSql.Append("     ,registered_at ");
            strComSql.Append("     ,registered_user ");
            strComSql.Append("     ,updated_at ");
            strComSql.Append("     ,updated_user ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_company ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 添付ファイル情報(会社)のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrCompanyFile()
        {
            // Copy-back direction: fills tr_company_file from tr_company_file_temp with SELECT *,
            // so it must run after InsertTrCompanyFileTemp and requires tr_company_file to have
            // the temp table's column order. This statement removes nothing, so rows already
            // present in tr_company_file stay alongside the copied ones.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_company_file");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_company_file_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 添付ファイル情報(工事)のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionFile()
        {
            // Copy-back of construction files from tr_construction_file_temp; runs after
            // InsertTrConstructionFileTemp and relies on both tables having the same twelve
            // columns in the same order.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_file");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_file_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 操作履歴テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrActionHistory()
        {
            // Copy-back of action history from tr_action_history_temp, matched by position to
            // tr_action_history's six columns.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_action_history");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_action_history_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 会社テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmCompany()
        {
            // Returns tm_company rows as InsertTmCompanyTemp reshaped them: empty
            // corporate_number, record_status 'Y' and the prefixed branch_business_code.
            // tm_company must therefore have the 30 columns of tm_company_temp in the same order
            // for SELECT * to land each value correctly.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_company");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_company_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// ファイルの一覧の取得
        /// </summary>
        public static string SearchTrCompanyFile()
        {
            // Lists every file row together with four columns of its company, matched on both
            // kyosai_keiyaku_code and branch_code. The LEFT OUTER JOIN keeps files with no
            // matching company, and for those the four company columns come back null; if
            // tm_company holds two rows for the same pair of codes, the file appears once per
            // matching row.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" SELECT ");
            strComSql.Append("   file.* ");
            strComSql.Append("   ,company.company_type ");
            strComSql.Append("   ,company.kyosai_keiyaku_name ");
            strComSql.Append("   ,company.company_name_alias ");
            strComSql.Append("   ,company.cutoff_date ");
            strComSql.Append(" FROM ");
            strComSql.Append("   tr_company_file AS file ");
            strComSql.Append(" LEFT OUTER JOIN ");
            strComSql.Append("   tm_company AS company ");
            strComSql.Append("   ON file.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            strComSql.Append("   AND file.branch_code = company.branch_code ");
            // Descending company_type puts null values (files without a company) last, since
            // SQLite sorts null as the smallest value; files with the same company_type come in no
            // fixed order.
            strComSql.Append(" ORDER by company.company_type desc");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        #endregion

        #region "作成テーブル用SQL(本体テーブル)"

        /// <summary>
        /// テーブル作成SQL(本体テーブル)
        /// </summary>
        public static List<string> GetSqlCreateTableForCompanyTemp()
        {
            // Returns the CREATE statements for tm_construction_temp and then tm_worker_temp; both
            // must exist before InsertTmConstructionTemp and InsertTmWorkerTemp run.
            List<string> resultList = new List<string>();
            StringBuilder strComSql = new StringBuilder();

            //---------------------------------
            //工事テーブル
            //---------------------------------
            //工事テーブル
            strComSql = new StringBuilder();
            // These 42 columns line up by position with the select list in
            // InsertTmConstructionTemp, and the copy-back InsertTmConstruction expects
            // tm_construction to hold the same order; a column added or moved here must be added
            // or moved in both places.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tm_construction_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , construction_name TEXT ");
            strComSql.Append("   , data_type TEXT ");
            strComSql.Append("   , report_type TEXT ");
            strComSql.Append("   , business_code TEXT ");
            strComSql.Append("   , branch_business_code TEXT ");
            strComSql.Append("   , owner_name TEXT ");
            strComSql.Append("   , contractor_name TEXT ");
            strComSql.Append("   , contractor_type TEXT ");
            strComSql.Append("   , construction_starting_date TEXT ");
            strComSql.Append("   , construction_completion_date TEXT ");
            strComSql.Append("   , cutoff_date TEXT ");
            strComSql.Append("   , cutoff_date_month_type TEXT ");
            strComSql.Append("   , construction_name_alias TEXT ");
            strComSql.Append("   , company_name_alias TEXT ");
            strComSql.Append("   , post_code TEXT ");
            strComSql.Append("   , perfecture TEXT ");
            strComSql.Append("   , address_1 TEXT ");
            strComSql.Append("   , address_2 TEXT ");
            strComSql.Append("   , address_3 TEXT ");
            strComSql.Append("   , tel TEXT ");
            strComSql.Append("   , fax TEXT ");
            strComSql.Append("   , contact_mail_address TEXT ");
            strComSql.Append("   , contact_department TEXT ");
            strComSql.Append("   , contact_position TEXT ");
            strComSql.Append("   , contact_person_name TEXT ");
            strComSql.Append("   , additional_text_01 TEXT ");
            strComSql.Append("   , additional_text_02 TEXT ");
            strComSql.Append("   , additional_text_03 TEXT ");
            strComSql.Append("   , record_status TEXT ");
            // construction_status, electronic_application_status, site_id and jv_name are filled
            // by InsertTmConstructionTemp from constants or from company_name_alias, not from
            // columns of the same name.
            strComSql.Append("   , construction_status TEXT ");
            strComSql.Append("   , electronic_application_status TEXT ");
            strComSql.Append("   , site_id TEXT ");
            strComSql.Append("   , jv_name TEXT ");
            strComSql.Append("   , imported_at TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //---------------------------------
            //技能者テーブル
            //---------------------------------
            //技能者テーブル
            strComSql = new StringBuilder();
            // These 22 columns are matched by position to the select list in InsertTmWorkerTemp
            // and then copied back to tm_worker with SELECT *.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tm_worker_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , kyosai_worker_code TEXT ");
            strComSql.Append("   , corporate_number TEXT ");
            strComSql.Append("   , last_name TEXT ");
            strComSql.Append("   , first_name TEXT ");
            strComSql.Append("   , stamp_type TEXT ");
            strComSql.Append("   , first_book_delivered_date TEXT ");
            strComSql.Append("   , last_update_date_of_book TEXT ");
            // The one INTEGER column in this table; InsertTmWorkerTemp writes null into it for
            // every row.
            strComSql.Append("   , number_of_book INTEGER ");
            strComSql.Append("   , technician_id TEXT ");
            strComSql.Append("   , remarks TEXT ");
            strComSql.Append("   , additional_text_01 TEXT ");
            strComSql.Append("   , additional_text_02 TEXT ");
            strComSql.Append("   , additional_text_03 TEXT ");
            strComSql.Append("   , group_01 TEXT ");
            strComSql.Append("   , group_02 TEXT ");
            strComSql.Append("   , record_status TEXT ");
            strComSql.Append("   , imported_at TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            return resultList;
        }

        /// <summary>
        /// 月間工事のSELECT
        /// </summary>
        public static string SearchMonthlyConstruction()
        {
            // Returns only construction_code for constructions whose report_type is 2.
            // InsertTmConstructionTemp writes '1' into report_type for every row it copies, so
            // rows that come back from tm_construction_temp no longer match; this query finds
            // monthly constructions only among rows that still hold their values from before that
            // copy.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" SELECT ");
            strComSql.Append("   construction_code ");
            strComSql.Append(" FROM ");
            strComSql.Append("   tm_construction ");
            strComSql.Append(" WHERE ");
            strComSql.Append("   report_type = 2 ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 工事テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmConstructionTemp()
        {
            // Copies tm_construction into tm_construction_temp with an explicit select list in the
            // temp table's column order. Most columns pass through, and the columns set below are
            // replaced with fixed values or another column.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_construction_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     kyosai_keiyaku_code ");
            strComSql.Append("     , branch_code ");
            strComSql.Append("     , construction_code ");
            strComSql.Append("     , kyosai_keiyaku_name ");
            strComSql.Append("     , construction_name ");
            strComSql.Append("     , data_type ");
            // report_type becomes '1' for every row, including those that
            // SearchMonthlyConstruction selects by report_type 2.
            strComSql.Append("     , '1' as report_type ");
            strComSql.Append("     , business_code ");
            strComSql.Append("     , branch_business_code ");
            strComSql.Append("     , owner_name ");
            strComSql.Append("     , contractor_name ");
            strComSql.Append("     , contractor_type ");
            strComSql.Append("     , construction_starting_date ");
            strComSql.Append("     , construction_completion_date ");
            strComSql.Append("     , cutoff_date ");
            strComSql.Append("     , cutoff_date_month_type ");
            strComSql.Append("     , construction_name_alias ");
            strComSql.Append("     , company_name_alias ");
            strComSql.Append("     , post_code ");
            strComSql.Append("     , prefecture ");
            strComSql.Append("     , address_1 ");
            strComSql.Append("     , address_2 ");
            strComSql.Append("     , address_3 ");
            strComSql.Append("     , tel ");
            strComSql.Append("     , fax ");
            strComSql.Append("     , contact_mail_address ");
            strComSql.Append("     , contact_department ");
            strComSql.Append("     , contact_position ");
            strComSql.Append("     , contact_person_name ");
            strComSql.Append("     , additional_text_01 ");
            strComSql.Append("     , additional_text_02 ");
            strComSql.Append("     , additional_text_03 ");
            strComSql.Append("     , record_status ");
            // construction_status '0', electronic_application_status 'N' and site_id '' are the
            // same constants for every row.
            strComSql.Append("     , '0' as construction_status ");
            strComSql.Append("     , 'N' as electronic_application_status ");
            strComSql.Append("     , '' as site_id ");
            // jv_name is a copy of company_name_alias, so that value is written into two columns
            // of each row.
            strComSql.Append("     , company_name_alias as jv_name ");
            strComSql.Append("     , imported_at ");
            strComSql.Append("     , registered_at ");
            strComSql.Append("     , registered_user ");
            strComSql.Append("     , updated_at ");
            strComSql.Append("     , updated_user ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_construction ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 技能者テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmWorkerTemp()
        {
            // Copies tm_worker into tm_worker_temp in the temp table's column order, clearing the
            // two book fields and stripping line breaks from two text columns; other columns pass
            // through unchanged.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_worker_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     kyosai_keiyaku_code ");
            strComSql.Append("     , kyosai_worker_code ");
            strComSql.Append("     , corporate_number ");
            strComSql.Append("     , last_name ");
            strComSql.Append("     , first_name ");
            strComSql.Append("     , stamp_type ");
            strComSql.Append("     , first_book_delivered_date ");
            // last_update_date_of_book becomes an empty string and number_of_book becomes null, so
            // neither original value survives the copy-back through InsertTmWorker.
            strComSql.Append("     , '' as last_update_date_of_book ");
            strComSql.Append("     , null as number_of_book ");
            strComSql.Append("     , technician_id ");
            strComSql.Append("     , remarks ");
            strComSql.Append("     , additional_text_01 ");
            // char(13, 10) builds the two-character CR LF string, and replace removes every such
            // pair, so a value of a, CR, LF, b becomes ab. A lone CR or a lone LF is left in
            // place, and a null column stays null. additional_text_01 is copied without this step.
            strComSql.Append("     , replace(additional_text_02, char(13, 10), '') as additional_text_02 ");
            strComSql.Append("     , replace(additional_text_03, char(13, 10), '') as additional_text_03 ");
            strComSql.Append("     , group_01 ");
            strComSql.Append("     , group_02 ");
            strComSql.Append("     , record_status ");
            strComSql.Append("     , imported_at ");
            strComSql.Append("     , registered_at ");
            strComSql.Append("     , registered_user ");
            strComSql.Append("     , updated_at ");
            strComSql.Append("     , updated_user ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_worker ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 工事テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmConstruction()
        {
            // Copy-back for constructions; runs after InsertTmConstructionTemp, and the rows it
            // adds carry the rewritten report_type, status, site_id and jv_name values.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_construction");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_construction_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 技能者テーブルのバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTmWorker()
        {
            // Copy-back for workers; the rows it adds carry the cleared book fields and the
            // stripped additional texts from InsertTmWorkerTemp.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tm_worker");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tm_worker_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// ファイルの一覧の取得
        /// </summary>
        public static string SearchTrConstructionFile()
        {
            // Reads all rows and columns of tr_construction_file with no join and no ORDER BY, so
            // row order is whatever the database returns; unlike SearchTrCompanyFile it adds no
            // company columns.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" SELECT ");
            strComSql.Append("   * ");
            strComSql.Append(" FROM ");
            strComSql.Append("   tr_construction_file ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// テーブル作成SQL(工事)
        /// </summary>
        public static List<string> GetSqlCreateTableForConstructionTemp()
        {
            // Returns five statements in this order: tr_construction_and_worker_temp,
            // tr_construction_tree_temp, tr_monthly_temp, tr_working_history_temp and
            // tr_working_history_monthly_temp. Each table that is filled and copied back with
            // SELECT * must mirror its main table's column count and order.
            List<string> resultList = new List<string>();
            StringBuilder strComSql = new StringBuilder();

            //---------------------------------
            //履歴テーブル定義
            //---------------------------------
            //工事・受け入れ職員一覧
            strComSql = new StringBuilder();
            // Nine columns copied by position to and from tr_construction_and_worker.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_and_worker_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , own_branch_code TEXT ");
            strComSql.Append("   , kyosai_worker_code TEXT ");
            strComSql.Append("   , imported_at TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //工事・企業情報
            strComSql = new StringBuilder();
            // Each construction row carries three parties (first, upper and own), each as a code
            // pair plus a name; the 27 columns must keep the order of tr_construction_tree for the
            // SELECT * copies.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_construction_tree_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , first_branch_code TEXT ");
            strComSql.Append("   , upper_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , upper_branch_code TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , own_branch_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , upper_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_name TEXT ");
            strComSql.Append("   , remarks_to_receptor TEXT ");
            strComSql.Append("   , reference_number_01 TEXT ");
            strComSql.Append("   , reference_number_02 TEXT ");
            strComSql.Append("   , reference_number_03 TEXT ");
            strComSql.Append("   , additional_text_01 TEXT ");
            strComSql.Append("   , additional_text_02 TEXT ");
            strComSql.Append("   , additional_text_03 TEXT ");
            strComSql.Append("   , created_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , created_branch_code TEXT ");
            strComSql.Append("   , created_environment TEXT ");
            strComSql.Append("   , imported_at TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //月別作業時間報告
            strComSql = new StringBuilder();
            // Holds the party code pairs plus five reference_number, five reporting_date and five
            // additional_text columns for one cutoff month.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_monthly_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , first_branch_code TEXT ");
            strComSql.Append("   , upper_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , upper_branch_code TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , own_branch_code TEXT ");
            strComSql.Append("   , reciever_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reciever_branch_code TEXT ");
            strComSql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reporter_branch_code TEXT ");
            strComSql.Append("   , working_year_month_cutoff_date TEXT ");
            strComSql.Append("   , reference_number_01 TEXT ");
            strComSql.Append("   , reference_number_02 TEXT ");
            strComSql.Append("   , reference_number_03 TEXT ");
            strComSql.Append("   , reference_number_04 TEXT ");
            strComSql.Append("   , reference_number_05 TEXT ");
            strComSql.Append("   , reporting_date_01 TEXT ");
            strComSql.Append("   , reporting_date_02 TEXT ");
            strComSql.Append("   , reporting_date_03 TEXT ");
            strComSql.Append("   , reporting_date_04 TEXT ");
            strComSql.Append("   , reporting_date_05 TEXT ");
            strComSql.Append("   , additional_text_01 TEXT ");
            strComSql.Append("   , additional_text_02 TEXT ");
            strComSql.Append("   , additional_text_03 TEXT ");
            strComSql.Append("   , additional_text_04 TEXT ");
            strComSql.Append("   , additional_text_05 TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //就労状況明細
            strComSql = new StringBuilder();
            // Each day of the month has a pair of columns, date_NN_input_type TEXT followed by
            // date_NN INTEGER, for NN from 01 to 31; names are zero-padded to two digits, the same
            // pattern UpdateTrWorkingHistoryForMonthly builds.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , first_branch_code TEXT ");
            strComSql.Append("   , upper_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , upper_branch_code TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , own_branch_code TEXT ");
            strComSql.Append("   , reciever_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reciever_branch_code TEXT ");
            strComSql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reporter_branch_code TEXT ");
            strComSql.Append("   , working_year_month TEXT ");
            // row_number, with working_year_month and the thirteen construction and party code
            // columns before it, forms the key that ExistsWorkingHistory and
            // UpdateTrWorkingHistoryForMonthly match on.
            strComSql.Append("   , row_number INTEGER ");
            strComSql.Append("   , kyosai_worker_code TEXT ");
            strComSql.Append("   , technician_id TEXT ");
            strComSql.Append("   , last_name TEXT ");
            strComSql.Append("   , first_name TEXT ");
            strComSql.Append("   , date_01_input_type TEXT ");
            strComSql.Append("   , date_01 INTEGER ");
            strComSql.Append("   , date_02_input_type TEXT ");
            strComSql.Append("   , date_02 INTEGER ");
            strComSql.Append("   , date_03_input_type TEXT ");
            strComSql.Append("   , date_03 INTEGER ");
            strComSql.Append("   , date_04_input_type TEXT ");
            strComSql.Append("   , date_04 INTEGER ");
            strComSql.Append("   , date_05_input_type TEXT ");
            strComSql.Append("   , date_05 INTEGER ");
            strComSql.Append("   , date_06_input_type TEXT ");
            strComSql.Append("   , date_06 INTEGER ");
            strComSql.Append("   , date_07_input_type TEXT ");
            strComSql.Append("   , date_07 INTEGER ");
            strComSql.Append("   , date_08_input_type TEXT ");
            strComSql.Append("   , date_08 INTEGER ");
            strComSql.Append("   , date_09_input_type TEXT ");
            strComSql.Append("   , date_09 INTEGER ");
            strComSql.Append("   , date_10_input_type TEXT ");
            strComSql.Append("   , date_10 INTEGER ");
            strComSql.Append("   , date_11_input_type TEXT ");
            strComSql.Append("   , date_11 INTEGER ");
            strComSql.Append("   , date_12_input_type TEXT ");
            strComSql.Append("   , date_12 INTEGER ");
            strComSql.Append("   , date_13_input_type TEXT ");
            strComSql.Append("   , date_13 INTEGER ");
            strComSql.Append("   , date_14_input_type TEXT ");
            strComSql.Append("   , date_14 INTEGER ");
            strComSql.Append("   , date_15_input_type TEXT ");
            strComSql.Append("   , date_15 INTEGER ");
            strComSql.Append("   , date_16_input_type TEXT ");
            strComSql.Append("   , date_16 INTEGER ");
            strComSql.Append("   , date_17_input_type TEXT ");
            strComSql.Append("   , date_17 INTEGER ");
            strComSql.Append("   , date_18_input_type TEXT ");
            strComSql.Append("   , date_18 INTEGER ");
            strComSql.Append("   , date_19_input_type TEXT ");
            strComSql.Append("   , date_19 INTEGER ");
            strComSql.Append("   , date_20_input_type TEXT ");
            strComSql.Append("   , date_20 INTEGER ");
            strComSql.Append("   , date_21_input_type TEXT ");
            strComSql.Append("   , date_21 INTEGER ");
            strComSql.Append("   , date_22_input_type TEXT ");
            strComSql.Append("   , date_22 INTEGER ");
            strComSql.Append("   , date_23_input_type TEXT ");
            strComSql.Append("   , date_23 INTEGER ");
            strComSql.Append("   , date_24_input_type TEXT ");
            strComSql.Append("   , date_24 INTEGER ");
            strComSql.Append("   , date_25_input_type TEXT ");
            strComSql.Append("   , date_25 INTEGER ");
            strComSql.Append("   , date_26_input_type TEXT ");
            strComSql.Append("   , date_26 INTEGER ");
            strComSql.Append("   , date_27_input_type TEXT ");
            strComSql.Append("   , date_27 INTEGER ");
            strComSql.Append("   , date_28_input_type TEXT ");
            strComSql.Append("   , date_28 INTEGER ");
            strComSql.Append("   , date_29_input_type TEXT ");
            strComSql.Append("   , date_29 INTEGER ");
            strComSql.Append("   , date_30_input_type TEXT ");
            strComSql.Append("   , date_30 INTEGER ");
            strComSql.Append("   , date_31_input_type TEXT ");
            strComSql.Append("   , date_31 INTEGER ");
            strComSql.Append("   , additional_text_01 TEXT ");
            strComSql.Append("   , additional_text_02 TEXT ");
            strComSql.Append("   , additional_text_03 TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            //月別就労実績情報一覧
            strComSql = new StringBuilder();
            // Holds one row per worker and month with a single input_type and total_stamps instead
            // of per-day columns; keep the column order in step with tr_working_history_monthly
            // for the SELECT * copies.
            strComSql.Append(" CREATE TABLE IF NOT EXISTS tr_working_history_monthly_temp ( ");
            strComSql.Append("   kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , branch_code TEXT ");
            strComSql.Append("   , construction_code TEXT ");
            strComSql.Append("   , first_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , first_branch_code TEXT ");
            strComSql.Append("   , upper_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , upper_branch_code TEXT ");
            strComSql.Append("   , own_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , own_branch_code TEXT ");
            strComSql.Append("   , reciever_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reciever_branch_code TEXT ");
            strComSql.Append("   , reporter_kyosai_keiyaku_code TEXT ");
            strComSql.Append("   , reporter_branch_code TEXT ");
            strComSql.Append("   , working_year_month_cutoff_date_month TEXT ");
            strComSql.Append("   , row_number INTEGER ");
            strComSql.Append("   , kyosai_worker_code TEXT ");
            strComSql.Append("   , technician_id TEXT ");
            strComSql.Append("   , last_name TEXT ");
            strComSql.Append("   , first_name TEXT ");
            strComSql.Append("   , input_type TEXT ");
            strComSql.Append("   , total_stamps INTEGER ");
            strComSql.Append("   , additional_test_01 TEXT ");
            strComSql.Append("   , additional_test_02 TEXT ");
            strComSql.Append("   , additional_test_03 TEXT ");
            strComSql.Append("   , registered_at TEXT ");
            strComSql.Append("   , registered_user TEXT ");
            strComSql.Append("   , updated_at TEXT ");
            strComSql.Append("   , updated_user TEXT ");
            strComSql.Append(" ) ");

            resultList.Add(strComSql.ToString());

            return resultList;
        }

        /// <summary>
        /// 工事・受け入れ職員一覧のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionAndWorkerTemp()
        {
            // Positional SELECT * copy of tr_construction_and_worker into its temp table; it
            // requires GetSqlCreateTableForConstructionTemp to have run first.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_and_worker_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_and_worker ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 工事・企業情報のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionTreeTemp()
        {
            // Positional SELECT * copy of tr_construction_tree into its 27-column temp table.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_tree_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_tree ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 月別就労実績情報一覧のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryMonthlyTemp()
        {
            // Positional SELECT * copy of tr_working_history_monthly into its temp table.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_working_history_monthly_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_working_history_monthly ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 就労状況明細のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryTemp()
        {
            // Positional SELECT * copy of tr_working_history into its temp table, including all 31
            // day pairs.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_working_history_temp");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_working_history ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 工事・受け入れ職員一覧のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionAndWorker()
        {
            // Copy-back from tr_construction_and_worker_temp; runs after
            // InsertTrConstructionAndWorkerTemp and removes no rows already in the target.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_and_worker");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_and_worker_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 工事・企業情報のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrConstructionTree()
        {
            // Copy-back from tr_construction_tree_temp, matched by column position.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_construction_tree");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_construction_tree_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 月別就労実績情報一覧のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryMonthly()
        {
            // Copy-back from tr_working_history_monthly_temp, matched by column position.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_working_history_monthly");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_working_history_monthly_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 就労状況明細のバックアップ用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistory()
        {
            // Copy-back from tr_working_history_temp, matched by column position; every day pair
            // lands in the same-numbered column only while both tables keep the same order.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_working_history");
            strComSql.Append("   SELECT ");
            strComSql.Append("     * ");
            strComSql.Append("   FROM ");
            strComSql.Append("     tr_working_history_temp ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 月別就労実績情報一覧の取得
        /// </summary>
        /// <returns></returns>
        public static string SearchWorkingHistoryMonthly()
        {
            // Reads every monthly row sorted by the fourteen keys below: the construction and
            // party codes, then working_year_month_cutoff_date. Rows for the same construction and
            // reporting chain come out together; rows that tie on all fourteen keys, such as
            // several workers in the same month, have no set order among themselves.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" SELECT ");
            strComSql.Append("   * ");
            strComSql.Append(" FROM ");
            strComSql.Append("   tr_working_history_monthly ");
            strComSql.Append(" ORDER BY ");
            strComSql.Append("   kyosai_keiyaku_code ");
            strComSql.Append("   ,branch_code ");
            strComSql.Append("   ,construction_code ");
            strComSql.Append("   ,first_kyosai_keiyaku_code ");
            strComSql.Append("   ,first_branch_code ");
            strComSql.Append("   ,upper_kyosai_keiyaku_code ");
            strComSql.Append("   ,upper_branch_code ");
            strComSql.Append("   ,own_kyosai_keiyaku_code ");
            strComSql.Append("   ,own_branch_code ");
            strComSql.Append("   ,receiver_kyosai_keiyaku_code ");
            strComSql.Append("   ,receiver_branch_code ");
            strComSql.Append("   ,reporter_kyosai_keiyaku_code ");
            strComSql.Append("   ,reporter_branch_code ");
            strComSql.Append("   ,working_year_month_cutoff_date ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 月別就労実績情報からの就労状況明細の登録用のDML
        /// </summary>
        /// <returns></returns>
        public static string InsertTrWorkingHistoryForMonthly()
        {
            // Parameterized insert of one tr_working_history row: each listed column takes the @
            // parameter of the same name, so the caller must bind all 86 parameters before running
            // it. updated_at and updated_user are not listed and take the column default. Unlike
            // the stamp values in UpdateTrWorkingHistoryForMonthly, these values are passed as
            // parameters rather than written into the text.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" INSERT INTO tr_working_history ( ");
            strComSql.Append("   kyosai_keiyaku_code ");
            strComSql.Append("   , branch_code ");
            strComSql.Append("   , construction_code ");
            strComSql.Append("   , first_kyosai_keiyaku_code ");
            strComSql.Append("   , first_branch_code ");
            strComSql.Append("   , upper_kyosai_keiyaku_code ");
            strComSql.Append("   , upper_branch_code ");
            strComSql.Append("   , own_kyosai_keiyaku_code ");
            strComSql.Append("   , own_branch_code ");
            strComSql.Append("   , receiver_kyosai_keiyaku_code ");
            strComSql.Append("   , receiver_branch_code ");
            strComSql.Append("   , reporter_kyosai_keiyaku_code ");
            strComSql.Append("   , reporter_branch_code ");
            strComSql.Append("   , working_year_month ");
            strComSql.Append("   , row_number ");
            strComSql.Append("   , kyosai_worker_code ");
            strComSql.Append("   , technician_id ");
            strComSql.Append("   , last_name ");
            strComSql.Append("   , first_name ");
            strComSql.Append("   , date_01_input_type ");
            strComSql.Append("   , date_01 ");
            strComSql.Append("   , date_02_input_type ");
            strComSql.Append("   , date_02 ");
            strComSql.Append("   , date_03_input_type ");
            strComSql.Append("   , date_03 ");
            strComSql.Append("   , date_04_input_type ");
            strComSql.Append("   , date_04 ");
            strComSql.Append("   , date_05_input_type ");
            strComSql.Append("   , date_05 ");
            strComSql.Append("   , date_06_input_type ");
            strComSql.Append("   , date_06 ");
            strComSql.Append("   , date_07_input_type ");
            strComSql.Append("   , date_07 ");
            strComSql.Append("   , date_08_input_type ");
            strComSql.Append("   , date_08 ");
            strComSql.Append("   , date_09_input_type ");
            strComSql.Append("   , date_09 ");
            strComSql.Append("   , date_10_input_type ");
            strComSql.Append("   , date_10 ");
            strComSql.Append("   , date_11_input_type ");
            strComSql.Append("   , date_11 ");
            strComSql.Append("   , date_12_input_type ");
            strComSql.Append("   , date_12 ");
            strComSql.Append("   , date_13_input_type ");
            strComSql.Append("   , date_13 ");
            strComSql.Append("   , date_14_input_type ");
            strComSql.Append("   , date_14 ");
            strComSql.Append("   , date_15_input_type ");
            strComSql.Append("   , date_15 ");
            strComSql.Append("   , date_16_input_type ");
            strComSql.Append("   , date_16 ");
            strComSql.Append("   , date_17_input_type ");
            strComSql.Append("   , date_17 ");
            strComSql.Append("   , date_18_input_type ");
            strComSql.Append("   , date_18 ");
            strComSql.Append("   , date_19_input_type ");
            strComSql.Append("   , date_19 ");
            strComSql.Append("   , date_20_input_type ");
            strComSql.Append("   , date_20 ");
            strComSql.Append("   , date_21_input_type ");
            strComSql.Append("   , date_21 ");
            strComSql.Append("   , date_22_input_type ");
            strComSql.Append("   , date_22 ");
            strComSql.Append("   , date_23_input_type ");
            strComSql.Append("   , date_23 ");
            strComSql.Append("   , date_24_input_type ");
            strComSql.Append("   , date_24 ");
            strComSql.Append("   , date_25_input_type ");
            strComSql.Append("   , date_25 ");
            strComSql.Append("   , date_26_input_type ");
            strComSql.Append("   , date_26 ");
            strComSql.Append("   , date_27_input_type ");
            strComSql.Append("   , date_27 ");
            strComSql.Append("   , date_28_input_type ");
            strComSql.Append("   , date_28 ");
            strComSql.Append("   , date_29_input_type ");
            strComSql.Append("   , date_29 ");
            strComSql.Append("   , date_30_input_type ");
            strComSql.Append("   , date_30 ");
            strComSql.Append("   , date_31_input_type ");
            strComSql.Append("   , date_31 ");
            strComSql.Append("   , additional_text_01 ");
            strComSql.Append("   , additional_text_02 ");
            strComSql.Append("   , additional_text_03 ");
            strComSql.Append("   , registered_at ");
            strComSql.Append("   , registered_user ");
            // The VALUES list follows the column list entry for entry; adding a column means
            // adding its parameter at the same position.
            strComSql.Append("   ) VALUES ( ");
            strComSql.Append("   @kyosai_keiyaku_code ");
            strComSql.Append("   , @branch_code ");
            strComSql.Append("   , @construction_code ");
            strComSql.Append("   , @first_kyosai_keiyaku_code ");
            strComSql.Append("   , @first_branch_code ");
            strComSql.Append("   , @upper_kyosai_keiyaku_code ");
            strComSql.Append("   , @upper_branch_code ");
            strComSql.Append("   , @own_kyosai_keiyaku_code ");
            strComSql.Append("   , @own_branch_code ");
            strComSql.Append("   , @receiver_kyosai_keiyaku_code ");
            strComSql.Append("   , @receiver_branch_code ");
            strComSql.Append("   , @reporter_kyosai_keiyaku_code ");
            strComSql.Append("   , @reporter_branch_code ");
            strComSql.Append("   , @working_year_month ");
            strComSql.Append("   , @row_number ");
            strComSql.Append("   , @kyosai_worker_code ");
            strComSql.Append("   , @technician_id ");
            strComSql.Append("   , @last_name ");
            strComSql.Append("   , @first_name ");
            strComSql.Append("   , @date_01_input_type ");
            strComSql.Append("   , @date_01 ");
            strComSql.Append("   , @date_02_input_type ");
            strComSql.Append("   , @date_02 ");
            strComSql.Append("   , @date_03_input_type ");
            strComSql.Append("   , @date_03 ");
            strComSql.Append("   , @date_04_input_type ");
            strComSql.Append("   , @date_04 ");
            strComSql.Append("   , @date_05_input_type ");
            strComSql.Append("   , @date_05 ");
            strComSql.Append("   , @date_06_input_type ");
            strComSql.Append("   , @date_06 ");
            strComSql.Append("   , @date_07_input_type ");
            strComSql.Append("   , @date_07 ");
            strComSql.Append("   , @date_08_input_type ");
            strComSql.Append("   , @date_08 ");
            strComSql.Append("   , @date_09_input_type ");
            strComSql.Append("   , @date_09 ");
            strComSql.Append("   , @date_10_input_type ");
            strComSql.Append("   , @date_10 ");
            strComSql.Append("   , @date_11_input_type ");
            strComSql.Append("   , @date_11 ");
            strComSql.Append("   , @date_12_input_type ");
            strComSql.Append("   , @date_12 ");
            strComSql.Append("   , @date_13_input_type ");
            strComSql.Append("   , @date_13 ");
            strComSql.Append("   , @date_14_input_type ");
            strComSql.Append("   , @date_14 ");
            strComSql.Append("   , @date_15_input_type ");
            strComSql.Append("   , @date_15 ");
            strComSql.Append("   , @date_16_input_type ");
            strComSql.Append("   , @date_16 ");
            strComSql.Append("   , @date_17_input_type ");
            strComSql.Append("   , @date_17 ");
            strComSql.Append("   , @date_18_input_type ");
            strComSql.Append("   , @date_18 ");
            strComSql.Append("   , @date_19_input_type ");
            strComSql.Append("   , @date_19 ");
            strComSql.Append("   , @date_20_input_type ");
            strComSql.Append("   , @date_20 ");
            strComSql.Append("   , @date_21_input_type ");
            strComSql.Append("   , @date_21 ");
            strComSql.Append("   , @date_22_input_type ");
            strComSql.Append("   , @date_22 ");
            strComSql.Append("   , @date_23_input_type ");
            strComSql.Append("   , @date_23 ");
            strComSql.Append("   , @date_24_input_type ");
            strComSql.Append("   , @date_24 ");
            strComSql.Append("   , @date_25_input_type ");
            strComSql.Append("   , @date_25 ");
            strComSql.Append("   , @date_26_input_type ");
            strComSql.Append("   , @date_26 ");
            strComSql.Append("   , @date_27_input_type ");
            strComSql.Append("   , @date_27 ");
            strComSql.Append("   , @date_28_input_type ");
            strComSql.Append("   , @date_28 ");
            strComSql.Append("   , @date_29_input_type ");
            strComSql.Append("   , @date_29 ");
            strComSql.Append("   , @date_30_input_type ");
            strComSql.Append("   , @date_30 ");
            strComSql.Append("   , @date_31_input_type ");
            strComSql.Append("   , @date_31 ");
            strComSql.Append("   , @additional_text_01 ");
            strComSql.Append("   , @additional_text_02 ");
            strComSql.Append("   , @additional_text_03 ");
            strComSql.Append("   , @registered_at ");
            strComSql.Append("   , @registered_user ");
            strComSql.Append("   ) ");

            return strComSql.ToString();
        }

        /// <summary>
        /// 就労状況明細の主キーで存在チェック用のDML
        /// </summary>
        /// <returns></returns>
        public static string ExistsWorkingHistory()
        {
            // Looks up tr_working_history by its fifteen key parameters; the WHERE clause is the
            // same one UpdateTrWorkingHistoryForMonthly uses, so a row found here is the row that
            // update would change. An empty result means no row has that key. A parameter bound as
            // null never matches, since = with null is never true, so a key with a null part
            // always reads as absent.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" SELECT ");
            strComSql.Append("   * ");
            strComSql.Append(" FROM ");
            strComSql.Append("   tr_working_history ");
            strComSql.Append(" WHERE ");
            strComSql.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strComSql.Append("   and branch_code = @branch_code ");
            strComSql.Append("   and construction_code = @construction_code ");
            strComSql.Append("   and first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            strComSql.Append("   and first_branch_code = @first_branch_code ");
            strComSql.Append("   and upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");
            strComSql.Append("   and upper_branch_code = @upper_branch_code ");
            strComSql.Append("   and own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            strComSql.Append("   and own_branch_code = @own_branch_code ");
            strComSql.Append("   and receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            strComSql.Append("   and receiver_branch_code = @receiver_branch_code ");
            strComSql.Append("   and reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            strComSql.Append("   and reporter_branch_code = @reporter_branch_code ");
            strComSql.Append("   and working_year_month = @working_year_month ");
            strComSql.Append("   and row_number = @row_number ");
            strComSql.Append(" ;");

            return strComSql.ToString();
        }

        /// <summary>
        /// 月別就労実績情報一覧用の更新用のDML
        /// </summary>
        /// <returns></returns>
        public static string UpdateTrWorkingHistoryForMonthly(List<string> stampList, int startIndex)
        {
            // Builds an UPDATE whose SET list comes from stampList and whose WHERE clause binds
            // the same fifteen key parameters as ExistsWorkingHistory. Stamp values are written
            // into the text as quoted literals, while the key values stay @ parameters for the
            // caller to bind. Example: stampList ["", "8", "a'b"] with startIndex 1 yields set
            // date_01 = '8',date_02 = 'a''b' followed by the WHERE clause.
            StringBuilder strComSql = new StringBuilder();
            strComSql.Append(" UPDATE tr_working_history  set ");

            //SETのカンマ呼び出し制御フラグ
            bool isFirst = true;

            // Every index from startIndex through the last element yields one assignment, and list
            // index i targets column date_i; entries before startIndex are not written, and their
            // columns keep their current values.
            for (int i = startIndex; i < stampList.Count; i++)
            {
                // A comma goes before every assignment except the first, so the SET list has no
                // leading or trailing comma.
                if (!isFirst)
                {
                    strComSql.Append(",");
                }

                // A null entry becomes an empty string, and each single quote is doubled so it
                // stays inside the SQL literal: a'b becomes 'a''b'.
                string stampValue = (stampList[i] ?? string.Empty).Replace("'", "''");

                // Indexes up to 9 get a leading zero to match the two-digit column names: i = 5
                // gives date_05, i = 12 gives date_12. Only the date_NN columns are set; the
                // date_NN_input_type columns are not touched.
                if (i <= 9)
                {
                    strComSql.Append("date_0" + i.ToString() + " = '" + stampValue + "'");
                }
                else
                {
                    strComSql.Append("date_" + i.ToString() + " = '" + stampValue + "'");
                }

                isFirst = false;
            }

            // The leading space keeps WHERE apart from the last assignment, which ends with its
            // closing quote.
            strComSql.Append(" WHERE ");
            strComSql.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            strComSql.Append("   and branch_code = @branch_code ");
            strComSql.Append("   and construction_code = @construction_code ");
            strComSql.Append("   and first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            strComSql.Append("   and first_branch_code = @first_branch_code ");
            strComSql.Append("   and upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");
            strComSql.Append("   and upper_branch_code = @upper_branch_code ");
            strComSql.Append("   and own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            strComSql.Append("   and own_branch_code = @own_branch_code ");
            strComSql.Append("   and receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            strComSql.Append("   and receiver_branch_code = @receiver_branch_code ");
            strComSql.Append("   and reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            strComSql.Append("   and reporter_branch_code = @reporter_branch_code ");
            strComSql.Append("   and working_year_month = @working_year_month ");
            strComSql.Append("   and row_number = @row_number ");

            return strComSql.ToString();
        }

        #endregion
    }
}
