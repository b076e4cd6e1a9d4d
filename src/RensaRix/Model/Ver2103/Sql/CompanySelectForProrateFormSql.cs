/*
 * Builds the company search queries used when choosing companies for proration, both returning the
 * same columns from tm_company. Those columns are joined to tm_classification for readable type,
 * status and data-type names. Both share the free-word filter, the hidden-record filter, the
 * restriction to company types 1 to 3, and the requirement that corporate_number be empty. They
 * differ only in their final condition on contractor and branch codes. Results are ordered by
 * registration time.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    public class CompanySelectForProrateFormSql
    {
        /// <summary>
        /// 企業検索条件取得（按分用ＪＶ工事台帳）
        /// </summary>
        /// <returns>企業検索条件</returns>
        public static string GetSqlSearchCompanyForJvConstruction()
        {
            // Used for JV construction ledgers. Companies of any contractor code can appear, but
            // of the caller's own contractor code only the caller's own branch is listed.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code AS disp_kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , kyosai_keiyaku_name ");
            sql.Append("     , class2.class_name AS company_type_description ");
            sql.Append("     , class3.class_name AS record_status_description ");
            // The edit column holds a fixed label for company types '1' and '3' and an empty
            // string for type '2'.
            sql.Append("     , CASE company_type  ");
            sql.Append("         WHEN '1' THEN '登録・編集'  ");
            sql.Append("         WHEN '3' THEN '登録・編集'  ");
            sql.Append("         ELSE ''  ");
            sql.Append("         END AS edit ");
            // data_type '1' is shown with a blank description. Other data types show their
            // classification name, or NULL if no classification row matches.
            sql.Append("     , CASE  ");
            sql.Append("         WHEN data_type = '1'  ");
            sql.Append("             THEN ''  ");
            sql.Append("         ELSE class1.class_name  ");
            sql.Append("         END AS data_type_description ");
            sql.Append("     , post_code ");
            // In SQLite, concatenation with a NULL part yields NULL. A company with any NULL
            // address part therefore gets a NULL address and never matches the address LIKE below.
            sql.Append("     , prefecture || address_1 || address_2 || address_3 AS address ");
            sql.Append("     , tel ");
            sql.Append("     , fax ");
            sql.Append("     , contact_mail_address ");
            sql.Append("     , contact_person_name ");
            sql.Append("     , imported_at ");
            sql.Append("     , registered_at ");
            sql.Append("     , kyosai_keiyaku_code ");
            sql.Append("     , corporate_number ");
            sql.Append("     , branch_business_code ");
            sql.Append("     , data_type ");
            sql.Append("     , company_type ");
            sql.Append("     , company_name_alias ");
            sql.Append("     , report_type ");
            sql.Append("     , cutoff_date  ");
            sql.Append(" FROM ");
            sql.Append("     tm_company AS company  ");
            sql.Append("     LEFT JOIN tm_classification AS class1  ");
            sql.Append("         ON (  ");
            sql.Append("             class1.category_code = 'data_type'  ");
            sql.Append("             AND company.data_type = class1.class_code ");
            sql.Append("         )  ");
            sql.Append("     LEFT JOIN tm_classification AS class2  ");
            sql.Append("         ON (  ");
            sql.Append("             class2.category_code = 'company_type'  ");
            sql.Append("             AND company.company_type = class2.class_code ");
            sql.Append("         )  ");
            sql.Append("     LEFT JOIN tm_classification AS class3  ");
            sql.Append("         ON (  ");
            sql.Append("             class3.category_code = 'record_status'  ");
            sql.Append("             AND company.record_status = class3.class_code ");
            sql.Append("         )  ");
            sql.Append(" WHERE ");
            sql.Append("     (  ");
            // The contractor code column is matched against its own parameter,
            // @filterWordForKyosaiKeiyakuCode, while the other columns share @filterWord. Any LIKE
            // wildcards must be inside the bound values; for example, a value of %12% matches any
            // text containing 12.
            sql.Append("         kyosai_keiyaku_code like @filterWordForKyosaiKeiyakuCode  ");
            sql.Append("         OR branch_code like @filterWord  ");
            sql.Append("         OR kyosai_keiyaku_name like @filterWord  ");
            sql.Append("         OR post_code like @filterWord  ");
            sql.Append("         OR prefecture || address_1 || address_2 || address_3 like @filterWord  ");
            sql.Append("         OR tel like @filterWord  ");
            sql.Append("         OR fax like @filterWord  ");
            sql.Append("         OR contact_mail_address like @filterWord  ");
            sql.Append("         OR contact_person_name like @filterWord ");
            sql.Append("     )  ");
            // With mode '0', any non-empty record_status passes, while NULL fails, because the
            // comparison is then NULL. Mode '1' keeps only 'Y'. Every other value, including an
            // unexpected one, keeps only 'N'.
            sql.Append("     AND CASE @hiddenRecordFilterMode  ");
            sql.Append("         WHEN '0' THEN record_status != ''  ");
            sql.Append("         WHEN '1' THEN record_status = 'Y'  ");
            sql.Append("         ELSE record_status = 'N'  ");
            sql.Append("         END  ");
            sql.Append("     AND company_type IN ('1', '2', '3')  ");
            // COALESCE makes NULL and empty string equivalent, so only companies with no corporate
            // number are listed.
            sql.Append("     AND COALESCE(corporate_number, '') = '' ");
            // The subquery looks at the same company row again. It exists exactly when that row
            // has the given contractor code and a branch other than @branchCode. For example, with
            // contractor A and branch 01, row A/02 is excluded, while A/01 and any B row remain.
            sql.Append("     AND NOT EXISTS ( ");
            sql.Append("         SELECT * FROM tm_company AS siten ");
            sql.Append("         WHERE ");
            sql.Append("             company.kyosai_keiyaku_code = siten.kyosai_keiyaku_code ");
            sql.Append("             AND company.branch_code = siten.branch_code ");
            sql.Append("             AND siten.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("             AND siten.branch_code != @branchCode ");
            sql.Append("         ) ");
            sql.Append(" ORDER BY ");
            sql.Append("     registered_at ");

            return sql.ToString();
        }

        /// <summary>
        /// 企業検索条件取得（按分用ＪＶ工事台帳以外）
        /// </summary>
        /// <returns>企業検索条件</returns>
        public static string GetSqlSearchCompanyForNotJv()
        {
            // Used for ledgers other than JV. The query is identical to the JV search apart from
            // its final condition.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code AS disp_kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , kyosai_keiyaku_name ");
            sql.Append("     , class2.class_name AS company_type_description ");
            sql.Append("     , class3.class_name AS record_status_description ");
            sql.Append("     , CASE company_type  ");
            sql.Append("         WHEN '1' THEN '登録・編集'  ");
            sql.Append("         WHEN '3' THEN '登録・編集'  ");
            sql.Append("         ELSE ''  ");
            sql.Append("         END AS edit ");
            sql.Append("     , CASE  ");
            sql.Append("         WHEN data_type = '1'  ");
            sql.Append("             THEN ''  ");
            sql.Append("         ELSE class1.class_name  ");
            sql.Append("         END AS data_type_description ");
            sql.Append("     , post_code ");
            sql.Append("     , prefecture || address_1 || address_2 || address_3 AS address ");
            sql.Append("     , tel ");
            sql.Append("     , fax ");
            sql.Append("     , contact_mail_address ");
            sql.Append("     , contact_person_name ");
            sql.Append("     , imported_at ");
            sql.Append("     , registered_at ");
            sql.Append("     , kyosai_keiyaku_code ");
            sql.Append("     , corporate_number ");
            sql.Append("     , branch_business_code ");
            sql.Append("     , data_type ");
            sql.Append("     , company_type ");
            sql.Append("     , company_name_alias ");
            sql.Append("     , report_type ");
            sql.Append("     , cutoff_date  ");
            sql.Append(" FROM ");
            sql.Append("     tm_company AS company  ");
            sql.Append("     LEFT JOIN tm_classification AS class1  ");
            sql.Append("         ON (  ");
            sql.Append("             class1.category_code = 'data_type'  ");
            sql.Append("             AND company.data_type = class1.class_code ");
            sql.Append("         )  ");
            sql.Append("     LEFT JOIN tm_classification AS class2  ");
            sql.Append("         ON (  ");
            sql.Append("             class2.category_code = 'company_type'  ");
            sql.Append("             AND company.company_type = class2.class_code ");
            sql.Append("         )  ");
            sql.Append("     LEFT JOIN tm_classification AS class3  ");
            sql.Append("         ON (  ");
            sql.Append("             class3.category_code = 'record_status'  ");
            sql.Append("             AND company.record_status = class3.class_code ");
            sql.Append("         )  ");
            sql.Append(" WHERE ");
            sql.Append("     (  ");
            sql.Append("         kyosai_keiyaku_code like @filterWordForKyosaiKeiyakuCode  ");
            sql.Append("         OR branch_code like @filterWord  ");
            sql.Append("         OR kyosai_keiyaku_name like @filterWord  ");
            sql.Append("         OR post_code like @filterWord  ");
            sql.Append("         OR prefecture || address_1 || address_2 || address_3 like @filterWord  ");
            sql.Append("         OR tel like @filterWord  ");
            sql.Append("         OR fax like @filterWord  ");
            sql.Append("         OR contact_mail_address like @filterWord  ");
            sql.Append("         OR contact_person_name like @filterWord ");
            sql.Append("     )  ");
            sql.Append("     AND CASE @hiddenRecordFilterMode  ");
            sql.Append("         WHEN '0' THEN record_status != ''  ");
            sql.Append("         WHEN '1' THEN record_status = 'Y'  ");
            sql.Append("         ELSE record_status = 'N'  ");
            sql.Append("         END  ");
            sql.Append("     AND company_type IN ('1', '2', '3')  ");
            sql.Append("     AND COALESCE(corporate_number, '') = '' ");
            // Restricts the list to the given contractor code across all its branches. Only
            // @kyosaiKeiyakuCode is bound for this, with no branch filter.
            sql.Append("     AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append(" ORDER BY ");
            sql.Append("     registered_at ");
            return sql.ToString();
        }
    }
}
