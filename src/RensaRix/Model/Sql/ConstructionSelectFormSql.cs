/*
 * Builds the SQL for the construction selection list. One static method returns a search over
 * tm_construction joined to classification names and the owning company, filtered by a keyword and
 * a record-status mode. The caller binds @filterWord, @filterWordForKyosaiKeiyakuCode,
 * @hiddenRecordFilterMode and @ownConstructionCode before running it.
 */
namespace RensaRix.Model.Sql
{
    using System.Text;

    public class ConstructionSelectFormSql
    {
        public static string GetSqlSearchConstruction()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     construction_code, ");
            sb.Append("     construction_name, ");
            sb.Append("     owner_name, ");
            sb.Append("     contractor_name, ");
            sb.Append("     construction.kyosai_keiyaku_code, ");
            sb.Append("     construction.branch_code, ");
            sb.Append("     company.kyosai_keiyaku_name, ");
            sb.Append("     class1.class_name AS report_type_description, ");
            // data_type '1' shows a blank description; other values show the classification name,
            // or NULL if no row matches.
            sb.Append("     CASE WHEN construction.data_type = '1' THEN '' ELSE class2.class_name END AS data_type_description, ");
            sb.Append("     business_code, ");
            sb.Append("     construction.branch_business_code, ");
            sb.Append("     class3.class_name AS record_status_description, ");
            sb.Append("     construction_starting_date, ");
            sb.Append("     construction_completion_date, ");
            // A stored cutoff of '99' is shown as the fixed month-end label, and any other value
            // is shown as stored. The raw cutoff_date is also returned a few columns later.
            sb.Append("     CASE WHEN construction.cutoff_date = '99' THEN '末日' ELSE construction.cutoff_date END as cutoff_date_display, ");
            sb.Append("     construction.imported_at, ");
            sb.Append("     construction.registered_at, ");
            sb.Append("     construction.cutoff_date, ");
            sb.Append("     company.company_name_alias, ");
            sb.Append("     construction.construction_name_alias, ");
            sb.Append("     construction.report_type, ");
            sb.Append("     construction.electronic_application_status, ");
            sb.Append("     construction.construction_status, ");
            sb.Append("     company.corporate_number, ");
            sb.Append("     construction.jv_status, ");  //[IK-010126]
            sb.Append("     construction.multiple_construction_aggregation_status "); //[IK-010126]
            
            sb.Append("     , CASE ");
            // IFNULL folds NULL into '', so both a NULL and an empty application code fall back to
            // the construction's own code. For example, a row with code C1 and no application code
            // returns C1.
            sb.Append("           WHEN IFNULL(construction.application_construction_code, '') = '' ");
            sb.Append("               THEN construction.construction_code ");
            sb.Append("               ELSE construction.application_construction_code ");
            sb.Append("     END AS application_construction_code ");

            sb.Append(" FROM tm_construction AS construction ");
            sb.Append(" LEFT JOIN tm_classification AS class1 ON (class1.category_code = 'report_type' AND construction.report_type = class1.class_code) ");
            sb.Append(" LEFT JOIN tm_classification AS class2 ON (class2.category_code = 'data_type' AND construction.data_type = class2.class_code) ");
            sb.Append(" LEFT JOIN tm_classification AS class3 ON (class3.category_code = 'record_status' AND construction.record_status = class3.class_code) ");
            // The company is matched on both kyosai_keiyaku_code and branch_code. Because this is
            // a LEFT JOIN, a construction with no company row still appears, with NULL company
            // columns.
            sb.Append(" LEFT JOIN tm_company AS company ON (construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code AND construction.branch_code = company.branch_code) ");
            sb.Append(" WHERE (construction_code LIKE @filterWord OR ");
            sb.Append("     application_construction_code LIKE @filterWord OR ");
            sb.Append("     construction_name LIKE @filterWord OR ");
            sb.Append("     owner_name LIKE @filterWord OR ");
            sb.Append("     contractor_name LIKE @filterWord OR ");
            sb.Append("     construction.kyosai_keiyaku_code LIKE @filterWordForKyosaiKeiyakuCode OR ");
            sb.Append("     construction.kyosai_keiyaku_name LIKE @filterWord) AND ");
            // Mode '1' keeps 'Y' rows, '2' keeps 'N' rows, and anything else uses LIKE '%', which
            // matches any non-NULL status. These codes differ from the company list, where '0' is
            // the catch-all.
            sb.Append("     CASE @hiddenRecordFilterMode WHEN '1' THEN construction.record_status = 'Y' WHEN '2' THEN construction.record_status = 'N' ELSE construction.record_status LIKE '%' END ");
            // from [F185-01]
            sb.Append(" ORDER BY ");
            // The row equal to @ownConstructionCode sorts as 0 and all others as 1, so that
            // construction comes first. For example, codes A, B and C with own code C give C, then
            // A and B by registered_at.
            sb.Append("     CASE WHEN construction_code = @ownConstructionCode THEN 0 ELSE 1 END "); //自工事を一覧の先頭に表示する、以下追加
            sb.Append("     ,construction.registered_at ");

            return sb.ToString();
        }
    }
}
