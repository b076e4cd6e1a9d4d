/*
 * Builds parameterized SQL text for the work-site information screen, covering the tm_construction
 * master, its tr_construction_tree relations, file records, working-history tables and
 * branch-business lookups. Every method is static, keeps no state, and returns a new string
 * assembled with StringBuilder. Callers must bind each @-named parameter themselves and then run
 * the statement. Timestamps come from SQLite's strftime and DATETIME('now', 'localtime') inside
 * the SQL, not from the client. The existence checks use SELECT *, so the caller decides by
 * whether any row comes back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// 作業所情報画面用SQL
    /// </summary>
    class ConstructionFormSql
    {
        /// <summary>
        /// 基本情報_作業所情報 新規登録SQL取得
        /// </summary>
        /// <returns>作業所 新規登録SQL</returns>
        public static string GetSqlInsertConstructionOne()
        {
            // Single-row insert into tm_construction with 45 columns. Forty-three values are named
            // parameters the caller must bind, and the other two are clock expressions.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ");
            sb.Append("   tm_construction ");
            sb.Append(" ( ");
            // This column list and the VALUES list below are matched by position only. A column
            // added here needs its value at the same position, or later values land in the wrong
            // columns or the counts stop matching and SQLite rejects the statement.
            sb.Append("   kyosai_keiyaku_code ");
            sb.Append("   , branch_code ");
            sb.Append("   , construction_code ");
            sb.Append("   , kyosai_keiyaku_name ");
            sb.Append("   , construction_name ");
            sb.Append("   , data_type ");
            sb.Append("   , report_type ");
            sb.Append("   , application_construction_code ");
            sb.Append("   , business_code ");
            sb.Append("   , branch_business_code ");
            sb.Append("   , owner_name ");
            sb.Append("   , contractor_name ");
            sb.Append("   , contractor_type ");
            sb.Append("   , construction_starting_date ");
            sb.Append("   , construction_completion_date ");
            sb.Append("   , cutoff_date ");
            sb.Append("   , cutoff_date_month_type ");
            sb.Append("   , construction_name_alias ");
            sb.Append("   , company_name_alias ");
            sb.Append("   , post_code ");
            sb.Append("   , prefecture ");
            sb.Append("   , address_1 ");
            sb.Append("   , address_2 ");
            sb.Append("   , address_3 ");
            sb.Append("   , tel ");
            sb.Append("   , fax ");
            sb.Append("   , contact_mail_address ");
            sb.Append("   , contact_department ");
            sb.Append("   , contact_position ");
            sb.Append("   , contact_person_name ");
            sb.Append("   , additional_text_01 ");
            sb.Append("   , additional_text_02 ");
            sb.Append("   , additional_text_03 ");
            sb.Append("   , record_status ");
            sb.Append("   , construction_status ");
            sb.Append("   , electronic_application_status ");
            sb.Append("   , site_id ");
            sb.Append("   , jv_name ");
            sb.Append("   , jv_status ");
            sb.Append("   , multiple_construction_aggregation_status ");
            sb.Append("   , imported_at ");
            sb.Append("   , registered_at ");
            sb.Append("   , registered_user ");
            sb.Append("   , updated_at ");
            sb.Append("   , updated_user ");
            sb.Append(" ) VALUES ( ");
            sb.Append("   @kyosaiKeiyakuCode ");
            sb.Append("   , @branchCode ");
            sb.Append("   , @constructionCode ");
            sb.Append("   , @kyosaiKeiyakuName ");
            sb.Append("   , @constructionName ");
            sb.Append("   , @dataType ");
            sb.Append("   , @reportType ");
            sb.Append("   , @applicationConstructionCode ");
            sb.Append("   , @businessCode ");
            sb.Append("   , @branchBusinessCode ");
            sb.Append("   , @ownerName ");
            sb.Append("   , @contractorName ");
            sb.Append("   , @contractorType ");
            sb.Append("   , @constructionStartingDate ");
            sb.Append("   , @constructionCompletionDate ");
            sb.Append("   , @cutoffDate ");
            sb.Append("   , @cutoffDateMonthType ");
            sb.Append("   , @constructionNameAlias ");
            // The company_name_alias column is fed from @constructionCompanyNameAlias, not from a
            // parameter named after the column. GetSqlUpdateConstructionOne uses the same name, so
            // one parameter set can serve both statements.
            sb.Append("   , @constructionCompanyNameAlias ");
            sb.Append("   , @postCode ");
            sb.Append("   , @prefecture ");
            sb.Append("   , @address1 ");
            sb.Append("   , @address2 ");
            sb.Append("   , @address3 ");
            sb.Append("   , @tel ");
            sb.Append("   , @fax ");
            sb.Append("   , @contactMailAddress ");
            sb.Append("   , @contactDepartment ");
            sb.Append("   , @contactPosition ");
            sb.Append("   , @contactPersonName ");
            sb.Append("   , @additionalText01 ");
            sb.Append("   , @additionalText02 ");
            sb.Append("   , @additionalText03 ");
            sb.Append("   , @recordStatus ");
            sb.Append("   , @constructionStatus ");
            sb.Append("   , @electronicApplicationStatus ");
            sb.Append("   , @siteId ");
            sb.Append("   , @jvName ");
            sb.Append("   , @jvStatus ");
            sb.Append("   , @multipleConstructionAggregationStatus ");
            sb.Append("   , @importedAt ");
            // registered_at comes from the database's local clock, formatted as year through
            // second with no separators (a 14-digit string). updated_at two lines below uses the
            // same expression, so a new row starts with both stamps set by the database at insert
            // time.
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , @registeredUser ");
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , @updatedUser ");
            sb.Append(" ) ");
            return sb.ToString();
        }

        /// <summary>
        /// 基本情報_作業所情報 更新SQL取得
        /// </summary>
        /// <param name="updateBranchBusinessCode">支所コード更新の有無</param>
        /// <returns>作業所 更新SQL</returns>
        public static string GetSqlUpdateConstructionOne(bool updateBranchBusinessCode)
        {
            // Update keyed on kyosai_keiyaku_code, branch_code and construction_code. Those key
            // columns, plus imported_at, registered_at and registered_user, are left out of SET,
            // so they keep their stored values. If no row matches the key, nothing changes and no
            // error is raised.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ");
            sb.Append("   tm_construction ");
            sb.Append(" SET ");
            sb.Append("   kyosai_keiyaku_name = @kyosaiKeiyakuName ");
            sb.Append("   , construction_name = @constructionName ");
            sb.Append("   , data_type = @dataType ");
            sb.Append("   , report_type = @reportType ");
            sb.Append("   , application_construction_code = @applicationConstructionCode ");
            sb.Append("   , business_code = @businessCode ");
            // When the flag is false, the column is left out of SET entirely, so the stored
            // branch_business_code stays as it is. The fragment starts with a comma and always
            // follows business_code, so either way the SET list stays well formed.
            if (updateBranchBusinessCode) sb.Append("   , branch_business_code = @branchBusinessCode ");    // 支所コード更新の場合にSQL文に追加
            sb.Append("   , owner_name = @ownerName ");
            sb.Append("   , contractor_name = @contractorName ");
            sb.Append("   , contractor_type = @contractorType ");
            sb.Append("   , construction_starting_date = @constructionStartingDate ");
            sb.Append("   , construction_completion_date = @constructionCompletionDate ");
            sb.Append("   , cutoff_date = @cutoffDate ");
            sb.Append("   , cutoff_date_month_type = @cutoffDateMonthType ");
            sb.Append("   , construction_name_alias = @constructionNameAlias ");
            sb.Append("   , company_name_alias = @constructionCompanyNameAlias ");
            sb.Append("   , post_code = @postCode ");
            sb.Append("   , prefecture = @prefecture ");
            sb.Append("   , address_1 = @address1 ");
            sb.Append("   , address_2 = @address2 ");
            sb.Append("   , address_3 = @address3 ");
            sb.Append("   , tel = @tel ");
            sb.Append("   , fax = @fax ");
            sb.Append("   , contact_mail_address = @contactMailAddress ");
            sb.Append("   , contact_department = @contactDepartment ");
            sb.Append("   , contact_position = @contactPosition ");
            sb.Append("   , contact_person_name = @contactPersonName ");
            sb.Append("   , additional_text_01 = @additionalText01 ");
            sb.Append("   , additional_text_02 = @additionalText02 ");
            sb.Append("   , additional_text_03 = @additionalText03 ");
            sb.Append("   , record_status = @recordStatus ");
            sb.Append("   , construction_status = @constructionStatus ");
            sb.Append("   , electronic_application_status = @electronicApplicationStatus ");
            sb.Append("   , site_id = @siteId ");
            sb.Append("   , jv_name = @jvName ");
            sb.Append("   , jv_status = @jvStatus ");
            sb.Append("   , multiple_construction_aggregation_status = @multipleConstructionAggregationStatus ");
            // Each update restamps updated_at from the database clock in the same 14-digit format
            // as the insert.
            sb.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , updated_user = @updatedUser ");
            sb.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("   AND branch_code = @branchCode ");
            // This fragment has no trailing space, so any clause appended after it must begin with
            // a space.
            sb.Append("   AND construction_code = @constructionCode");

            return sb.ToString();
        }

        /// <summary>
        /// 作業所関係情報テーブル新規登録SQL
        /// </summary>
        /// <returns>作業所関係情報 新規登録SQL</returns>
        public static string GetSqlInsertConstructionTree()
        {
            // Insert into tr_construction_tree with 26 columns, 24 of them from parameters. These
            // parameters are snake_case copies of the column names (@kyosai_keiyaku_code), unlike
            // the camelCase names (@kyosaiKeiyakuCode) in the tm_construction statements, so
            // callers must bind a different set of names here.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ");
            sb.Append("   tr_construction_tree ");
            sb.Append(" ( ");
            // Here the comma follows each item instead of leading it, so updated_user and its
            // value carry none. A column appended at the end needs a comma added to the line
            // before it.
            sb.Append("   kyosai_keiyaku_code, ");
            sb.Append("   branch_code, ");
            sb.Append("   construction_code, ");
            sb.Append("   first_kyosai_keiyaku_code, ");
            sb.Append("   first_branch_code, ");
            sb.Append("   upper_kyosai_keiyaku_code, ");
            sb.Append("   upper_branch_code, ");
            sb.Append("   own_kyosai_keiyaku_code, ");
            sb.Append("   own_branch_code, ");
            sb.Append("   first_kyosai_keiyaku_name, ");
            sb.Append("   upper_kyosai_keiyaku_name, ");
            sb.Append("   own_kyosai_keiyaku_name, ");
            sb.Append("   remarks_to_receptor, ");
            sb.Append("   reference_number_01, ");
            sb.Append("   reference_number_02, ");
            sb.Append("   reference_number_03, ");
            sb.Append("   additional_text_01, ");
            sb.Append("   additional_text_02, ");
            sb.Append("   additional_text_03, ");
            sb.Append("   created_kyosai_keiyaku_code, ");
            sb.Append("   created_branch_code, ");
            sb.Append("   created_environment, ");
            sb.Append("   registered_at, ");
            sb.Append("   registered_user, ");
            sb.Append("   updated_at, ");
            sb.Append("   updated_user ");
            sb.Append(" ) VALUES ( ");
            sb.Append("   @kyosai_keiyaku_code, ");
            sb.Append("   @branch_code, ");
            sb.Append("   @construction_code, ");
            sb.Append("   @first_kyosai_keiyaku_code, ");
            sb.Append("   @first_branch_code, ");
            sb.Append("   @upper_kyosai_keiyaku_code, ");
            sb.Append("   @upper_branch_code, ");
            sb.Append("   @own_kyosai_keiyaku_code, ");
            sb.Append("   @own_branch_code, ");
            sb.Append("   @first_kyosai_keiyaku_name, ");
            sb.Append("   @upper_kyosai_keiyaku_name, ");
            sb.Append("   @own_kyosai_keiyaku_name, ");
            sb.Append("   @remarks_to_receptor, ");
            sb.Append("   @reference_number_01, ");
            sb.Append("   @reference_number_02, ");
            sb.Append("   @reference_number_03, ");
            sb.Append("   @additional_text_01, ");
            sb.Append("   @additional_text_02, ");
            sb.Append("   @additional_text_03, ");
            sb.Append("   @created_kyosai_keiyaku_code, ");
            sb.Append("   @created_branch_code, ");
            sb.Append("   @created_environment, ");
            // registered_at and updated_at are both stamped by the database clock. Only the two
            // user columns come from parameters.
            sb.Append("   strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sb.Append("   @registered_user, ");
            sb.Append("   strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sb.Append("   @updated_user ");
            sb.Append(" ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業所関係情報テーブル更新SQL
        /// </summary>
        /// <returns>作業所関係情報 更新SQL</returns>
        public static string GetSqlUpdateConstructionTree()
        {
            // Changes only own_kyosai_keiyaku_name. The row is found by the same nine-column match
            // that GetSqlConstructionTreeExists uses, so a row found by that query is exactly the
            // row this statement renames.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ");
            sb.Append("   tr_construction_tree ");
            sb.Append(" SET ");
            // first_kyosai_keiyaku_name, upper_kyosai_keiyaku_name, updated_at and updated_user
            // are not in SET, so they keep their stored values.
            sb.Append("   own_kyosai_keiyaku_name = @own_kyosai_keiyaku_name ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("   branch_code = @branch_code AND ");
            sb.Append("   construction_code = @construction_code AND ");
            sb.Append("   first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code AND ");
            sb.Append("   first_branch_code = @first_branch_code AND ");
            sb.Append("   upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code AND ");
            sb.Append("   upper_branch_code = @upper_branch_code AND ");
            sb.Append("   own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("   own_branch_code = @own_branch_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業所関係テーブル存在チェックSQL
        /// </summary>
        /// <returns>作業所関係テーブル 存在チェック</returns>
        public static string GetSqlConstructionTreeExists()
        {
            // Returns every column of any tr_construction_tree row that matches all nine key
            // columns. The caller treats one or more rows as "exists" and none as "absent", using
            // the same parameter names as GetSqlInsertConstructionTree.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT * ");
            sb.Append(" FROM tr_construction_tree ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("   branch_code = @branch_code AND ");
            sb.Append("   construction_code = @construction_code AND ");
            sb.Append("   first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code AND ");
            sb.Append("   first_branch_code = @first_branch_code AND ");
            sb.Append("   upper_kyosai_keiyaku_code = @upper_kyosai_keiyaku_code AND ");
            sb.Append("   upper_branch_code = @upper_branch_code AND ");
            sb.Append("   own_kyosai_keiyaku_code = @own_kyosai_keiyaku_code AND ");
            sb.Append("   own_branch_code = @own_branch_code ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業所関連ファイルテーブル新規登録SQL
        /// </summary>
        /// <returns>新規登録SQL</returns>
        public static string GetSqlInsertConstructionFile()
        {
            // Insert into tr_construction_file. The timestamp columns here are created_at and
            // updated_at, not registered_at, and both come from the database clock.
            StringBuilder sb = new StringBuilder();

            sb.Append(" INSERT INTO tr_construction_file ( ");
            sb.Append("   reporter_kyosai_keiyaku_code ");
            sb.Append("   , reporter_branch_code ");
            sb.Append("   , contractor_kyosai_keiyaku_code ");
            sb.Append("   , contractor_branch_code ");
            sb.Append("   , construction_code ");
            sb.Append("   , folder_name ");
            sb.Append("   , file_name ");
            sb.Append("   , file_status ");
            sb.Append("   , created_at ");
            sb.Append("   , created_user ");
            sb.Append("   , updated_at ");
            sb.Append("   , updated_user ");
            sb.Append("  ) VALUES ( ");
            sb.Append("   @reporterKyosaiKeiyakuCode ");
            sb.Append("   , @reporterBranchCode ");
            sb.Append("   , @contractorKyosaiKeiyakuCode ");
            sb.Append("   , @contractorBranchCode ");
            sb.Append("   , @constructionCode ");
            sb.Append("   , @folderName ");
            sb.Append("   , @fileName ");
            sb.Append("   , @fileStatus ");
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // The single @userName parameter is referenced twice, so created_user and updated_user
            // always receive the same value on insert.
            sb.Append("   , @userName ");
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , @userName ");
            sb.Append("   ) ");

            return sb.ToString();
        }

        /// <summary>
        /// 現職作業差異データテーブル削除SQL取得
        /// </summary>
        /// <returns>現職作業差異データテーブル 削除SQL</returns>
        public static string GetSqlDeleteWorkingHistoryDifference()
        {
            // Deletes every tw_working_history_difference row under the three-part site key, which
            // may be zero rows or many. Each fragment ends with a space because the fragments are
            // joined with nothing between them.
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("DELETE ");
            sbSql.Append("FROM ");
            sbSql.Append("  tw_working_history_difference ");
            sbSql.Append("WHERE ");
            sbSql.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");     // 親作業所 協力会社コード
            sbSql.Append("  AND branch_code = @branchCode ");                // 親作業所 支店コード
            sbSql.Append("  AND construction_code = @constructionCode ");    // 親作業所 作業所コード
            return sbSql.ToString();
        }

        /// <summary>
        /// 報告者支所絞り込みのためのSQLを取得
        /// ※ SQL文に記載された必要情報は別途指定すること
        /// </summary>
        /// <returns>報告者支所絞り込みのためのSQL</returns>
        public static string GetSqlSelectReporterBranchBusines()
        {
            // Returns the code and name of a branch business only when it belongs to the company
            // identified by @kyosaiKeiyakuCode and @branchCode.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     branch.branch_business_code ");
            sb.Append("     , branch.branch_business_name ");
            sb.Append(" FROM ");
            sb.Append("     tm_branch_business AS branch ");
            // The join matches on kyosai_keiyaku_code only, and company.branch_code is tested in
            // WHERE. Because WHERE compares company columns, a branch row without a matching
            // company gets NULLs there, fails the test and is dropped. The result is therefore the
            // same as an inner join.
            sb.Append(" LEFT JOIN ");
            sb.Append("     tm_company AS company ");
            sb.Append("     ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            sb.Append(" WHERE ");
            sb.Append("     branch.branch_business_code = @branchBusinessCode ");
            sb.Append("     AND company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND company.branch_code = @branchCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業所の支所絞り込みのためのSQLを取得
        /// ※ SQL文に記載された必要情報は別途指定すること
        /// </summary>
        /// <returns>作業所の支所絞り込みのためのSQL</returns>
        public static string GetSqlSelectConstructionBranchBusines()
        {
            // Reads a site's branch_business_code together with its name from the master. The LEFT
            // JOIN keeps the site row even when no tm_branch_business row matches, in which case
            // branch_business_name comes back NULL.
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
            // The join requires both the site's kyosai_keiyaku_code and its branch_business_code
            // to match. A master row with the same branch_business_code under a different
            // kyosai_keiyaku_code is never picked.
            sb.Append("         ON const.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");
            sb.Append("         AND const.branch_business_code = branch.branch_business_code ");
            sb.Append(" WHERE ");
            sb.Append("     const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND const.branch_code = @branchCode ");
            sb.Append("     AND const.construction_code = @constructionCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 複数作業所の場合の同時集計管理テーブルのデータ件数取得SQL
        /// </summary>
        /// <returns>複数作業所の場合の同時集計管理テーブルのデータ件数取得SQL</returns>
        public static string GetSqlMultipleConstructionAggregationExists()
        {
            // The site's three key parameters are compared against the contractor_-prefixed
            // columns of tr_multiple_construction_aggregation. Any returned row means the site
            // already takes part in a multiple-site aggregation.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_multiple_construction_aggregation ");
            sb.Append(" WHERE ");
            sb.Append("     contractor_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND contractor_branch_code = @branchCode ");
            sb.Append("     AND contractor_construction_code = @constructionCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴テーブルのデータ件数取得SQL
        /// </summary>
        /// <returns>作業履歴テーブルのデータ件数取得SQL</returns>
        public static string GetSqlWorkingHistoryExists()
        {
            // Any tr_working_history row under the three-part key means the site already has
            // working history recorded.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴_月額テーブルの調整欄/合計スタンプ数を更新するSQLを取得
        /// </summary>
        /// <returns>作業履歴_月額テーブルの調整欄/合計スタンプ数を更新するSQL</returns>
        public static string GetSqlUpdateWorkingHistoryMonthlyAdjustmentAndTotal()
        {
            // Folds the adjustment out of every monthly row of the site. For example, total_stamps
            // 20 and adjustment_days 3 become total_stamps 17 and adjustment_days 0.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ");
            sb.Append("     tr_working_history_monthly ");
            sb.Append(" SET ");
            sb.Append("     adjustment_days = 0 ");
            // In SQL, the right-hand side of SET reads the values from before the update, so the
            // subtraction uses the old adjustment_days even though the line above sets it to 0.
            // Running the statement a second time subtracts 0, so repeated runs leave totals
            // unchanged.
            sb.Append("     , total_stamps = (total_stamps - adjustment_days) ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴_月額テーブルの「締年月日」を更新するSQLを取得
        /// </summary>
        /// <returns>作業履歴_月額テーブルの「締年月日」を更新するSQL</returns>
        public static string GetSqlUpdateWorkingYearMonthCutoffDate()
        {
            // Moves every monthly row of the site whose cutoff date equals @beforeCutoffDate to
            // @afterCutoffDate. Rows on other cutoff dates are not touched, and if the two
            // parameters are equal nothing effectively changes.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ");
            sb.Append("     tr_working_history_monthly ");
            sb.Append(" SET ");
            sb.Append("     working_year_month_cutoff_date = @afterCutoffDate ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            // These fragments have no trailing space. The next fragment starts with spaces, which
            // keeps the keywords apart.
            sb.Append("     AND construction_code = @constructionCode");
            sb.Append("     AND working_year_month_cutoff_date = @beforeCutoffDate");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴テーブルを取得するSQLを取得
        /// </summary>
        /// <returns>作業履歴テーブルを取得するSQL</returns>
        public static string GetSqlWorkingHistory(List<string> list)
        {
            // Fixed key and worker columns are followed by one text column per list item. Rows are
            // limited to one site and @workingYearMonth and sorted by worker code. An empty list
            // yields only the fixed columns, and a null list throws when the foreach starts.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("   kyosai_keiyaku_code ");
            sb.Append("   , branch_code ");
            sb.Append("   , construction_code ");
            sb.Append("   , first_kyosai_keiyaku_code ");
            sb.Append("   , first_branch_code ");
            sb.Append("   , upper_kyosai_keiyaku_code ");
            sb.Append("   , upper_branch_code ");
            sb.Append("   , own_kyosai_keiyaku_code ");
            sb.Append("   , own_branch_code ");
            sb.Append("   , receiver_kyosai_keiyaku_code ");
            sb.Append("   , receiver_branch_code ");
            sb.Append("   , reporter_kyosai_keiyaku_code ");
            sb.Append("   , reporter_branch_code ");
            sb.Append("   , kyosai_worker_code ");
            // Each item is written into the SQL text as-is, not bound as a parameter, so each item
            // prefixed with date_ must name a real column. For example, item 01 reads column
            // date_01 and returns it under the same alias. A duplicated item produces a duplicated
            // column.
            foreach (var item in list)
            {
                // The CASE turns a NULL or zero day value into an empty string and any other value
                // into text. NULL becomes '0' through COALESCE, and '0' || '' equals '0', so the
                // result is empty. A stored 0 also concatenates to '0', so it is empty too. A
                // stored 1 gives '1' || '', which is not '0', so the ELSE branch returns '' || 1,
                // which is '1'.
                sb.Append("   , CASE WHEN COALESCE(date_");
                sb.Append(item);
                sb.Append(", '0') || '' = '0' THEN '' ELSE '' || date_");
                sb.Append(item);
                sb.Append(" END AS date_");
                sb.Append(item);
            }
            sb.Append(" FROM ");
            sb.Append("     tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            sb.Append("     AND working_year_month = @workingYearMonth ");
            // Ordering by kyosai_worker_code gives the caller one row per worker in a stable order
            // within the chosen month.
            sb.Append(" ORDER BY ");
            sb.Append("     kyosai_worker_code ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴_月額テーブルの合計スタンプを更新するSQLを取得
        /// </summary>
        /// <returns>作業履歴_月額テーブルの合計スタンプを更新するSQL</returns>
        public static string GetSqlUpdateTotalStamps()
        {
            // Overwrites total_stamps with @totalStamps for the monthly rows that match all 15
            // conditions. These cover the site key, the first, upper, own, receiver and reporter
            // company/branch pairs, the cutoff date and the worker code, so the caller must bind
            // all of them.
            StringBuilder sb = new StringBuilder();
            sb.Append(" UPDATE ");
            sb.Append("     tr_working_history_monthly ");
            sb.Append(" SET ");
            sb.Append("     total_stamps = @totalStamps ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            // This fragment and the cutoff-date fragment lack a trailing space. The following
            // fragments begin with spaces, so the SQL still parses.
            sb.Append("     AND construction_code = @constructionCode");
            sb.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sb.Append("     AND first_branch_code = @firstBranchCode ");
            sb.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sb.Append("     AND upper_branch_code = @upperBranchCode ");
            sb.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sb.Append("     AND own_branch_code = @ownBranchCode ");
            sb.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sb.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sb.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sb.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate");
            sb.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業所単位労働者データのチェックを行うSQL
        /// </summary>
        /// <returns>作業所単位労働者データのチェックを行うSQL</returns>
        public static string GetSqlConstructionAndWorkerExists()
        {
            // Any tr_construction_and_worker row under the three-part key means workers are
            // already linked to this site.
            var sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_and_worker ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 作業所関係情報テーブルに担当者会社情報が存在する事を判定するSQL
        /// </summary>
        /// <returns>作業所関係情報テーブルに担当者会社情報が存在する事を判定するSQL</returns>
        public static string GetSqlSubcontractorConstructionTreeExists()
        {
            // Finds relation rows of the site whose first company/branch pair differs from the
            // site's own pair. For example, a site with code A and branch 1 matches a row whose
            // first pair is A and 2, but not a row whose first pair is A and 1.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tr_construction_tree ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode ");
            // The parentheses are needed because AND binds tighter than OR. Without them, any row
            // in the table with first_branch_code different from @branchCode would match, whatever
            // its site.
            sb.Append("     AND (first_kyosai_keiyaku_code != @kyosaiKeiyakuCode ");
            sb.Append("     OR first_branch_code != @branchCode) ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴__月額テーブルの締年月日の異なるレコード一覧を取得するSQL
        /// </summary>
        /// <returns>作業履歴__月額テーブルの締年月日の異なるレコード一覧を取得するSQL</returns>
        public static string GetSqlWorkingHistoryMonthlyCutOffDateDistinct()
        {
            // GROUP BY returns each distinct cutoff date of the site once, sorted ascending by the
            // stored value.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("    working_year_month_cutoff_date ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            sb.Append("    AND construction_code = @constructionCode ");
            sb.Append(" GROUP BY ");
            sb.Append("    working_year_month_cutoff_date ");
            sb.Append(" ORDER BY ");
            sb.Append("    working_year_month_cutoff_date ");
            return sb.ToString();
        }

        /// <summary>
        /// 作業履歴_月額テーブルに前月分データを登録するSQLを取得
        /// </summary>
        /// <returns>作業履歴_月額テーブルに前月分データを登録するSQL</returns>
        public static string GetSqlInsertWorkingHistoryMonthlyByBeforeMonth()
        {
            // Copies matching monthly rows into new rows for the next cutoff period, using INSERT
            // ... SELECT from the same table. If no source row matches, nothing is inserted.
            // Identity and worker columns are copied over, while the counts and free-text fields
            // are reset.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT ");
            sb.Append(" INTO tr_working_history_monthly( ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month_cutoff_date ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , position_code ");
            sb.Append("    , input_type ");
            sb.Append("    , total_stamps ");
            sb.Append("    , adjustment_days ");
            sb.Append("    , memo ");
            sb.Append("    , ccus_working_history_import_flg ");
            sb.Append("    , api_system_item_01 ");
            sb.Append("    , api_system_item_02 ");
            sb.Append("    , additional_text_01 ");
            sb.Append("    , additional_text_02 ");
            sb.Append("    , additional_text_03 ");
            sb.Append("    , registered_at ");
            sb.Append("    , registered_user ");
            sb.Append("    , updated_at ");
            sb.Append("    , updated_user ");
            sb.Append(" ) ");
            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            // Every copied row receives the same @nextCutoffDateYmd and @rowNumber. If several
            // source rows matched, all of them would share one row_number.
            sb.Append("    , @nextCutoffDateYmd AS working_year_month_cutoff_date ");
            sb.Append("    , @rowNumber AS row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append("    , technician_id ");
            sb.Append("    , last_name ");
            sb.Append("    , first_name ");
            sb.Append("    , position_code ");
            sb.Append("    , input_type ");
            // Stamps and adjustment start at 0, the text fields start empty, and
            // ccus_working_history_import_flg starts as '0', whatever the source row held.
            sb.Append("    , 0 AS total_stamps ");
            sb.Append("    , 0 AS adjustment_days ");
            sb.Append("    , '' AS memo ");
            sb.Append("    , '0' AS ccus_working_history_import_flg ");
            sb.Append("    , '' AS api_system_item_01 ");
            sb.Append("    , '' AS api_system_item_02 ");
            sb.Append("    , '' AS additional_text_01 ");
            sb.Append("    , '' AS additional_text_02 ");
            sb.Append("    , '' AS additional_text_03 ");
            sb.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("    , @registeredUser AS registered_user ");
            sb.Append("    , STRFTIME('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // The updated-user parameter here is snake_case @updated_user, while the
            // registered-user parameter is camelCase @registeredUser. Both names must be bound.
            sb.Append("    , @updated_user AS updated_user ");
            sb.Append(" FROM ");
            sb.Append("    tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("    AND branch_code = @branchCode ");
            sb.Append("    AND construction_code = @constructionCode ");
            sb.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sb.Append("    AND first_branch_code = @firstBranchCode ");
            sb.Append("    AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sb.Append("    AND upper_branch_code = @upperBranchCode ");
            sb.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sb.Append("    AND own_branch_code = @ownBranchCode ");
            sb.Append("    AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sb.Append("    AND receiver_branch_code = @receiverBranchCode ");
            sb.Append("    AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("    AND reporter_branch_code = @reporterBranchCode ");
            // The source rows are those at @afterCutoffDateYmd. The copies are written at
            // @nextCutoffDateYmd, so the two values must differ, or the copy lands in the source
            // period.
            sb.Append("    AND working_year_month_cutoff_date = @afterCutoffDateYmd ");
            sb.Append("    AND kyosai_worker_code = @kyosaiWorkerCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 報告者作業所コードの存在判定SQLを取得
        /// </summary>
        /// <returns>報告者作業所コードの存在判定SQL</returns>
        public static string GetSqlApplicationConstructionCodeExists()
        {
            // Finds other sites under the same company and branch whose construction_code or
            // application_construction_code equals @applicationConstructionCode. Any row returned
            // means the code is already in use by another site.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND (construction_code = @applicationConstructionCode ");
            sb.Append("     OR application_construction_code = @applicationConstructionCode) ");
            // The first two conditions already pin kyosai_keiyaku_code and branch_code, so this
            // NOT reduces to construction_code not equal to @constructionCode. It excludes the
            // record being edited. For example, editing site X with application code Y matches
            // site Z only when Z's construction code or application code is Y.
            sb.Append("     AND NOT (kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND construction_code = @constructionCode) ");
            return sb.ToString();
        }

        /// <summary>
        /// 申請作業所コードに作業所コードが存在することを確認する
        /// </summary>
        /// <returns>申請作業所コードに作業所コードが存在することを確認</returns>
        public static string GetSqlConstructionCodeExistsInApplicationConstructionCode()
        {
            // Finds sites under the same company and branch that use @constructionCode as their
            // application_construction_code. This query has no self-exclusion, so a site whose own
            // application code equals its own construction code matches itself.
            StringBuilder sb = new StringBuilder();
            sb.Append(" SELECT ");
            sb.Append("     * ");
            sb.Append(" FROM ");
            sb.Append("     tm_construction ");
            sb.Append(" WHERE ");
            sb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("     AND branch_code = @branchCode ");
            sb.Append("     AND application_construction_code = @constructionCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 基本情報_作業所情報 新規登録SQL取得
        /// </summary>
        /// <returns>作業所 新規登録SQL</returns>
        public static string GetSqlInsertConstructionOne2207()
        {
            // Same insert as GetSqlInsertConstructionOne except that application_construction_code
            // is absent from both lists. The new row therefore gets the table default or NULL for
            // that column, and only 42 parameters are referenced, with
            // @applicationConstructionCode not among them.
            StringBuilder sb = new StringBuilder();
            sb.Append(" INSERT INTO ");
            sb.Append("   tm_construction ");
            sb.Append(" ( ");
            sb.Append("   kyosai_keiyaku_code ");
            sb.Append("   , branch_code ");
            sb.Append("   , construction_code ");
            sb.Append("   , kyosai_keiyaku_name ");
            sb.Append("   , construction_name ");
            sb.Append("   , data_type ");
            sb.Append("   , report_type ");
            sb.Append("   , business_code ");
            sb.Append("   , branch_business_code ");
            sb.Append("   , owner_name ");
            sb.Append("   , contractor_name ");
            sb.Append("   , contractor_type ");
            sb.Append("   , construction_starting_date ");
            sb.Append("   , construction_completion_date ");
            sb.Append("   , cutoff_date ");
            sb.Append("   , cutoff_date_month_type ");
            sb.Append("   , construction_name_alias ");
            sb.Append("   , company_name_alias ");
            sb.Append("   , post_code ");
            sb.Append("   , prefecture ");
            sb.Append("   , address_1 ");
            sb.Append("   , address_2 ");
            sb.Append("   , address_3 ");
            sb.Append("   , tel ");
            sb.Append("   , fax ");
            sb.Append("   , contact_mail_address ");
            sb.Append("   , contact_department ");
            sb.Append("   , contact_position ");
            sb.Append("   , contact_person_name ");
            sb.Append("   , additional_text_01 ");
            sb.Append("   , additional_text_02 ");
            sb.Append("   , additional_text_03 ");
            sb.Append("   , record_status ");
            sb.Append("   , construction_status ");
            sb.Append("   , electronic_application_status ");
            sb.Append("   , site_id ");
            sb.Append("   , jv_name ");
            sb.Append("   , jv_status ");
            sb.Append("   , multiple_construction_aggregation_status ");
            sb.Append("   , imported_at ");
            sb.Append("   , registered_at ");
            sb.Append("   , registered_user ");
            sb.Append("   , updated_at ");
            sb.Append("   , updated_user ");
            sb.Append(" ) VALUES ( ");
            sb.Append("   @kyosaiKeiyakuCode ");
            sb.Append("   , @branchCode ");
            sb.Append("   , @constructionCode ");
            sb.Append("   , @kyosaiKeiyakuName ");
            sb.Append("   , @constructionName ");
            sb.Append("   , @dataType ");
            sb.Append("   , @reportType ");
            sb.Append("   , @businessCode ");
            sb.Append("   , @branchBusinessCode ");
            sb.Append("   , @ownerName ");
            sb.Append("   , @contractorName ");
            sb.Append("   , @contractorType ");
            sb.Append("   , @constructionStartingDate ");
            sb.Append("   , @constructionCompletionDate ");
            sb.Append("   , @cutoffDate ");
            sb.Append("   , @cutoffDateMonthType ");
            sb.Append("   , @constructionNameAlias ");
            sb.Append("   , @constructionCompanyNameAlias ");
            sb.Append("   , @postCode ");
            sb.Append("   , @prefecture ");
            sb.Append("   , @address1 ");
            sb.Append("   , @address2 ");
            sb.Append("   , @address3 ");
            sb.Append("   , @tel ");
            sb.Append("   , @fax ");
            sb.Append("   , @contactMailAddress ");
            sb.Append("   , @contactDepartment ");
            sb.Append("   , @contactPosition ");
            sb.Append("   , @contactPersonName ");
            sb.Append("   , @additionalText01 ");
            sb.Append("   , @additionalText02 ");
            sb.Append("   , @additionalText03 ");
            sb.Append("   , @recordStatus ");
            sb.Append("   , @constructionStatus ");
            sb.Append("   , @electronicApplicationStatus ");
            sb.Append("   , @siteId ");
            sb.Append("   , @jvName ");
            sb.Append("   , @jvStatus ");
            sb.Append("   , @multipleConstructionAggregationStatus ");
            sb.Append("   , @importedAt ");
            // As in the other inserts, registered_at and updated_at are taken from the database's
            // local clock in the 14-digit format.
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , @registeredUser ");
            sb.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("   , @updatedUser ");
            sb.Append(" ) ");
            return sb.ToString();
        }
    }
}
