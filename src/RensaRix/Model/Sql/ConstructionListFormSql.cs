/*
 * Builds the SQLite statements behind the construction-site list: a filtered, ordered search that
 * joins each site to its company, classification names and work-site name, a physical delete of
 * one site, and a count of that site's rows in two related tables. A site is identified by
 * contract code, branch code and construction code, all passed as @-named parameters. The search
 * also takes the caller's own contract and branch codes, so their rows show work-site detail, and
 * the caller's own site code, so that site sorts first.
 */
namespace RensaRix.Model.Sql
{
    using System.Text;

    /// <summary>
    /// 施工現場一覧画面のユーザー用SQLクラス
    /// </summary>
    internal class ConstructionListFormSql
    {
        /// <summary>
        /// 登録済み施工現場検索情報取得のSQLを返します。
        /// </summary>
        /// <returns>検索SQL文字列</returns>
        public static string GetSqlSearchConstruction()
        {
            // Every join is a LEFT JOIN, so a site stays in the result even when its company,
            // classification or work-site row is missing; those columns then come back NULL.
            System.Text.StringBuilder sql = new System.Text.StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("   const.construction_code, ");
            sql.Append("   const.construction_name, ");
            sql.Append("   const.owner_name, ");
            sql.Append("   const.contractor_name, ");
            sql.Append("   const.kyosai_keiyaku_code, ");
            sql.Append("   const.branch_code, ");
            sql.Append("   company.kyosai_keiyaku_name, ");
            sql.Append("   class1.class_name AS report_type_description, ");
            // Data type '1' always shows an empty description; any other value shows the
            // class_name of category 'data_type', or NULL when no classification row matches.
            sql.Append("   CASE WHEN const.data_type = '1' THEN '' ELSE class2.class_name END AS data_type_description, ");
            sql.Append("   const.business_code, ");
            // The work-site code is returned only for sites under the caller's own contract and
            // branch; every other row gets an empty string.
            sql.Append("   CASE WHEN const.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND const.branch_code = @branchCode THEN const.branch_business_code ELSE '' END AS branch_business_code, ");
            sql.Append("   class3.class_name AS record_status_description, ");
            sql.Append("   CASE WHEN ");
            sql.Append("       const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND const.branch_code = @branchCode ");
            sql.Append("           THEN const.branch_business_code ");
            sql.Append("           ELSE '' ");
            sql.Append("   END AS branch_business_code, ");
            sql.Append("   CASE WHEN ");
            sql.Append("       const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("       AND const.branch_code = @branchCode ");
            // The work-site name follows the same rule; for the caller's own rows with no matching
            // tm_branch_business row it is NULL rather than ''.
            sql.Append("           THEN branch.branch_business_name ");
            sql.Append("           ELSE '' ");
            sql.Append("   END AS branch_business_name, ");
            sql.Append("   const.multiple_construction_aggregation_status, ");
            sql.Append("   const.imported_at, ");
            sql.Append("   const.registered_at, ");
            sql.Append("   company.corporate_number ,");
            ////工事現場番号を表示する（申請用工事現場番号が設定されている場合は、申請用工事現場番号を表示）
            sql.Append("  CASE ");
            // IFNULL folds NULL into '', so both a missing and an empty application code fall back
            // to construction_code; a site with code A and application code B displays B.
            sql.Append("    WHEN IFNULL(const.application_construction_code, '') = '' THEN const.construction_code ");
            sql.Append("    ELSE const.application_construction_code  ");
            sql.Append("  END AS construction_code_display, ");
            ////申請用工事現場番号
            sql.Append("  const.application_construction_code ");
            sql.Append(" FROM ");
            sql.Append("   tm_construction AS const ");
            sql.Append(" LEFT JOIN ");
            sql.Append("   tm_classification AS class1 ");
            sql.Append("   ON (class1.category_code = 'report_type' AND const.report_type = class1.class_code) ");
            sql.Append(" LEFT JOIN ");
            sql.Append("   tm_company AS company");
            sql.Append("   ON (company.kyosai_keiyaku_code = const.kyosai_keiyaku_code AND company.branch_code = const.branch_code) ");
            sql.Append(" LEFT JOIN ");
            sql.Append("   tm_classification AS class2 ");
            sql.Append("   ON (class2.category_code = 'data_type' AND const.data_type = class2.class_code) ");
            sql.Append(" LEFT JOIN tm_classification AS class3 ON (class3.category_code = 'record_status' AND const.record_status = class3.class_code) ");
            sql.Append(" LEFT JOIN ");
            sql.Append("   tm_branch_business AS branch ");
            // The work-site join matches on the code and the contract code, not on the branch
            // code.
            sql.Append("   ON const.branch_business_code = branch.branch_business_code ");
            sql.Append("   AND const.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            sql.Append(" WHERE ");
            sql.Append(" ( ");
            // LIKE takes @filterWord as the whole pattern, so the caller supplies the wildcards;
            // "%abc%" keeps rows where any listed column contains abc, and a NULL column never
            // matches, even for "%".
            sql.Append("   const.construction_name LIKE @filterWord ");
            sql.Append("   OR const.owner_name LIKE @filterWord ");
            sql.Append("   OR const.contractor_name LIKE @filterWord ");
            sql.Append("   OR const.kyosai_keiyaku_name LIKE @filterWord ");
            sql.Append("   OR const.construction_code LIKE  @filterWord ");
            sql.Append("   OR const.kyosai_keiyaku_code LIKE @filterWordForKyosaiKeiyakuCode ");
            sql.Append("   OR const.branch_code LIKE @filterWord ");
            sql.Append("   OR const.business_code LIKE @filterWord ");
            sql.Append("   OR const.branch_business_code LIKE @filterWord ");
            sql.Append("   OR const.application_construction_code LIKE @filterWord ");
            sql.Append(" ) AND ");
            // The CASE yields a comparison result that serves as the row condition: mode '0' keeps
            // any non-empty status, '1' keeps only 'Y', and any other mode, including NULL, keeps
            // only 'N'; a NULL status fails all three.
            sql.Append("     CASE @hiddenRecordFilterMode ");
            sql.Append("       WHEN '0' THEN const.record_status != '' ");
            sql.Append("       WHEN '1' THEN const.record_status = 'Y' ");
            sql.Append("       ELSE const.record_status = 'N' ");
            sql.Append("       END ");
            sql.Append(" ORDER BY ");
            // Rows whose construction_code equals @ownConstructionCode sort first because 0
            // precedes 1; the remaining rows, and any ties, follow in ascending registered_at.
            sql.Append("     CASE WHEN construction_code = @ownConstructionCode THEN 0 ELSE 1 END ");
            sql.Append("     , const.registered_at ");
            return sql.ToString();
        }

        /// <summary>
        /// 施工現場情報から、指定された「工事現場番号」のレコードを削除するSQLを返します。
        /// </summary>
        /// <returns>施工現場情報から指定の工事現場番号のレコードを、削除するSQLを返します。</returns>
        public static string GetSqlDeleteConstructionPhysically()
        {
            // Removes the tm_construction row for the three keys outright instead of changing its
            // record_status; keys that match no row affect nothing.
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE FROM ");
            sql.Append("   tm_construction ");
            sql.Append(" WHERE ");
            sql.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("   AND branch_code = @branchCode ");
            sql.Append("   AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 施工体系図出力と、作業員帳票出力データ関連テーブルの、件数を取得するSQLを返します。
        /// </summary>
        /// <returns>検索SQL文字列</returns>
        public static string GetSqlSelectRelationOfConstruction()
        {
            StringBuilder sql = new StringBuilder();

            // Adds up the per-site counts from tr_construction_and_worker and
            // tr_construction_tree; UNION ALL matters because plain UNION would merge equal
            // counts, turning 3 and 3 into one row and a total of 3 instead of 6.
            sql.Append(" SELECT SUM(cnt1) AS cnt ");
            sql.Append(" FROM ( ");
            sql.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sql.Append("     tr_construction_and_worker ");
            sql.Append("   WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("   UNION ALL ");
            sql.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sql.Append("     tr_construction_tree ");
            sql.Append("   WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            // Each inner COUNT always returns one row, so the SUM is never NULL and is 0 exactly
            // when neither table has a row for the site.
            sql.Append(" ) ");
            return sql.ToString();
        }
    }
}
