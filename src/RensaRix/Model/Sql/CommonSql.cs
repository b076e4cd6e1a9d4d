/*
 * Builds the text of SQLite statements for companies, constructions, the construction tree, file
 * records, system settings, action history and monthly working history. Each static method appends
 * fixed fragments to a StringBuilder and returns the finished string without touching a database.
 * Values enter only through named @ parameters, so a caller must bind every parameter the chosen
 * text names, spelled exactly as written: most builders use camelCase, while the three worker
 * searches use snake_case. GetSQLSearchZeroStampWorker and
 * GetSqlUpdateTrWorkingHistoryMonthlyInputType change their text according to a bool argument, and
 * the other methods always return the same string. No state is kept between calls, so the builders
 * can be called in any order.
 */
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 共通SQLクラス
    /// </summary>
    public class CommonSql
    {
        /// <summary>
        /// 取引先情報TM_COMPANYを取得するSQLを取得
        /// 登録済みのみの条件
        /// 会社種別は 1：対象建退共事業主、 2：対象建退共外事業主
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectRegisteredCompany()
        {
            // Every fragment in this class starts or ends with a space so that appended pieces
            // never run two tokens together. Keep that padding when adding or editing a line.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT * ");
            sqlBuilder.Append(" FROM tm_company AS company ");
            // Only company_type values '1' and '2' pass. A row with any other type is left out,
            // and so is a row with a NULL type, because IN never matches NULL.
            sqlBuilder.Append(" WHERE company_type IN ('1', '2') ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 取引先情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectCompanyOne()
        {
            // Selects one company, looked up by the @kyosaiKeiyakuCode and @branchCode pair,
            // together with three classification names and an edit label.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     kyosai_keiyaku_code, ");
            sqlBuilder.Append("     branch_code, ");
            sqlBuilder.Append("     kyosai_keiyaku_name, ");
            sqlBuilder.Append("     class2.class_name AS company_type_description, ");
            sqlBuilder.Append("     class3.class_name AS record_status_description, ");
            // The edit column holds the fixed label when company_type is '1' or '3' and an empty
            // string for every other type, including NULL. For example, a type '2' company gets
            // ''.
            sqlBuilder.Append("     CASE company_type WHEN '1' THEN '登録・編集' WHEN '3' THEN '登録・編集' ELSE '' END AS edit, ");
            // data_type '1' always yields an empty description, even when a classification row
            // exists for it. Any other value takes class1's name, which is NULL when the LEFT JOIN
            // finds no matching code.
            sqlBuilder.Append("     CASE WHEN data_type = '1' THEN '' ELSE class1.class_name END AS data_type_description, ");
            sqlBuilder.Append("     post_code, ");
            sqlBuilder.Append("     prefecture, ");
            sqlBuilder.Append("     address_1, ");
            sqlBuilder.Append("     address_2, ");
            sqlBuilder.Append("     address_3, ");
            sqlBuilder.Append("     tel, ");
            sqlBuilder.Append("     fax, ");
            sqlBuilder.Append("     company_name_alias, ");
            sqlBuilder.Append("     contact_mail_address, ");
            sqlBuilder.Append("     contact_department, ");
            sqlBuilder.Append("     contact_position, ");
            sqlBuilder.Append("     contact_person_name, ");
            sqlBuilder.Append("     cutoff_date, ");
            sqlBuilder.Append("     data_type, ");
            sqlBuilder.Append("     corporate_number, ");
            sqlBuilder.Append("     branch_business_code, ");
            sqlBuilder.Append("     ccus_company_id, ");
            sqlBuilder.Append("     company_type, ");
            sqlBuilder.Append("     report_type, ");
            sqlBuilder.Append("     record_status, ");
            sqlBuilder.Append("     imported_at ");
            sqlBuilder.Append(" FROM tm_company AS company ");
            // Each join filters on category_code inside its ON clause, so one tm_classification
            // table serves three separate lookups. A code with no matching class leaves the
            // company row in place with a NULL description instead of dropping the row.
            sqlBuilder.Append(" LEFT JOIN tm_classification AS class1 ON (class1.category_code = 'data_type' AND company.data_type = class1.class_code) ");
            sqlBuilder.Append(" LEFT JOIN tm_classification AS class2 ON (class2.category_code = 'company_type' AND company.company_type = class2.class_code) ");
            sqlBuilder.Append(" LEFT JOIN tm_classification AS class3 ON (class3.category_code = 'record_status' AND company.record_status = class3.class_code) ");
            // Both keys are needed to pick the company. The trailing AND relies on the next
            // fragment's leading spaces to stay apart from branch_code.
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND");
            sqlBuilder.Append("     branch_code = @branchCode");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 処理履歴情報の件数を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectActionHistoryCount()
        {
            var sqlBuilder = new StringBuilder();
            // Counts every action history row, whatever its user or action. An empty table gives
            // 0, not NULL.
            sqlBuilder.Append(" SELECT COUNT(*) FROM tr_action_history ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 処理履歴情報を更新するSQLを取得（最も古い履歴を上書きする）
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUpdateActionHistory()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE tr_action_history ");
            sqlBuilder.Append(" SET ");
            // The new number is read from the table before the row changes, so the overwritten row
            // becomes the highest-numbered one. For example, with rows numbered 1 to 100, row 1 is
            // rewritten as 101 and the next call picks row 2.
            sqlBuilder.Append(" record_history_number = (SELECT MAX(record_history_number) + 1 FROM tr_action_history), ");
            // registered_at comes from the database's local clock as a 14-digit string of year,
            // month, day, hour, minute and second, not from a parameter.
            sqlBuilder.Append(" registered_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sqlBuilder.Append(" user_name = @userName, ");
            sqlBuilder.Append(" action_code = @actionCode, ");
            sqlBuilder.Append(" error_type = @errorType, ");
            sqlBuilder.Append(" content = @content ");
            // The target is the row with the smallest record_history_number, so the update reuses
            // the oldest entry and the row count stays the same. On an empty table nothing is
            // updated.
            sqlBuilder.Append(" WHERE record_history_number = (SELECT record_history_number FROM tr_action_history ORDER BY record_history_number LIMIT 1) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 処理履歴情報を登録するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertActionHistory()
        {
            var sqlBuilder = new StringBuilder();
            // record_history_number is not in the column list, so this insert does not set it. The
            // timestamp uses the same local-clock format as the overwrite statement.
            sqlBuilder.Append(" INSERT INTO tr_action_history ");
            sqlBuilder.Append(" ( ");
            sqlBuilder.Append(" registered_at, ");
            sqlBuilder.Append(" user_name, ");
            sqlBuilder.Append(" action_code, ");
            sqlBuilder.Append(" error_type, ");
            sqlBuilder.Append(" content ");
            sqlBuilder.Append(" ) VALUES ( ");
            sqlBuilder.Append(" strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sqlBuilder.Append(" @userName, ");
            sqlBuilder.Append(" @actionCode, ");
            sqlBuilder.Append(" @errorType, ");
            sqlBuilder.Append(" @content ");
            sqlBuilder.Append(" ) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 処理履歴情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectActionHistory()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT * ");
            sqlBuilder.Append(" FROM tr_action_history ");
            // Lists newest first. Descending record_history_number also ranks overwritten rows
            // correctly, because an overwrite gives the reused row the next highest number.
            sqlBuilder.Append(" ORDER BY record_history_number DESC ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 取引先ファイル情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlCompanyFileInfo()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     * ");
            sqlBuilder.Append(" FROM tr_company_file ");
            sqlBuilder.Append(" WHERE  ");
            // Reads every column of the file rows for one company key pair. The delete builder for
            // tr_company_file filters on the same pair.
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事ファイル情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlConstructionFileInfo()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     * ");
            sqlBuilder.Append(" FROM tr_construction_file ");
            sqlBuilder.Append(" WHERE  ");
            // A construction file row is filtered by the reporter pair, the contractor pair and
            // the construction code, and all five parameters must be bound. The delete builder for
            // tr_construction_file uses the same five keys.
            sqlBuilder.Append("     reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("     AND contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND contractor_branch_code = @contractorBranchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事情報を取得するSQLを取得
        /// 21-028 添付ファイル入力区分の項目を追加
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSearchConstruction()
        {
            // Looks up one construction by its three keys, together with its company data and two
            // classification names.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("   construction.kyosai_keiyaku_code, ");
            sqlBuilder.Append("   construction.branch_code, ");
            sqlBuilder.Append("   company.kyosai_keiyaku_name, ");
            sqlBuilder.Append("   construction.construction_code, ");
            sqlBuilder.Append("   construction.construction_name, ");
            sqlBuilder.Append("   construction.construction_name_alias, ");
            sqlBuilder.Append("   construction.business_code, ");
            sqlBuilder.Append("   company.branch_business_code, ");
            sqlBuilder.Append("   construction.owner_name, ");
            sqlBuilder.Append("   construction.contractor_name, ");
            sqlBuilder.Append("   construction.contractor_type, ");
            sqlBuilder.Append("   construction.report_type, ");
            sqlBuilder.Append("   construction.construction_starting_date, ");
            sqlBuilder.Append("   construction.construction_completion_date, ");
            sqlBuilder.Append("   construction.cutoff_date, ");
            // The report_type and data_type names come from tm_classification, selected by
            // category. An unmatched code gives a NULL description rather than losing the
            // construction row.
            sqlBuilder.Append("   class1.class_name AS report_type_description, ");
            sqlBuilder.Append("   class2.class_name AS data_type_description, ");
            sqlBuilder.Append("   construction.record_status, ");
            sqlBuilder.Append("   construction.construction_status, ");
            sqlBuilder.Append("   construction.electronic_application_status, ");
            sqlBuilder.Append("   construction.site_id, ");
            sqlBuilder.Append("   construction.jv_name, ");
            sqlBuilder.Append("   construction.additional_text_01, ");
            sqlBuilder.Append("   construction.additional_text_02, ");
            sqlBuilder.Append("   construction.additional_text_03, ");
            sqlBuilder.Append("   company.company_name_alias, ");
            // Both tables have a company_name_alias column, so the construction's value is renamed
            // here to keep the two apart in the result.
            sqlBuilder.Append("   construction.company_name_alias as construction_company_name_alias, ");
            sqlBuilder.Append("   construction.post_code, ");
            sqlBuilder.Append("   construction.prefecture, ");
            sqlBuilder.Append("   construction.address_1, ");
            sqlBuilder.Append("   construction.address_2, ");
            sqlBuilder.Append("   construction.address_3, ");
            sqlBuilder.Append("   construction.tel, ");
            sqlBuilder.Append("   construction.fax, ");
            sqlBuilder.Append("   construction.contact_mail_address, ");
            sqlBuilder.Append("   construction.contact_department, ");
            sqlBuilder.Append("   construction.contact_position, ");
            sqlBuilder.Append("   construction.contact_person_name, ");
            // branch_business_code is selected once without an alias from company, and again under
            // two aliases, one per table. The aliases let a reader tell the company's code from
            // the construction's.
            sqlBuilder.Append("   company.branch_business_code as branch_business_code_OF_COMPANY, ");
            sqlBuilder.Append("   construction.branch_business_code as branch_business_code_OF_CONSTRUCTION, ");
            sqlBuilder.Append("   construction.jv_status, ");
            sqlBuilder.Append("   construction.site_id_sub_number ");
            ////2021/09/21　指定様式取込機能の追加
            sqlBuilder.Append("   , construction.designated_format_import_status ");
            //// 20-002 ファイル情報　プライム下請直送CSV一括取込機能の追加
            sqlBuilder.Append("   , construction.prime_first_batch_csv_import_status ");
            ////21-014 OP_追加要件：工事の集計機能追加
            sqlBuilder.Append("   , construction.multiple_construction_aggregation_status ");
            //// 21-028 添付ファイル入力区分の項目を追加
            sqlBuilder.Append("   , construction.application_construction_code ");
            // Each appended column above opens with its own comma, so site_id_sub_number carries
            // no trailing comma and FROM follows it directly.
            sqlBuilder.Append(" FROM tm_construction AS construction ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_classification AS class1 ON class1.category_code = 'report_type' AND construction.report_type = class1.class_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_classification AS class2 ON class2.category_code = 'data_type' AND construction.data_type = class2.class_code ");
            // The company is joined on the construction's own key pair. When no tm_company row
            // exists, the company columns such as kyosai_keiyaku_name come back NULL.
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS company ON construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code AND construction.branch_code = company.branch_code ");
            sqlBuilder.Append(" WHERE construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode");
            sqlBuilder.Append("   AND construction.branch_code = @branchCode");
            // All three keys are required. The result is the construction they identify, with NULL
            // company and classification fields wherever a join finds nothing.
            sqlBuilder.Append("   AND construction.construction_code = @constructionCode");

            return sqlBuilder.ToString();
        }
        /// <summary>
        /// 工事ツリー情報を取得するSQL文を生成
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectConstructionTreeFirst()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // Reads only the first_ key pair recorded on the tree row for the given own company
            // under the construction. No row means that own company has no entry in this
            // construction's tree.
            sqlBuilder.Append("     first_kyosai_keiyaku_code, ");
            sqlBuilder.Append("     first_branch_code ");
            sqlBuilder.Append(" FROM tr_construction_tree ");
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     branch_code = @branchCode AND ");
            sqlBuilder.Append("     construction_code = @constructionCode AND ");
            sqlBuilder.Append("     own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     own_branch_code = @ownBranchCode ");

            return sqlBuilder.ToString();
        }
        /// <summary>
        /// 工事ツリー情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSearchConstructionTree()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("   tree.* ");
            sqlBuilder.Append("   , cnst.construction_name ");
            // cmpnPrm is matched on the tree's construction-level key pair and supplies the name.
            // cmpnOwn is matched on the own_ pair and supplies the address and phone, so the name
            // and the address can come from different companies.
            sqlBuilder.Append("   , cmpnPrm.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sqlBuilder.Append("   , cmpnOwn.prefecture AS prefecture ");
            sqlBuilder.Append("   , cmpnOwn.address_1 AS address_1 ");
            sqlBuilder.Append("   , cmpnOwn.address_2 AS address_2 ");
            sqlBuilder.Append("   , cmpnOwn.address_3 AS address_3 ");
            sqlBuilder.Append("   , cmpnOwn.tel AS tel ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            // LEFT OUTER JOINs keep each tree row even when the construction or either company is
            // absent. The missing side's columns are then NULL.
            sqlBuilder.Append("   LEFT OUTER JOIN tm_construction AS cnst ON tree.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code AND tree.branch_code = cnst.branch_code  AND tree.construction_code = cnst.construction_code");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnPrm ON tree.kyosai_keiyaku_code = cmpnPrm.kyosai_keiyaku_code AND tree.branch_code = cmpnPrm.branch_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnOwn ON tree.own_kyosai_keiyaku_code = cmpnOwn.kyosai_keiyaku_code AND tree.own_branch_code = cmpnOwn.branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.branch_code = @branchCode");
            sqlBuilder.Append("   AND tree.construction_code = @constructionCode");
            // Besides the construction keys, both the first_ pair and the own_ pair must match.
            // The upper_ pair is not filtered here.
            sqlBuilder.Append("   AND tree.first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.first_branch_code = @firstBranchCode");
            sqlBuilder.Append("   AND tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.own_branch_code = @ownBranchCode");

            return sqlBuilder.ToString();
        }        /// <summary>
            /// 下位の工事ツリー情報を取得するSQLを取得
            /// </summary>
            /// <returns>SQL</returns>
        public static string GetSqlSearchConstructionTreeLower()
        {
            // Uses the same select list and joins as GetSqlSearchConstructionTree; only the WHERE
            // clause differs.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("   tree.* ");
            sqlBuilder.Append("   , cnst.construction_name ");
            sqlBuilder.Append("   , cmpnPrm.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sqlBuilder.Append("   , cmpnOwn.prefecture AS prefecture ");
            sqlBuilder.Append("   , cmpnOwn.address_1 AS address_1 ");
            sqlBuilder.Append("   , cmpnOwn.address_2 AS address_2 ");
            sqlBuilder.Append("   , cmpnOwn.address_3 AS address_3 ");
            sqlBuilder.Append("   , cmpnOwn.tel AS tel ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_construction AS cnst ON tree.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code AND tree.branch_code = cnst.branch_code  AND tree.construction_code = cnst.construction_code");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnPrm ON tree.kyosai_keiyaku_code = cmpnPrm.kyosai_keiyaku_code AND tree.branch_code = cmpnPrm.branch_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnOwn ON tree.own_kyosai_keiyaku_code = cmpnOwn.kyosai_keiyaku_code AND tree.own_branch_code = cmpnOwn.branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.branch_code = @branchCode");
            sqlBuilder.Append("   AND tree.construction_code = @constructionCode");
            // Selects the tree rows whose upper_ pair equals the given company.
            sqlBuilder.Append("   AND tree.upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.upper_branch_code = @upperBranchCode");
            // The NOT clause drops any row whose own_ pair equals the given upper pair. For
            // example, with upper pair (A, 01), a row with own (B, 01) stays and a row with own
            // (A, 01) is dropped.
            sqlBuilder.Append("   AND NOT( tree.own_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.own_branch_code = @upperBranchCode )");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事ツリー情報を1件取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSearchConstructionTreeOne()
        {
            // Lists the tree columns by name instead of using tree.*. It also adds the company
            // names for the first_, upper_ and own_ roles.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("   tree.kyosai_keiyaku_code");
            sqlBuilder.Append("   , tree.branch_code");
            sqlBuilder.Append("   , tree.construction_code");
            sqlBuilder.Append("   , tree.first_kyosai_keiyaku_code");
            sqlBuilder.Append("   , tree.first_branch_code");
            sqlBuilder.Append("   , tree.upper_kyosai_keiyaku_code");
            sqlBuilder.Append("   , tree.upper_branch_code");
            sqlBuilder.Append("   , tree.own_kyosai_keiyaku_code");
            sqlBuilder.Append("   , tree.own_branch_code");
            // Four tm_company joins each give the table a role: cmpnPrm for the construction key
            // pair, cmpnFst for first_, cmpnUpr for upper_ and cmpnOwn for own_. The aliases keep
            // each role's name apart.
            sqlBuilder.Append("   , cmpnFst.kyosai_keiyaku_name AS first_kyosai_keiyaku_name");
            sqlBuilder.Append("   , cmpnUpr.kyosai_keiyaku_name AS upper_kyosai_keiyaku_name");
            sqlBuilder.Append("   , cmpnOwn.kyosai_keiyaku_name AS own_kyosai_keiyaku_name");
            sqlBuilder.Append("   , tree.remarks_to_receptor");
            sqlBuilder.Append("   , tree.reference_number_01");
            sqlBuilder.Append("   , tree.reference_number_02");
            sqlBuilder.Append("   , tree.reference_number_03");
            sqlBuilder.Append("   , tree.additional_text_01");
            sqlBuilder.Append("   , tree.additional_text_02");
            sqlBuilder.Append("   , tree.additional_text_03");
            sqlBuilder.Append("   , tree.created_kyosai_keiyaku_code");
            sqlBuilder.Append("   , tree.created_branch_code");
            sqlBuilder.Append("   , tree.created_environment");
            sqlBuilder.Append("   , tree.imported_at");      // 取込日時
            sqlBuilder.Append("   , tree.registered_at");    // 登録日時
            sqlBuilder.Append("   , tree.registered_user");  // 登録ユーザー
            sqlBuilder.Append("   , tree.updated_at");       // 更新日時
            sqlBuilder.Append("   , tree.updated_user");     // 更新ユーザー
            sqlBuilder.Append("   , cnst.construction_name ");
            sqlBuilder.Append("   , cmpnPrm.kyosai_keiyaku_name AS kyosai_keiyaku_name ");
            sqlBuilder.Append("   , cmpnOwn.post_code AS post_code ");
            sqlBuilder.Append("   , cmpnOwn.prefecture AS prefecture ");
            sqlBuilder.Append("   , cmpnOwn.address_1 AS address_1 ");
            sqlBuilder.Append("   , cmpnOwn.address_2 AS address_2 ");
            sqlBuilder.Append("   , cmpnOwn.address_3 AS address_3 ");
            sqlBuilder.Append("   , cmpnOwn.tel AS tel ");
            // corporate_number is read once per role and aliased by role. A missing company for
            // one role makes only that role's column NULL.
            sqlBuilder.Append("   , cmpnPrm.corporate_number AS prime_corporate_number");
            sqlBuilder.Append("   , cmpnFst.corporate_number AS first_corporate_number");
            sqlBuilder.Append("   , cmpnUpr.corporate_number AS upper_corporate_number");
            sqlBuilder.Append("   , cmpnOwn.corporate_number AS own_corporate_number");

            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_construction AS cnst ON tree.kyosai_keiyaku_code = cnst.kyosai_keiyaku_code AND tree.branch_code = cnst.branch_code  AND tree.construction_code = cnst.construction_code");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnPrm ON tree.kyosai_keiyaku_code       = cmpnPrm.kyosai_keiyaku_code AND tree.branch_code = cmpnPrm.branch_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnOwn ON tree.own_kyosai_keiyaku_code   = cmpnOwn.kyosai_keiyaku_code AND tree.own_branch_code = cmpnOwn.branch_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnUpr ON tree.upper_kyosai_keiyaku_code = cmpnUpr.kyosai_keiyaku_code AND tree.upper_branch_code = cmpnUpr.branch_code ");
            sqlBuilder.Append("   LEFT OUTER JOIN tm_company AS cmpnFst ON tree.first_kyosai_keiyaku_code = cmpnFst.kyosai_keiyaku_code AND tree.first_branch_code = cmpnFst.branch_code ");
            // The match needs the full key set: the construction keys plus the first_, upper_ and
            // own_ pairs. All nine parameters must be bound.
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.branch_code = @branchCode");
            sqlBuilder.Append("   AND tree.construction_code = @constructionCode");
            sqlBuilder.Append("   AND tree.first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.first_branch_code = @firstBranchCode");
            sqlBuilder.Append("   AND tree.upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.upper_branch_code = @upperBranchCode");
            sqlBuilder.Append("   AND tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode");
            sqlBuilder.Append("   AND tree.own_branch_code = @ownBranchCode");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事ツリー情報の件数を取得するSQL文を生成
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlConfirmConstructionTree()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // COUNT(*) always returns one row. It gives 0 when the own company has no entry for
            // the construction, so the result can serve as an existence check.
            sqlBuilder.Append("     COUNT(*) ");
            sqlBuilder.Append(" FROM tr_construction_tree ");
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     branch_code = @branchCode AND ");
            sqlBuilder.Append("     construction_code = @constructionCode AND ");
            sqlBuilder.Append("     own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     own_branch_code = @ownBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 取引先ファイル情報を削除するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteCompanyFileInformation()
        {
            var sqlBuilder = new StringBuilder();
            // Removes every file row for the company pair. When none match, the statement still
            // succeeds, with zero rows affected.
            sqlBuilder.Append(" DELETE FROM tr_company_file ");
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("   AND branch_code = @branchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事ファイル情報を削除するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteConstructionFileInformation()
        {
            var sqlBuilder = new StringBuilder();
            // Removes the file rows that match all five keys. A row that differs in any one of
            // them is kept.
            sqlBuilder.Append(" DELETE FROM tr_construction_file ");
            sqlBuilder.Append(" WHERE reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("   AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("   AND contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sqlBuilder.Append("   AND contractor_branch_code = @contractorBranchCode ");
            sqlBuilder.Append("   AND construction_code = @constructionCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// システム設定情報を取得するSQL
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectSystemSettingRecord()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     value ");
            sqlBuilder.Append("     , updated_at ");
            sqlBuilder.Append("     , updated_user ");
            sqlBuilder.Append(" FROM tm_system_setting ");
            // A setting is addressed by user_name, category_code and system_code. The select,
            // delete and insert builders all use these three keys, so deleting and then inserting
            // with the same values replaces a setting.
            sqlBuilder.Append(" WHERE user_name = @userName ");
            sqlBuilder.Append("   AND category_code = @categoryCode ");
            sqlBuilder.Append("   AND system_code = @systemCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// システム設定情報を削除するSQL文を生成
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlDeleteSystemSettingRecord()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM tm_system_setting ");
            sqlBuilder.Append(" WHERE user_name = @userName ");
            sqlBuilder.Append("   AND category_code = @categoryCode ");
            sqlBuilder.Append("   AND system_code = @systemCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// システム設定情報を生成するSQL文を生成
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlInsertSystemSettingRecord()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" INSERT INTO ");
            sqlBuilder.Append("     tm_system_setting ");
            sqlBuilder.Append(" ( ");
            sqlBuilder.Append("     user_name ");
            sqlBuilder.Append("     , category_code ");
            sqlBuilder.Append("     , system_code ");
            sqlBuilder.Append("     , value ");
            // Unlike most statements here, updated_at comes from the @updatedAt parameter. Its
            // format is therefore whatever the caller binds.
            sqlBuilder.Append("     , updated_at ");
            sqlBuilder.Append("     , updated_user ");
            sqlBuilder.Append(" ) ");
            sqlBuilder.Append(" VALUES ");
            sqlBuilder.Append(" ( ");
            sqlBuilder.Append("     @userName ");
            sqlBuilder.Append("     , @categoryCode ");
            sqlBuilder.Append("     , @systemCode ");
            sqlBuilder.Append("     , @value ");
            sqlBuilder.Append("     , @updatedAt ");
            sqlBuilder.Append("     , @updatedUser ");
            sqlBuilder.Append(" ) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 作業履歴(p)情報を取得するSQL
        /// 指定した工事に紐づく作業履歴の最新年月締め日を取得する
        /// 
        ///     前提条件
        ///     1. スタンプ日数 > 0がある
        ///     2. スタンプ日数以外はなくても良い
        /// 
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlLastWorkingHistoryCutoffDate()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // MAX over no qualifying rows still yields one row, holding NULL. So a construction
            // with no matching history returns a NULL cutoff rather than an empty result.
            sqlBuilder.Append("     MAX(working_year_month_cutoff_date) AS working_year_month_cutoff_date");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("     tr_working_history_monthly as a ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND a.branch_code = @branchCode ");
            sqlBuilder.Append("     AND a.construction_code = @constructionCode ");
            // Only months with total_stamps above zero count. A month that has other figures but
            // zero stamps is ignored.
            sqlBuilder.Append("     AND a.total_stamps > 0 ");
            // The EXISTS subquery refers to a.working_year_month_cutoff_date, so each history row
            // is checked against the construction's date range. If the construction row itself is
            // missing, no history row passes.
            sqlBuilder.Append("     AND EXISTS ( ");
            sqlBuilder.Append("         SELECT * FROM TM_CONSTRUCTION AS b ");
            sqlBuilder.Append("         WHERE ");
            sqlBuilder.Append("             b.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("             AND b.branch_code = @branchCode ");
            sqlBuilder.Append("             AND b.construction_code = @constructionCode ");
            // Dates are compared as text. That ordering follows date order only while both sides
            // use the same fixed-width digit layout, such as an 8-digit year-month-day.
            sqlBuilder.Append("             AND b.construction_starting_date <= a.working_year_month_cutoff_date ");
            // Only the first six characters, the year and month, are compared, so a cutoff later
            // in the month the construction completes still passes. For example, cutoff YYYYMM31
            // against completion YYYYMM10 compares YYYYMM with YYYYMM and is kept. An empty or
            // NULL completion date falls back to today's local date.
            sqlBuilder.Append("             AND SUBSTR(a.working_year_month_cutoff_date, 1, 6) <= SUBSTR(CASE COALESCE(b.construction_completion_date, '') WHEN '' THEN STRFTIME('%Y%m%d', 'now', 'localtime') ELSE b.construction_completion_date END, 1, 6) ");
            sqlBuilder.Append("     ) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 分類情報を取得するSQL
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlSelectClassificationList()
        {
            var sqlBuilder = new StringBuilder();
            // Ordering by category_code and then sort_number groups each category's classes
            // together, in sort_number order within the group.
            sqlBuilder.Append("SELECT ");
            sqlBuilder.Append("        category_code ");
            sqlBuilder.Append("        , class_code ");
            sqlBuilder.Append("        , class_name ");
            sqlBuilder.Append("    FROM ");
            sqlBuilder.Append("        tm_classification ");
            sqlBuilder.Append("    ORDER BY ");
            sqlBuilder.Append("        category_code, ");
            sqlBuilder.Append("        sort_number ");

            return sqlBuilder.ToString();
        }

        //// 21-024 技能・経験年数一括入力機能の追加 START
        public static string GetSQLSearchRegisteredWorker()
        {
            var sqlBuilder = new StringBuilder();
            // Returns the worker codes linked to one tree entry. The join matches worker rows to
            // the tree on the construction and own_ keys, and the WHERE clause pins the tree row
            // by all nine keys bound under snake_case names.
            sqlBuilder.Append(" SELECT conwrk.kyosai_worker_code ");
            sqlBuilder.Append(" FROM tr_construction_and_worker conwrk ");
            sqlBuilder.Append(" INNER JOIN tr_construction_tree tree ");
            sqlBuilder.Append("   ON conwrk.kyosai_keiyaku_code = tree.kyosai_keiyaku_code ");
            sqlBuilder.Append("  AND conwrk.branch_code = tree.branch_code ");
            sqlBuilder.Append("  AND conwrk.construction_code = tree.construction_code ");
            sqlBuilder.Append("  AND conwrk.own_kyosai_keiyaku_code = tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("  AND conwrk.own_branch_code = tree.own_branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND tree.branch_code = @branch_code ");
            sqlBuilder.Append("   AND tree.construction_code = @construction_code ");
            sqlBuilder.Append("   AND tree.first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND tree.first_branch_code = @first_branch_code ");
            sqlBuilder.Append("   AND tree.upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND tree.upper_branch_code = @upper_branch_code ");
            sqlBuilder.Append("   AND tree.own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND tree.own_branch_code = @own_branch_code ");
            sqlBuilder.Append(" ; ");

            return sqlBuilder.ToString();
        }
        public static string GetSQLSearchNotRegisteredWorkerFromWorkingHistory()
        {
            // Finds the workers assigned to the construction who have no monthly history between
            // the two inclusive cutoff bounds.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT conwrk.kyosai_worker_code ");
            sqlBuilder.Append(" FROM tr_construction_and_worker conwrk ");
            //// 作業履歴（月）に対象期間内の履歴がない作業員のみ取得
            sqlBuilder.Append(" LEFT JOIN tr_working_history_monthly monthly ");
            // The period bounds sit in the ON clause, not in WHERE, so a worker with no history in
            // the range still yields one row with NULL monthly columns. Moving the bounds into
            // WHERE would discard exactly those rows.
            sqlBuilder.Append("     ON   conwrk.kyosai_keiyaku_code     = monthly.kyosai_keiyaku_code     ");
            sqlBuilder.Append("     AND  conwrk.branch_code             = monthly.branch_code             ");
            sqlBuilder.Append("     AND  conwrk.construction_code       = monthly.construction_code       ");
            sqlBuilder.Append("     AND  conwrk.own_kyosai_keiyaku_code = monthly.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND  conwrk.own_branch_code         = monthly.own_branch_code         ");
            sqlBuilder.Append("     AND  conwrk.kyosai_worker_code      = monthly.kyosai_worker_code      ");
            sqlBuilder.Append("     AND  monthly.working_year_month_cutoff_date >= @working_year_month_cutoff_date_start");
            sqlBuilder.Append("     AND  monthly.working_year_month_cutoff_date <= @working_year_month_cutoff_date_end");
            // IS NULL keeps only the workers whose join found no history row in the range. A
            // worker with any history between the bounds is excluded, however many such rows
            // exist.
            sqlBuilder.Append(" WHERE monthly.kyosai_worker_code IS NULL ");
            // Only the construction keys are filtered, so workers under every own_ company of the
            // construction are considered.
            sqlBuilder.Append("   AND conwrk.kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND conwrk.branch_code = @branch_code ");
            sqlBuilder.Append("   AND conwrk.construction_code = @construction_code ");
            sqlBuilder.Append(" ; ");
            return sqlBuilder.ToString();
        }
        public static string GetSQLSearchZeroStampWorker(bool filterFirstCompany)
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT kyosai_worker_code ");
            sqlBuilder.Append("      , total_stamps ");
            sqlBuilder.Append(" FROM tr_working_history_monthly monthly ");
            // Returns the worker code and stamp count of the rows whose total_stamps is exactly 0,
            // within the inclusive cutoff range.
            sqlBuilder.Append(" WHERE total_stamps = 0 ");
            sqlBuilder.Append("   AND kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sqlBuilder.Append("   AND branch_code = @branch_code ");
            sqlBuilder.Append("   AND construction_code = @construction_code ");
            sqlBuilder.Append("   AND working_year_month_cutoff_date >= @working_year_month_cutoff_date_start");
            sqlBuilder.Append("   AND working_year_month_cutoff_date <= @working_year_month_cutoff_date_end");

            // When filterFirstCompany is false, the first_ parameters are not named in the SQL and
            // the search covers every first_ company of the construction.
            if (filterFirstCompany)
            {
                sqlBuilder.Append(" AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
                sqlBuilder.Append(" AND first_branch_code = @first_branch_code ");
            }

            // The semicolon is appended after the optional clause, so it always comes last.
            sqlBuilder.Append(" ; ");

            return sqlBuilder.ToString();
        }
        //// 21-024 技能・経験年数一括入力機能の追加 END
        /// 20-006 法人番号の追加対応 START
        /// <summary>
        /// 法人番号を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlCorporateNumber()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     corporate_number ");
            // Returns corporate_number for one company key pair. No row comes back when the pair
            // is unknown.
            sqlBuilder.Append(" FROM tm_company ");
            sqlBuilder.Append(" WHERE  ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");

            return sqlBuilder.ToString();
        }
        //// 20-006 法人番号の追加対応 END

        /// 建専ポータル連携 START
        /// <summary>
        /// 工事のccus情報を取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlCcusInformation()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // ccus_company_id and site_id are unqualified. Each must exist in only one of the two
            // joined tables, or the database reports an ambiguous column.
            sqlBuilder.Append("     ccus_company_id ");
            sqlBuilder.Append("     , site_id ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("     tm_construction as construction ");
            sqlBuilder.Append("     left join tm_company as company ");
            sqlBuilder.Append(" WHERE ");
            // The construction is picked by its own three keys, and the company separately by
            // @ownKyosaiKeiyakuCode and @ownBranchCode. The company therefore need not be the
            // construction's own key pair.
            sqlBuilder.Append("     construction.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND construction.branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction.construction_code = @constructionCode ");
            sqlBuilder.Append("     AND company.kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND company.branch_code = @ownBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 取引先情報のccusIdを取得するSQLを取得
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlCcusCompanyId()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // Reads ccus_company_id for one company key pair, with no joins.
            sqlBuilder.Append("     ccus_company_id ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("     tm_company ");
            sqlBuilder.Append(" WHERE  ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// tr_working_history_monthlyの入力種別を更新するSQL
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlUpdateTrWorkingHistoryMonthlyInputType(bool hasUpdatedAt = false)
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE   ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("     input_type = CASE ");
            // Every CASE tests the same condition: total_stamps minus adjustment_days equals 0.
            // For example, 5 stamps with 5 adjustment days resets the row, while 5 stamps with 3
            // adjustment days (a difference of 2) leaves every field as it was.
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '1' ");
            sqlBuilder.Append("         ELSE input_type ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , technician_id = CASE ");
            // On a reset, input_type becomes '1', the import flag becomes '0', and the technician
            // id and both api items become empty strings.
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '' ");
            sqlBuilder.Append("         ELSE technician_id ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , ccus_working_history_import_flg = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '0' ");
            sqlBuilder.Append("         ELSE ccus_working_history_import_flg ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , api_system_item_01 = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '' ");
            sqlBuilder.Append("         ELSE api_system_item_01 ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , api_system_item_02 = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '' ");
            sqlBuilder.Append("         ELSE api_system_item_02 ");
            sqlBuilder.Append("         END ");
            // hasUpdatedAt chooses the source of updated_at. When it is true the caller binds
            // @updatedAt; when it is false (the default) the database's local clock is stamped.
            // Either way, the update stamp is written on every matched row, even when no CASE
            // changed anything.
            if (hasUpdatedAt)
            {
                sqlBuilder.Append("     , updated_at = @updatedAt ");
            }
            else
            {
                sqlBuilder.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            }
            sqlBuilder.Append("     , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            sqlBuilder.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlBuilder.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            // The row is located by the construction, first_, upper_, own_, receiver_ and
            // reporter_ pairs, the cutoff date and row_number. A mismatch in any one of them
            // leaves zero rows updated.
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("     AND row_number = @rowNumber ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Applies the same zero-difference reset as the row_number variant, with three
        /// differences. It leaves api_system_item_01 and _02 untouched, it always stamps updated_at
        /// from the local clock, and it selects rows by worker code and technician id instead of
        /// row_number.
        /// </summary>
        public static string GetSqlUpdateTrWorkingHistoryMonthlyInputTypeWithWorkerCode()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE   ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("     input_type = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '1' ");
            sqlBuilder.Append("         ELSE input_type ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , technician_id = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '' ");
            sqlBuilder.Append("         ELSE technician_id ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , ccus_working_history_import_flg = CASE ");
            sqlBuilder.Append("         WHEN total_stamps - adjustment_days = 0  THEN '0' ");
            sqlBuilder.Append("         ELSE ccus_working_history_import_flg ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("     , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            sqlBuilder.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlBuilder.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            // COALESCE turns NULL into '' on both sides, so a stored NULL matches a bound NULL or
            // '' and the other way round. A plain = would never match when either side is NULL.
            sqlBuilder.Append("     AND COALESCE(technician_id, '') = COALESCE(@technicianId, '') ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Lists one construction's prorate history, newest cutoff first, with prorate_type and
        /// number_of_times for each entry.
        /// </summary>
        public static string GetSqlSearchProrateHistory()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , working_year_month_cutoff_date ");
            sqlBuilder.Append("    , prorate_type ");
            sqlBuilder.Append("    , number_of_times ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_prorate_history ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append(" ORDER BY ");
            sqlBuilder.Append("    working_year_month_cutoff_date DESC ");

            return sqlBuilder.ToString();
        }

        public static string GetSqlSearchCcusWorkingHistory()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    COUNT(*) AS COUNT ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            // Counts the construction's monthly rows whose input_type is 2, across every company
            // in it, since no first_, upper_ or own_ key is filtered. The result column is named
            // COUNT.
            sqlBuilder.Append("    AND input_type = 2 ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Sets the import flag to '1A' on one worker's rows for one cutoff date, whatever value
        /// the flag held before.
        /// </summary>
        public static string GetSqlUpdateCcusWorkingHistoryImportFlgTo1A()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE   ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("     ccus_working_history_import_flg = '1A' ");
            sqlBuilder.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("     , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            sqlBuilder.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlBuilder.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlBuilder.ToString();
        }

        public static string GetSqlUpdateCcusWorkingHistoryImportFlgTo1B()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE   ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("     ccus_working_history_import_flg = CASE ");
            // Only '1A' or '1C' become '1B', and any other value, such as '0', is kept. updated_at
            // and updated_user still change on every matched row, even when the flag does not.
            sqlBuilder.Append("         WHEN ccus_working_history_import_flg = '1A'  ");
            sqlBuilder.Append("           OR ccus_working_history_import_flg = '1C'  THEN '1B' ");
            sqlBuilder.Append("         ELSE ccus_working_history_import_flg ");
            sqlBuilder.Append("         END ");
            sqlBuilder.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("     , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            sqlBuilder.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlBuilder.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlBuilder.ToString();
        }

        public static string GetSqlUpdateCcusWorkingHistoryImportFlgTo1C()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE   ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("     ccus_working_history_import_flg = CASE ");
            // Moves '1A' or '1B' to '1C' and keeps any other value.
            sqlBuilder.Append("         WHEN ccus_working_history_import_flg = '1A'  ");
            sqlBuilder.Append("           OR ccus_working_history_import_flg = '1B'  THEN '1C' ");
            sqlBuilder.Append("         ELSE ccus_working_history_import_flg ");
            sqlBuilder.Append("         END ");
            // Unlike the flag, the two api items are emptied on every matched row, whatever the
            // flag held.
            sqlBuilder.Append("     , api_system_item_01 = '' ");
            sqlBuilder.Append("     , api_system_item_02 = '' ");
            sqlBuilder.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("     , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            sqlBuilder.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND upper_branch_code = @upperBranchCode ");
            sqlBuilder.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sqlBuilder.ToString();
        }
        /// 建専ポータル連携 END
    }
}
