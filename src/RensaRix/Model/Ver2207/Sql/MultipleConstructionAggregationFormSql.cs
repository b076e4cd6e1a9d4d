/*
 * Builds SQL text for the screen that groups several constructions under one contractor
 * construction, and each method returns a new string with no shared state.
 * tr_multiple_construction_aggregation links a contractor construction, keyed by the three
 * contractor_* columns, to member construction codes. Those links can be listed, checked, inserted
 * and deleted, either one at a time or all together. A separate update writes the aggregation
 * status onto tm_construction. Other queries read saved prorate rows, list constructions eligible
 * for prorating, and read the whole company master.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 連続した工事の集計対象工事SQL文
    /// </summary>
    public class MultipleConstructionAggregationFormSql
    {
        /// <summary>
        ///  工事支店事業単位をSELECT
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectConstructionBranchBusiness()
        {
            // Reads one construction by its three-part key, with its branch business name. The
            // join uses kyosai_keiyaku_code and branch_business_code, so a missing master row
            // leaves the name NULL while the construction is still returned.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     const.kyosai_keiyaku_code ");
            sb.Append("     , const.branch_code ");
            sb.Append("     , const.construction_code ");
            sb.Append("     , const.branch_business_code ");
            sb.Append("     , branch.branch_business_name ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction AS const ");
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_branch_business AS branch ");
            sb.Append("         ON const.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            sb.Append("         AND const.branch_business_code = branch.branch_business_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND const.branch_code = @branchCode ");
            sb.Append("     AND const.construction_code = @constructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 連続した工事の集計対象工事をSELECT（画面用SQL文）
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectMultipleConstructionAggregationForDisp()
        {
            // Lists the member constructions of one contractor construction, with the details
            // needed for display, ordered by member construction code.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    branch.contractor_kyosai_keiyaku_code ");
            sb.Append("    , branch.contractor_branch_code ");
            sb.Append("    , branch.contractor_construction_code ");
            sb.Append("    , branch.construction_code ");
            sb.Append("    , const.construction_name ");
            sb.Append("    , const.construction_name_alias ");
            sb.Append("    , const.site_id ");
            sb.Append("    , const.construction_starting_date ");
            sb.Append("    , const.construction_completion_date ");
            sb.Append("    , const.cutoff_date ");
            sb.Append("    , const.electronic_application_status ");
            sb.Append("    , const.jv_status ");
            sb.Append("    , const.branch_business_code ");
            sb.Append("    , const.construction_status ");
            sb.Append("    , const.multiple_construction_aggregation_status ");
            sb.Append("    , CASE ");
            // Falls back to construction_code when application_construction_code is NULL or empty,
            // as the other queries in this project do.
            sb.Append("          WHEN IFNULL(const.application_construction_code, '') = '' ");
            sb.Append("              THEN const.construction_code ");
            sb.Append("              ELSE const.application_construction_code ");
            sb.Append("    END AS application_construction_code ");
            sb.Append(" FROM ");
            sb.Append("    tr_multiple_construction_aggregation AS branch ");
            sb.Append(" LEFT JOIN ");
            sb.Append("    tm_construction AS const ");
            // Members are looked up under the contractor's own kyosai_keiyaku_code and
            // branch_code, matched only by construction_code. A member code with no such
            // construction still appears, with NULL detail columns.
            sb.Append("         ON branch.contractor_kyosai_keiyaku_code = const.kyosai_keiyaku_code ");
            sb.Append("         AND branch.contractor_branch_code = const.branch_code ");
            sb.Append("         AND branch.construction_code = const.construction_code ");
            sb.Append(" WHERE ");
            sb.Append("    branch.contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sb.Append("    AND branch.contractor_branch_code = @contractorBranchCode ");
            sb.Append("    AND branch.contractor_construction_code = @contractorConstructionCode ");
            sb.Append(" ORDER BY ");
            sb.Append("    branch.construction_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 連続した工事の集計対象工事をSELECT
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectMultipleConstructionAggregation()
        {
            // Matches all four key columns, so a non-empty result means that exact link already
            // exists. An empty result means it does not.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    contractor_kyosai_keiyaku_code ");
            sb.Append("    , contractor_branch_code ");
            sb.Append("    , contractor_construction_code ");
            sb.Append("    , construction_code ");
            sb.Append(" FROM ");
            sb.Append("    tr_multiple_construction_aggregation ");
            sb.Append(" WHERE ");
            sb.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sb.Append("    AND contractor_branch_code = @contractorBranchCode ");
            sb.Append("    AND contractor_construction_code = @contractorConstructionCode ");
            sb.Append("    AND construction_code = @constructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 連続した工事の集計対象工事DELETE
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteAllMultipleConstructionAggregation()
        {
            // Removes every member link of one contractor construction.
            // GetSqlDeleteMultipleConstructionAggregation adds construction_code to remove a
            // single member.
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tr_multiple_construction_aggregation ");
            sb.Append(" WHERE ");
            sb.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sb.Append("    AND contractor_branch_code = @contractorBranchCode ");
            sb.Append("    AND contractor_construction_code = @contractorConstructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 連続した工事の集計対象工事DELETE
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteMultipleConstructionAggregation()
        {
            // Deletes one link only. If no row matches, nothing is changed.
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE ");
            sb.Append(" FROM ");
            sb.Append("    tr_multiple_construction_aggregation ");
            sb.Append(" WHERE ");
            sb.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sb.Append("    AND contractor_branch_code = @contractorBranchCode ");
            sb.Append("    AND contractor_construction_code = @contractorConstructionCode ");
            sb.Append("    AND construction_code = @constructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 連続した工事の集計対象工事INSERT（画面用SQL）
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertMultipleConstructionAggregation()
        {
            // The statement does not check for an existing row.
            // GetSqlSelectMultipleConstructionAggregation can be run first with the same four
            // parameters to test for one.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT ");
            sb.Append(" INTO tr_multiple_construction_aggregation( ");
            sb.Append("    contractor_kyosai_keiyaku_code ");
            sb.Append("    , contractor_branch_code ");
            sb.Append("    , contractor_construction_code ");
            sb.Append("    , construction_code ");
            sb.Append(" ) ");
            sb.Append(" VALUES ( ");
            sb.Append("    @contractorKyosaiKeiyakuCode ");
            sb.Append("    , @contractorBranchCode ");
            sb.Append("    , @contractorConstructionCode ");
            sb.Append("    , @constructionCode ");
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 按分元工事（登録用）をSELECT
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectOriginationConstructionSave()
        {
            // Returns every saved origination row for one construction, across all
            // working_year_month_cutoff_date values, since no month is filtered.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    prorate_origination_kyosai_keiyaku_code ");
            sb.Append("    , prorate_origination_branch_code ");
            sb.Append("    , prorate_origination_construction_code ");
            sb.Append("    , working_year_month_cutoff_date ");
            sb.Append("    , prorate_type ");
            sb.Append("    , prorate_origination_construction_name ");
            sb.Append("    , site_id ");
            sb.Append("    , total_days ");
            sb.Append("    , registered_at ");
            sb.Append(" FROM ");
            sb.Append("    tr_prorate_origination_construction_save ");
            sb.Append(" WHERE ");
            sb.Append("    prorate_origination_kyosai_keiyaku_code = @prorateOriginationKyosaiKeiyakuCode ");
            sb.Append("    AND prorate_origination_branch_code = @prorateOriginationBranchCode ");
            sb.Append("    AND prorate_origination_construction_code = @prorateOriginationConstructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 按分先工事（登録用）をSELECT
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectDestinationConstructionSave()
        {
            // Filters on the destination key, so it returns the rows where this construction
            // receives a share, along with the origination each row belongs to. There is no ORDER
            // BY, so display_order and row_number are returned but do not set the row order.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    row_number ");
            sb.Append("    , prorate_origination_kyosai_keiyaku_code ");
            sb.Append("    , prorate_origination_branch_code ");
            sb.Append("    , prorate_origination_construction_code ");
            sb.Append("    , prorate_destination_kyosai_keiyaku_code ");
            sb.Append("    , prorate_destination_branch_code ");
            sb.Append("    , prorate_destination_kyosai_keiyaku_name ");
            sb.Append("    , prorate_destination_construction_code ");
            sb.Append("    , prorate_destination_construction_name ");
            sb.Append("    , construction_starting_date ");
            sb.Append("    , construction_completion_date ");
            sb.Append("    , prorate_ratio ");
            sb.Append("    , input_prorate_stamps ");
            sb.Append("    , display_order ");
            sb.Append(" FROM ");
            sb.Append("    tr_prorate_destination_construction_save ");
            sb.Append(" WHERE ");
            sb.Append("    prorate_destination_kyosai_keiyaku_code = @prorateDestinationKyosaiKeiyakuCode ");
            sb.Append("    AND prorate_destination_branch_code = @prorateDestinationBranchCode ");
            sb.Append("    AND prorate_destination_construction_code = @prorateDestinationConstructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事テーブルを更新
        /// </summary>
        /// <returns></returns>
        public static string GetSqlUpdateConstruction()
        {
            // Sets the aggregation status and the updating user on one construction. updated_at
            // becomes the local time as fourteen digits (year, month, day, hour, minute and
            // second, with no separators), produced by SQLite's STRFTIME and DATETIME.
            StringBuilder sb = new StringBuilder();

            sb.Append(" UPDATE tm_construction ");
            sb.Append(" SET ");
            sb.Append("    multiple_construction_aggregation_status = @multipleConstructionAggregationStatus ");
            sb.Append("    , updated_at = STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("    , updated_user = @updatedUser ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            sb.Append("    AND construction_code = @constructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事情報（案分入力用）をSELECT
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectConstructionForProrate()
        {
            // Lists one company branch's constructions that can be chosen for prorating:
            // electronic application status 'Y', aggregation status neither '1' nor '2', and two
            // fixed construction codes left out.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , construction_name ");
            sb.Append(" FROM ");
            sb.Append("    tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("    electronic_application_status = 'Y' ");
            // A NULL aggregation status makes these != tests yield NULL, so such a construction is
            // excluded too.
            sb.Append("    AND multiple_construction_aggregation_status != '1' ");
            sb.Append("    AND multiple_construction_aggregation_status != '2' ");
            sb.Append("    AND construction_code != '00000000000000000000' ");
            sb.Append("    AND construction_code != '11111111111111111111' ");
            // A NULL sub number counts as 0, so only constructions whose site_id_sub_number is
            // NULL or 0 pass.
            sb.Append("    AND COALESCE(site_id_sub_number, 0) = 0 ");
            sb.Append("    AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 企業マスタ取得SQL
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSelectCompanyAll()
        {
            // Reads every company row with no filter, sorted by kyosai_keiyaku_code and then
            // branch_code.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , corporate_number ");
            sb.Append("    , data_type ");
            sb.Append("    , company_type ");
            sb.Append("    , kyosai_keiyaku_name ");
            sb.Append("    , post_code ");
            sb.Append("    , prefecture ");
            sb.Append("    , address_1 ");
            sb.Append("    , address_2 ");
            sb.Append("    , address_3 ");
            sb.Append("    , tel ");
            sb.Append("    , fax ");
            sb.Append("    , contact_mail_address ");
            sb.Append("    , contact_department ");
            sb.Append("    , contact_position ");
            sb.Append("    , contact_person_name ");
            sb.Append("    , report_type ");
            sb.Append("    , cutoff_date ");
            sb.Append("    , cutoff_date_month_type ");
            sb.Append("    , company_name_alias ");
            sb.Append("    , record_status ");
            sb.Append("    , effective_date ");
            sb.Append("    , effective_date_termination ");
            sb.Append("    , branch_business_code ");
            sb.Append("    , ccus_company_id ");
            sb.Append("    , imported_at ");
            sb.Append("    , registered_at ");
            sb.Append("    , registered_user ");
            sb.Append("    , updated_at ");
            sb.Append("    , updated_user ");
            sb.Append(" FROM ");
            sb.Append("    tm_company ");
            sb.Append(" ORDER BY ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");

            return sb.ToString();
        }
    }
}
