/*
 * Builds the SQL text used to read one construction's companies, its construction master row, its
 * construction-tree rows and its daily or monthly working-history rows. Each public method is
 * static and keeps no state. Each one assembles a single statement in a fresh StringBuilder and
 * returns it as the only element of a new List<string>. Running the statement and binding every
 * @-prefixed name is left to the caller. Every statement is scoped by the @kyosai_keiyaku_code,
 * @branch_code and @construction_code triple, and most narrow further by receiver, reporter or
 * first-company code pairs. Many text columns are read through REPLACE, so their line feeds come
 * back as the literal text #013.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace RensaRix.Model.Sql
{
    /// <summary>
    /// The class has no fields, so its methods can be called in any order and any number of times.
    /// Each call builds and returns a new list, and changing one returned list does not affect
    /// later calls. Every statement is plain text with named placeholders, so a caller must bind
    /// each placeholder that the chosen statement names. That set of names differs between the
    /// reporter-pair variants and the first-pair variants below.
    /// </summary>
    internal class OutputWorkingHistoryInfoSQL
    {
        /// <summary>
        /// 法人番号検索SQLを取得する。
        /// </summary>
        /// <returns></returns>
        /// 以下テーブルより法人番号、支店コードを取得すること。
        /// ① 自社の会社情報
        /// ② 直接配置の相手先の会社情報
        /// ③ 最下請けの会社情報
        /// ④ 上請け側の会社情報 元請け・下請け共用
        /// ⑤ 上請け側の会社情報 上請け
        public static List<string> GetSelectAllCompaniesRelatedConstruction()
        {
            // The list receives exactly one statement below, so a caller that loops over the
            // returned list runs a single query for this method.
            var sqlList = new List<string>();
            var sql = new StringBuilder();

            sql = new StringBuilder();
            // First branch: the company whose own codes equal @kyosai_keiyaku_code and
            // @branch_code, reached through the tree row's own key columns. It appears only when
            // the construction has at least one tr_construction_tree row, because the company is
            // reached through that join rather than read from tm_company directly.
            sql.Append(" SELECT ");
            sql.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("     , tmc.branch_code AS branch_code ");
            sql.Append("     , tmc.corporate_number AS corporate_number ");
            // The data_type column is returned under the alias date_type in all four branches, so
            // code reading this result must look the value up by date_type.
            sql.Append("     , tmc.data_type AS date_type ");
            sql.Append("     , tmc.company_type AS company_type ");
            sql.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("     , tmc.post_code AS post_code ");
            sql.Append("     , tmc.prefecture AS prefecture ");
            // REPLACE turns each line-feed character, char(10), into the four-character text #013,
            // so a multi-line address comes back on one line. A carriage return stored before the
            // line feed is left in place, and a NULL address stays NULL.
            sql.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("     , tmc.tel AS tel ");
            sql.Append("     , tmc.fax AS fax ");
            sql.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("     , tmc.contact_department AS contact_department ");
            sql.Append("     , tmc.contact_position AS contact_position ");
            sql.Append("     , tmc.contact_person_name AS contact_person_name ");
            sql.Append("     , tmc.cutoff_date AS cutoff_date ");
            sql.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("     , tmc.registered_at AS registered_at ");
            sql.Append("     , tmc.updated_at AS updated_at ");
            sql.Append("     , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("     , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append(" FROM  tm_company as tmc ");
            // This is an inner join, so a tree row whose code pair has no tm_company row adds
            // nothing. A construction with no tree rows gives an empty result, not an error.
            sql.Append(" INNER JOIN tr_construction_tree as trc ");
            sql.Append("     ON tmc.kyosai_keiyaku_code = trc.kyosai_keiyaku_code ");
            sql.Append("     AND tmc.branch_code = trc.branch_code ");
            // All four branches use the same three placeholders, so one set of bound values scopes
            // every branch to the same construction's tree rows.
            sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("     AND trc.branch_code = @branch_code ");
            sql.Append("     AND trc.construction_code = @construction_code ");
            // UNION, not UNION ALL, removes rows that are identical in every column. All columns
            // come from tm_company, so a company reached through several roles or several tree
            // rows is returned once. Example: with first company P and tree rows (upper P, own A)
            // and (upper A, own B), the result holds P, A and B once each, plus the company of the
            // parameter pair.
            sql.Append(" UNION ");
            sql.Append(" SELECT ");
            // Every branch of a UNION must return the same number of columns in the same order,
            // because UNION pairs columns by position. A column added to one branch has to be
            // added at the same place in all four.
            sql.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("     , tmc.branch_code AS branch_code ");
            sql.Append("     , tmc.corporate_number AS corporate_number ");
            sql.Append("     , tmc.data_type AS date_type ");
            sql.Append("     , tmc.company_type AS company_type ");
            sql.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("     , tmc.post_code AS post_code ");
            sql.Append("     , tmc.prefecture AS prefecture ");
            sql.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("     , tmc.tel AS tel ");
            sql.Append("     , tmc.fax AS fax ");
            sql.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("     , tmc.contact_department AS contact_department ");
            sql.Append("     , tmc.contact_position AS contact_position ");
            sql.Append("     , tmc.contact_person_name AS contact_person_name ");
            sql.Append("     , tmc.cutoff_date AS cutoff_date ");
            sql.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("     , tmc.registered_at AS registered_at ");
            sql.Append("     , tmc.updated_at AS updated_at ");
            sql.Append("     , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("     , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append(" FROM  tm_company as tmc ");
            sql.Append(" INNER JOIN tr_construction_tree as trc ");
            // Second branch: the company named in each tree row's first_kyosai_keiyaku_code and
            // first_branch_code pair.
            sql.Append("     ON tmc.kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code ");
            sql.Append("     AND tmc.branch_code = trc.first_branch_code ");
            sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("     AND trc.branch_code = @branch_code ");
            sql.Append("     AND trc.construction_code = @construction_code ");
            sql.Append(" UNION ");
            sql.Append(" SELECT ");
            sql.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("     , tmc.branch_code AS branch_code ");
            sql.Append("     , tmc.corporate_number AS corporate_number ");
            sql.Append("     , tmc.data_type AS date_type ");
            sql.Append("     , tmc.company_type AS company_type ");
            sql.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("     , tmc.post_code AS post_code ");
            sql.Append("     , tmc.prefecture AS prefecture ");
            sql.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("     , tmc.tel AS tel ");
            sql.Append("     , tmc.fax AS fax ");
            sql.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("     , tmc.contact_department AS contact_department ");
            sql.Append("     , tmc.contact_position AS contact_position ");
            sql.Append("     , tmc.contact_person_name AS contact_person_name ");
            sql.Append("     , tmc.cutoff_date AS cutoff_date ");
            sql.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("     , tmc.registered_at AS registered_at ");
            sql.Append("     , tmc.updated_at AS updated_at ");
            sql.Append("     , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("     , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append(" FROM  tm_company as tmc ");
            sql.Append(" INNER JOIN tr_construction_tree as trc ");
            // Third branch: each tree row's upper company, joined through the upper_ code pair.
            sql.Append("     ON tmc.kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code ");
            sql.Append("     AND tmc.branch_code = trc.upper_branch_code ");
            sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("     AND trc.branch_code = @branch_code ");
            sql.Append("     AND trc.construction_code = @construction_code ");
            sql.Append(" UNION ");
            sql.Append(" SELECT ");
            sql.Append("     tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("     , tmc.branch_code AS branch_code ");
            sql.Append("     , tmc.corporate_number AS corporate_number ");
            sql.Append("     , tmc.data_type AS date_type ");
            sql.Append("     , tmc.company_type AS company_type ");
            sql.Append("     , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("     , tmc.post_code AS post_code ");
            sql.Append("     , tmc.prefecture AS prefecture ");
            sql.Append("     , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("     , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("     , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("     , tmc.tel AS tel ");
            sql.Append("     , tmc.fax AS fax ");
            sql.Append("     , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("     , tmc.contact_department AS contact_department ");
            sql.Append("     , tmc.contact_position AS contact_position ");
            sql.Append("     , tmc.contact_person_name AS contact_person_name ");
            sql.Append("     , tmc.cutoff_date AS cutoff_date ");
            sql.Append("     , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("     , tmc.registered_at AS registered_at ");
            sql.Append("     , tmc.updated_at AS updated_at ");
            sql.Append("     , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("     , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append(" FROM  tm_company as tmc ");
            sql.Append(" INNER JOIN tr_construction_tree as trc ");
            // Fourth branch: each tree row's own company, joined through the own_ code pair.
            // Together with the upper branch, this covers both ends of every link stored in the
            // tree.
            sql.Append("     ON tmc.kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code ");
            sql.Append("     AND tmc.branch_code = trc.own_branch_code ");
            sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("     AND trc.branch_code = @branch_code ");
            sql.Append("     AND trc.construction_code = @construction_code ");
            // ToString is taken once, after the last branch, so the four SELECTs reach the
            // database as a single UNION statement.
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        public static List<string> GetSelectAllCompaniesLessThanSecond()
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // The outer SELECT * returns set a's columns unchanged, so the result has the same
            // column names as GetSelectAllCompaniesRelatedConstruction, including date_type.
            sql.Append(" SELECT * FROM ");
            sql.Append(" ( ");
            sql.Append("     SELECT ");
            // The two branches of a must keep identical column lists in the same order, and the
            // outer SELECT * exposes exactly these names to the caller.
            sql.Append("         tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("         , tmc.branch_code AS branch_code ");
            sql.Append("         , tmc.corporate_number AS corporate_number ");
            sql.Append("         , tmc.data_type AS date_type ");
            sql.Append("         , tmc.company_type AS company_type ");
            sql.Append("         , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("         , tmc.post_code AS post_code ");
            sql.Append("         , tmc.prefecture AS prefecture ");
            sql.Append("         , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("         , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("         , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("         , tmc.tel AS tel ");
            sql.Append("         , tmc.fax AS fax ");
            sql.Append("         , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("         , tmc.contact_department AS contact_department ");
            sql.Append("         , tmc.contact_position AS contact_position ");
            sql.Append("         , tmc.contact_person_name AS contact_person_name ");
            sql.Append("         , tmc.cutoff_date AS cutoff_date ");
            sql.Append("         , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("         , tmc.registered_at AS registered_at ");
            sql.Append("         , tmc.updated_at AS updated_at ");
            sql.Append("         , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("         , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append("     FROM  tm_company as tmc ");
            sql.Append("     INNER JOIN tr_construction_tree as trc ");
            sql.Append("         ON tmc.kyosai_keiyaku_code = trc.upper_kyosai_keiyaku_code ");
            sql.Append("         AND tmc.branch_code = trc.upper_branch_code ");
            sql.Append("     WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("         AND trc.branch_code = @branch_code ");
            sql.Append("         AND trc.construction_code = @construction_code ");
            // The first-company pair limits set a to tree rows under the given first company. Rows
            // of the same construction under another first company contribute nothing.
            sql.Append("         AND trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append("         AND trc.first_branch_code = @first_branch_code ");
            // This UNION merges the upper and own companies of those rows, so a company that is
            // own in one row and upper in the next appears once.
            sql.Append("     UNION ");
            sql.Append("     SELECT ");
            sql.Append("         tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("         , tmc.branch_code AS branch_code ");
            sql.Append("         , tmc.corporate_number AS corporate_number ");
            sql.Append("         , tmc.data_type AS date_type ");
            sql.Append("         , tmc.company_type AS company_type ");
            sql.Append("         , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("         , tmc.post_code AS post_code ");
            sql.Append("         , tmc.prefecture AS prefecture ");
            sql.Append("         , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("         , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("         , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("         , tmc.tel AS tel ");
            sql.Append("         , tmc.fax AS fax ");
            sql.Append("         , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("         , tmc.contact_department AS contact_department ");
            sql.Append("         , tmc.contact_position AS contact_position ");
            sql.Append("         , tmc.contact_person_name AS contact_person_name ");
            sql.Append("         , tmc.cutoff_date AS cutoff_date ");
            sql.Append("         , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("         , tmc.registered_at AS registered_at ");
            sql.Append("         , tmc.updated_at AS updated_at ");
            sql.Append("         , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("         , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append("     FROM  tm_company as tmc ");
            sql.Append("     INNER JOIN tr_construction_tree as trc ");
            sql.Append("         ON tmc.kyosai_keiyaku_code = trc.own_kyosai_keiyaku_code ");
            sql.Append("         AND tmc.branch_code = trc.own_branch_code ");
            sql.Append("     WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("         AND trc.branch_code = @branch_code ");
            sql.Append("         AND trc.construction_code = @construction_code ");
            sql.Append("         AND trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append("         AND trc.first_branch_code = @first_branch_code ");
            // The derived table is named a so that the NOT EXISTS condition below can refer to its
            // code pair.
            sql.Append(" ) AS a ");
            // NOT EXISTS keeps a row of a only when no row of b has the same kyosai_keiyaku_code
            // and branch_code. The other columns selected inside b play no part in the match.
            sql.Append(" WHERE NOT EXISTS ( ");
            sql.Append("     SELECT * FROM ");
            sql.Append("     ( ");
            sql.Append("         SELECT ");
            // The columns of b need not line up with those of a, since only the code pair is
            // compared. The two branches of b must still match each other by position for their
            // UNION.
            sql.Append("             tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("             , tmc.branch_code AS branch_code ");
            sql.Append("             , tmc.corporate_number AS corporate_number ");
            sql.Append("             , tmc.data_type AS date_type ");
            sql.Append("             , tmc.company_type AS company_type ");
            sql.Append("             , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("             , tmc.post_code AS post_code ");
            sql.Append("             , tmc.prefecture AS prefecture ");
            sql.Append("             , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("             , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("             , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("             , tmc.tel AS tel ");
            sql.Append("             , tmc.fax AS fax ");
            sql.Append("             , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("             , tmc.contact_department AS contact_department ");
            sql.Append("             , tmc.contact_position AS contact_position ");
            sql.Append("             , tmc.contact_person_name AS contact_person_name ");
            sql.Append("             , tmc.cutoff_date AS cutoff_date ");
            sql.Append("             , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("             , tmc.registered_at AS registered_at ");
            sql.Append("             , tmc.updated_at AS updated_at ");
            sql.Append("             , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("             , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append("         FROM  tm_company as tmc ");
            sql.Append("         INNER JOIN tr_construction_tree as trc ");
            // First part of b: the company of the parameter pair itself, reached through the tree
            // row's own key. This part has no first-company filter, so it matches for any tree row
            // of the construction.
            sql.Append("             ON tmc.kyosai_keiyaku_code = trc.kyosai_keiyaku_code ");
            sql.Append("             AND tmc.branch_code = trc.branch_code ");
            sql.Append("         WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("             AND trc.branch_code = @branch_code ");
            sql.Append("             AND trc.construction_code = @construction_code ");
            sql.Append("         UNION ");
            sql.Append("         SELECT ");
            sql.Append("             tmc.kyosai_keiyaku_code AS kyosai_keiyaku_code ");
            sql.Append("             , tmc.branch_code AS branch_code ");
            sql.Append("             , tmc.corporate_number AS corporate_number ");
            sql.Append("             , tmc.data_type AS date_type ");
            sql.Append("             , tmc.company_type AS company_type ");
            sql.Append("             , tmc.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sql.Append("             , tmc.post_code AS post_code ");
            sql.Append("             , tmc.prefecture AS prefecture ");
            sql.Append("             , REPLACE(tmc.address_1, char(10), '#013') AS address_1 ");
            sql.Append("             , REPLACE(tmc.address_2, char(10), '#013') AS address_2 ");
            sql.Append("             , REPLACE(tmc.address_3, char(10), '#013') AS address_3 ");
            sql.Append("             , tmc.tel AS tel ");
            sql.Append("             , tmc.fax AS fax ");
            sql.Append("             , tmc.contact_mail_address AS contact_mail_address ");
            sql.Append("             , tmc.contact_department AS contact_department ");
            sql.Append("             , tmc.contact_position AS contact_position ");
            sql.Append("             , tmc.contact_person_name AS contact_person_name ");
            sql.Append("             , tmc.cutoff_date AS cutoff_date ");
            sql.Append("             , tmc.cutoff_date_month_type AS cutoff_date_month_type ");
            sql.Append("             , tmc.registered_at AS registered_at ");
            sql.Append("             , tmc.updated_at AS updated_at ");
            sql.Append("             , tmc.branch_business_code ");//条約自体会社等において共通で使用する支店の区分
            sql.Append("             , tmc.ccus_company_id ");//CCUSにデータ連携するID番号
            sql.Append("         FROM  tm_company as tmc ");
            sql.Append("         INNER JOIN tr_construction_tree as trc ");
            // Second part of b: the first company named by the placeholders, reached through the
            // first_ columns with the same first-company filter as set a.
            sql.Append("             ON tmc.kyosai_keiyaku_code = trc.first_kyosai_keiyaku_code ");
            sql.Append("             AND tmc.branch_code = trc.first_branch_code ");
            sql.Append("         WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("             AND trc.branch_code = @branch_code ");
            sql.Append("             AND trc.construction_code = @construction_code ");
            sql.Append("             AND trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append("             AND trc.first_branch_code = @first_branch_code ");
            sql.Append("     ) AS b ");
            // The correlation ties b to the current row of a by code pair only. A company is
            // therefore excluded as soon as it plays either excluded role, whatever role it has in
            // set a.
            sql.Append("     WHERE a.kyosai_keiyaku_code = b.kyosai_keiyaku_code ");
            sql.Append("         AND a.branch_code = b.branch_code ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 現場情報検索SQLを取得する。
        /// </summary>
        /// <returns></returns>
        public static List<string> GetSelectConstructionInfo()
        {
            // Reads the construction master row for one construction, with its names, dates,
            // status values, contact fields and additional texts.
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , kyosai_keiyaku_name ");
            // The construction, owner and contractor names and the three additional texts pass
            // through REPLACE, so their line feeds come back as #013, as the company addresses do.
            sql.Append("     , REPLACE(construction_name, char(10) ,'#013') AS construction_name ");
            sql.Append("     , data_type ");
            sql.Append("     , report_type ");
            sql.Append("     , business_code ");
            sql.Append("     , branch_business_code ");
            sql.Append("     , REPLACE(owner_name, char(10), '#013') AS owner_name ");
            sql.Append("     , REPLACE(contractor_name, char(10) ,'#013') AS contractor_name ");
            sql.Append("     , construction_starting_date ");
            sql.Append("     , construction_completion_date ");
            sql.Append("     , contractor_type ");
            sql.Append("     , cutoff_date ");
            sql.Append("     , cutoff_date_month_type ");
            sql.Append("     , company_name_alias ");
            sql.Append("     , post_code ");
            sql.Append("     , prefecture ");
            // Here address_1 to address_3 are selected as stored, without the REPLACE applied to
            // tm_company addresses, so a line feed in them reaches the caller unchanged.
            sql.Append("     , address_1 ");
            sql.Append("     , address_2 ");
            sql.Append("     , address_3 ");
            sql.Append("     , tel ");
            sql.Append("     , fax ");
            sql.Append("     , contact_mail_address ");
            sql.Append("     , contact_department ");
            sql.Append("     , contact_position ");
            sql.Append("     , contact_person_name ");
            sql.Append("     , REPLACE(additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , registered_at ");
            sql.Append("     , updated_at ");
            sql.Append("     , construction_status ");
            sql.Append("     , electronic_application_status ");
            sql.Append("     , site_id ");
            sql.Append("     , site_id_sub_number ");
            sql.Append("     , jv_name ");
            sql.Append("     , jv_status ");
            // There is no join: every column comes from tm_construction, so names such as
            // kyosai_keiyaku_name and company_name_alias are whatever that table holds for the
            // construction.
            sql.Append(" FROM tm_construction ");
            sql.Append(" WHERE ");
            // Rows are chosen by the full three-part key. When the key is absent the result is
            // empty, so the caller has to handle a result with no rows.
            sql.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND branch_code = @branch_code ");
            sql.Append(" AND construction_code = @construction_code ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 就労履歴：締日99選択時SQLを取得する。
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectTrWorkingHistoryCutOffDay99()
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // Returns the daily working-history rows of one construction for one receiver pair and
            // one reporter pair within a working_year_month range. Each row carries the 31 day
            // columns and the worker's name. Nine placeholders must be bound: the construction
            // triple, the receiver and reporter pairs, @from_date and @to_date.
            sql.Append(" SELECT ");
            sql.Append("     wh.kyosai_keiyaku_code ");
            sql.Append("     , wh.branch_code ");
            sql.Append("     , wh.construction_code ");
            sql.Append("     , wh.first_kyosai_keiyaku_code ");
            sql.Append("     , wh.first_branch_code ");
            sql.Append("     , wh.upper_kyosai_keiyaku_code ");
            sql.Append("     , wh.upper_branch_code ");
            sql.Append("     , wh.own_kyosai_keiyaku_code ");
            sql.Append("     , wh.own_branch_code ");
            sql.Append("     , wh.receiver_kyosai_keiyaku_code ");
            sql.Append("     , wh.receiver_branch_code ");
            sql.Append("     , wh.reporter_kyosai_keiyaku_code ");
            sql.Append("     , wh.reporter_branch_code ");
            sql.Append("     , wh.working_year_month ");
            sql.Append("     , wh.row_number ");
            sql.Append("     , wh.kyosai_worker_code ");
            sql.Append("     , wh.technician_id ");
            // A worker name found in tm_worker wins over the name stored on the history row, and
            // each part falls back separately. Example: if the worker row has a last_name but a
            // NULL first_name, last_name comes from tm_worker and first_name from
            // tr_working_history. If no worker row matches, both parts come from the history row.
            sql.Append("     , CASE WHEN worker.last_name is null THEN wh.last_name ELSE worker.last_name END as last_name ");
            sql.Append("     , CASE WHEN worker.first_name is null THEN wh.first_name ELSE worker.first_name END as first_name ");
            // The day columns date_01 to date_31 are returned as stored, unlike the fixed
            // cutoff-day queries below, which return each as date_NN + 0.
            sql.Append("     , wh.date_01 ");
            sql.Append("     , wh.date_02 ");
            sql.Append("     , wh.date_03 ");
            sql.Append("     , wh.date_04 ");
            sql.Append("     , wh.date_05 ");
            sql.Append("     , wh.date_06 ");
            sql.Append("     , wh.date_07 ");
            sql.Append("     , wh.date_08 ");
            sql.Append("     , wh.date_09 ");
            sql.Append("     , wh.date_10 ");
            sql.Append("     , wh.date_11 ");
            sql.Append("     , wh.date_12 ");
            sql.Append("     , wh.date_13 ");
            sql.Append("     , wh.date_14 ");
            sql.Append("     , wh.date_15 ");
            sql.Append("     , wh.date_16 ");
            sql.Append("     , wh.date_17 ");
            sql.Append("     , wh.date_18 ");
            sql.Append("     , wh.date_19 ");
            sql.Append("     , wh.date_20 ");
            sql.Append("     , wh.date_21 ");
            sql.Append("     , wh.date_22 ");
            sql.Append("     , wh.date_23 ");
            sql.Append("     , wh.date_24 ");
            sql.Append("     , wh.date_25 ");
            sql.Append("     , wh.date_26 ");
            sql.Append("     , wh.date_27 ");
            sql.Append("     , wh.date_28 ");
            sql.Append("     , wh.date_29 ");
            sql.Append("     , wh.date_30 ");
            sql.Append("     , wh.date_31 ");
            sql.Append("     , REPLACE(wh.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(wh.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(wh.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , wh.registered_at ");
            sql.Append("     , wh.updated_at ");
            sql.Append(" FROM tr_working_history wh ");
            // LEFT JOIN keeps every history row even when no worker master row matches. If several
            // tm_worker rows share the join pair, the history row is repeated once per match.
            sql.Append(" LEFT JOIN tm_worker AS worker ");
            // The worker is looked up by the own company's contract code and the worker code;
            // own_branch_code plays no part in the match.
            sql.Append("    ON wh.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sql.Append("    AND wh.kyosai_worker_code = worker.kyosai_worker_code ");
            sql.Append(" WHERE ");
            sql.Append("     wh.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND wh.branch_code = @branch_code ");
            sql.Append(" AND wh.construction_code = @construction_code ");
            // Both the receiver pair and the reporter pair are required here, which is what
            // separates this query from SelectTrWorkingHistoryCutOffDay99ForSubcon.
            sql.Append(" AND wh.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append(" AND wh.receiver_branch_code = @receiver_branch_code ");
            sql.Append(" AND wh.reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append(" AND wh.reporter_branch_code = @reporter_branch_code ");
            sql.Append(" AND ");
            // BETWEEN includes both ends. @from_date and @to_date are compared with
            // working_year_month as bound, with no SUBSTR, so they must be in the same form as the
            // stored column. The fixed cutoff-day queries instead cut each bound to its first six
            // characters.
            sql.Append(" ( wh.working_year_month ");
            sql.Append("   BETWEEN @from_date AND @to_date ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 就労履歴：締日99選択時SQLを取得する。
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectTrWorkingHistoryCutOffDay99ForSubcon()
        {
            // Uses the same columns, worker join and name rule as
            // SelectTrWorkingHistoryCutOffDay99. Rows are chosen by the first-company pair instead
            // of the reporter pair. The caller therefore binds @first_kyosai_keiyaku_code and
            // @first_branch_code, and no reporter placeholders.
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     wh.kyosai_keiyaku_code ");
            sql.Append("     , wh.branch_code ");
            sql.Append("     , wh.construction_code ");
            sql.Append("     , wh.first_kyosai_keiyaku_code ");
            sql.Append("     , wh.first_branch_code ");
            sql.Append("     , wh.upper_kyosai_keiyaku_code ");
            sql.Append("     , wh.upper_branch_code ");
            sql.Append("     , wh.own_kyosai_keiyaku_code ");
            sql.Append("     , wh.own_branch_code ");
            sql.Append("     , wh.receiver_kyosai_keiyaku_code ");
            sql.Append("     , wh.receiver_branch_code ");
            sql.Append("     , wh.reporter_kyosai_keiyaku_code ");
            sql.Append("     , wh.reporter_branch_code ");
            sql.Append("     , wh.working_year_month ");
            sql.Append("     , wh.row_number ");
            sql.Append("     , wh.kyosai_worker_code ");
            sql.Append("     , wh.technician_id ");
            // Same per-part name fallback: tm_worker's name part when it is not NULL, otherwise
            // the history row's.
            sql.Append("     , CASE WHEN worker.last_name is null THEN wh.last_name ELSE worker.last_name END as last_name ");
            sql.Append("     , CASE WHEN worker.first_name is null THEN wh.first_name ELSE worker.first_name END as first_name ");
            sql.Append("     , wh.date_01 ");
            sql.Append("     , wh.date_02 ");
            sql.Append("     , wh.date_03 ");
            sql.Append("     , wh.date_04 ");
            sql.Append("     , wh.date_05 ");
            sql.Append("     , wh.date_06 ");
            sql.Append("     , wh.date_07 ");
            sql.Append("     , wh.date_08 ");
            sql.Append("     , wh.date_09 ");
            sql.Append("     , wh.date_10 ");
            sql.Append("     , wh.date_11 ");
            sql.Append("     , wh.date_12 ");
            sql.Append("     , wh.date_13 ");
            sql.Append("     , wh.date_14 ");
            sql.Append("     , wh.date_15 ");
            sql.Append("     , wh.date_16 ");
            sql.Append("     , wh.date_17 ");
            sql.Append("     , wh.date_18 ");
            sql.Append("     , wh.date_19 ");
            sql.Append("     , wh.date_20 ");
            sql.Append("     , wh.date_21 ");
            sql.Append("     , wh.date_22 ");
            sql.Append("     , wh.date_23 ");
            sql.Append("     , wh.date_24 ");
            sql.Append("     , wh.date_25 ");
            sql.Append("     , wh.date_26 ");
            sql.Append("     , wh.date_27 ");
            sql.Append("     , wh.date_28 ");
            sql.Append("     , wh.date_29 ");
            sql.Append("     , wh.date_30 ");
            sql.Append("     , wh.date_31 ");
            sql.Append("     , REPLACE(wh.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(wh.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(wh.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , wh.registered_at ");
            sql.Append("     , wh.updated_at ");
            sql.Append(" FROM tr_working_history wh ");
            sql.Append(" LEFT JOIN tm_worker AS worker ");
            sql.Append("    ON wh.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sql.Append("    AND wh.kyosai_worker_code = worker.kyosai_worker_code ");
            sql.Append(" WHERE ");
            sql.Append("     wh.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND wh.branch_code = @branch_code ");
            sql.Append(" AND wh.construction_code = @construction_code ");
            sql.Append(" AND wh.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append(" AND wh.receiver_branch_code = @receiver_branch_code ");
            // These two conditions take the place of the reporter conditions, so history rows from
            // any reporter under this first company and receiver are included.
            sql.Append(" AND wh.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append(" AND wh.first_branch_code = @first_branch_code ");
            sql.Append(" AND ");
            sql.Append(" ( wh.working_year_month ");
            // The same inclusive range on working_year_month, with the bounds compared exactly as
            // bound.
            sql.Append("   BETWEEN @from_date AND @to_date ");
            sql.Append(" ) ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 就労履歴：締日固定値選択時SQLを取得する。
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectTrWorkingHistoryCutOffDayFixedValue()
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // Returns the same history rows as the cutoff-day-99 query for the same receiver and
            // reporter pairs, with two differences. Each day column passes through + 0, and the
            // month range is taken from the first six characters of @from_date and @to_date.
            sql.Append(" SELECT ");
            sql.Append("    trw.kyosai_keiyaku_code ");
            sql.Append("    , trw.branch_code ");
            sql.Append("    , trw.construction_code ");
            sql.Append("    , trw.first_kyosai_keiyaku_code ");
            sql.Append("    , trw.first_branch_code ");
            sql.Append("    , trw.upper_kyosai_keiyaku_code ");
            sql.Append("    , trw.upper_branch_code ");
            sql.Append("    , trw.own_kyosai_keiyaku_code ");
            sql.Append("    , trw.own_branch_code ");
            sql.Append("    , trw.receiver_kyosai_keiyaku_code ");
            sql.Append("    , trw.receiver_branch_code ");
            sql.Append("    , trw.reporter_kyosai_keiyaku_code ");
            sql.Append("    , trw.reporter_branch_code ");
            sql.Append("    , trw.working_year_month ");
            sql.Append("    , trw.row_number ");
            sql.Append("    , trw.kyosai_worker_code ");
            sql.Append("    , trw.technician_id ");
            sql.Append("    , CASE WHEN worker.last_name is null THEN trw.last_name ELSE worker.last_name END as last_name ");
            sql.Append("    , CASE WHEN worker.first_name is null THEN trw.first_name ELSE worker.first_name END as first_name ");
            // Adding 0 makes each day column the result of a numeric expression, still named
            // date_NN. A NULL day stays NULL, because NULL + 0 is NULL.
            sql.Append("    , trw.date_01 + 0 AS date_01 ");
            sql.Append("    , trw.date_02 + 0 AS date_02 ");
            sql.Append("    , trw.date_03 + 0 AS date_03 ");
            sql.Append("    , trw.date_04 + 0 AS date_04 ");
            sql.Append("    , trw.date_05 + 0 AS date_05 ");
            sql.Append("    , trw.date_06 + 0 AS date_06 ");
            sql.Append("    , trw.date_07 + 0 AS date_07 ");
            sql.Append("    , trw.date_08 + 0 AS date_08 ");
            sql.Append("    , trw.date_09 + 0 AS date_09 ");
            sql.Append("    , trw.date_10 + 0 AS date_10 ");
            sql.Append("    , trw.date_11 + 0 AS date_11 ");
            sql.Append("    , trw.date_12 + 0 AS date_12 ");
            sql.Append("    , trw.date_13 + 0 AS date_13 ");
            sql.Append("    , trw.date_14 + 0 AS date_14 ");
            sql.Append("    , trw.date_15 + 0 AS date_15 ");
            sql.Append("    , trw.date_16 + 0 AS date_16 ");
            sql.Append("    , trw.date_17 + 0 AS date_17 ");
            sql.Append("    , trw.date_18 + 0 AS date_18 ");
            sql.Append("    , trw.date_19 + 0 AS date_19 ");
            sql.Append("    , trw.date_20 + 0 AS date_20 ");
            sql.Append("    , trw.date_21 + 0 AS date_21 ");
            sql.Append("    , trw.date_22 + 0 AS date_22 ");
            sql.Append("    , trw.date_23 + 0 AS date_23 ");
            sql.Append("    , trw.date_24 + 0 AS date_24 ");
            sql.Append("    , trw.date_25 + 0 AS date_25 ");
            sql.Append("    , trw.date_26 + 0 AS date_26 ");
            sql.Append("    , trw.date_27 + 0 AS date_27 ");
            sql.Append("    , trw.date_28 + 0 AS date_28 ");
            sql.Append("    , trw.date_29 + 0 AS date_29 ");
            sql.Append("    , trw.date_30 + 0 AS date_30 ");
            sql.Append("    , trw.date_31 + 0 AS date_31 ");
            sql.Append("    , REPLACE(trw.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("    , REPLACE(trw.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("    , REPLACE(trw.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("    , trw.registered_at ");
            sql.Append("    , trw.updated_at ");
            // The comma joins each history row with the derived table tbl1. An aggregate over
            // tr_working_history with no GROUP BY yields exactly one row, with NULL MAX and MIN
            // when nothing matches. This join therefore neither repeats nor drops rows of trw.
            sql.Append(" FROM tr_working_history trw, ");
            sql.Append(" ( ");
            sql.Append("    SELECT ");
            sql.Append("        MAX(trwh.working_year_month) AS max_date ");
            sql.Append("        , MIN(trwh.working_year_month) AS min_date ");
            sql.Append("    FROM tr_working_history trwh ");
            sql.Append("    WHERE ");
            sql.Append("        trwh.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("    AND trwh.branch_code = @branch_code ");
            sql.Append("    AND trwh.construction_code = @construction_code ");
            sql.Append("    AND trwh.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append("    AND trwh.receiver_branch_code = @receiver_branch_code ");
            // tbl1 is filtered by the same construction, receiver and reporter placeholders as the
            // outer WHERE, so one binding of each name serves both places.
            sql.Append("    AND trwh.reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append("    AND trwh.reporter_branch_code = @reporter_branch_code ");
            sql.Append(" ) tbl1 ");
            // The worker lookup is the same LEFT JOIN as in the cutoff-day-99 queries, keyed on
            // the own contract code and the worker code.
            sql.Append(" LEFT JOIN tm_worker AS worker ");
            sql.Append("    ON trw.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sql.Append("    AND trw.kyosai_worker_code = worker.kyosai_worker_code ");
            sql.Append(" WHERE ");
            sql.Append("        trw.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("    AND trw.branch_code = @branch_code ");
            sql.Append("    AND trw.construction_code = @construction_code ");
            sql.Append("    AND trw.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append("    AND trw.receiver_branch_code = @receiver_branch_code ");
            sql.Append("    AND trw.reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append("    AND trw.reporter_branch_code = @reporter_branch_code ");
            sql.Append("    AND ");
            sql.Append("       trw.working_year_month ");
            // SUBSTR(x,1,6) keeps the first six characters of each bound value. Example: an
            // eight-character yyyyMMdd value keeps its yyyyMM part. If working_year_month is
            // stored in that six-character form, every row from the from-month through the
            // to-month matches, both ends inclusive. A bound shorter than six characters is used
            // whole.
            sql.Append("       BETWEEN SUBSTR(@from_date,1,6) AND SUBSTR(@to_date,1,6) ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 就労履歴：締日固定値選択時SQLを取得する。
        /// </summary>
        /// <returns></returns>
        public static List<string> SelectTrWorkingHistoryCutOffDayFixedValueForSubcon()
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // Same as SelectTrWorkingHistoryCutOffDayFixedValue, except that both tbl1 and the
            // outer WHERE choose rows by the first-company pair instead of the reporter pair.
            sql.Append("SELECT ");
            sql.Append("    trw.kyosai_keiyaku_code ");
            sql.Append("    , trw.branch_code ");
            sql.Append("    , trw.construction_code ");
            sql.Append("    , trw.first_kyosai_keiyaku_code ");
            sql.Append("    , trw.first_branch_code ");
            sql.Append("    , trw.upper_kyosai_keiyaku_code ");
            sql.Append("    , trw.upper_branch_code ");
            sql.Append("    , trw.own_kyosai_keiyaku_code ");
            sql.Append("    , trw.own_branch_code ");
            sql.Append("    , trw.receiver_kyosai_keiyaku_code ");
            sql.Append("    , trw.receiver_branch_code ");
            sql.Append("    , trw.reporter_kyosai_keiyaku_code ");
            sql.Append("    , trw.reporter_branch_code ");
            sql.Append("    , trw.working_year_month ");
            sql.Append("    , trw.row_number ");
            sql.Append("    , trw.kyosai_worker_code ");
            sql.Append("    , trw.technician_id ");
            sql.Append("    , CASE WHEN worker.last_name is null THEN trw.last_name ELSE worker.last_name END as last_name ");
            sql.Append("    , CASE WHEN worker.first_name is null THEN trw.first_name ELSE worker.first_name END as first_name ");
            // Same + 0 treatment of the day columns as the reporter-based fixed cutoff-day query,
            // with NULL days staying NULL.
            sql.Append("    , trw.date_01 + 0 AS date_01 ");
            sql.Append("    , trw.date_02 + 0 AS date_02 ");
            sql.Append("    , trw.date_03 + 0 AS date_03 ");
            sql.Append("    , trw.date_04 + 0 AS date_04 ");
            sql.Append("    , trw.date_05 + 0 AS date_05 ");
            sql.Append("    , trw.date_06 + 0 AS date_06 ");
            sql.Append("    , trw.date_07 + 0 AS date_07 ");
            sql.Append("    , trw.date_08 + 0 AS date_08 ");
            sql.Append("    , trw.date_09 + 0 AS date_09 ");
            sql.Append("    , trw.date_10 + 0 AS date_10 ");
            sql.Append("    , trw.date_11 + 0 AS date_11 ");
            sql.Append("    , trw.date_12 + 0 AS date_12 ");
            sql.Append("    , trw.date_13 + 0 AS date_13 ");
            sql.Append("    , trw.date_14 + 0 AS date_14 ");
            sql.Append("    , trw.date_15 + 0 AS date_15 ");
            sql.Append("    , trw.date_16 + 0 AS date_16 ");
            sql.Append("    , trw.date_17 + 0 AS date_17 ");
            sql.Append("    , trw.date_18 + 0 AS date_18 ");
            sql.Append("    , trw.date_19 + 0 AS date_19 ");
            sql.Append("    , trw.date_20 + 0 AS date_20 ");
            sql.Append("    , trw.date_21 + 0 AS date_21 ");
            sql.Append("    , trw.date_22 + 0 AS date_22 ");
            sql.Append("    , trw.date_23 + 0 AS date_23 ");
            sql.Append("    , trw.date_24 + 0 AS date_24 ");
            sql.Append("    , trw.date_25 + 0 AS date_25 ");
            sql.Append("    , trw.date_26 + 0 AS date_26 ");
            sql.Append("    , trw.date_27 + 0 AS date_27 ");
            sql.Append("    , trw.date_28 + 0 AS date_28 ");
            sql.Append("    , trw.date_29 + 0 AS date_29 ");
            sql.Append("    , trw.date_30 + 0 AS date_30 ");
            sql.Append("    , trw.date_31 + 0 AS date_31 ");
            sql.Append("    , REPLACE(trw.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("    , REPLACE(trw.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("    , REPLACE(trw.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("    , trw.registered_at ");
            sql.Append("    , trw.updated_at ");
            sql.Append(" FROM tr_working_history trw, ");
            sql.Append(" ( ");
            sql.Append("    SELECT ");
            sql.Append("        MAX(trwh.working_year_month) AS max_date ");
            sql.Append("        , MIN(trwh.working_year_month) AS min_date ");
            sql.Append("    FROM tr_working_history trwh ");
            sql.Append("    WHERE ");
            sql.Append("        trwh.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("    AND trwh.branch_code = @branch_code ");
            sql.Append("    AND trwh.construction_code = @construction_code ");
            sql.Append("    AND trwh.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append("    AND trwh.receiver_branch_code = @receiver_branch_code ");
            // The first-company pair replaces the reporter pair inside tbl1, matching the outer
            // filter below.
            sql.Append("    AND trwh.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append("    AND trwh.first_branch_code = @first_branch_code ");
            sql.Append(" ) tbl1 ");
            sql.Append(" LEFT JOIN tm_worker AS worker ");
            sql.Append("    ON trw.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sql.Append("    AND trw.kyosai_worker_code = worker.kyosai_worker_code ");
            sql.Append(" WHERE ");
            sql.Append("        trw.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append("    AND trw.branch_code = @branch_code ");
            sql.Append("    AND trw.construction_code = @construction_code ");
            sql.Append("    AND trw.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append("    AND trw.receiver_branch_code = @receiver_branch_code ");
            // Outer filter on the first-company pair. No reporter placeholders appear anywhere in
            // this statement, so none need binding.
            sql.Append("    AND trw.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sql.Append("    AND trw.first_branch_code = @first_branch_code ");
            sql.Append("    AND ");
            sql.Append("       trw.working_year_month ");
            // The month range comes from the first six characters of each bound, inclusive at both
            // ends, as in the reporter-based query.
            sql.Append("       BETWEEN SUBSTR(@from_date,1,6) AND SUBSTR(@to_date,1,6) ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 月別集計就労履歴SQLを取得する。
        /// </summary>
        /// <param name="filterfirst"></param>
        /// <returns></returns>
        /// 元請けの場合の検索項目
        /// kyosai_keiyaku_code  //請負契約者コード
        /// ,branch_code //支店コード
        /// ,construction_code //現場コード
        /// ,receiver_kyosai_keiyaku_code //受領者請負契約者コード
        /// ,receiver_branch_code //受領者支店コード
        /// ,first_kyosai_keiyaku_code //最先施工者請負契約者コード
        /// ,first_branch_code //最先施工者支店コード
        /// ,reporter_kyosai_keiyaku_code //報告者請負契約者コード
        /// ,reporter_branch_code //報告者支店コード
        /// ,from_date //現場優先開始日
        /// ,to_date //現場優先終了日
        /// 下請けの場合の検索項目
        /// kyosai_keiyaku_code  //請負契約者コード
        /// ,branch_code //支店コード
        /// ,construction_code //現場コード
        /// ,receiver_kyosai_keiyaku_code //受領者請負契約者コード
        /// ,receiver_branch_code //受領者支店コード
        /// ,reporter_kyosai_keiyaku_code //報告者請負契約者コード
        /// ,reporter_branch_code //報告者支店コード
        /// ,from_date //現場優先開始日
        /// ,to_date //現場優先終了日

        public static List<string> SelectTmpWorkingHistoryMonthly(bool filterfirst = true)
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // Reads monthly working-history rows from tr_working_history_monthly for one
            // construction, receiver pair and reporter pair, optionally also narrowed to one first
            // company. With the default filterfirst true, eleven placeholders are referenced. With
            // false, the first-company pair is left out and nine remain.
            sql.Append(" SELECT ");
            sql.Append("     whm.kyosai_keiyaku_code ");
            sql.Append("     , whm.branch_code ");
            sql.Append("     , whm.construction_code ");
            sql.Append("     , whm.first_kyosai_keiyaku_code ");
            sql.Append("     , whm.first_branch_code ");
            sql.Append("     , whm.upper_kyosai_keiyaku_code ");
            sql.Append("     , whm.upper_branch_code ");
            sql.Append("     , whm.own_kyosai_keiyaku_code ");
            sql.Append("     , whm.own_branch_code ");
            sql.Append("     , whm.receiver_kyosai_keiyaku_code ");
            sql.Append("     , whm.receiver_branch_code ");
            sql.Append("     , whm.reporter_kyosai_keiyaku_code ");
            sql.Append("     , whm.reporter_branch_code ");
            // The period column here is working_year_month_cutoff_date rather than the daily
            // table's working_year_month, and the range below is applied to it.
            sql.Append("     , whm.working_year_month_cutoff_date ");
            sql.Append("     , whm.row_number ");
            sql.Append("     , whm.kyosai_worker_code ");
            sql.Append("     , whm.technician_id ");
            // Same name fallback as the daily queries: tm_worker's name part when it is not NULL,
            // otherwise the monthly row's.
            sql.Append("     , CASE WHEN worker.last_name is null THEN whm.last_name ELSE worker.last_name END as last_name ");
            sql.Append("     , CASE WHEN worker.first_name is null THEN whm.first_name ELSE worker.first_name END as first_name ");
            sql.Append("     , whm.position_code ");
            sql.Append("     , whm.input_type ");
            sql.Append("     , whm.total_stamps ");
            sql.Append("     , whm.adjustment_days ");
            // memo, ccus_working_history_import_flg and the two api_system_item columns carry no
            // table alias. They resolve by name across tr_working_history_monthly and tm_worker,
            // and stay valid only while exactly one of those tables has each name.
            sql.Append("     , memo ");
            sql.Append("     , ccus_working_history_import_flg ");
            sql.Append("     , api_system_item_01 ");
            sql.Append("     , api_system_item_02 ");
            sql.Append("     , REPLACE(whm.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(whm.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(whm.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , whm.registered_at ");
            sql.Append("     , whm.updated_at ");
            sql.Append(" FROM tr_working_history_monthly whm ");
            sql.Append(" LEFT JOIN tm_worker AS worker ");
            sql.Append("    ON whm.own_kyosai_keiyaku_code = worker.kyosai_keiyaku_code ");
            sql.Append("    AND whm.kyosai_worker_code = worker.kyosai_worker_code ");
            sql.Append(" WHERE ");
            sql.Append("     whm.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sql.Append(" AND whm.branch_code = @branch_code ");
            sql.Append(" AND whm.construction_code = @construction_code ");
            // With filterfirst false, these two conditions are not appended. Rows under every
            // first company of the construction are then returned, and the first-company
            // placeholders are not referenced.
            if (filterfirst) { 
                sql.Append(" AND whm.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
                sql.Append(" AND whm.first_branch_code = @first_branch_code ");
            }
            sql.Append(" AND whm.receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sql.Append(" AND whm.receiver_branch_code = @receiver_branch_code ");
            sql.Append(" AND whm.reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sql.Append(" AND whm.reporter_branch_code = @reporter_branch_code ");
            // BETWEEN includes both bounds, which are compared as bound with no SUBSTR, so they
            // must match the stored form of working_year_month_cutoff_date.
            sql.Append(" AND whm.working_year_month_cutoff_date ");
            sql.Append(" BETWEEN @from_date AND @to_date ");
            sqlList.Add(sql.ToString());

            return sqlList;
        }

        /// <summary>
        /// 構内工事だけ追加でHTX作る場合はこのメソッドを使う。適切な条件である必要があります。
        /// </summary>
        /// <param name="filterMode"></param>
        /// <returns></returns>
        public static List<string> GetSelectConstructionTreeSubcon(int filterMode=0)
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            // Returns the construction-tree rows of one construction that lie under one first
            // company. Each row carries the names, remarks, reference numbers and creator codes
            // stored on it. Five placeholders are referenced: the construction triple and the
            // first-company pair.
            sql.Append(" SELECT ");
            sql.Append("     trc.kyosai_keiyaku_code ");
            sql.Append("     , trc.branch_code ");
            sql.Append("     , trc.construction_code ");
            sql.Append("     , trc.first_kyosai_keiyaku_code ");
            sql.Append("     , trc.first_branch_code ");
            sql.Append("     , trc.upper_kyosai_keiyaku_code ");
            sql.Append("     , trc.upper_branch_code ");
            sql.Append("     , trc.own_kyosai_keiyaku_code ");
            sql.Append("     , trc.own_branch_code ");
            // These names are read from the tree row itself, not looked up in tm_company, so they
            // can differ from the company master.
            sql.Append("     , trc.first_kyosai_keiyaku_name ");
            sql.Append("     , trc.upper_kyosai_keiyaku_name ");
            sql.Append("     , trc.own_kyosai_keiyaku_name ");
            sql.Append("     , trc.remarks_to_receptor ");
            sql.Append("     , trc.reference_number_01 ");
            sql.Append("     , trc.reference_number_02 ");
            sql.Append("     , trc.reference_number_03 ");
            sql.Append("     , REPLACE(trc.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(trc.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(trc.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , trc.created_kyosai_keiyaku_code ");
            sql.Append("     , trc.created_branch_code ");
            sql.Append("     , trc.registered_at ");
            sql.Append("     , trc.updated_at ");
            sql.Append(" FROM  tr_construction_tree as trc ");
            // The inner join on the full construction key drops tree rows whose construction has
            // no tm_construction row. No tm_construction column is selected, so the join acts only
            // as that existence check.
            sql.Append(" INNER JOIN tm_construction as tmc ");
            sql.Append(" ON    trc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            sql.Append(" AND   trc.branch_code = tmc.branch_code ");
            sql.Append(" AND   trc.construction_code = tmc.construction_code ");

                //条件は受領と最後の2つが受領と同じこと。
                sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
                sql.Append("       trc.branch_code = @branch_code AND ");
                // The first-company pair restricts the rows to one first company's part of the
                // tree.
                sql.Append("       trc.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code AND ");
                sql.Append("       trc.first_branch_code = @first_branch_code AND ");
                sql.Append("       trc.construction_code = @construction_code ");

            
            // A single statement, returned as the only list element, like every other method here.
            sqlList.Add(sql.ToString());

            return sqlList;
        }
                
        /// <summary>
        /// Returns every construction-tree row of one construction, under all first companies. It
        /// uses the same columns and the same tm_construction existence check as
        /// GetSelectConstructionTreeSubcon. Only the construction triple is referenced, so three
        /// placeholders need binding.
        /// </summary>
        public static List<string> GetSelectConstructionTreeAll()
        {
            var sqlList = new List<string>();
            var sql = new StringBuilder();
            sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     trc.kyosai_keiyaku_code ");
            sql.Append("     , trc.branch_code ");
            sql.Append("     , trc.construction_code ");
            sql.Append("     , trc.first_kyosai_keiyaku_code ");
            sql.Append("     , trc.first_branch_code ");
            sql.Append("     , trc.upper_kyosai_keiyaku_code ");
            sql.Append("     , trc.upper_branch_code ");
            sql.Append("     , trc.own_kyosai_keiyaku_code ");
            sql.Append("     , trc.own_branch_code ");
            sql.Append("     , trc.first_kyosai_keiyaku_name ");
            sql.Append("     , trc.upper_kyosai_keiyaku_name ");
            sql.Append("     , trc.own_kyosai_keiyaku_name ");
            sql.Append("     , trc.remarks_to_receptor ");
            sql.Append("     , trc.reference_number_01 ");
            sql.Append("     , trc.reference_number_02 ");
            sql.Append("     , trc.reference_number_03 ");
            sql.Append("     , REPLACE(trc.additional_text_01, char(10) ,'#013') AS additional_text_01 ");
            sql.Append("     , REPLACE(trc.additional_text_02, char(10) ,'#013') AS additional_text_02 ");
            sql.Append("     , REPLACE(trc.additional_text_03, char(10) ,'#013') AS additional_text_03 ");
            sql.Append("     , trc.created_kyosai_keiyaku_code ");
            sql.Append("     , trc.created_branch_code ");
            sql.Append("     , trc.registered_at ");
            sql.Append("     , trc.updated_at ");
            sql.Append(" FROM  tr_construction_tree as trc ");
            // The same inner join on the full construction key: tree rows are returned only when
            // the construction exists in tm_construction.
            sql.Append(" INNER JOIN tm_construction as tmc ");
            sql.Append(" ON    trc.kyosai_keiyaku_code = tmc.kyosai_keiyaku_code ");
            sql.Append(" AND   trc.branch_code = tmc.branch_code ");
            sql.Append(" AND   trc.construction_code = tmc.construction_code ");

            //ここはFilterModeいらない。
            sql.Append(" WHERE trc.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sql.Append("       trc.branch_code = @branch_code AND ");
            // With no first-company condition, rows for every first company and every upper and
            // own link of the construction are returned.
            sql.Append("       trc.construction_code = @construction_code ");
            
            // The list again holds exactly this one statement.
            sqlList.Add(sql.ToString());
            return sqlList;
        }
    }
}
