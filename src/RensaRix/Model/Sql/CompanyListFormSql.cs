/*
 * Builds the SQL text for the company list screen as static string factories: a filtered company
 * search, a physical delete, two reference counts that check whether a company is still used by
 * construction, worker and construction-tree rows, and lookups and a delete for construction and
 * company attachment files. Each method assembles a fixed statement with StringBuilder and returns
 * it, and no state is kept between calls. Values arrive only through named @ parameters, so the
 * caller must bind every parameter a statement names before executing it. No method here runs a
 * query or needs another to be called first.
 */
namespace RensaRix.Model.Sql
{
    using System.Text;

    public class CompanyListFormSql
    {
        /// <summary>
        /// 取引先一覧取得SQL文(論理削除済み、削除フラグ対応版)
        /// </summary>
        /// <returns>取引先一覧検索SQL文</returns>
        public static string GetSqlSearchCompanyAll()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // A non-empty corporate_number replaces the displayed code with the fixed label. A
            // NULL corporate_number makes the comparison unknown, so the ELSE branch shows
            // kyosai_keiyaku_code.
            sb.Append("     CASE WHEN corporate_number <> '' THEN '未加入' ELSE kyosai_keiyaku_code END AS disp_kyosai_keiyaku_code, ");
            sb.Append("     branch_code, ");
            sb.Append("     kyosai_keiyaku_name, ");
            sb.Append("     class2.class_name AS company_type_description, ");
            sb.Append("     class3.class_name AS record_status_description, ");
            // Only company_type '1' or '3' gets the edit label; type '2', any other type and NULL
            // get an empty string.
            sb.Append("     CASE company_type WHEN '1' THEN '登録・編集' WHEN '3' THEN '登録・編集' ELSE '' END AS edit, ");
            // data_type '1' shows a blank description; every other value shows the joined class
            // name, which is NULL when no classification row matches.
            sb.Append("     CASE WHEN data_type = '1' THEN '' ELSE class1.class_name END AS data_type_description, ");
            sb.Append("     post_code, ");
            // The four address parts are joined with ||, and the WHERE clause repeats the same
            // concatenation so the keyword filter matches the displayed address.
            sb.Append("     prefecture || address_1 || address_2 || address_3 AS address, ");
            sb.Append("     tel, ");
            sb.Append("     fax, ");
            sb.Append("     contact_mail_address, ");
            sb.Append("     contact_person_name, ");
            sb.Append("     imported_at, ");
            sb.Append("     registered_at, ");
            // The raw code is returned beside the display column above, so callers keep the real
            // key even when the display shows the label.
            sb.Append("     kyosai_keiyaku_code, ");
            sb.Append("     corporate_number, ");
            sb.Append("     branch_business_code, ");
            sb.Append("     data_type, ");
            sb.Append("     company_type, ");
            sb.Append("     company_name_alias, ");  // 会社略称
            sb.Append("     report_type, ");         // 工事データ添付区分
            sb.Append("     cutoff_date ");
            sb.Append(" FROM tm_company AS company ");
            // LEFT JOINs keep every company row even when its code has no tm_classification entry.
            // Each join is narrowed by category_code because one table holds the data_type,
            // company_type and record_status classes together.
            sb.Append(" LEFT JOIN tm_classification AS class1 ON (class1.category_code = 'data_type' AND company.data_type = class1.class_code) ");
            sb.Append(" LEFT JOIN tm_classification AS class2 ON (class2.category_code = 'company_type' AND company.company_type = class2.class_code) ");
            sb.Append(" LEFT JOIN tm_classification AS class3 ON (class3.category_code = 'record_status' AND company.record_status = class3.class_code) ");
            // kyosai_keiyaku_code is matched against its own parameter while every other column
            // uses @filterWord, so the caller can supply a different pattern for the code. A row
            // passes if any one column matches.
            sb.Append(" WHERE (kyosai_keiyaku_code like @filterWordForKyosaiKeiyakuCode OR ");
            sb.Append("     branch_code like @filterWord OR ");
            sb.Append("     kyosai_keiyaku_name like @filterWord OR ");
            sb.Append("     post_code like @filterWord OR ");
            sb.Append("     prefecture || address_1  || address_2 || address_3 like @filterWord OR ");
            sb.Append("     tel like @filterWord OR ");
            sb.Append("     fax like @filterWord OR ");
            sb.Append("     contact_mail_address like @filterWord OR ");
            sb.Append("     contact_person_name like @filterWord) AND ");
            // 取引先IDが存在しなくとも登録済みの見えないレコードは参照できるように条件反転
            sb.Append("     CASE @hiddenRecordFilterMode WHEN '0' THEN record_status != '' WHEN '1' THEN record_status = 'Y' ELSE record_status = 'N' END AND ");
            // With @onlySelectable = 'Y' only company types '1', '2' and '3' pass; any other value
            // only drops rows whose company_type is NULL.
            sb.Append("     CASE @onlySelectable WHEN 'Y' THEN company_type IN ('1', '2', '3') ELSE company_type IS NOT NULL END ");
            sb.Append(" ORDER BY registered_at ");

            return sb.ToString();
        }

