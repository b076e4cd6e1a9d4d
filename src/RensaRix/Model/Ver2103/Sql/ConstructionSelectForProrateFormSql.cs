/*
 * Builds the query that searches constructions of one contractor and branch, used for proration,
 * while leaving out the construction currently being edited. Code columns are turned into readable
 * names through tm_classification, and the company name and alias come from tm_company. A free
 * word is matched against the codes, the name and the owner, and results are ordered by
 * registration time.
 */
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2103.Sql
{
    public class ConstructionSelectForProrateFormSql
    {
        /// <summary>
        /// 工事検索SQL
        /// </summary>
        /// <returns>工事検索SQL</returns>
        public static string GetSqlSearchConstruction()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     construction_code, ");
            sql.Append("     construction_name, ");
            sql.Append("     owner_name, ");
            sql.Append("     contractor_name, ");
            sql.Append("     construction.kyosai_keiyaku_code, ");
            sql.Append("     construction.branch_code, ");
            sql.Append("     company.kyosai_keiyaku_name, ");
            sql.Append("     class1.class_name AS report_type_description, ");
            sql.Append("     CASE WHEN construction.data_type = '1' THEN '' ELSE class2.class_name END AS data_type_description, ");
            sql.Append("     business_code, ");
            sql.Append("     construction.branch_business_code, ");
            sql.Append("     class3.class_name AS record_status_description, ");
            sql.Append("     construction_starting_date, ");
            sql.Append("     construction_completion_date, ");
            // A cutoff_date of '99' is shown as the fixed month-end label. Any other value is
            // shown as stored, while the raw cutoff_date is also returned separately.
            sql.Append("     CASE WHEN construction.cutoff_date = '99' THEN '末日' ELSE construction.cutoff_date END as cutoff_date_display, ");
            sql.Append("     construction.imported_at, ");
            sql.Append("     construction.registered_at, ");
            sql.Append("     construction.cutoff_date, ");
            sql.Append("     company.company_name_alias, ");
            sql.Append("     construction.construction_name_alias, ");
            sql.Append("     construction.report_type, ");
            sql.Append("     construction.electronic_application_status, ");
            sql.Append("     construction.construction_status, ");
            sql.Append("     construction.site_id, ");
            sql.Append("     construction.site_id_sub_number, ");
            sql.Append("     construction.jv_status, ");
            sql.Append("     company.corporate_number, ");
            sql.Append("     construction.multiple_construction_aggregation_status ");
            // When application_construction_code is NULL or empty, the construction's own code is
            // returned in its place. The caller therefore always receives a code to apply with.
            sql.Append("    , CASE ");
            sql.Append("          WHEN IFNULL(construction.application_construction_code, '') = '' ");
            sql.Append("              THEN construction.construction_code ");
            sql.Append("              ELSE construction.application_construction_code ");
            sql.Append("      END AS application_construction_code ");
            sql.Append(" FROM tm_construction AS construction ");
            sql.Append(" LEFT JOIN tm_classification AS class1 ON (class1.category_code = 'report_type' AND construction.report_type = class1.class_code) ");
            sql.Append(" LEFT JOIN tm_classification AS class2 ON (class2.category_code = 'data_type' AND construction.data_type = class2.class_code) ");
            sql.Append(" LEFT JOIN tm_classification AS class3 ON (class3.category_code = 'record_status' AND construction.record_status = class3.class_code) ");
            sql.Append(" LEFT JOIN tm_company AS company ON (construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code AND construction.branch_code = company.branch_code) ");
            sql.Append(" WHERE (construction_code LIKE @filterWord ");
            sql.Append("     OR application_construction_code LIKE @filterWord ");
            sql.Append("     OR construction_name LIKE @filterWord ");
            sql.Append("     OR owner_name LIKE @filterWord) ");
            // This mapping differs from the company searches: '1' keeps 'Y', '2' keeps 'N', and
            // any other value keeps every non-NULL status, because LIKE '%' matches any text. A
            // NULL status still fails in that last case.
            sql.Append("     AND CASE @hiddenRecordFilterMode WHEN '1' THEN construction.record_status = 'Y' WHEN '2' THEN construction.record_status = 'N' ELSE construction.record_status LIKE '%' END ");
            sql.Append("     AND construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND construction.branch_code = @branchCode ");
            // @ownConstructionCode drops the current construction from its own candidate list. A
            // NULL value would make the comparison NULL and return no rows.
            sql.Append("     AND construction.construction_code != @ownConstructionCode ");
            sql.Append(" ORDER BY construction.registered_at ");

            return sql.ToString();
        }
    }
}
