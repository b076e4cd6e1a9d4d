/*
 * Builds the SQL text used to read company and construction data for output: companies from
 * tm_company, construction details from tm_construction, and tree rows from tr_construction_tree.
 * Each method creates a new StringBuilder, appends one statement in fragments, and returns it as
 * the only element of a new list, so no state is shared between calls. Every statement uses named
 * placeholders such as @kyosai_keiyaku_code, and the caller must bind each one before running it.
 * Free-text columns pass through REPLACE so that embedded line feeds come back as the literal text
 * '#013'.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// Holds only static methods and no fields, so calls can be made in any order and any number of
    /// times.
    /// </summary>
    internal class OutputConstructionInfoSql
    {
        /// <summary>
        /// 自社法定福利費の事業所情報取得用のSQLを取得する
        /// </summary>
        /// <returns>自社法定福利費の事業所情報取得用のSQLの一覧</returns>
        public static List<string> GetSelectCompanyConstructor()
        {
            // The returned list always holds exactly one statement, so callers can take the first
            // element or loop over it with the same result.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            // The statement starts here; the builder created on the line above is replaced before
            // anything is appended to it.
            sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     kyosai_keiyaku_code ");
            sb.Append("     , branch_code ");
            sb.Append("     , corporate_number ");
            sb.Append("     , data_type ");
            sb.Append("     , company_type ");
            sb.Append("     , kyosai_keiyaku_name ");
            sb.Append("     , post_code ");
            sb.Append("     , prefecture ");
            // REPLACE turns each line feed, char(10), into the four characters '#013' so an
            // address value holds no line break; for example 'Chiyoda' + LF + 'Bldg 3F' becomes
            // 'Chiyoda#013Bldg 3F'. A carriage return, char(13), is not touched, so a CR LF pair
            // comes back as CR followed by '#013'.
            sb.Append("     , REPLACE(address_1, char(10), '#013') AS address_1 ");
            sb.Append("     , REPLACE(address_2, char(10), '#013') AS address_2 ");
            sb.Append("     , REPLACE(address_3, char(10), '#013') AS address_3 ");
            sb.Append("     , tel ");
            sb.Append("     , fax ");
            sb.Append("     , contact_mail_address ");
            sb.Append("     , contact_department ");
            sb.Append("     , contact_position ");
            sb.Append("     , contact_person_name ");
            sb.Append("     , cutoff_date ");
            sb.Append("     , cutoff_date_month_type ");
            sb.Append("     , registered_at ");
            sb.Append("     , updated_at ");
            sb.Append("     , branch_business_code ");
            sb.Append("     , ccus_company_id ");
            sb.Append(" FROM  tm_company ");
            // Both key parameters must be bound; the query returns only tm_company rows matching
            // this key pair, and an empty result set if there is none.
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       branch_code = @branch_code ");
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 取引事業所の事業所情報取得用のSQLを取得する
        /// </summary>
        /// <returns>取引事業所の事業所情報取得用のSQLの一覧</returns>
        public static List<string> GetSelectCompanySubcon()
        {
            // Same single-statement list pattern as GetSelectCompanyConstructor, but the statement
            // combines four SELECTs with UNION.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            // The first of four SELECTs joins on the tree row's own kyosai_keiyaku_code and
            // branch_code, so it returns the company under which the tree row is filed.
            sb.Append(" SELECT DISTINCT ");
            sb.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sb.Append("     , tmc.branch_code AS branch_code ");
            sb.Append("     , tmc.corporate_number AS corporate_number ");
            // The column comes back under the alias date_type here, not data_type as in
            // GetSelectCompanyConstructor, so a reader that looks columns up by name must use
            // date_type for this query.
            sb.Append("     , tmc.data_type AS date_type ");
            sb.Append("     , tmc.company_type AS company_type ");
            sb.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sb.Append("     , tmc.post_code AS post_code ");
            sb.Append("     , tmc.prefecture AS prefecture ");
            // Same line feed to '#013' replacement as in GetSelectCompanyConstructor, applied to
            // each address column in all four parts.
            sb.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sb.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sb.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sb.Append("     , tmc.tel AS tel ");
            sb.Append("     , tmc.fax AS fax ");
            sb.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sb.Append("     , tmc.contact_department AS contact_department ");
            sb.Append("     , tmc.contact_position AS contact_position ");
            sb.Append("     , tmc.contact_person_name AS contact_person_name ");
            sb.Append("     , tmc.cutoff_date AS cutoff_date ");
            sb.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sb.Append("     , tmc.registered_at AS registered_at ");
            sb.Append("     , tmc.updated_at AS updated_at ");
            // This column and ccus_company_id have no alias, so their result names come from the
            // column names. All four parts list them last.
            sb.Append("     , tmc.branch_business_code ");
            sb.Append("     , tmc.ccus_company_id ");
            sb.Append(" FROM  tm_company as tmc ");
            sb.Append(" INNER JOIN tr_construction_tree as trc ");
            sb.Append(" ON    tmc.kyosai_keiyaku_code = trc.kyosai_keiyaku_code ");
            sb.Append(" AND   tmc.branch_code = trc.branch_code ");      
            // Each part filters tree rows by the same key pair, construction code and own company
            // pair. Parts two and three also filter on the first or upper company pair, which adds
            // four more parameters. With @kyosai_keiyaku_code, @branch_code, @construction_code,
            // the two @own_ values, the two @first_ values and the two @upper_ values, the
            // statement needs nine parameters bound.
            sb.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       trc.branch_code = @branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code AND ");
            sb.Append("       trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code ");
            // UNION needs every part to have the same number of columns in the same order with
            // compatible types, so a column added to one select list must be added to all four.
            // UNION also removes duplicate rows across the whole result.
            sb.Append(" UNION ");
            sb.Append(" SELECT ");
            sb.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sb.Append("     , tmc.branch_code AS branch_code ");
            sb.Append("     , tmc.corporate_number AS corporate_number ");
            sb.Append("     , tmc.data_type AS date_type ");
            sb.Append("     , tmc.company_type AS company_type ");
            sb.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sb.Append("     , tmc.post_code AS post_code ");
            sb.Append("     , tmc.prefecture AS prefecture ");
            sb.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sb.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sb.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sb.Append("     , tmc.tel AS tel ");
            sb.Append("     , tmc.fax AS fax ");
            sb.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sb.Append("     , tmc.contact_department AS contact_department ");
            sb.Append("     , tmc.contact_position AS contact_position ");
            sb.Append("     , tmc.contact_person_name AS contact_person_name ");
            sb.Append("     , tmc.cutoff_date AS cutoff_date ");
            sb.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sb.Append("     , tmc.registered_at AS registered_at ");
            sb.Append("     , tmc.updated_at AS updated_at ");
            sb.Append("     , tmc.branch_business_code ");
            sb.Append("     , tmc.ccus_company_id ");
            sb.Append(" FROM  tm_company as tmc ");
            sb.Append(" INNER JOIN tr_construction_tree as trc ");
            // The second part joins on first_kyosai_keiyaku_code and first_branch_code, so it
            // returns the company recorded as first in the matching tree row.
            sb.Append(" ON    tmc.kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code ");
            sb.Append(" AND   tmc.branch_code = trc.first_branch_code ");
            sb.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       trc.branch_code = @branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code AND ");
            // These two conditions require @first_kyosai_keiyaku_code and @first_branch_code to
            // match the stored first company. If they do not match, this part contributes no row.
            sb.Append("       trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code AND ");
            sb.Append("       trc.first_branch_code = @first_branch_code AND ");
            sb.Append("       trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code ");
            sb.Append(" UNION ");
            sb.Append(" SELECT ");
            sb.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sb.Append("     , tmc.branch_code AS branch_code ");
            sb.Append("     , tmc.corporate_number AS corporate_number ");
            sb.Append("     , tmc.data_type AS date_type ");
            sb.Append("     , tmc.company_type AS company_type ");
            sb.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sb.Append("     , tmc.post_code AS post_code ");
            sb.Append("     , tmc.prefecture AS prefecture ");
            sb.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sb.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sb.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sb.Append("     , tmc.tel AS tel ");
            sb.Append("     , tmc.fax AS fax ");
            sb.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sb.Append("     , tmc.contact_department AS contact_department ");
            sb.Append("     , tmc.contact_position AS contact_position ");
            sb.Append("     , tmc.contact_person_name AS contact_person_name ");
            sb.Append("     , tmc.cutoff_date AS cutoff_date ");
            sb.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sb.Append("     , tmc.registered_at AS registered_at ");
            sb.Append("     , tmc.updated_at AS updated_at ");
            sb.Append("     , tmc.branch_business_code ");
            sb.Append("     , tmc.ccus_company_id ");
            sb.Append(" FROM  tm_company as tmc ");
            sb.Append(" INNER JOIN tr_construction_tree as trc ");
            // The third part joins on the upper company pair and returns the company recorded as
            // upper in the tree row.
            sb.Append(" ON    tmc.kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code ");
            sb.Append(" AND   tmc.branch_code = trc.upper_branch_code ");
            sb.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       trc.branch_code = @branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code AND ");
            // As in the second part, the bound @upper_ values must equal the stored upper pair, or
            // this part returns nothing.
            sb.Append("       trc.upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code AND ");
            sb.Append("       trc.upper_branch_code = @upper_branch_code AND ");
            sb.Append("       trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code ");
            sb.Append(" UNION ");
            sb.Append(" SELECT ");
            sb.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sb.Append("     , tmc.branch_code AS branch_code ");
            sb.Append("     , tmc.corporate_number AS corporate_number ");
            sb.Append("     , tmc.data_type AS date_type ");
            sb.Append("     , tmc.company_type AS company_type ");
            sb.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sb.Append("     , tmc.post_code AS post_code ");
            sb.Append("     , tmc.prefecture AS prefecture ");
            sb.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sb.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sb.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sb.Append("     , tmc.tel AS tel ");
            sb.Append("     , tmc.fax AS fax ");
            sb.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sb.Append("     , tmc.contact_department AS contact_department ");
            sb.Append("     , tmc.contact_position AS contact_position ");
            sb.Append("     , tmc.contact_person_name AS contact_person_name ");
            sb.Append("     , tmc.cutoff_date AS cutoff_date ");
            sb.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sb.Append("     , tmc.registered_at AS registered_at ");
            sb.Append("     , tmc.updated_at AS updated_at ");
            sb.Append("     , tmc.branch_business_code ");
            sb.Append("     , tmc.ccus_company_id ");
            sb.Append(" FROM  tm_company as tmc ");
            sb.Append(" INNER JOIN tr_construction_tree as trc ");
            // The fourth part joins on the own company pair and returns the company recorded as
            // own in the tree row.
            sb.Append(" ON    tmc.kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code ");
            sb.Append(" AND   tmc.branch_code = trc.own_branch_code ");
            sb.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       trc.branch_code = @branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code AND ");
            sb.Append("       trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code ");

            // All four parts go into one string. For example, if the key company is A, the first
            // and upper companies are both B, and the own company is C, the result holds rows for
            // A, B and C. B appears once, because its two rows are identical and UNION drops the
            // repeat.
            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 工事情報取得用のSQLを取得する
        /// </summary>
        /// <returns>工事情報取得用のSQLの一覧</returns>
        public static List<string> GetSelectConstructionInfo()
        {
            // Returns a one-element list, like the other methods, holding a single SELECT on
            // tm_construction.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            sb.Append(" SELECT ");
            // DISTINCT drops result rows that match in every selected column.
            sb.Append("     DISTINCT ");
            sb.Append("     kyosai_keiyaku_code ");
            sb.Append("     , branch_code ");
            sb.Append("     , construction_code ");
            sb.Append("     , kyosai_keiyaku_name ");
            // construction_name, owner_name, contractor_name and additional_text_01 to 03 get the
            // line feed to '#013' replacement.
            sb.Append("     , REPLACE(construction_name, char(10), '#013') AS construction_name ");
            sb.Append("     , data_type ");
            sb.Append("     , report_type ");
            sb.Append("     , business_code ");
            sb.Append("     , branch_business_code ");
            sb.Append("     , REPLACE(owner_name, char(10), '#013') AS owner_name ");
            sb.Append("     , REPLACE(contractor_name, char(10), '#013') AS contractor_name ");
            sb.Append("     , construction_starting_date ");
            sb.Append("     , construction_completion_date ");
            sb.Append("     , contractor_type ");
            sb.Append("     , cutoff_date ");
            sb.Append("     , cutoff_date_month_type ");
            sb.Append("     , company_name_alias ");
            sb.Append("     , post_code ");
            sb.Append("     , prefecture ");
            // In this statement, address_1 to address_3 are returned as stored, without the
            // REPLACE applied to the tm_company address columns in the company queries.
            sb.Append("     , address_1 ");
            sb.Append("     , address_2 ");
            sb.Append("     , address_3 ");
            sb.Append("     , tel ");
            sb.Append("     , fax ");
            sb.Append("     , contact_mail_address ");
            sb.Append("     , contact_department ");
            sb.Append("     , contact_position ");
            sb.Append("     , contact_person_name ");
            sb.Append("     , REPLACE(additional_text_01, char(10), '#013') AS additional_text_01 ");
            sb.Append("     , REPLACE(additional_text_02, char(10), '#013') AS additional_text_02 ");
            sb.Append("     , REPLACE(additional_text_03, char(10), '#013') AS additional_text_03 ");
            sb.Append("     , registered_at ");
            sb.Append("     , updated_at ");
            sb.Append("     , construction_status ");
            sb.Append("     , electronic_application_status ");
            sb.Append("     , site_id ");
            sb.Append("     , jv_name ");
            sb.Append("     , site_id_sub_number ");
            sb.Append("     , jv_status ");
            // These last three columns are read in the same way as the others and must be present
            // in tm_construction for the statement to run.
            sb.Append("    , designated_format_import_status ");
            sb.Append("    , prime_first_batch_csv_import_status ");
            sb.Append("    , application_construction_code ");
            sb.Append(" FROM tm_construction ");
            // The statement needs three parameters: the key pair and the construction code.
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       branch_code = @branch_code AND ");
            sb.Append("       construction_code = @construction_code ");

            listSql.Add(sb.ToString());

            return listSql;
        }
        
        /// <summary>
        /// 帳票作成側の工事ツリー情報取得用のSQLを取得する
        /// </summary>
        /// <returns>帳票作成側の工事ツリー情報取得用のSQLの一覧</returns>
        public static List<string> GetSelectConstructionTreeConstractor()
        {
            // Returns a one-element list holding a tree query filtered from the side of the
            // company recorded as own.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     trc.kyosai_keiyaku_code ");
            sb.Append("     , trc.branch_code ");
            sb.Append("     , trc.construction_code ");
            sb.Append("     , trc.first_kyosai_keiyaku_code ");
            sb.Append("     , trc.first_branch_code ");
            sb.Append("     , trc.upper_kyosai_keiyaku_code ");
            sb.Append("     , trc.upper_branch_code ");
            sb.Append("     , trc.own_kyosai_keiyaku_code ");
            sb.Append("     , trc.own_branch_code ");
            sb.Append("     , trc.first_kyosai_keiyaku_name ");
            sb.Append("     , trc.upper_kyosai_keiyaku_name ");
            sb.Append("     , trc.own_kyosai_keiyaku_name ");
            sb.Append("     , trc.remarks_to_receptor ");
            sb.Append("     , trc.reference_number_01 ");
            sb.Append("     , trc.reference_number_02 ");
            sb.Append("     , trc.reference_number_03 ");
            // Only the three additional_text columns get the line feed replacement.
            // remarks_to_receptor and the reference numbers come back as stored.
            sb.Append("     , REPLACE(trc.additional_text_01, char(10), '#013') AS additional_text_01 ");
            sb.Append("     , REPLACE(trc.additional_text_02, char(10), '#013') AS additional_text_02 ");
            sb.Append("     , REPLACE(trc.additional_text_03, char(10), '#013') AS additional_text_03 ");
            sb.Append("     , trc.created_kyosai_keiyaku_code ");
            sb.Append("     , trc.created_branch_code ");
            sb.Append("     , trc.registered_at ");
            sb.Append("     , trc.updated_at ");
            sb.Append(" FROM  tr_construction_tree as trc ");
            // The inner join keeps only tree rows that have a matching tm_construction row on all
            // three key columns. No tm_construction columns are selected, so the join works only
            // as an existence filter.
            sb.Append(" INNER JOIN tm_construction as tmc ");
            sb.Append(" ON    trc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            sb.Append(" AND   trc.branch_code = tmc.branch_code ");
            sb.Append(" AND   trc.construction_code = tmc.construction_code ");
            // The filter covers the own company pair and the construction code but not
            // kyosai_keiyaku_code or branch_code. Tree rows with the same construction code under
            // different key companies can therefore all be returned. The statement needs three
            // parameters.
            sb.Append(" WHERE trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code ");

            listSql.Add(sb.ToString());

            return listSql;
        }

        /// <summary>
        /// 帳票依頼側の工事ツリー情報取得用のSQLを取得する
        /// </summary>
        /// <returns>帳票依頼側の工事ツリー情報取得用のSQLの一覧</returns>
        public static List<string> GetSelectConstructionTreeSubcon()
        {
            // Returns a one-element list holding a tree query for one fully specified position in
            // the tree. It selects the same columns and uses the same join as
            // GetSelectConstructionTreeConstractor.
            List<string> listSql = new List<string>();
            StringBuilder sb = new StringBuilder();

            sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     trc.kyosai_keiyaku_code ");
            sb.Append("     , trc.branch_code ");
            sb.Append("     , trc.construction_code ");
            sb.Append("     , trc.first_kyosai_keiyaku_code ");
            sb.Append("     , trc.first_branch_code ");
            sb.Append("     , trc.upper_kyosai_keiyaku_code ");
            sb.Append("     , trc.upper_branch_code ");
            sb.Append("     , trc.own_kyosai_keiyaku_code ");
            sb.Append("     , trc.own_branch_code ");
            sb.Append("     , trc.first_kyosai_keiyaku_name ");
            sb.Append("     , trc.upper_kyosai_keiyaku_name ");
            sb.Append("     , trc.own_kyosai_keiyaku_name ");
            sb.Append("     , trc.remarks_to_receptor ");
            sb.Append("     , trc.reference_number_01 ");
            sb.Append("     , trc.reference_number_02 ");
            sb.Append("     , trc.reference_number_03 ");
            // Same replacement as in GetSelectConstructionTreeConstractor. The different spacing
            // around the comma does not change the SQL.
            sb.Append("     , REPLACE(trc.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sb.Append("     , REPLACE(trc.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sb.Append("     , REPLACE(trc.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sb.Append("     , trc.created_kyosai_keiyaku_code ");
            sb.Append("     , trc.created_branch_code ");
            sb.Append("     , trc.registered_at ");
            sb.Append("     , trc.updated_at ");
            sb.Append(" FROM  tr_construction_tree as trc ");
            // As in GetSelectConstructionTreeConstractor, this inner join drops tree rows that
            // have no matching construction, and no tm_construction column is returned.
            sb.Append(" INNER JOIN tm_construction as tmc ");
            sb.Append(" ON    trc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            sb.Append(" AND   trc.branch_code = tmc.branch_code ");
            sb.Append(" AND   trc.construction_code = tmc.construction_code ");
            // Every tree position column is matched here: the key pair, the own, first and upper
            // company pairs, and the construction code. The statement needs nine parameters bound,
            // and a mismatch in any one of them gives an empty result.
            sb.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       trc.branch_code = @branch_code AND ");
            sb.Append("       trc.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("       trc.own_branch_code = @own_branch_code AND ");
            sb.Append("       trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code AND ");
            sb.Append("       trc.first_branch_code = @first_branch_code AND ");
            sb.Append("       trc.upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code AND ");
            sb.Append("       trc.upper_branch_code = @upper_branch_code AND ");
            sb.Append("       trc.construction_code = @construction_code ");

            // The single statement is added to the list in the same way as in the other methods.
            listSql.Add(sb.ToString());

            return listSql;
        }
    }
}