        /// <summary>
        /// 取引先一覧物理削除SQL文
        /// </summary>
        /// <returns>取引先一覧物理削除SQL文</returns>
        public static string GetSqlDeleteCompanyPhysically()
        {
            StringBuilder sb = new StringBuilder();

            // Removes the company row outright rather than setting a status. Both key parameters
            // must be bound, and a pair with no match deletes nothing.
            sb.Append(" DELETE FROM ");
            sb.Append("   tm_company ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("   AND branch_code = @branchCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 選択した「取引先一覧」の関連工事（1工事ごと）を検索するSQL文
        /// </summary>
        /// <returns>関連工事検索SQL文</returns>
        public static string GetSqlSelectRelationOfCompany()
        {
            StringBuilder sb = new StringBuilder();

            // Each inner SELECT COUNT(*) yields exactly one row, so SUM always sees two values and
            // returns a number. For example, 3 matching constructions and 2 workers give cnt = 5,
            // and 0 means neither subquery matched.
            sb.Append(" SELECT SUM(cnt1) AS cnt ");
            sb.Append(" FROM ( ");

            // 工事
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tm_construction ");
            sb.Append("   WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            // Constructions whose code equals @constructionCode or @constructionCode2 are left out
            // of the count, and a NULL construction_code also fails <> and is left out.
            sb.Append("     AND construction_code <> @constructionCode ");
            sb.Append("     AND construction_code <> @constructionCode2 ");

            // 工事作業員
            sb.Append("   UNION ALL ");
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tm_worker ");
            sb.Append("   WHERE ");
            // Workers are matched on kyosai_keiyaku_code alone, so rows under any branch of that
            // code are counted.
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");

            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// Adds up five counts: links in tr_construction_and_worker plus four role column pairs of
        /// tr_construction_tree. A tree row that matches the company in two roles is counted twice,
        /// so the total is a reference count rather than a number of distinct rows, and 0 means no
        /// row matches any role.
        /// </summary>
        public static string GetSqlSelectRelationOfCompanyEveryConstruction()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT SUM(cnt1) AS cnt ");
            sb.Append(" FROM ( ");

            // 工事作業員テーブル
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tr_construction_and_worker ");
            sb.Append("   WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");

            // 工事関係図対象工事(共通基本情報)
            sb.Append("   UNION ALL ");
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append("   WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");

            // 工事関係図対象工事(1次会社情報)
            sb.Append("   UNION ALL ");
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append("   WHERE ");
            sb.Append("     first_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND first_branch_code = @branchCode ");

            // 工事関係図対象工事(上位会社情報)
            sb.Append("   UNION ALL ");
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append("   WHERE ");
            sb.Append("     upper_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND upper_branch_code = @branchCode ");

            // 工事関係図対象工事(自社情報)
            sb.Append("   UNION ALL ");
            sb.Append("   SELECT COUNT(*) AS cnt1 FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append("   WHERE ");
            sb.Append("     own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND own_branch_code = @branchCode ");

            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事添付ファイル検索SQL文(全件)
        /// </summary>
        /// <returns>工事添付ファイル検索SQL文</returns>
        public static string GetSqlSelectConstructionPathAll()
        {
            StringBuilder sb = new StringBuilder();

            // Takes no parameters and returns the folder and file name of every attachment row,
            // ordered by construction_code.
            sb.Append(" SELECT ");
            sb.Append("     folder_name AS folder_name ");
            sb.Append("    ,file_name AS file_name");
            sb.Append(" FROM tr_construction_file ");
            sb.Append(" ORDER BY construction_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 工事添付ファイル検索SQL文
        /// </summary>
        /// <returns>工事添付ファイル検索SQL文</returns>
        public static string GetSqlSelectConstructionPath()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     folder_name AS folder_name ");
            sb.Append("    ,file_name AS file_name");
            sb.Append(" FROM tr_construction_file ");
            sb.Append(" WHERE ");
            // Same columns and order as GetSqlSelectConstructionPathAll, minus rows for the two
            // bound construction codes, which is the same exclusion GetSqlSelectRelationOfCompany
            // applies to tm_construction.
            sb.Append("     construction_code <> @constructionCode ");
            sb.Append("     AND construction_code <> @constructionCode2 ");
            sb.Append(" ORDER BY construction_code ");
            return sb.ToString();
        }

        /// <summary>
        /// 取引先添付ファイル検索SQL文
        /// </summary>
        /// <returns>取引先添付ファイル検索SQL文</returns>
        public static string GetSqlSelectCompanyPath()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("     folder_name ");
            sb.Append("     , file_name ");
            sb.Append(" FROM ");
            sb.Append("     tr_company_file ");
            sb.Append(" WHERE ");
            // Company attachments are keyed by the same code pair as tm_company, so the pair bound
            // for GetSqlDeleteCompanyPhysically finds that company's files.
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 提出者工事添付ファイル取得SQL文
        /// </summary>
        /// <returns>提出者工事添付ファイル取得SQL文</returns>
        public static string GetSqlConstructionFileInfoByReporter()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            // Returns every column of the matching rows, so the result shape follows the table's
            // column layout.
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_file ");
            sb.Append(" WHERE  ");
            sb.Append("     reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("     AND reporter_branch_code = @reporterBranchCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 提出者工事添付ファイル削除SQL文
        /// </summary>
        /// <returns>提出者工事添付ファイル削除SQL文</returns>
        public static string DeleteSqlConstructionFileInfoByReporter()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" DELETE FROM ");
            sb.Append("     tr_construction_file ");
            sb.Append(" WHERE  ");
            // Uses the same WHERE clause and parameter names as
            // GetSqlConstructionFileInfoByReporter, so binding the same values addresses the same
            // rows.
            sb.Append("     reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("     AND reporter_branch_code = @reporterBranchCode ");

            return sb.ToString();
        }
    }
}
