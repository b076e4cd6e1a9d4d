/*
 * Builds the SQLite statement text for a CSV import that stages company, construction and
 * construction-tree records in connection-scoped TMP_ tables and then merges them into tm_company,
 * tm_construction and tr_construction_tree. No method here runs SQL: each returns text, most as a
 * one-element list, and the caller binds the @-named parameters and executes it. The statements
 * depend on each other in order: the temp tables must exist before the Replace* inserts fill them,
 * and the Update*, Insert* and SelectMax* statements read those filled tables on the same
 * connection, since SQLite temporary tables live only there. The ForImportVersion2207 methods
 * build the same statements, except that their construction fill, update and insert leave
 * application_construction_code out. A few standalone queries look up constructions by site id,
 * key or code, and reset input_type on monthly working-history rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// Static builders only: the class has no fields, so every call builds fresh text and no call
    /// depends on an earlier one; the shared state is the SQLite temp and main tables that the
    /// returned statements touch.
    /// </summary>
    class GetConstructInfoFromCsvSql
    {
        /// <summary>
        /// CSV取込一時テーブル作成SQLを取得
        /// プライム会社テーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCreateTmptmcompany()
        {
            //置換処理用テーブルを作成(プライム会社テーブル) tmType!=tmのテーブル名にする必要がある
            List<String> returnList = new List<string>();

            // CREATE TEMPORARY TABLE IF NOT EXISTS makes a repeat call on the same connection do
            // nothing, so rows staged earlier on that connection are still there when the next
            // fill starts; the table disappears when the connection closes, so the fill and merge
            // statements must run on the same connection.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tm_company( ");
            // The ten NOT NULL columns, from kyosai_keiyaku_code through address_2, are all in
            // ReplaceTmpCompany's column list, so binding NULL for any of them makes that insert
            // fail with a constraint error instead of staging the row.
            strSql.Append("     kyosai_keiyaku_code TEXT not null ");
            strSql.Append("     , branch_code TEXT not null ");
            strSql.Append("     , corporate_number TEXT not null ");
            strSql.Append("     , data_type TEXT not null ");
            strSql.Append("     , company_type TEXT not null ");
            strSql.Append("     , kyosai_keiyaku_name TEXT not null ");
            strSql.Append("     , post_code TEXT not null ");
            strSql.Append("     , prefecture TEXT not null ");
            strSql.Append("     , address_1 TEXT not null ");
            strSql.Append("     , address_2 TEXT not null ");
            strSql.Append("     , address_3 TEXT ");
            strSql.Append("     , tel TEXT ");
            strSql.Append("     , fax TEXT ");
            strSql.Append("     , contact_mail_address TEXT ");
            strSql.Append("     , contact_department TEXT ");
            strSql.Append("     , contact_position TEXT ");
            strSql.Append("     , contact_person_name TEXT ");
            // ReplaceTmpCompany does not list report_type, company_name_alias, record_status,
            // effective_date, effective_date_termination, registered_user or updated_user, so
            // those columns hold NULL in every staged row, and InsertCompanyInfoFromTmp copies
            // that NULL into tm_company for each column except record_status, which it sets to 'Y'
            // itself.
            strSql.Append("     , report_type TEXT ");
            strSql.Append("     , cutoff_date TEXT ");
            strSql.Append("     , cutoff_date_month_type TEXT ");
            strSql.Append("     , company_name_alias TEXT ");
            strSql.Append("     , record_status TEXT ");
            strSql.Append("     , effective_date TEXT ");
            strSql.Append("     , effective_date_termination TEXT ");
            strSql.Append("     , branch_business_code TEXT ");
            strSql.Append("     , ccus_company_id TEXT ");
            strSql.Append("     , imported_at TEXT ");
            strSql.Append("     , registered_at TEXT ");
            strSql.Append("     , registered_user TEXT ");
            strSql.Append("     , updated_at TEXT ");
            strSql.Append("     , updated_user TEXT ");
            // Every later company statement matches a staged row to tm_company on this same pair,
            // kyosai_keiyaku_code plus branch_code. Because the staging insert is a plain INSERT,
            // a CSV that carries the same pair twice fails on the second row rather than replacing
            // the first.
            strSql.Append("  , CONSTRAINT TMP_tm_company_PKC primary key (kyosai_keiyaku_code,branch_code)) ");

            // The returned list always holds exactly this one CREATE statement.
            returnList.Add(strSql.ToString());

            return returnList;
        }
        /// <summary>
        /// CSV取込一時テーブル作成SQLを取得
        /// 工事情報テーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCreateTmptmconstruction()
        {
            //置換処理用テーブルを作成(工事情報テーブル) tmType!=tmのテーブル名にする必要がある
            List<String> returnList = new List<string>();

            // Like the company table, this temp table is created per connection and survives
            // repeat calls with its rows intact; the construction fill, update, insert and
            // max-date statements all read it, so they must run on the connection that created it.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tm_construction( ");
            strSql.Append("     kyosai_keiyaku_code TEXT not null ");
            strSql.Append("     , branch_code TEXT not null ");
            strSql.Append("     , construction_code TEXT not null ");
            strSql.Append("     , kyosai_keiyaku_name TEXT not null ");
            strSql.Append("     , construction_name TEXT not null ");
            // DEFAULT 1 applies only when an INSERT leaves the column out. Both construction fill
            // statements list data_type and report_type, so a NULL bound to @data_type or
            // @report_type still breaks NOT NULL and fails instead of falling back to 1.
            strSql.Append("     , data_type TEXT default 1 not null ");
            strSql.Append("     , report_type TEXT default 1 not null ");
            strSql.Append("     , application_construction_code TEXT ");
            strSql.Append("     , business_code TEXT ");
            // branch_business_code, construction_name_alias and record_status are absent from both
            // construction fill statements, so staged rows hold NULL there;
            // InsertCostructionFromTmp copies construction_name_alias through as that NULL, sets
            // record_status itself, and no merge here reads branch_business_code.
            strSql.Append("     , branch_business_code TEXT ");
            strSql.Append("     , owner_name TEXT ");
            strSql.Append("     , contractor_name TEXT ");
            strSql.Append("     , contractor_type TEXT ");
            strSql.Append("     , construction_starting_date TEXT ");
            strSql.Append("     , construction_completion_date TEXT ");
            strSql.Append("     , cutoff_date TEXT ");
            strSql.Append("     , cutoff_date_month_type TEXT ");
            strSql.Append("     , construction_name_alias TEXT ");
            strSql.Append("     , company_name_alias TEXT ");
            strSql.Append("     , post_code TEXT ");
            strSql.Append("     , prefecture TEXT ");
            strSql.Append("     , address_1 TEXT ");
            strSql.Append("     , address_2 TEXT ");
            strSql.Append("     , address_3 TEXT ");
            strSql.Append("     , tel TEXT ");
            strSql.Append("     , fax TEXT ");
            strSql.Append("     , contact_mail_address TEXT ");
            strSql.Append("     , contact_department TEXT ");
            strSql.Append("     , contact_position TEXT ");
            strSql.Append("     , contact_person_name TEXT ");
            strSql.Append("     , additional_text_01 TEXT ");
            strSql.Append("     , additional_text_02 TEXT ");
            strSql.Append("     , additional_text_03 TEXT ");
            strSql.Append("     , record_status TEXT ");
            strSql.Append("     , construction_status TEXT ");
            strSql.Append("     , electronic_application_status TEXT ");
            strSql.Append("     , site_id TEXT ");
            // site_id_sub_number is the only INTEGER column; under SQLite type affinity, text that
            // reads as a whole number, such as '3', is stored as the integer 3, while other text
            // is kept as text.
            strSql.Append("     , site_id_sub_number INTEGER ");
            strSql.Append("     , jv_name TEXT ");
            strSql.Append("     , jv_status TEXT ");
            strSql.Append("     , designated_format_import_status TEXT ");
            strSql.Append("     , prime_first_batch_csv_import_status TEXT ");
            strSql.Append("     , imported_at TEXT ");
            strSql.Append("     , registered_at TEXT ");
            strSql.Append("     , registered_user TEXT ");
            strSql.Append("     , updated_at TEXT ");
            strSql.Append("     , updated_user TEXT ");
            // The three-column key is what every construction merge and lookup here matches on. A
            // CSV with a repeated kyosai_keiyaku_code, branch_code and construction_code triple
            // fails at the second staging insert.
            strSql.Append("  , CONSTRAINT TMP_tm_construction_PKC primary key (kyosai_keiyaku_code,branch_code,construction_code)) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }
        /// <summary>
        /// CSV取込一時テーブル作成SQLを取得
        /// 工事情報ツリーテーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> GetCreateTmptrconstructiontree()
        {
            //置換処理用テーブルを作成(工事情報ツリーテーブル) tmType!=tmのテーブル名にする必要がある
            List<String> returnList = new List<string>();

            // The tree temp table is also per connection. It stores the tree rows exactly as read;
            // the key rebuild that turns them into tr_construction_tree rows happens only inside
            // the tree insert and update statements.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append("  CREATE TEMPORARY TABLE IF NOT EXISTS TMP_tr_construction_tree( ");
            // The first_*, upper_* and own_* code pairs kept here are the staged values. The tree
            // merges do not copy them straight across: staged own_* becomes upper_*, the @own_*
            // parameters become own_*, and first_* is either kept or replaced depending on
            // @is_first.
            strSql.Append("      kyosai_keiyaku_code TEXT not null ");
            strSql.Append("      , branch_code TEXT not null ");
            strSql.Append("      , construction_code TEXT not null ");
            strSql.Append("      , first_kyosai_keiyaku_code TEXT not null ");
            strSql.Append("      , first_branch_code TEXT not null ");
            strSql.Append("      , upper_kyosai_keiyaku_code TEXT not null ");
            strSql.Append("      , upper_branch_code TEXT not null ");
            strSql.Append("      , own_kyosai_keiyaku_code TEXT not null ");
            strSql.Append("      , own_branch_code TEXT not null ");
            // The three name columns are NOT NULL too, so the staging insert needs non-NULL first,
            // upper and own names even when @is_first later replaces the first name during the
            // merge.
            strSql.Append("      , first_kyosai_keiyaku_name TEXT not null ");
            strSql.Append("      , upper_kyosai_keiyaku_name TEXT not null ");
            strSql.Append("      , own_kyosai_keiyaku_name TEXT not null ");
            strSql.Append("      , remarks_to_receptor TEXT ");
            strSql.Append("      , reference_number_01 TEXT ");
            strSql.Append("      , reference_number_02 TEXT ");
            strSql.Append("      , reference_number_03 TEXT ");
            strSql.Append("      , additional_text_01 TEXT ");
            strSql.Append("      , additional_text_02 TEXT ");
            strSql.Append("      , additional_text_03 TEXT ");
            strSql.Append("      , created_kyosai_keiyaku_code TEXT ");
            strSql.Append("      , created_branch_code TEXT ");
            // created_environment is not listed by either tree fill statement, so it stays NULL in
            // staged rows, and neither tree merge reads it.
            strSql.Append("      , created_environment TEXT ");
            strSql.Append("      , imported_at TEXT ");
            strSql.Append("      , registered_at TEXT ");
            strSql.Append("      , registered_user TEXT ");
            strSql.Append("      , updated_at TEXT ");
            strSql.Append("      , updated_user TEXT ");
            // The nine key columns here are the same nine names that MatchesTreeRow compares and
            // that the tree NOT EXISTS and INNER JOIN tests use; a second CSV row with the same
            // nine staged values fails the fill.
            strSql.Append("  , CONSTRAINT TMP_tr_construction_tree_PKC PRIMARY KEY(kyosai_keiyaku_code,branch_code,construction_code,first_kyosai_keiyaku_code,first_branch_code,upper_kyosai_keiyaku_code,upper_branch_code,own_kyosai_keiyaku_code,own_branch_code)) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得
        /// プライム会社情報
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpCompany()
        {
            // Single-row parameterised insert: staging N company records takes N executions of
            // this one text, each with its own bound values for the 24 @ parameters.
            List<String> returnList = new List<string>();
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            // Values are staged unchanged. The '#013' text removal, the forced data_type '1' and
            // company_type '4' and the imported_at stamp all happen later in the merge statements,
            // so the staged data_type and company_type only need to be non-NULL.
            strSql.Append(" INSERT INTO TMP_tm_company( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , corporate_number ");
            strSql.Append("     , data_type ");
            strSql.Append("     , company_type ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , branch_business_code ");
            strSql.Append("     , ccus_company_id ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            // The column list and VALUES list are paired by position; adding a column to one list
            // without the other, or at a different place, shifts every later value into the wrong
            // column or fails on a count mismatch.
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @corporate_number ");
            strSql.Append("     , @data_type ");
            strSql.Append("     , @company_type ");
            strSql.Append("     , @kyosai_keiyaku_name ");
            strSql.Append("     , @post_code ");
            strSql.Append("     , @prefecture ");
            strSql.Append("     , @address_1 ");
            strSql.Append("     , @address_2 ");
            strSql.Append("     , @address_3 ");
            strSql.Append("     , @tel ");
            strSql.Append("     , @fax ");
            strSql.Append("     , @contact_mail_address ");
            strSql.Append("     , @contact_department ");
            strSql.Append("     , @contact_position ");
            strSql.Append("     , @contact_person_name ");
            strSql.Append("     , @cutoff_date ");
            strSql.Append("     , @cutoff_date_month_type ");
            strSql.Append("     , @branch_business_code ");
            strSql.Append("     , @ccus_company_id ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得
        /// 工事情報
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpConstruction()
        {
            //一時テーブルに工事情報のレコードを登録する
            List<String> returnList = new List<string>();

            // Single-row insert of 42 columns, executed once per CSV construction record; the
            // staged values go in as bound, and cleaning and forced values are left to the merge
            // statements.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO TMP_tm_construction( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            // The report_type fragment has no trailing space, but the next fragment starts with
            // spaces, so the joined text still separates the names; any edit must keep at least
            // one space at each join.
            strSql.Append("     , report_type");
            // application_construction_code is staged here; it is the column the
            // ForImportVersion2207 fill leaves out, so which fill was used decides whether the
            // update and insert can carry it.
            strSql.Append("     , application_construction_code ");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            // The 42 parameters follow the 42 columns one to one and in order; @data_type and
            // @report_type must carry non-NULL values because of the temp table's NOT NULL rule.
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @construction_code ");
            strSql.Append("     , @kyosai_keiyaku_name ");
            strSql.Append("     , @construction_name ");
            strSql.Append("     , @data_type ");
            strSql.Append("     , @report_type ");
            strSql.Append("     , @application_construction_code ");
            strSql.Append("     , @business_code ");
            strSql.Append("     , @owner_name ");
            strSql.Append("     , @contractor_name ");
            strSql.Append("     , @contractor_type ");
            strSql.Append("     , @construction_starting_date ");
            strSql.Append("     , @construction_completion_date ");
            strSql.Append("     , @cutoff_date ");
            strSql.Append("     , @cutoff_date_month_type ");
            strSql.Append("     , @company_name_alias ");
            strSql.Append("     , @post_code ");
            strSql.Append("     , @prefecture ");
            strSql.Append("     , @address_1 ");
            strSql.Append("     , @address_2 ");
            strSql.Append("     , @address_3 ");
            strSql.Append("     , @tel ");
            strSql.Append("     , @fax ");
            strSql.Append("     , @contact_mail_address ");
            strSql.Append("     , @contact_department ");
            strSql.Append("     , @contact_position ");
            strSql.Append("     , @contact_person_name ");
            strSql.Append("     , @additional_text_01 ");
            strSql.Append("     , @additional_text_02 ");
            strSql.Append("     , @additional_text_03 ");
            strSql.Append("     , @construction_status ");
            strSql.Append("     , @electronic_application_status ");
            strSql.Append("     , @site_id ");
            strSql.Append("     , @site_id_sub_number ");
            strSql.Append("     , @jv_name ");
            strSql.Append("     , @jv_status ");
            strSql.Append("     , @designated_format_import_status ");
            strSql.Append("     , @prime_first_batch_csv_import_status ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得
        /// 工事情報ツリー情報
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpConstructiontree()
        {
            //一時テーブルにツリー情報のレコードを登録する
            List<String> returnList = new List<string>();

            // One execution per CSV tree record; the 24 listed columns include all twelve NOT NULL
            // code and name columns, so each of those parameters must be bound to a non-NULL value
            // for the row to be staged.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO TMP_tr_construction_tree( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , first_kyosai_keiyaku_code ");
            strSql.Append("     , first_branch_code ");
            strSql.Append("     , upper_kyosai_keiyaku_code ");
            strSql.Append("     , upper_branch_code ");
            strSql.Append("     , own_kyosai_keiyaku_code ");
            strSql.Append("     , own_branch_code ");
            strSql.Append("     , first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            // created_environment, registered_user and updated_user are not listed, so they stay
            // NULL in staged rows; the tree merges copy neither of them.
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            // Parameter order mirrors the column order exactly, since VALUES is matched by
            // position.
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @construction_code ");
            strSql.Append("     , @first_kyosai_keiyaku_code ");
            strSql.Append("     , @first_branch_code ");
            strSql.Append("     , @upper_kyosai_keiyaku_code ");
            strSql.Append("     , @upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code ");
            strSql.Append("     , @first_kyosai_keiyaku_name ");
            strSql.Append("     , @upper_kyosai_keiyaku_name ");
            strSql.Append("     , @own_kyosai_keiyaku_name ");
            strSql.Append("     , @remarks_to_receptor ");
            strSql.Append("     , @reference_number_01 ");
            strSql.Append("     , @reference_number_02 ");
            strSql.Append("     , @reference_number_03 ");
            strSql.Append("     , @additional_text_01 ");
            strSql.Append("     , @additional_text_02 ");
            strSql.Append("     , @additional_text_03 ");
            strSql.Append("     , @created_kyosai_keiyaku_code ");
            strSql.Append("     , @created_branch_code ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// プライム会社情報を更新
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateTmcompanyInfo()
        {
            // Rewrites staged fields onto tm_company rows whose key pair is staged and whose
            // company_type is '4'. A stored row with any other company_type keeps all its values
            // even when the CSV carries its key, and InsertCompanyInfoFromTmp does not add it
            // either, because that key already exists.
            List<String> returnList = new List<string>();
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            // The row-value form SET (a, b, ...) = (SELECT ...) assigns all 21 listed columns from
            // one subquery row, so both lists must have the same length and order. In SQLite an
            // empty subquery would set all 21 to NULL, which is why the outer WHERE EXISTS
            // restricts the update to rows with a staged match.
            strSql.Append(" UPDATE tm_company SET ");
            strSql.Append("     ( corporate_number ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , branch_business_code ");
            strSql.Append("     , ccus_company_id ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append("     ) = ");
            // Unqualified names in this subquery, such as corporate_number, resolve to
            // TMP_tm_company first because it is the innermost FROM; only the explicitly qualified
            // tm_company columns in the WHERE reach the outer row being updated.
            strSql.Append("     ( SELECT ");
            strSql.Append("         corporate_number ");
            strSql.Append("         , kyosai_keiyaku_name ");
            // data_type is always written as '1', whatever value was staged.
            strSql.Append("         , '1' ");
            strSql.Append("         , post_code ");
            strSql.Append("         , prefecture ");
            // REPLACE removes every occurrence of the literal text '#013' from each address line;
            // a NULL address_3 stays NULL, and text without that sequence is unchanged.
            strSql.Append("         , REPLACE(address_1,'#013','') ");
            strSql.Append("         , REPLACE(address_2,'#013','') ");
            strSql.Append("         , REPLACE(address_3,'#013','') ");
            strSql.Append("         , tel ");
            strSql.Append("         , fax ");
            strSql.Append("         , contact_mail_address ");
            strSql.Append("         , contact_department ");
            strSql.Append("         , contact_position ");
            strSql.Append("         , contact_person_name ");
            strSql.Append("         , cutoff_date ");
            strSql.Append("         , cutoff_date_month_type ");
            strSql.Append("         , branch_business_code ");
            strSql.Append("         , ccus_company_id ");
            // imported_at is stamped with the local time at execution as a 14-digit year, month,
            // day, hour, minute, second string, while registered_at and updated_at come from the
            // staged row rather than from the clock.
            strSql.Append("         , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            strSql.Append("         , registered_at ");
            strSql.Append("         , updated_at ");
            strSql.Append("     FROM ");
            strSql.Append("         TMP_tm_company AS tmp ");
            // The key pair is the temp table's primary key, so at most one staged row matches each
            // tm_company row and the row-value subquery never has to choose between rows.
            strSql.Append("     WHERE ");
            strSql.Append("         tm_company.kyosai_keiyaku_code = tmp.kyosai_keiyaku_code ");
            strSql.Append("         AND tm_company.branch_code = tmp.branch_code ");
            strSql.Append("     ) ");
            // The EXISTS test repeats the key match on its own, so rows absent from the CSV are
            // left untouched instead of being overwritten with NULLs by an empty subquery.
            strSql.Append(" WHERE EXISTS ");
            strSql.Append("     ( SELECT ");
            strSql.Append("         * ");
            strSql.Append("     FROM ");
            strSql.Append("         TMP_tm_company AS tmp_w ");
            strSql.Append("     WHERE ");
            strSql.Append("         tm_company.kyosai_keiyaku_code = tmp_w.kyosai_keiyaku_code ");
            strSql.Append("         AND tm_company.branch_code = tmp_w.branch_code ");
            strSql.Append("     ) ");
            // '4' is also the company_type that InsertCompanyInfoFromTmp writes, so rows created
            // by that insert are rows a later run of this update can refresh. If the insert runs
            // before this update in one import, the update also rewrites the rows just inserted,
            // from the same staged values, with a fresh imported_at.
            strSql.Append("     AND tm_company.company_type = '4' ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// プライム会社登録SQL
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertCompanyInfoFromTmp()
        {
            //一時テーブルから会社情報のレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();
            // Copies staged companies whose key pair is not yet in tm_company, forcing data_type
            // '1', company_type '4' and record_status 'Y' and stamping imported_at with the
            // current local time; every other value comes from the staged row.
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            // No column list is given, so SQLite matches the 31 SELECT expressions to tm_company's
            // columns by position; tm_company must have exactly 31 columns in this order, and
            // aliases such as branch_cd have no effect on where a value lands.
            strSql.Append(" INSERT INTO tm_company ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp1.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmp1.branch_code AS branch_cd ");
            strSql.Append("     , tmp1.corporate_number AS corporate_number ");
            strSql.Append("     , '1' AS data_type ");
            // The staged company_type is overridden here, so every company added by this statement
            // carries '4' and is one UpdateTmcompanyInfo can later refresh.
            strSql.Append("     , '4' AS company_type ");
            strSql.Append("     , tmp1.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            strSql.Append("     , tmp1.post_code AS post_code ");
            strSql.Append("     , tmp1.prefecture AS prefecture ");
            // The '#013' text is removed from the address lines here just as in
            // UpdateTmcompanyInfo, so inserted and refreshed companies store addresses cleaned the
            // same way.
            strSql.Append("     , REPLACE(tmp1.address_1,'#013','') AS address_1 ");
            strSql.Append("     , REPLACE(tmp1.address_2,'#013','') AS address_2 ");
            strSql.Append("     , REPLACE(tmp1.address_3,'#013','') AS address_3 ");
            strSql.Append("     , tmp1.tel AS tel ");
            strSql.Append("     , tmp1.fax AS fax ");
            strSql.Append("     , tmp1.contact_mail_address AS contact_mail_address ");
            strSql.Append("     , tmp1.contact_department AS contact_department ");
            strSql.Append("     , tmp1.contact_position AS contact_position ");
            strSql.Append("     , tmp1.contact_person_name AS contact_person_name ");
            // report_type, company_name_alias, effective_date and effective_date_termination are
            // read from the temp table, where ReplaceTmpCompany leaves them NULL.
            strSql.Append("     , tmp1.report_type AS report_type ");
            strSql.Append("     , tmp1.cutoff_date AS cutoff_date ");
            strSql.Append("     , tmp1.cutoff_date_month_type AS cutoff_date_month_type ");
            strSql.Append("     , tmp1.company_name_alias AS company_name_alias ");
            strSql.Append("     , 'Y' AS record_status ");
            strSql.Append("     , tmp1.effective_date AS effective_date ");
            strSql.Append("     , tmp1.effective_date_termination AS effective_date_termination ");
            strSql.Append("     , tmp1.branch_business_code ");
            strSql.Append("     , tmp1.ccus_company_id ");
            // Stamped at execution time, so every company inserted by one execution shares the
            // same imported_at within the second the statement started.
            strSql.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) AS imported_at ");
            strSql.Append("     , tmp1.registered_at AS registered_at ");
            strSql.Append("     , tmp1.registered_user AS registered_user ");
            strSql.Append("     , tmp1.updated_at AS updated_at ");
            strSql.Append("     , tmp1.updated_user AS updated_user ");
            strSql.Append(" FROM TMP_tm_company tmp1 ");
            strSql.Append(" LEFT JOIN ");
            // tbl1 gathers the staged rows that have no tm_company match, found with a LEFT JOIN
            // on the key pair followed by an IS NULL test on the joined tm_company key.
            strSql.Append(" ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.branch_code ");
            strSql.Append("     , tmpc.corporate_number ");
            strSql.Append("     , tmpc.data_type ");
            strSql.Append("     , '4' AS company_type ");
            strSql.Append("     , tmpc.kyosai_keiyaku_name ");
            strSql.Append("     , tmpc.post_code ");
            strSql.Append("     , tmpc.prefecture ");
            strSql.Append("     , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            strSql.Append("     , REPLACE(tmpc.address_2,'#013','') AS address_2 ");
            strSql.Append("     , REPLACE(tmpc.address_3,'#013','') AS address_3 ");
            strSql.Append("     , tmpc.tel ");
            strSql.Append("     , tmpc.fax ");
            strSql.Append("     , tmpc.contact_mail_address ");
            strSql.Append("     , tmpc.contact_department ");
            strSql.Append("     , tmpc.contact_position ");
            strSql.Append("     , tmpc.contact_person_name ");
            strSql.Append("     , tmpc.report_type ");
            strSql.Append("     , tmpc.cutoff_date ");
            strSql.Append("     , tmpc.cutoff_date_month_type ");
            strSql.Append("     , tmpc.company_name_alias ");
            strSql.Append("     , tmpc.record_status ");
            strSql.Append("     , tmpc.effective_date ");
            strSql.Append("     , tmpc.effective_date_termination ");
            strSql.Append("     , tmc.branch_business_code ");
            strSql.Append("     , tmc.ccus_company_id ");
            strSql.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            strSql.Append("     , tmpc.registered_at ");
            strSql.Append("     , tmpc.registered_user ");
            strSql.Append("     , tmpc.updated_at ");
            strSql.Append("     , tmpc.updated_user ");
            strSql.Append(" FROM TMP_tm_company tmpc ");
            strSql.Append(" LEFT JOIN tm_company tmc ");
            strSql.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append("    tmpc.branch_code = tmc.branch_code ");
            strSql.Append(" WHERE ");
            strSql.Append("     tmc.kyosai_keiyaku_code IS NULL ");
            strSql.Append(" ) tbl1 ");
            strSql.Append(" ON tmp1.kyosai_keiyaku_code = tbl1.kyosai_keiyaku_code AND ");
            strSql.Append("    tmp1.branch_code = tbl1.branch_code ");
            strSql.Append(" WHERE ");
            // The key pair is joined into one string and kept only if no tm_company pair, joined
            // the same way, equals it. For example, a staged row with kyosai_keiyaku_code 'A' and
            // branch_code '01' is checked as 'A01'. A key already present under any company_type
            // is skipped, so running the statement twice inserts nothing the second time.
            strSql.Append("     tmp1.kyosai_keiyaku_code || tmp1.branch_code NOT IN ( ");
            strSql.Append(" SELECT ");
            strSql.Append("    tmcp.kyosai_keiyaku_code || tmcp.branch_code ");
            strSql.Append(" FROM tm_company tmcp ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報登録SQLを取得
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertCostructionFromTmp()
        {
            //一時テーブルから工事情報のレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();

            // Adds staged constructions whose three-part key is not yet in tm_construction,
            // forcing data_type '1' and record_status 'Y' and copying the remaining values, some
            // after text cleaning, from the staged row.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // An explicit 46-column list is used here, so the SELECT's 46 expressions must keep
            // the same order as these names; tm_construction columns not named, such as
            // branch_business_code, take their defaults on the new row.
            strSql.Append(" INSERT INTO tm_construction ");
            strSql.Append(" ( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , report_type ");
            strSql.Append("     , application_construction_code ");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , construction_name_alias ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , record_status ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , registered_user ");
            strSql.Append("     , updated_at ");
            strSql.Append("     , updated_user ");
            strSql.Append(" ) ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp1.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmp1.branch_code AS branch_code ");
            strSql.Append("     , tmp1.construction_code AS construction_code ");
            strSql.Append("     , tmp1.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            // The '#013' text is removed from construction_name, owner_name, contractor_name and
            // the three additional_text fields; unlike the company statements, the address fields
            // are copied without that cleaning.
            strSql.Append("     , REPLACE(tmp1.construction_name, '#013', '') AS construction_name ");
            // data_type is written as '1' regardless of the staged value; report_type is copied
            // and cannot be NULL, because the temp table requires it.
            strSql.Append("     , '1' AS data_type ");
            strSql.Append("     , tmp1.report_type AS report_type ");
            strSql.Append("     , tmp1.application_construction_code ");
            strSql.Append("     , tmp1.business_code AS business_code ");
            strSql.Append("     , REPLACE(tmp1.owner_name, '#013', '') AS owner_name ");
            strSql.Append("     , REPLACE(tmp1.contractor_name, '#013', '') AS contractor_name ");
            strSql.Append("     , tmp1.contractor_type AS contractor_type ");
            strSql.Append("     , tmp1.construction_starting_date AS construction_starting_date ");
            strSql.Append("     , tmp1.construction_completion_date AS construction_completion_date ");
            strSql.Append("     , tmp1.cutoff_date AS cutoff_date ");
            strSql.Append("     , tmp1.cutoff_date_month_type AS cutoff_date_month_type ");
            // construction_name_alias is copied from the staged row, where neither fill statement
            // in this class sets it, so it arrives as NULL.
            strSql.Append("     , tmp1.construction_name_alias AS construction_name_alias ");
            strSql.Append("     , tmp1.company_name_alias AS company_name_alias ");
            strSql.Append("     , tmp1.post_code AS post_code ");
            strSql.Append("     , tmp1.prefecture AS prefecture ");
            strSql.Append("     , tmp1.address_1 AS address_1 ");
            strSql.Append("     , tmp1.address_2 AS address_2 ");
            strSql.Append("     , tmp1.address_3 AS address_3 ");
            strSql.Append("     , tmp1.tel AS tel ");
            strSql.Append("     , tmp1.fax AS fax ");
            strSql.Append("     , tmp1.contact_mail_address AS contact_mail_address ");
            strSql.Append("     , tmp1.contact_department AS contact_department ");
            strSql.Append("     , tmp1.contact_position AS contact_position ");
            strSql.Append("     , tmp1.contact_person_name AS contact_person_name ");
            strSql.Append("     , REPLACE(tmp1.additional_text_01, '#013', '') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmp1.additional_text_02, '#013', '') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmp1.additional_text_03, '#013', '') AS additional_text_03 ");
            strSql.Append("     , 'Y' as record_status ");
            strSql.Append("     , tmp1.construction_status ");
            strSql.Append("     , tmp1.electronic_application_status ");
            strSql.Append("     , tmp1.site_id ");
            strSql.Append("     , tmp1.site_id_sub_number ");
            strSql.Append("     , tmp1.jv_name ");
            strSql.Append("     , tmp1.jv_status ");
            strSql.Append("     ,  tmp1.designated_format_import_status ");
            strSql.Append("     ,  tmp1.prime_first_batch_csv_import_status ");
            // Unlike the company insert, imported_at is copied from the staged row instead of
            // being stamped here; registered_user and updated_user are never set by the
            // construction fills, so new rows get NULL in them.
            strSql.Append("     , tmp1.imported_at AS imported_at ");
            strSql.Append("     , tmp1.registered_at AS registered_at ");
            strSql.Append("     , tmp1.registered_user AS registered_user ");
            strSql.Append("     , tmp1.updated_at AS updated_at ");
            strSql.Append("     , tmp1.updated_user AS updated_user ");
            strSql.Append(" FROM TMP_tm_construction tmp1 ");
            strSql.Append(" LEFT JOIN ");
            // tbl1 gathers the staged constructions with no tm_construction match, found by a LEFT
            // JOIN on the three key columns and an IS NULL test on the joined key.
            strSql.Append(" ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmpc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.branch_code ");
            strSql.Append("     , tmpc.construction_code ");
            strSql.Append("     , tmpc.kyosai_keiyaku_name ");
            strSql.Append("     , tmpc.construction_name ");
            strSql.Append("     , tmpc.data_type ");
            strSql.Append("     , tmpc.report_type ");
            strSql.Append("     , tmpc.business_code ");
            strSql.Append("     , tmpc.owner_name ");
            strSql.Append("     , tmpc.contractor_name ");
            strSql.Append("     , tmpc.contractor_type ");
            strSql.Append("     , tmpc.construction_starting_date ");
            strSql.Append("     , tmpc.construction_completion_date ");
            strSql.Append("     , tmpc.cutoff_date ");
            strSql.Append("     , tmpc.cutoff_date_month_type ");
            strSql.Append("     , tmpc.construction_name_alias ");
            strSql.Append("     , tmpc.company_name_alias ");
            strSql.Append("     , tmpc.post_code ");
            strSql.Append("     , tmpc.prefecture ");
            strSql.Append("     , tmpc.address_1 ");
            strSql.Append("     , tmpc.address_2 ");
            strSql.Append("     , tmpc.address_3 ");
            strSql.Append("     , tmpc.tel ");
            strSql.Append("     , tmpc.fax ");
            strSql.Append("     , tmpc.contact_mail_address ");
            strSql.Append("     , tmpc.contact_department ");
            strSql.Append("     , tmpc.contact_position ");
            strSql.Append("     , tmpc.contact_person_name ");
            strSql.Append("     , tmpc.additional_text_01 ");
            strSql.Append("     , tmpc.additional_text_02 ");
            strSql.Append("     , tmpc.additional_text_03 ");
            strSql.Append("     , tmpc.record_status ");
            strSql.Append("     , tmpc.construction_status ");
            strSql.Append("     , tmpc.electronic_application_status ");
            strSql.Append("     , tmpc.site_id ");
            strSql.Append("     , tmpc.site_id_sub_number ");
            strSql.Append("     , tmpc.jv_name ");
            strSql.Append("     , tmpc.jv_status ");
            strSql.Append("     ,  tmpc.designated_format_import_status ");
            strSql.Append("     ,  tmpc.prime_first_batch_csv_import_status ");
            strSql.Append("     , tmpc.imported_at ");
            strSql.Append("     , tmpc.registered_at ");
            strSql.Append("     , tmpc.registered_user ");
            strSql.Append("     , tmpc.updated_at ");
            strSql.Append("     , tmpc.updated_user ");
            strSql.Append(" FROM TMP_tm_construction tmpc ");
            strSql.Append(" LEFT JOIN tm_construction tmc ");
            strSql.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append("    tmpc.branch_code = tmc.branch_code AND ");
            strSql.Append("    tmpc.construction_code = tmc.construction_code ");
            strSql.Append(" WHERE ");
            strSql.Append("     tmc.kyosai_keiyaku_code IS NULL ");
            strSql.Append(" ) tbl1 ");
            strSql.Append(" ON tmp1.kyosai_keiyaku_code = tbl1.kyosai_keiyaku_code AND ");
            strSql.Append("    tmp1.branch_code = tbl1.branch_code AND ");
            strSql.Append("    tmp1.construction_code = tbl1.construction_code ");
            strSql.Append(" WHERE ");
            // The three key parts are joined into one string and must not equal any stored triple
            // joined the same way; for example, 'A', '01' and 'C9' are compared as 'A01C9'.
            // Existing keys are skipped, so this insert and UpdateConstructionFromTmp can run in
            // either order without adding a key twice.
            strSql.Append("     tmp1.kyosai_keiyaku_code || tmp1.branch_code || tmp1.construction_code NOT IN ( ");
            strSql.Append(" SELECT ");
            strSql.Append("    tmcp.kyosai_keiyaku_code || tmcp.branch_code || tmcp.construction_code ");
            strSql.Append(" FROM tm_construction tmcp ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報を更新するSQL
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateConstructionFromTmp()
        {
            // Refreshes 39 columns of every tm_construction row whose three-part key is staged.
            // The key columns, construction_name_alias, record_status, branch_business_code and
            // the two user columns keep their stored values, and data_type is reset to '1'.
            List<String> returnList = new List<string>();

            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // Row-value assignment: the 39 SET names and the 39 subquery expressions pair by
            // position, and an empty subquery would turn all 39 into NULL, which the outer EXISTS
            // prevents.
            strSql.Append(" UPDATE tm_construction SET ( ");
            strSql.Append("     kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , report_type ");
            strSql.Append("     , application_construction_code ");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) = ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp.kyosai_keiyaku_name ");
            // The same '#013' removal as in InsertCostructionFromTmp is applied to
            // construction_name, owner_name, contractor_name and the additional texts, so inserted
            // and updated rows are cleaned alike.
            strSql.Append("     , REPLACE(tmp.construction_name, '#013', '') ");
            strSql.Append("     , '1' AS data_type ");
            strSql.Append("     , tmp.report_type ");
            strSql.Append("     , tmp.application_construction_code ");
            strSql.Append("     , tmp.business_code ");
            strSql.Append("     , REPLACE(tmp.owner_name, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.contractor_name, '#013', '') ");
            strSql.Append("     , tmp.contractor_type ");
            strSql.Append("     , tmp.construction_starting_date ");
            strSql.Append("     , tmp.construction_completion_date ");
            strSql.Append("     , tmp.cutoff_date ");
            strSql.Append("     , tmp.cutoff_date_month_type ");
            strSql.Append("     , tmp.company_name_alias ");
            strSql.Append("     , tmp.post_code ");
            strSql.Append("     , tmp.prefecture ");
            // Address fields are copied as staged, with no '#013' removal, matching the
            // construction insert.
            strSql.Append("     , tmp.address_1 ");
            strSql.Append("     , tmp.address_2 ");
            strSql.Append("     , tmp.address_3 ");
            strSql.Append("     , tmp.tel ");
            strSql.Append("     , tmp.fax ");
            strSql.Append("     , tmp.contact_mail_address ");
            strSql.Append("     , tmp.contact_department ");
            strSql.Append("     , tmp.contact_position ");
            strSql.Append("     , tmp.contact_person_name ");
            strSql.Append("     , REPLACE(tmp.additional_text_01, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.additional_text_02, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.additional_text_03, '#013', '') ");
            strSql.Append("     , tmp.construction_status ");
            strSql.Append("     , tmp.electronic_application_status ");
            strSql.Append("     , tmp.site_id ");
            strSql.Append("     , tmp.site_id_sub_number ");
            strSql.Append("     , tmp.jv_name ");
            strSql.Append("     , tmp.jv_status ");
            strSql.Append("     , tmp.designated_format_import_status ");
            strSql.Append("     , tmp.prime_first_batch_csv_import_status ");
            // imported_at, registered_at and updated_at all come from the staged row; unlike
            // UpdateTmcompanyInfo, nothing here reads the clock.
            strSql.Append("     , tmp.imported_at ");
            strSql.Append("     , tmp.registered_at ");
            strSql.Append("     , tmp.updated_at ");
            strSql.Append(" FROM ");
            strSql.Append("     TMP_tm_construction tmp ");
            // The INNER JOIN to tmc and the WHERE against the outer tm_construction both pin the
            // staged row to the row being updated; since the staged key is the temp table's
            // primary key, the subquery yields at most one row.
            strSql.Append(" INNER JOIN tm_construction tmc ");
            strSql.Append(" ON tmp.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append(" tmp.branch_code = tmc.branch_code AND ");
            strSql.Append(" tmp.construction_code = tmc.construction_code ");
            strSql.Append(" WHERE tmp.kyosai_keiyaku_code = tm_construction.kyosai_keiyaku_code AND ");
            strSql.Append(" tmp.branch_code = tm_construction.branch_code AND ");
            strSql.Append(" tmp.construction_code = tm_construction.construction_code ");
            strSql.Append(" ) ");
            strSql.Append(" WHERE ");
            // Rows not in the CSV are skipped by this EXISTS test; without it they would receive
            // NULL in all 39 columns from the empty subquery.
            strSql.Append(" EXISTS ( ");
            strSql.Append("     SELECT * ");
            strSql.Append("     FROM TMP_tm_construction ttmc ");
            strSql.Append("     WHERE ttmc.kyosai_keiyaku_code = tm_construction.kyosai_keiyaku_code AND ");
            strSql.Append("     ttmc.branch_code = tm_construction.branch_code AND ");
            strSql.Append("     ttmc.construction_code = tm_construction.construction_code ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 更新日を取得する為のSQLを発行する
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectMaxUpdateFromTemporaryInfo()
        {
            //一時テーブルに存在するレコードの本テーブルの更新日の最大値を取ってくるSQL
            List<String> returnList = new List<string>();

            // Returns one row with one column, max_date: the greatest registered_at or updated_at
            // among stored tm_company and tm_construction rows whose key is staged. Each of the
            // four inner SELECTs yields one MAX that is NULL when no key matches, and the outer
            // MAX ignores NULLs, so max_date is NULL only when all four are.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            // MAX compares these TEXT values as text, so the greatest string is the latest time
            // only when every value has the same fixed-width digit form, such as the 14-digit
            // strftime values written elsewhere in this class.
            strSql.Append("     MAX(max_date) AS max_date ");
            strSql.Append(" FROM ( ");
            strSql.Append("     SELECT ");
            strSql.Append("         MAX(registered_at) AS max_date ");
            strSql.Append("     FROM tm_company tm ");
            // The query reads the main tables as they are when it runs. After UpdateTmcompanyInfo
            // or UpdateConstructionFromTmp, registered_at and updated_at already hold staged
            // values, so the result then describes the CSV rather than the rows stored before the
            // import.
            strSql.Append("     WHERE EXISTS ( ");
            strSql.Append("         SELECT * ");
            strSql.Append("         FROM TMP_tm_company ttmc ");
            strSql.Append("         WHERE ");
            strSql.Append("             ttmc.kyosai_keiyaku_code = tm.kyosai_keiyaku_code AND ");
            strSql.Append("             ttmc.branch_code = tm.branch_code ");
            strSql.Append("     ) ");
            // UNION ALL keeps all four partial maxima, duplicates included; the outer MAX reduces
            // them to one value.
            strSql.Append("     UNION ALL SELECT ");
            strSql.Append("         MAX(updated_at) AS max_date ");
            strSql.Append("     FROM tm_company tm ");
            strSql.Append("     WHERE EXISTS ( ");
            strSql.Append("         SELECT * ");
            strSql.Append("         FROM TMP_tm_company ttmc ");
            strSql.Append("         WHERE ");
            strSql.Append("             ttmc.kyosai_keiyaku_code = tm.kyosai_keiyaku_code AND ");
            strSql.Append("             ttmc.branch_code = tm.branch_code ");
            strSql.Append("     ) ");
            strSql.Append("     UNION ALL SELECT ");
            strSql.Append("         MAX(registered_at) AS max_date ");
            // Constructions match on the full three-part key, while companies match on the key
            // pair only.
            strSql.Append("     FROM tm_construction tm ");
            strSql.Append("     WHERE EXISTS ( ");
            strSql.Append("         SELECT * ");
            strSql.Append("         FROM TMP_tm_construction ttmc ");
            strSql.Append("         WHERE ");
            strSql.Append("             ttmc.kyosai_keiyaku_code = tm.kyosai_keiyaku_code AND ");
            strSql.Append("             ttmc.branch_code = tm.branch_code AND ");
            strSql.Append("             ttmc.construction_code = tm.construction_code ");
            strSql.Append("     ) ");
            strSql.Append("     UNION ALL SELECT ");
            strSql.Append("         MAX(updated_at) AS max_date ");
            strSql.Append("     FROM tm_construction tm ");
            strSql.Append("     WHERE EXISTS ( ");
            strSql.Append("         SELECT * ");
            strSql.Append("         FROM TMP_tm_construction ttmc ");
            strSql.Append("         WHERE ");
            strSql.Append("             ttmc.kyosai_keiyaku_code = tm.kyosai_keiyaku_code AND ");
            strSql.Append("             ttmc.branch_code = tm.branch_code AND ");
            strSql.Append("             ttmc.construction_code = tm.construction_code ");
            strSql.Append("     ) ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報ツリー情報登録SQLを取得
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertConstructiontreeFromTmp()
        {
            //一時テーブルから工事情報ツリーのレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();

            // Adds one tr_construction_tree row per distinct rebuilt staged row whose nine-column
            // key is not yet stored. @is_first, @own_kyosai_keiyaku_code, @own_branch_code and
            // @own_kyosai_keiyaku_name are bound once for the whole statement, so every rebuilt
            // row gets the same own_* values, while the staged columns vary per row.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO tr_construction_tree ( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , first_kyosai_keiyaku_code ");
            strSql.Append("     , first_branch_code ");
            strSql.Append("     , upper_kyosai_keiyaku_code ");
            strSql.Append("     , upper_branch_code ");
            strSql.Append("     , own_kyosai_keiyaku_code ");
            strSql.Append("     , own_branch_code ");
            strSql.Append("     , first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) ");
            // The outer DISTINCT and NOT EXISTS work on the rebuilt rows from tbl1, not on the
            // staged keys, so two staged rows can be new or old depending on the parameter values.
            strSql.Append(" SELECT DISTINCT ");
            strSql.Append("     tbl1.kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.branch_code ");
            strSql.Append("     , tbl1.construction_code ");
            strSql.Append("     , tbl1.first_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.first_branch_code ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.upper_branch_code ");
            strSql.Append("     , tbl1.own_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.own_branch_code ");
            strSql.Append("     , tbl1.first_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.own_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.remarks_to_receptor ");
            strSql.Append("     , tbl1.reference_number_01 ");
            strSql.Append("     , tbl1.reference_number_02 ");
            strSql.Append("     , tbl1.reference_number_03 ");
            strSql.Append("     , tbl1.additional_text_01 ");
            strSql.Append("     , tbl1.additional_text_02 ");
            strSql.Append("     , tbl1.additional_text_03 ");
            strSql.Append("     , tbl1.created_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.created_branch_code ");
            strSql.Append("     , tbl1.imported_at ");
            strSql.Append("     , tbl1.registered_at ");
            strSql.Append("     , tbl1.updated_at ");
            strSql.Append(" FROM ( ");
            // The inner DISTINCT merges staged rows that rebuild to identical rows; for example,
            // with @is_first true, two staged rows that differ only in their first_* codes and
            // agree on everything else become one row.
            strSql.Append(" SELECT DISTINCT ");
            strSql.Append("     tmptr.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.branch_code AS branch_code ");
            strSql.Append("     , tmptr.construction_code AS construction_code ");
            // A value SQLite reads as nonzero, such as 1, selects the parameters; 0 or NULL makes
            // the CASE fall through to the staged first_* value.
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_code ");
            strSql.Append("       END AS first_kyosai_keiyaku_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("        ELSE tmptr.first_branch_code ");
            strSql.Append("       END AS first_branch_code ");
            // The staged own pair moves up one level to become upper, and own is replaced by the
            // parameters. Example: staged own 'A'/'01' with parameters 'B'/'02' and @is_first true
            // gives first 'B'/'02', upper 'A'/'01', own 'B'/'02'; with @is_first false, first
            // keeps the staged first pair.
            strSql.Append("     , tmptr.own_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.own_branch_code AS upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code AS own_branch_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_name ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_name ");
            strSql.Append("       END AS first_kyosai_keiyaku_name ");
            // Names follow the same shift: the staged own name becomes the upper name and the own
            // name is the parameter, so upper_kyosai_keiyaku_name stays paired with the upper
            // codes.
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            strSql.Append("     , @own_kyosai_keiyaku_name AS own_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.remarks_to_receptor AS remarks_to_receptor ");
            strSql.Append("     , tmptr.reference_number_01 AS reference_number_01 ");
            strSql.Append("     , tmptr.reference_number_02 AS reference_number_02 ");
            strSql.Append("     , tmptr.reference_number_03 AS reference_number_03 ");
            // Only the three additional_text fields have '#013' removed; remarks_to_receptor and
            // the reference numbers are copied as staged.
            strSql.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            strSql.Append("     , tmptr.created_kyosai_keiyaku_code AS created_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.created_branch_code AS created_branch_code ");
            // The timestamps are copied from the staged row rather than stamped here.
            strSql.Append("     , tmptr.imported_at AS imported_at ");
            strSql.Append("     , tmptr.registered_at AS registered_at ");
            strSql.Append("     , tmptr.updated_at AS updated_at ");
            strSql.Append(" FROM TMP_tr_construction_tree tmptr ");
            strSql.Append(" ) tbl1 ");
            // NOT EXISTS compares the rebuilt nine-column key with every stored row, so a second
            // execution with the same staged rows and parameters inserts nothing, and rows already
            // present are left for UpdateConstructiontreeFromTmp.
            strSql.Append(" WHERE NOT EXISTS ( ");
            strSql.Append("   SELECT * ");
            strSql.Append("   FROM tr_construction_tree trc ");
            strSql.Append("   WHERE tbl1.kyosai_keiyaku_code = trc.kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.branch_code = trc.branch_code AND ");
            strSql.Append("         tbl1.construction_code = trc.construction_code AND ");
            strSql.Append("         tbl1.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.first_branch_code = trc.first_branch_code AND ");
            strSql.Append("         tbl1.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.upper_branch_code = trc.upper_branch_code AND ");
            strSql.Append("         tbl1.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.own_branch_code = trc.own_branch_code ");
            strSql.Append(" ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報ツリー情報更新SQLを取得
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateConstructiontreeFromTmp()
        {
            //一時テーブルから工事情報ツリーのレコードを更新するSQL。
            List<String> returnList = new List<string>();

            // Refreshes the names, remarks, reference numbers, additional texts, created_* codes
            // and timestamps of stored tree rows whose key equals a rebuilt staged key; none of
            // the nine key columns is changed. It takes the same four parameters as
            // InsertConstructiontreeFromTmp, and its key rebuild must match that statement's
            // exactly, or rows inserted by one are not found by the other.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // Fifteen SET columns, paired by position with the fifteen subquery expressions.
            strSql.Append(" UPDATE tr_construction_tree SET ( ");
            strSql.Append("     first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) = ( ");
            // DISTINCT collapses staged rows that rebuild to the same key and agree on all fifteen
            // values; if they disagree, several rows remain and SQLite assigns only the first row
            // the subquery returns.
            strSql.Append(" SELECT DISTINCT ");
            // first_kyosai_keiyaku_name comes from the CASE in tbl1, so with @is_first true it
            // becomes @own_kyosai_keiyaku_name, the same name the insert stores.
            strSql.Append("     tbl1.first_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_name ");
            // own_kyosai_keiyaku_name is the importing company's name, as the insert stores it.
            strSql.Append("     , @own_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.remarks_to_receptor ");
            strSql.Append("     , tbl1.reference_number_01 ");
            strSql.Append("     , tbl1.reference_number_02 ");
            strSql.Append("     , tbl1.reference_number_03 ");
            strSql.Append("     , tbl1.additional_text_01 ");
            strSql.Append("     , tbl1.additional_text_02 ");
            strSql.Append("     , tbl1.additional_text_03 ");
            strSql.Append("     , tbl1.created_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.created_branch_code ");
            strSql.Append("     , tbl1.imported_at ");
            strSql.Append("     , tbl1.registered_at ");
            strSql.Append("     , tbl1.updated_at ");
            strSql.Append(" FROM ( ");
            // tbl1 rebuilds first, upper and own exactly as the insert does; a change to any CASE
            // here must also be made in the insert and in the EXISTS test below, or this update
            // stops matching the rows the insert created.
            strSql.Append(" SELECT ");
            strSql.Append("     tmptr.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.branch_code AS branch_code ");
            strSql.Append("     , tmptr.construction_code AS construction_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_code ");
            strSql.Append("       END AS first_kyosai_keiyaku_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("        ELSE tmptr.first_branch_code ");
            strSql.Append("       END AS first_branch_code ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.own_branch_code AS upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code AS own_branch_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_name ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_name ");
            strSql.Append("       END AS first_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS own_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.remarks_to_receptor AS remarks_to_receptor ");
            strSql.Append("     , tmptr.reference_number_01 AS reference_number_01 ");
            strSql.Append("     , tmptr.reference_number_02 AS reference_number_02 ");
            strSql.Append("     , tmptr.reference_number_03 AS reference_number_03 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            strSql.Append("     , tmptr.created_kyosai_keiyaku_code AS created_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.created_branch_code AS created_branch_code ");
            strSql.Append("     , tmptr.imported_at AS imported_at ");
            strSql.Append("     , tmptr.registered_at AS registered_at ");
            strSql.Append("     , tmptr.updated_at AS updated_at ");
            strSql.Append(" FROM TMP_tr_construction_tree tmptr ");
            strSql.Append(" ) tbl1 ");
            // The INNER JOIN keeps only rebuilt keys that already exist in tr_construction_tree,
            // joining on all nine key columns.
            strSql.Append(" INNER JOIN tr_construction_tree trc ");
            strSql.Append("   ON    tbl1.kyosai_keiyaku_code = trc.kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.branch_code = trc.branch_code ");
            strSql.Append("   AND   tbl1.construction_code = trc.construction_code ");
            strSql.Append("   AND   tbl1.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.first_branch_code = trc.first_branch_code ");
            strSql.Append("   AND   tbl1.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.upper_branch_code = trc.upper_branch_code ");
            strSql.Append("   AND   tbl1.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.own_branch_code = trc.own_branch_code ");
            // As a LEFT JOIN, this keeps every tbl1 row whether or not tm_company has a row for
            // the upper company pair.
            strSql.Append(" LEFT JOIN tm_company tmc ");
            strSql.Append("   ON  tbl1.upper_kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            strSql.Append("   AND tbl1.upper_branch_code = tmc.branch_code ");
            // MatchesTreeRow ties trc to the outer row being updated; without it, the subquery
            // would return staged data for every stored key, and each target row would receive the
            // first of those rows.
            strSql.Append(" WHERE " + MatchesTreeRow("trc") + " ");
            strSql.Append(" ) ");
            // A stored row is updated only if some staged row rebuilds to exactly its nine key
            // values; without this test, rows with no staged match would get NULL in all fifteen
            // columns.
            strSql.Append(" WHERE EXISTS ( ");
            strSql.Append("   SELECT * ");
            // The staged and stored tables are cross joined with a comma; MatchesTreeRow fixes
            // ttrc to the outer row, so the remaining conditions only check that a staged row
            // rebuilds onto it.
            strSql.Append("   FROM TMP_tr_construction_tree ttmptr, tr_construction_tree ttrc ");
            strSql.Append("   WHERE ttmptr.kyosai_keiyaku_code = ttrc.kyosai_keiyaku_code AND ");
            strSql.Append("         " + MatchesTreeRow("ttrc") + " AND ");
            strSql.Append("         ttmptr.branch_code = ttrc.branch_code AND ");
            strSql.Append("         ttmptr.construction_code = ttrc.construction_code AND ");
            strSql.Append("         CASE ");
            strSql.Append("           WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("           ELSE ttmptr.first_kyosai_keiyaku_code ");
            strSql.Append("           END = ttrc.first_kyosai_keiyaku_code AND ");
            strSql.Append("         CASE ");
            strSql.Append("           WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("           ELSE ttmptr.first_branch_code ");
            strSql.Append("           END = ttrc.first_branch_code AND ");
            // The staged own pair is compared with the stored upper pair, and the parameters with
            // the stored own pair, mirroring how tbl1 builds upper and own.
            strSql.Append("         ttmptr.own_kyosai_keiyaku_code = ttrc.upper_kyosai_keiyaku_code AND ");
            strSql.Append("         ttmptr.own_branch_code = ttrc.upper_branch_code AND ");
            strSql.Append("         @own_kyosai_keiyaku_code = ttrc.own_kyosai_keiyaku_code AND ");
            strSql.Append("         @own_branch_code = ttrc.own_branch_code ");
            strSql.Append(" ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 施工ＩＤをキーにして、工事情報テーブルを参照するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTmConstructionBySiteId()
        {
            // Returns construction_code and site_id of every tm_construction row that shares
            // @siteId, except rows whose construction_code equals @constructionCode; that
            // exclusion ignores kyosai_keiyaku_code and branch_code, so it also drops a row of
            // another company with the same construction_code. A NULL @siteId or @constructionCode
            // makes the comparison NULL and returns no rows.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     construction_code ");
            strSql.Append("     , site_id ");
            strSql.Append(" FROM ");
            strSql.Append("     tm_construction ");
            strSql.Append(" WHERE ");
            strSql.Append("     site_id = @siteId ");
            strSql.Append("     AND construction_code != @constructionCode ");
            return strSql.ToString();
        }

        /// <summary>
        /// 工事コードをキーにして、工事情報テーブルを参照するSQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectTmConstructionByConstructionCode()
        {
            // Reads site_id for one construction by its full three-part key. When the key is not
            // stored, the result has no rows at all, which the caller sees differently from a row
            // whose site_id is NULL.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     site_id ");
            strSql.Append(" FROM ");
            strSql.Append("     tm_construction ");
            strSql.Append(" WHERE ");
            strSql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("     AND branch_code = @branchCode ");
            strSql.Append("     AND construction_code = @constructionCode ");
            return strSql.ToString();
        }

        /// <summary>
        /// 工事月別作業履歴テーブルの入力区分を更新するSQLを発行する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateTrWorkingHistoryMonthlyInputType()
        {
            // Updates every tr_working_history_monthly row that matches the three-part key:
            // input_type becomes '1', technician_id becomes an empty string rather than NULL,
            // updated_at gets the local 14-digit timestamp, and updated_user gets @updatedUser as
            // bound. When no row matches, the statement changes nothing and raises no error.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" UPDATE   ");
            strSql.Append("     tr_working_history_monthly ");
            strSql.Append(" SET ");
            strSql.Append("     input_type = '1' ");
            strSql.Append("     , technician_id = '' ");
            strSql.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            strSql.Append("     , updated_user = @updatedUser ");
            strSql.Append(" WHERE ");
            strSql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("     AND branch_code = @branchCode ");
            strSql.Append("     AND construction_code = @constructionCode ");
            return strSql.ToString();
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得 (Version2.2.7)
        /// プライム会社テーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpCompanyForImportVersion2207()
        {
            // Builds the same 24-column staging insert as ReplaceTmpCompany, character for
            // character, so either method stages companies identically, and the company merges
            // work with either one.
            List<String> returnList = new List<string>();
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO TMP_tm_company( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , corporate_number ");
            strSql.Append("     , data_type ");
            strSql.Append("     , company_type ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , branch_business_code ");
            strSql.Append("     , ccus_company_id ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            // VALUES pairs with the column list by position, so both lists must change together.
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @corporate_number ");
            strSql.Append("     , @data_type ");
            strSql.Append("     , @company_type ");
            strSql.Append("     , @kyosai_keiyaku_name ");
            strSql.Append("     , @post_code ");
            strSql.Append("     , @prefecture ");
            strSql.Append("     , @address_1 ");
            strSql.Append("     , @address_2 ");
            strSql.Append("     , @address_3 ");
            strSql.Append("     , @tel ");
            strSql.Append("     , @fax ");
            strSql.Append("     , @contact_mail_address ");
            strSql.Append("     , @contact_department ");
            strSql.Append("     , @contact_position ");
            strSql.Append("     , @contact_person_name ");
            strSql.Append("     , @cutoff_date ");
            strSql.Append("     , @cutoff_date_month_type ");
            strSql.Append("     , @branch_business_code ");
            strSql.Append("     , @ccus_company_id ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得 (Version2.2.7)
        /// 工事情報テーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpConstructionForImportVersion2207()
        {
            //一時テーブルに工事情報のレコードを登録する
            List<String> returnList = new List<string>();

            // Stages construction records like ReplaceTmpConstruction but lists 41 columns,
            // without application_construction_code, so that column stays NULL in staged rows. The
            // matching update and insert ForImportVersion2207 methods leave it out as well, so an
            // existing stored value survives, and a new row gets the column's default.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO TMP_tm_construction( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            // The report_type fragment has no trailing space; the leading spaces of the next
            // fragment keep the names apart.
            strSql.Append("     , report_type");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            // The 41 parameters line up one to one with the 41 columns; @data_type and
            // @report_type still need non-NULL values.
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @construction_code ");
            strSql.Append("     , @kyosai_keiyaku_name ");
            strSql.Append("     , @construction_name ");
            strSql.Append("     , @data_type ");
            strSql.Append("     , @report_type ");
            strSql.Append("     , @business_code ");
            strSql.Append("     , @owner_name ");
            strSql.Append("     , @contractor_name ");
            strSql.Append("     , @contractor_type ");
            strSql.Append("     , @construction_starting_date ");
            strSql.Append("     , @construction_completion_date ");
            strSql.Append("     , @cutoff_date ");
            strSql.Append("     , @cutoff_date_month_type ");
            strSql.Append("     , @company_name_alias ");
            strSql.Append("     , @post_code ");
            strSql.Append("     , @prefecture ");
            strSql.Append("     , @address_1 ");
            strSql.Append("     , @address_2 ");
            strSql.Append("     , @address_3 ");
            strSql.Append("     , @tel ");
            strSql.Append("     , @fax ");
            strSql.Append("     , @contact_mail_address ");
            strSql.Append("     , @contact_department ");
            strSql.Append("     , @contact_position ");
            strSql.Append("     , @contact_person_name ");
            strSql.Append("     , @additional_text_01 ");
            strSql.Append("     , @additional_text_02 ");
            strSql.Append("     , @additional_text_03 ");
            strSql.Append("     , @construction_status ");
            strSql.Append("     , @electronic_application_status ");
            strSql.Append("     , @site_id ");
            strSql.Append("     , @site_id_sub_number ");
            strSql.Append("     , @jv_name ");
            strSql.Append("     , @jv_status ");
            strSql.Append("     , @designated_format_import_status ");
            strSql.Append("     , @prime_first_batch_csv_import_status ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 一時テーブル登録SQLを取得 (Version2.2.7)
        /// 工事情報ツリーテーブル
        /// </summary>
        /// <returns></returns>
        public static List<string> ReplaceTmpConstructiontreeForImportVersion2207()
        {
            //一時テーブルに工事情報ツリーのレコードを登録する
            List<String> returnList = new List<string>();

            // Same 24-column staging insert as ReplaceTmpConstructiontree; the twelve NOT NULL
            // code and name parameters must be bound with non-NULL values, and created_environment
            // and the user columns stay NULL.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO TMP_tr_construction_tree( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , first_kyosai_keiyaku_code ");
            strSql.Append("     , first_branch_code ");
            strSql.Append("     , upper_kyosai_keiyaku_code ");
            strSql.Append("     , upper_branch_code ");
            strSql.Append("     , own_kyosai_keiyaku_code ");
            strSql.Append("     , own_branch_code ");
            strSql.Append("     , first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) VALUES( ");
            strSql.Append("     @kyosai_keiyaku_code ");
            strSql.Append("     , @branch_code ");
            strSql.Append("     , @construction_code ");
            strSql.Append("     , @first_kyosai_keiyaku_code ");
            strSql.Append("     , @first_branch_code ");
            strSql.Append("     , @upper_kyosai_keiyaku_code ");
            strSql.Append("     , @upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code ");
            strSql.Append("     , @first_kyosai_keiyaku_name ");
            strSql.Append("     , @upper_kyosai_keiyaku_name ");
            strSql.Append("     , @own_kyosai_keiyaku_name ");
            strSql.Append("     , @remarks_to_receptor ");
            strSql.Append("     , @reference_number_01 ");
            strSql.Append("     , @reference_number_02 ");
            strSql.Append("     , @reference_number_03 ");
            strSql.Append("     , @additional_text_01 ");
            strSql.Append("     , @additional_text_02 ");
            strSql.Append("     , @additional_text_03 ");
            strSql.Append("     , @created_kyosai_keiyaku_code ");
            strSql.Append("     , @created_branch_code ");
            strSql.Append("     , @imported_at ");
            strSql.Append("     , @registered_at ");
            strSql.Append("     , @updated_at ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// プライム会社登録SQL (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertCompanyInfoFromTmpForImportVersion2207()
        {
            //一時テーブルから会社情報のレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();
            // Same statement as InsertCompanyInfoFromTmp: staged key pairs not yet in tm_company
            // are added with data_type '1', company_type '4', record_status 'Y' and imported_at
            // stamped at execution, and every other value comes from the staged row.
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            // Positional insert without a column list: the 31 expressions must match tm_company's
            // column count and order, and aliases like branch_cd do not steer values.
            strSql.Append(" INSERT INTO tm_company ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp1.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmp1.branch_code AS branch_cd ");
            strSql.Append("     , tmp1.corporate_number AS corporate_number ");
            strSql.Append("     , '1' AS data_type ");
            strSql.Append("     , '4' AS company_type ");
            strSql.Append("     , tmp1.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            strSql.Append("     , tmp1.post_code AS post_code ");
            strSql.Append("     , tmp1.prefecture AS prefecture ");
            // The address lines lose every '#013' occurrence, as in the company update.
            strSql.Append("     , REPLACE(tmp1.address_1,'#013','') AS address_1 ");
            strSql.Append("     , REPLACE(tmp1.address_2,'#013','') AS address_2 ");
            strSql.Append("     , REPLACE(tmp1.address_3,'#013','') AS address_3 ");
            strSql.Append("     , tmp1.tel AS tel ");
            strSql.Append("     , tmp1.fax AS fax ");
            strSql.Append("     , tmp1.contact_mail_address AS contact_mail_address ");
            strSql.Append("     , tmp1.contact_department AS contact_department ");
            strSql.Append("     , tmp1.contact_position AS contact_position ");
            strSql.Append("     , tmp1.contact_person_name AS contact_person_name ");
            strSql.Append("     , tmp1.report_type AS report_type ");
            strSql.Append("     , tmp1.cutoff_date AS cutoff_date ");
            strSql.Append("     , tmp1.cutoff_date_month_type AS cutoff_date_month_type ");
            strSql.Append("     , tmp1.company_name_alias AS company_name_alias ");
            strSql.Append("     , 'Y' AS record_status ");
            strSql.Append("     , tmp1.effective_date AS effective_date ");
            strSql.Append("     , tmp1.effective_date_termination AS effective_date_termination ");
            strSql.Append("     , tmp1.branch_business_code ");
            strSql.Append("     , tmp1.ccus_company_id ");
            strSql.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) AS imported_at ");
            strSql.Append("     , tmp1.registered_at AS registered_at ");
            strSql.Append("     , tmp1.registered_user AS registered_user ");
            strSql.Append("     , tmp1.updated_at AS updated_at ");
            strSql.Append("     , tmp1.updated_user AS updated_user ");
            strSql.Append(" FROM TMP_tm_company tmp1 ");
            strSql.Append(" LEFT JOIN ");
            strSql.Append(" ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.branch_code ");
            strSql.Append("     , tmpc.corporate_number ");
            strSql.Append("     , tmpc.data_type ");
            strSql.Append("     , '4' AS company_type ");
            strSql.Append("     , tmpc.kyosai_keiyaku_name ");
            strSql.Append("     , tmpc.post_code ");
            strSql.Append("     , tmpc.prefecture ");
            strSql.Append("     , REPLACE(tmpc.address_1,'#013','') AS address_1 ");
            strSql.Append("     , REPLACE(tmpc.address_2,'#013','') AS address_2 ");
            strSql.Append("     , REPLACE(tmpc.address_3,'#013','') AS address_3 ");
            strSql.Append("     , tmpc.tel ");
            strSql.Append("     , tmpc.fax ");
            strSql.Append("     , tmpc.contact_mail_address ");
            strSql.Append("     , tmpc.contact_department ");
            strSql.Append("     , tmpc.contact_position ");
            strSql.Append("     , tmpc.contact_person_name ");
            strSql.Append("     , tmpc.report_type ");
            strSql.Append("     , tmpc.cutoff_date ");
            strSql.Append("     , tmpc.cutoff_date_month_type ");
            strSql.Append("     , tmpc.company_name_alias ");
            strSql.Append("     , tmpc.record_status ");
            strSql.Append("     , tmpc.effective_date ");
            strSql.Append("     , tmpc.effective_date_termination ");
            strSql.Append("     , tmc.branch_business_code ");
            strSql.Append("     , tmc.ccus_company_id ");
            strSql.Append("     , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            strSql.Append("     , tmpc.registered_at ");
            strSql.Append("     , tmpc.registered_user ");
            strSql.Append("     , tmpc.updated_at ");
            strSql.Append("     , tmpc.updated_user ");
            strSql.Append(" FROM TMP_tm_company tmpc ");
            strSql.Append(" LEFT JOIN tm_company tmc ");
            strSql.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append("    tmpc.branch_code = tmc.branch_code ");
            strSql.Append(" WHERE ");
            strSql.Append("     tmc.kyosai_keiyaku_code IS NULL ");
            strSql.Append(" ) tbl1 ");
            strSql.Append(" ON tmp1.kyosai_keiyaku_code = tbl1.kyosai_keiyaku_code AND ");
            strSql.Append("    tmp1.branch_code = tbl1.branch_code ");
            strSql.Append(" WHERE ");
            // Only staged pairs whose joined string, such as 'A01' for 'A' and '01', equals no
            // stored pair are inserted; existing keys of any company_type are skipped.
            strSql.Append("     tmp1.kyosai_keiyaku_code || tmp1.branch_code NOT IN ( ");
            strSql.Append(" SELECT ");
            strSql.Append("    tmcp.kyosai_keiyaku_code || tmcp.branch_code ");
            strSql.Append(" FROM tm_company tmcp ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// プライム会社情報を更新 (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateTmcompanyInfoForImportVersion2207()
        {
            // Identical to UpdateTmcompanyInfo: only tm_company rows with company_type '4' and a
            // staged key pair are rewritten, with data_type set to '1' and imported_at stamped at
            // execution.
            List<String> returnList = new List<string>();
            StringBuilder strSql = new StringBuilder();

            strSql = new StringBuilder();
            // Row-value SET of 21 columns from one subquery row; the outer EXISTS keeps rows
            // without a staged match from being set to NULL.
            strSql.Append(" UPDATE tm_company SET ");
            strSql.Append("     ( corporate_number ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , branch_business_code ");
            strSql.Append("     , ccus_company_id ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append("     ) = ");
            strSql.Append("     ( SELECT ");
            strSql.Append("         corporate_number ");
            strSql.Append("         , kyosai_keiyaku_name ");
            strSql.Append("         , '1' ");
            strSql.Append("         , post_code ");
            strSql.Append("         , prefecture ");
            strSql.Append("         , REPLACE(address_1,'#013','') ");
            strSql.Append("         , REPLACE(address_2,'#013','') ");
            strSql.Append("         , REPLACE(address_3,'#013','') ");
            strSql.Append("         , tel ");
            strSql.Append("         , fax ");
            strSql.Append("         , contact_mail_address ");
            strSql.Append("         , contact_department ");
            strSql.Append("         , contact_position ");
            strSql.Append("         , contact_person_name ");
            strSql.Append("         , cutoff_date ");
            strSql.Append("         , cutoff_date_month_type ");
            strSql.Append("         , branch_business_code ");
            strSql.Append("         , ccus_company_id ");
            // Local execution time as a 14-digit string; registered_at and updated_at are taken
            // from the staged row instead.
            strSql.Append("         , strftime('%Y%m%d%H%M%S',datetime('now','localtime')) ");
            strSql.Append("         , registered_at ");
            strSql.Append("         , updated_at ");
            strSql.Append("     FROM ");
            strSql.Append("         TMP_tm_company AS tmp ");
            strSql.Append("     WHERE ");
            strSql.Append("         tm_company.kyosai_keiyaku_code = tmp.kyosai_keiyaku_code ");
            strSql.Append("         AND tm_company.branch_code = tmp.branch_code ");
            strSql.Append("     ) ");
            strSql.Append(" WHERE EXISTS ");
            strSql.Append("     ( SELECT ");
            strSql.Append("         * ");
            strSql.Append("     FROM ");
            strSql.Append("         TMP_tm_company AS tmp_w ");
            strSql.Append("     WHERE ");
            strSql.Append("         tm_company.kyosai_keiyaku_code = tmp_w.kyosai_keiyaku_code ");
            strSql.Append("         AND tm_company.branch_code = tmp_w.branch_code ");
            strSql.Append("     ) ");
            strSql.Append("     AND tm_company.company_type = '4' ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報更新SQL (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateConstructionFromTmpForImportVersion2207()
        {
            // Same update as UpdateConstructionFromTmp except that application_construction_code
            // is neither set nor read, so 38 columns change and a stored
            // application_construction_code survives the import unchanged.
            List<String> returnList = new List<string>();

            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            // Row-value SET: 38 names pair by position with 38 subquery expressions, and the
            // EXISTS test below keeps an empty subquery from nulling them.
            strSql.Append(" UPDATE tm_construction SET ( ");
            strSql.Append("     kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , report_type ");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) = ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp.kyosai_keiyaku_name ");
            // construction_name, owner_name, contractor_name and the additional texts lose every
            // '#013' occurrence; addresses are copied as staged.
            strSql.Append("     , REPLACE(tmp.construction_name, '#013', '') ");
            strSql.Append("     , '1' AS data_type ");
            strSql.Append("     , tmp.report_type ");
            strSql.Append("     , tmp.business_code ");
            strSql.Append("     , REPLACE(tmp.owner_name, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.contractor_name, '#013', '') ");
            strSql.Append("     , tmp.contractor_type ");
            strSql.Append("     , tmp.construction_starting_date ");
            strSql.Append("     , tmp.construction_completion_date ");
            strSql.Append("     , tmp.cutoff_date ");
            strSql.Append("     , tmp.cutoff_date_month_type ");
            strSql.Append("     , tmp.company_name_alias ");
            strSql.Append("     , tmp.post_code ");
            strSql.Append("     , tmp.prefecture ");
            strSql.Append("     , tmp.address_1 ");
            strSql.Append("     , tmp.address_2 ");
            strSql.Append("     , tmp.address_3 ");
            strSql.Append("     , tmp.tel ");
            strSql.Append("     , tmp.fax ");
            strSql.Append("     , tmp.contact_mail_address ");
            strSql.Append("     , tmp.contact_department ");
            strSql.Append("     , tmp.contact_position ");
            strSql.Append("     , tmp.contact_person_name ");
            strSql.Append("     , REPLACE(tmp.additional_text_01, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.additional_text_02, '#013', '') ");
            strSql.Append("     , REPLACE(tmp.additional_text_03, '#013', '') ");
            strSql.Append("     , tmp.construction_status ");
            strSql.Append("     , tmp.electronic_application_status ");
            strSql.Append("     , tmp.site_id ");
            strSql.Append("     , tmp.site_id_sub_number ");
            strSql.Append("     , tmp.jv_name ");
            strSql.Append("     , tmp.jv_status ");
            strSql.Append("     , tmp.designated_format_import_status ");
            strSql.Append("     , tmp.prime_first_batch_csv_import_status ");
            // Timestamps come from the staged row, not the clock.
            strSql.Append("     , tmp.imported_at ");
            strSql.Append("     , tmp.registered_at ");
            strSql.Append("     , tmp.updated_at ");
            strSql.Append(" FROM ");
            strSql.Append("     TMP_tm_construction tmp ");
            // The INNER JOIN and WHERE pin the single staged row with the same three-part key as
            // the row being updated.
            strSql.Append(" INNER JOIN tm_construction tmc ");
            strSql.Append(" ON tmp.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append(" tmp.branch_code = tmc.branch_code AND ");
            strSql.Append(" tmp.construction_code = tmc.construction_code ");
            strSql.Append(" WHERE tmp.kyosai_keiyaku_code = tm_construction.kyosai_keiyaku_code AND ");
            strSql.Append(" tmp.branch_code = tm_construction.branch_code AND ");
            strSql.Append(" tmp.construction_code = tm_construction.construction_code ");
            strSql.Append(" ) ");
            strSql.Append(" WHERE ");
            strSql.Append(" EXISTS ( ");
            strSql.Append("     SELECT * ");
            strSql.Append("     FROM TMP_tm_construction ttmc ");
            strSql.Append("     WHERE ttmc.kyosai_keiyaku_code = tm_construction.kyosai_keiyaku_code AND ");
            strSql.Append("     ttmc.branch_code = tm_construction.branch_code AND ");
            strSql.Append("     ttmc.construction_code = tm_construction.construction_code ");
            strSql.Append(" ) ");
            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報登録SQLを取得 (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertCostructionFromTmpForImportVersion2207()
        {
            //一時テーブルから工事情報のレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();

            // Inserts 45 columns, the InsertCostructionFromTmp list without
            // application_construction_code, so new rows get that column's default, or NULL if
            // tm_construction defines none; data_type is forced to '1' and record_status to 'Y'.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO tm_construction ");
            strSql.Append(" ( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , kyosai_keiyaku_name ");
            strSql.Append("     , construction_name ");
            strSql.Append("     , data_type ");
            strSql.Append("     , report_type ");
            strSql.Append("     , business_code ");
            strSql.Append("     , owner_name ");
            strSql.Append("     , contractor_name ");
            strSql.Append("     , contractor_type ");
            strSql.Append("     , construction_starting_date ");
            strSql.Append("     , construction_completion_date ");
            strSql.Append("     , cutoff_date ");
            strSql.Append("     , cutoff_date_month_type ");
            strSql.Append("     , construction_name_alias ");
            strSql.Append("     , company_name_alias ");
            strSql.Append("     , post_code ");
            strSql.Append("     , prefecture ");
            strSql.Append("     , address_1 ");
            strSql.Append("     , address_2 ");
            strSql.Append("     , address_3 ");
            strSql.Append("     , tel ");
            strSql.Append("     , fax ");
            strSql.Append("     , contact_mail_address ");
            strSql.Append("     , contact_department ");
            strSql.Append("     , contact_position ");
            strSql.Append("     , contact_person_name ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , record_status ");
            strSql.Append("     , construction_status ");
            strSql.Append("     , electronic_application_status ");
            strSql.Append("     , site_id ");
            strSql.Append("     , site_id_sub_number ");
            strSql.Append("     , jv_name ");
            strSql.Append("     , jv_status ");
            strSql.Append("     , designated_format_import_status ");
            strSql.Append("     , prime_first_batch_csv_import_status ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , registered_user ");
            strSql.Append("     , updated_at ");
            strSql.Append("     , updated_user ");
            strSql.Append(" ) ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmp1.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmp1.branch_code AS branch_code ");
            strSql.Append("     , tmp1.construction_code AS construction_code ");
            strSql.Append("     , tmp1.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            // The same '#013' removal as the construction update applies to names and additional
            // texts, so inserted and updated rows match.
            strSql.Append("     , REPLACE(tmp1.construction_name, '#013', '') AS construction_name ");
            strSql.Append("     , '1' AS data_type ");
            strSql.Append("     , tmp1.report_type AS report_type ");
            strSql.Append("     , tmp1.business_code AS business_code ");
            strSql.Append("     , REPLACE(tmp1.owner_name, '#013', '') AS owner_name ");
            strSql.Append("     , REPLACE(tmp1.contractor_name, '#013', '') AS contractor_name ");
            strSql.Append("     , tmp1.contractor_type AS contractor_type ");
            strSql.Append("     , tmp1.construction_starting_date AS construction_starting_date ");
            strSql.Append("     , tmp1.construction_completion_date AS construction_completion_date ");
            strSql.Append("     , tmp1.cutoff_date AS cutoff_date ");
            strSql.Append("     , tmp1.cutoff_date_month_type AS cutoff_date_month_type ");
            strSql.Append("     , tmp1.construction_name_alias AS construction_name_alias ");
            strSql.Append("     , tmp1.company_name_alias AS company_name_alias ");
            strSql.Append("     , tmp1.post_code AS post_code ");
            strSql.Append("     , tmp1.prefecture AS prefecture ");
            strSql.Append("     , tmp1.address_1 AS address_1 ");
            strSql.Append("     , tmp1.address_2 AS address_2 ");
            strSql.Append("     , tmp1.address_3 AS address_3 ");
            strSql.Append("     , tmp1.tel AS tel ");
            strSql.Append("     , tmp1.fax AS fax ");
            strSql.Append("     , tmp1.contact_mail_address AS contact_mail_address ");
            strSql.Append("     , tmp1.contact_department AS contact_department ");
            strSql.Append("     , tmp1.contact_position AS contact_position ");
            strSql.Append("     , tmp1.contact_person_name AS contact_person_name ");
            strSql.Append("     , REPLACE(tmp1.additional_text_01, '#013', '') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmp1.additional_text_02, '#013', '') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmp1.additional_text_03, '#013', '') AS additional_text_03 ");
            strSql.Append("     , 'Y' as record_status ");
            strSql.Append("     , tmp1.construction_status ");
            strSql.Append("     , tmp1.electronic_application_status ");
            strSql.Append("     , tmp1.site_id ");
            strSql.Append("     , tmp1.site_id_sub_number ");
            strSql.Append("     , tmp1.jv_name ");
            strSql.Append("     , tmp1.jv_status ");
            strSql.Append("     ,  tmp1.designated_format_import_status ");
            strSql.Append("     ,  tmp1.prime_first_batch_csv_import_status ");
            strSql.Append("     , tmp1.imported_at AS imported_at ");
            strSql.Append("     , tmp1.registered_at AS registered_at ");
            strSql.Append("     , tmp1.registered_user AS registered_user ");
            strSql.Append("     , tmp1.updated_at AS updated_at ");
            strSql.Append("     , tmp1.updated_user AS updated_user ");
            strSql.Append(" FROM TMP_tm_construction tmp1 ");
            strSql.Append(" LEFT JOIN ");
            strSql.Append(" ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmpc.kyosai_keiyaku_code ");
            strSql.Append("     , tmpc.branch_code ");
            strSql.Append("     , tmpc.construction_code ");
            strSql.Append("     , tmpc.kyosai_keiyaku_name ");
            strSql.Append("     , tmpc.construction_name ");
            strSql.Append("     , tmpc.data_type ");
            strSql.Append("     , tmpc.report_type ");
            strSql.Append("     , tmpc.business_code ");
            strSql.Append("     , tmpc.owner_name ");
            strSql.Append("     , tmpc.contractor_name ");
            strSql.Append("     , tmpc.contractor_type ");
            strSql.Append("     , tmpc.construction_starting_date ");
            strSql.Append("     , tmpc.construction_completion_date ");
            strSql.Append("     , tmpc.cutoff_date ");
            strSql.Append("     , tmpc.cutoff_date_month_type ");
            strSql.Append("     , tmpc.construction_name_alias ");
            strSql.Append("     , tmpc.company_name_alias ");
            strSql.Append("     , tmpc.post_code ");
            strSql.Append("     , tmpc.prefecture ");
            strSql.Append("     , tmpc.address_1 ");
            strSql.Append("     , tmpc.address_2 ");
            strSql.Append("     , tmpc.address_3 ");
            strSql.Append("     , tmpc.tel ");
            strSql.Append("     , tmpc.fax ");
            strSql.Append("     , tmpc.contact_mail_address ");
            strSql.Append("     , tmpc.contact_department ");
            strSql.Append("     , tmpc.contact_position ");
            strSql.Append("     , tmpc.contact_person_name ");
            strSql.Append("     , tmpc.additional_text_01 ");
            strSql.Append("     , tmpc.additional_text_02 ");
            strSql.Append("     , tmpc.additional_text_03 ");
            strSql.Append("     , tmpc.record_status ");
            strSql.Append("     , tmpc.construction_status ");
            strSql.Append("     , tmpc.electronic_application_status ");
            strSql.Append("     , tmpc.site_id ");
            strSql.Append("     , tmpc.site_id_sub_number ");
            strSql.Append("     , tmpc.jv_name ");
            strSql.Append("     , tmpc.jv_status ");
            strSql.Append("     ,  tmpc.designated_format_import_status ");
            strSql.Append("     ,  tmpc.prime_first_batch_csv_import_status ");
            strSql.Append("     , tmpc.imported_at ");
            strSql.Append("     , tmpc.registered_at ");
            strSql.Append("     , tmpc.registered_user ");
            strSql.Append("     , tmpc.updated_at ");
            strSql.Append("     , tmpc.updated_user ");
            strSql.Append(" FROM TMP_tm_construction tmpc ");
            strSql.Append(" LEFT JOIN tm_construction tmc ");
            strSql.Append(" ON tmpc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code AND ");
            strSql.Append("    tmpc.branch_code = tmc.branch_code AND ");
            strSql.Append("    tmpc.construction_code = tmc.construction_code ");
            strSql.Append(" WHERE ");
            strSql.Append("     tmc.kyosai_keiyaku_code IS NULL ");
            strSql.Append(" ) tbl1 ");
            strSql.Append(" ON tmp1.kyosai_keiyaku_code = tbl1.kyosai_keiyaku_code AND ");
            strSql.Append("    tmp1.branch_code = tbl1.branch_code AND ");
            strSql.Append("    tmp1.construction_code = tbl1.construction_code ");
            strSql.Append(" WHERE ");
            // The joined three-part key must differ from every stored joined key; for example,
            // 'A', '01' and 'C9' are checked as 'A01C9', so existing constructions are left to the
            // update.
            strSql.Append("     tmp1.kyosai_keiyaku_code || tmp1.branch_code || tmp1.construction_code NOT IN ( ");
            strSql.Append(" SELECT ");
            strSql.Append("    tmcp.kyosai_keiyaku_code || tmcp.branch_code || tmcp.construction_code ");
            strSql.Append(" FROM tm_construction tmcp ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報ツリー情報更新SQLを取得 (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> UpdateConstructiontreeFromTmpForImportVersion2207()
        {
            //一時テーブルから工事情報ツリーのレコードを更新するSQL。
            List<String> returnList = new List<string>();

            // Same statement as UpdateConstructiontreeFromTmp; its key rebuild must stay in step
            // with InsertConstructiontreeFromTmpForImportVersion2207 so updates find the rows that
            // insert created.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" UPDATE tr_construction_tree SET ( ");
            strSql.Append("     first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) = ( ");
            // DISTINCT folds staged rows that rebuild to the same key with equal values; when they
            // differ, SQLite uses the first row returned.
            strSql.Append(" SELECT DISTINCT ");
            strSql.Append("     tbl1.first_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_name ");
            strSql.Append("     , @own_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.remarks_to_receptor ");
            strSql.Append("     , tbl1.reference_number_01 ");
            strSql.Append("     , tbl1.reference_number_02 ");
            strSql.Append("     , tbl1.reference_number_03 ");
            strSql.Append("     , tbl1.additional_text_01 ");
            strSql.Append("     , tbl1.additional_text_02 ");
            strSql.Append("     , tbl1.additional_text_03 ");
            strSql.Append("     , tbl1.created_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.created_branch_code ");
            strSql.Append("     , tbl1.imported_at ");
            strSql.Append("     , tbl1.registered_at ");
            strSql.Append("     , tbl1.updated_at ");
            strSql.Append(" FROM ( ");
            strSql.Append(" SELECT ");
            strSql.Append("     tmptr.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.branch_code AS branch_code ");
            strSql.Append("     , tmptr.construction_code AS construction_code ");
            // With @is_first nonzero, first becomes the parameter pair; otherwise the staged first
            // pair is kept, the same choice the insert makes.
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_code ");
            strSql.Append("       END AS first_kyosai_keiyaku_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("        ELSE tmptr.first_branch_code ");
            strSql.Append("       END AS first_branch_code ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.own_branch_code AS upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code AS own_branch_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_name ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_name ");
            strSql.Append("       END AS first_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS own_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.remarks_to_receptor AS remarks_to_receptor ");
            strSql.Append("     , tmptr.reference_number_01 AS reference_number_01 ");
            strSql.Append("     , tmptr.reference_number_02 AS reference_number_02 ");
            strSql.Append("     , tmptr.reference_number_03 AS reference_number_03 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            strSql.Append("     , tmptr.created_kyosai_keiyaku_code AS created_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.created_branch_code AS created_branch_code ");
            strSql.Append("     , tmptr.imported_at AS imported_at ");
            strSql.Append("     , tmptr.registered_at AS registered_at ");
            strSql.Append("     , tmptr.updated_at AS updated_at ");
            strSql.Append(" FROM TMP_tr_construction_tree tmptr ");
            strSql.Append(" ) tbl1 ");
            // The INNER JOIN keeps rebuilt keys already stored, and MatchesTreeRow in the WHERE
            // ties the joined stored row to the outer row being updated.
            strSql.Append(" INNER JOIN tr_construction_tree trc ");
            strSql.Append("   ON    tbl1.kyosai_keiyaku_code = trc.kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.branch_code = trc.branch_code ");
            strSql.Append("   AND   tbl1.construction_code = trc.construction_code ");
            strSql.Append("   AND   tbl1.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.first_branch_code = trc.first_branch_code ");
            strSql.Append("   AND   tbl1.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.upper_branch_code = trc.upper_branch_code ");
            strSql.Append("   AND   tbl1.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code ");
            strSql.Append("   AND   tbl1.own_branch_code = trc.own_branch_code ");
            strSql.Append(" LEFT JOIN tm_company tmc ");
            strSql.Append("   ON  tbl1.upper_kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            strSql.Append("   AND tbl1.upper_branch_code = tmc.branch_code ");
            strSql.Append(" WHERE " + MatchesTreeRow("trc") + " ");
            strSql.Append(" ) ");
            // Only stored rows that some staged row rebuilds onto are updated; the others keep
            // their values instead of receiving NULL.
            strSql.Append(" WHERE EXISTS ( ");
            strSql.Append("   SELECT * ");
            strSql.Append("   FROM TMP_tr_construction_tree ttmptr, tr_construction_tree ttrc ");
            strSql.Append("   WHERE ttmptr.kyosai_keiyaku_code = ttrc.kyosai_keiyaku_code AND ");
            strSql.Append("         " + MatchesTreeRow("ttrc") + " AND ");
            strSql.Append("         ttmptr.branch_code = ttrc.branch_code AND ");
            strSql.Append("         ttmptr.construction_code = ttrc.construction_code AND ");
            strSql.Append("         CASE ");
            strSql.Append("           WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("           ELSE ttmptr.first_kyosai_keiyaku_code ");
            strSql.Append("           END = ttrc.first_kyosai_keiyaku_code AND ");
            strSql.Append("         CASE ");
            strSql.Append("           WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("           ELSE ttmptr.first_branch_code ");
            strSql.Append("           END = ttrc.first_branch_code AND ");
            strSql.Append("         ttmptr.own_kyosai_keiyaku_code = ttrc.upper_kyosai_keiyaku_code AND ");
            strSql.Append("         ttmptr.own_branch_code = ttrc.upper_branch_code AND ");
            strSql.Append("         @own_kyosai_keiyaku_code = ttrc.own_kyosai_keiyaku_code AND ");
            strSql.Append("         @own_branch_code = ttrc.own_branch_code ");
            strSql.Append(" ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 工事情報ツリー情報登録SQLを取得 (Version2.2.7)
        /// </summary>
        /// <returns></returns>
        public static List<string> InsertConstructiontreeFromTmpForImportVersion2207()
        {
            //一時テーブルから工事情報ツリーのレコードを登録する(本テーブルにないもの)
            List<String> returnList = new List<string>();

            // Same statement as InsertConstructiontreeFromTmp: one row per distinct rebuilt staged
            // row whose nine-column key is not yet stored, using the same four bound parameters
            // for every row.
            StringBuilder strSql = new StringBuilder();
            strSql = new StringBuilder();
            strSql.Append(" INSERT INTO tr_construction_tree ( ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , first_kyosai_keiyaku_code ");
            strSql.Append("     , first_branch_code ");
            strSql.Append("     , upper_kyosai_keiyaku_code ");
            strSql.Append("     , upper_branch_code ");
            strSql.Append("     , own_kyosai_keiyaku_code ");
            strSql.Append("     , own_branch_code ");
            strSql.Append("     , first_kyosai_keiyaku_name ");
            strSql.Append("     , upper_kyosai_keiyaku_name ");
            strSql.Append("     , own_kyosai_keiyaku_name ");
            strSql.Append("     , remarks_to_receptor ");
            strSql.Append("     , reference_number_01 ");
            strSql.Append("     , reference_number_02 ");
            strSql.Append("     , reference_number_03 ");
            strSql.Append("     , additional_text_01 ");
            strSql.Append("     , additional_text_02 ");
            strSql.Append("     , additional_text_03 ");
            strSql.Append("     , created_kyosai_keiyaku_code ");
            strSql.Append("     , created_branch_code ");
            strSql.Append("     , imported_at ");
            strSql.Append("     , registered_at ");
            strSql.Append("     , updated_at ");
            strSql.Append(" ) ");
            strSql.Append(" SELECT DISTINCT ");
            strSql.Append("     tbl1.kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.branch_code ");
            strSql.Append("     , tbl1.construction_code ");
            strSql.Append("     , tbl1.first_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.first_branch_code ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.upper_branch_code ");
            strSql.Append("     , tbl1.own_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.own_branch_code ");
            strSql.Append("     , tbl1.first_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.upper_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.own_kyosai_keiyaku_name ");
            strSql.Append("     , tbl1.remarks_to_receptor ");
            strSql.Append("     , tbl1.reference_number_01 ");
            strSql.Append("     , tbl1.reference_number_02 ");
            strSql.Append("     , tbl1.reference_number_03 ");
            strSql.Append("     , tbl1.additional_text_01 ");
            strSql.Append("     , tbl1.additional_text_02 ");
            strSql.Append("     , tbl1.additional_text_03 ");
            strSql.Append("     , tbl1.created_kyosai_keiyaku_code ");
            strSql.Append("     , tbl1.created_branch_code ");
            strSql.Append("     , tbl1.imported_at ");
            strSql.Append("     , tbl1.registered_at ");
            strSql.Append("     , tbl1.updated_at ");
            strSql.Append(" FROM ( ");
            strSql.Append(" SELECT DISTINCT ");
            strSql.Append("     tmptr.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.branch_code AS branch_code ");
            strSql.Append("     , tmptr.construction_code AS construction_code ");
            // Example: staged own 'A'/'01' with parameters 'B'/'02' gives upper 'A'/'01' and own
            // 'B'/'02', and first becomes 'B'/'02' only when @is_first is nonzero.
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_code ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_code ");
            strSql.Append("       END AS first_kyosai_keiyaku_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_branch_code ");
            strSql.Append("        ELSE tmptr.first_branch_code ");
            strSql.Append("       END AS first_branch_code ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_code AS upper_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.own_branch_code AS upper_branch_code ");
            strSql.Append("     , @own_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            strSql.Append("     , @own_branch_code AS own_branch_code ");
            strSql.Append("     , CASE ");
            strSql.Append("        WHEN  (@is_first) THEN @own_kyosai_keiyaku_name ");
            strSql.Append("        ELSE tmptr.first_kyosai_keiyaku_name ");
            strSql.Append("       END AS first_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.own_kyosai_keiyaku_name AS upper_kyosai_keiyaku_name ");
            strSql.Append("     , @own_kyosai_keiyaku_name AS own_kyosai_keiyaku_name ");
            strSql.Append("     , tmptr.remarks_to_receptor AS remarks_to_receptor ");
            strSql.Append("     , tmptr.reference_number_01 AS reference_number_01 ");
            strSql.Append("     , tmptr.reference_number_02 AS reference_number_02 ");
            strSql.Append("     , tmptr.reference_number_03 AS reference_number_03 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_01,'#013','') AS additional_text_01 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_02,'#013','') AS additional_text_02 ");
            strSql.Append("     , REPLACE(tmptr.additional_text_03,'#013','') AS additional_text_03 ");
            strSql.Append("     , tmptr.created_kyosai_keiyaku_code AS created_kyosai_keiyaku_code ");
            strSql.Append("     , tmptr.created_branch_code AS created_branch_code ");
            strSql.Append("     , tmptr.imported_at AS imported_at ");
            strSql.Append("     , tmptr.registered_at AS registered_at ");
            strSql.Append("     , tmptr.updated_at AS updated_at ");
            strSql.Append(" FROM TMP_tr_construction_tree tmptr ");
            strSql.Append(" ) tbl1 ");
            // Rebuilt keys already present are skipped, so repeating the statement with the same
            // staged rows and parameters adds nothing.
            strSql.Append(" WHERE NOT EXISTS ( ");
            strSql.Append("   SELECT * ");
            strSql.Append("   FROM tr_construction_tree trc ");
            strSql.Append("   WHERE tbl1.kyosai_keiyaku_code = trc.kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.branch_code = trc.branch_code AND ");
            strSql.Append("         tbl1.construction_code = trc.construction_code AND ");
            strSql.Append("         tbl1.first_kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.first_branch_code = trc.first_branch_code AND ");
            strSql.Append("         tbl1.upper_kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.upper_branch_code = trc.upper_branch_code AND ");
            strSql.Append("         tbl1.own_kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code AND ");
            strSql.Append("         tbl1.own_branch_code = trc.own_branch_code ");
            strSql.Append(" ) ");

            returnList.Add(strSql.ToString());

            return returnList;
        }

        /// <summary>
        /// 受付No参照SQL取得
        /// </summary>
        /// <returns></returns>
        public static string GetSqlApplicationConstructionCodeExists()
        {
            // Finds other constructions of the same kyosai_keiyaku_code and branch_code whose
            // construction_code or application_construction_code equals
            // @applicationConstructionCode; any returned row means another construction of that
            // branch already uses the code. Because the first two key parts are already fixed, the
            // NOT clause only drops the row whose construction_code is @constructionCode.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT ");
            strSql.Append("     kyosai_keiyaku_code ");
            strSql.Append("     , branch_code ");
            strSql.Append("     , construction_code ");
            strSql.Append("     , application_construction_code ");
            strSql.Append(" FROM ");
            strSql.Append("     tm_construction ");
            strSql.Append(" WHERE ");
            // The parentheses around the OR are required: AND binds tighter, so without them the
            // application_construction_code branch would match rows of any company and branch.
            strSql.Append("     (construction_code = @applicationConstructionCode ");
            strSql.Append("     OR application_construction_code = @applicationConstructionCode) ");
            strSql.Append("     AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("     AND branch_code = @branchCode ");
            // If @constructionCode is bound to NULL, the NOT clause evaluates to NULL for every
            // candidate row, so the statement returns no rows.
            strSql.Append("     AND NOT (kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("     AND branch_code = @branchCode ");
            strSql.Append("     AND construction_code = @constructionCode) ");
            return strSql.ToString();
        }

        /// <summary>
        /// 施工体系の行キー（9列）が更新中の tr_construction_tree の行と同じである条件
        /// </summary>
        private static string MatchesTreeRow(string alias)
        {
            // Builds a nine-term AND condition that ties the aliased table to the outer
            // tr_construction_tree row of an UPDATE. For alias 'trc' it yields
            // 'trc.kyosai_keiyaku_code = tr_construction_tree.kyosai_keiyaku_code AND
            // trc.branch_code = tr_construction_tree.branch_code AND ...' through own_branch_code.
            // The bare table name reaches the outer row only because each subquery that uses this
            // gives its inner copies an alias; alias is pasted into the SQL text as given.
            string[] keys = { "kyosai_keiyaku_code", "branch_code", "construction_code", "first_kyosai_keiyaku_code", "first_branch_code",
                "upper_kyosai_keiyaku_code", "upper_branch_code", "own_kyosai_keiyaku_code", "own_branch_code" };
            // Only the set of nine names matters, not their order; it must match the nine columns
            // used by the tree INNER JOIN, EXISTS and NOT EXISTS tests, or the update would
            // compare different keys in different places.
            return string.Join(" AND ", keys.Select(key => alias + "." + key + " = tr_construction_tree." + key));
        }
    }
}
