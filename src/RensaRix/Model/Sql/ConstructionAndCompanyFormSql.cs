/*
 * Builds SQL strings for the construction and company screens. They cover searching active
 * companies, listing the first-tier and upper companies tied to a construction through
 * tr_construction_tree, and reading a construction's extra texts. They also rewrite the tree,
 * prune working history the tree no longer covers, and list the company pairs found in the monthly
 * history. Each static method returns new text with named @ parameters for the caller to bind and
 * keeps no state. The tree insert and the deletes use snake_case parameter names such as
 * @kyosai_keiyaku_code, while the queries use camelCase names, so binding must follow each
 * statement's own spelling.
 */
using System.Text;

namespace RensaRix.Model.Sql {
    public class ConstructionAndCompanyFormSql {

        /// <summary>
        /// 絞り込んだ条件で検索するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionAndCompany() {
            StringBuilder sb = new StringBuilder();
            // DISTINCT drops exact duplicate rows. kyosai_keiyaku_code is returned twice, the
            // second copy as kyosai_keiyaku_code_disp, so each result row carries both names with
            // the same value.
            sb.Append(" SELECT DISTINCT ");
            sb.Append("   corporate_number, ");
            sb.Append("   kyosai_keiyaku_code, ");
            sb.Append("   kyosai_keiyaku_code AS kyosai_keiyaku_code_disp, ");
            sb.Append("   branch_code, ");
            sb.Append("   kyosai_keiyaku_name, ");
            sb.Append("   company_name_alias, ");
            sb.Append("   registered_at ");
            sb.Append(" FROM ");
            sb.Append("   tm_company ");
            sb.Append(" WHERE ");
            // Only rows with record_status 'Y' are searched. The one @searchWord is matched with
            // LIKE against four columns, and a row is kept if any of them matches. LIKE compares
            // the whole value, so a partial search works only if the caller puts % wildcards into
            // @searchWord.
            sb.Append("   record_status = 'Y' AND ");
            sb.Append("   (");
            sb.Append("     kyosai_keiyaku_code LIKE @searchWord OR ");
            sb.Append("     kyosai_keiyaku_name LIKE @searchWord OR ");
            sb.Append("     branch_code LIKE @searchWord OR ");
            sb.Append("     company_name_alias LIKE @searchWord ");
            sb.Append("   ) ");
            // Results are sorted by contract code and then branch, so branches of one contract
            // appear together.
            sb.Append(" ORDER BY kyosai_keiyaku_code, branch_code ");
            return sb.ToString();
        }

        /// <summary>
        /// 一次下請の連携情報を取得するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchFirstCompanyList() {
            StringBuilder sb = new StringBuilder();
            // Lists the first-tier companies recorded in the tree for one construction and one own
            // company. The first-tier code and branch are renamed to kyosai_keiyaku_code and
            // branch_code, matching the column names of the company search. DISTINCT merges only
            // rows equal in every column, so tree rows with different texts or registered_at stay
            // separate.
            sb.Append("SELECT DISTINCT ");
            sb.Append("  cp.corporate_number, ");
            sb.Append("  tr.first_kyosai_keiyaku_code AS kyosai_keiyaku_code, ");
            sb.Append("  tr.first_kyosai_keiyaku_code AS kyosai_keiyaku_code_disp, ");
            sb.Append("  tr.first_branch_code AS branch_code, ");
            sb.Append("  cp.kyosai_keiyaku_name, ");
            sb.Append("  cp.company_name_alias, ");
            sb.Append("  tr.additional_text_01, ");
            sb.Append("  tr.additional_text_02, ");
            sb.Append("  tr.additional_text_03, ");
            sb.Append("  tr.construction_code, ");
            sb.Append("  tr.registered_at ");
            sb.Append("FROM ");
            sb.Append("  tr_construction_tree AS tr ");
            // The left join keeps tree rows whose first-tier company has no tm_company row, with
            // NULL corporate number, name and alias.
            sb.Append("LEFT JOIN ");
            sb.Append("  tm_company AS cp ");
            sb.Append("ON ");
            sb.Append("(");
            sb.Append("  tr.first_kyosai_keiyaku_code = cp.kyosai_keiyaku_code AND ");
            sb.Append("  tr.first_branch_code = cp.branch_code ");
            sb.Append(") ");
            sb.Append("WHERE ");
            sb.Append("  tr.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sb.Append("  tr.branch_code = @branchCode AND ");
            sb.Append("  tr.construction_code = @constructionCode AND ");
            sb.Append("  tr.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sb.Append("  tr.own_branch_code = @ownBranchCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 元請の連携情報を取得するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchUpperCompanyList() {
            StringBuilder sb = new StringBuilder();
            // Same shape and filter as GetSqlSearchFirstCompanyList, but reads the upper company's
            // code and branch from each tree row, both in the output and in the join.
            sb.Append("SELECT DISTINCT ");
            sb.Append("  cp.corporate_number, ");
            sb.Append("  tr.upper_kyosai_keiyaku_code AS kyosai_keiyaku_code, ");
            sb.Append("  tr.upper_kyosai_keiyaku_code AS kyosai_keiyaku_code_disp, ");
            sb.Append("  tr.upper_branch_code AS branch_code, ");
            sb.Append("  cp.kyosai_keiyaku_name, ");
            sb.Append("  cp.company_name_alias, ");
            sb.Append("  tr.additional_text_01, ");
            sb.Append("  tr.additional_text_02, ");
            sb.Append("  tr.additional_text_03, ");
            sb.Append("  tr.construction_code, ");
            sb.Append("  tr.registered_at ");
            sb.Append("FROM ");
            sb.Append("  tr_construction_tree AS tr ");
            sb.Append("LEFT JOIN ");
            sb.Append("  tm_company AS cp ");
            sb.Append("ON ");
            sb.Append("(");
            sb.Append("  tr.upper_kyosai_keiyaku_code = cp.kyosai_keiyaku_code AND ");
            sb.Append("  tr.upper_branch_code = cp.branch_code ");
            sb.Append(") ");
            sb.Append("WHERE ");
            sb.Append("  tr.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sb.Append("  tr.branch_code = @branchCode AND ");
            sb.Append("  tr.construction_code = @constructionCode AND ");
            sb.Append("  tr.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sb.Append("  tr.own_branch_code = @ownBranchCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 指定された工事情報を取得するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchConstructionData() {
            StringBuilder sb = new StringBuilder();
            // Reads the three extra texts and the import and registration stamps of the
            // construction matching the given contract code, branch and construction code.
            sb.Append("SELECT ");
            sb.Append("  additional_text_01, ");
            sb.Append("  additional_text_02, ");
            sb.Append("  additional_text_03, ");
            sb.Append("  imported_at, ");
            sb.Append("  registered_at ");
            sb.Append("FROM tm_construction ");
            sb.Append("WHERE ");
            sb.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sb.Append("  branch_code = @branchCode AND ");
            sb.Append("  construction_code = @constructionCode;");
            return sb.ToString();
        }

        /// <summary>
        /// 工事ツリーデータを登録するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlInsertConstructionTree() {
            StringBuilder sb = new StringBuilder();
            // Every value comes from a parameter, including imported_at, registered_at and
            // updated_at. This differs from the tr_monthly insert, which stamps times from the
            // database clock.
            sb.Append("INSERT INTO ");
            sb.Append("  tr_construction_tree ");
            sb.Append("(");
            sb.Append("  kyosai_keiyaku_code, ");
            sb.Append("  branch_code, ");
            sb.Append("  construction_code, ");
            sb.Append("  first_kyosai_keiyaku_code, ");
            sb.Append("  first_branch_code, ");
            sb.Append("  upper_kyosai_keiyaku_code, ");
            sb.Append("  upper_branch_code, ");
            sb.Append("  own_kyosai_keiyaku_code, ");
            sb.Append("  own_branch_code, ");
            sb.Append("  first_kyosai_keiyaku_name, ");
            sb.Append("  upper_kyosai_keiyaku_name, ");
            sb.Append("  own_kyosai_keiyaku_name, ");
            sb.Append("  remarks_to_receptor, ");
            sb.Append("  created_kyosai_keiyaku_code, ");
            sb.Append("  created_branch_code, ");
            sb.Append("  created_environment, ");
            sb.Append("  imported_at, ");
            sb.Append("  registered_at, ");
            sb.Append("  registered_user, ");
            sb.Append("  updated_at, ");
            sb.Append("  updated_user ");
            // Parameters line up with the column list by position, so both lists must change
            // together.
            sb.Append(") VALUES(");
            sb.Append("  @kyosai_keiyaku_code, ");
            sb.Append("  @branch_code, ");
            sb.Append("  @construction_code, ");
            sb.Append("  @first_kyosai_keiyaku_code, ");
            sb.Append("  @first_branch_code, ");
            sb.Append("  @upper_kyosai_keiyaku_code, ");
            sb.Append("  @upper_branch_code, ");
            sb.Append("  @own_kyosai_keiyaku_code, ");
            sb.Append("  @own_branch_code, ");
            sb.Append("  @first_kyosai_keiyaku_name, ");
            sb.Append("  @upper_kyosai_keiyaku_name, ");
            sb.Append("  @own_kyosai_keiyaku_name, ");
            sb.Append("  @remarks_to_receptor, ");
            sb.Append("  @created_kyosai_keiyaku_code, ");
            sb.Append("  @created_branch_code, ");
            sb.Append("  @created_environment, ");
            sb.Append("  @imported_at, ");
            sb.Append("  @registered_at, ");
            sb.Append("  @registered_user, ");
            sb.Append("  @updated_at, ");
            sb.Append("  @updated_user ");
            sb.Append(");");
            return sb.ToString();
        }

        /// <summary>
        /// 指定した工事コードに紐づく工事ツリーデータを削除するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteConstructionTree() {
            StringBuilder sb = new StringBuilder();
            // Removes every tree row of the given construction, whatever its first, upper and own
            // companies.
            sb.Append(" DELETE ");
            sb.Append(" FROM tr_construction_tree ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("   branch_code = @branch_code AND ");
            sb.Append("   construction_code = @construction_code ");
            return sb.ToString();
        }

        /// <summary>
        /// 指定した工事コードに紐づく就労履歴月次データを削除するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteWorkingHistoryMonthly() {
            StringBuilder sb = new StringBuilder();
            // Deletes the construction's monthly history rows whose nine key columns match no tree
            // row of that construction. If it runs after the tree delete but before new tree rows
            // are inserted, NOT EXISTS holds for every row and all of the construction's monthly
            // history goes. If it runs after the new tree is inserted, only rows outside the new
            // tree go.
            sb.Append(" DELETE ");
            sb.Append(" FROM tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("   branch_code = @branch_code AND ");
            sb.Append("   construction_code = @construction_code AND ");
            sb.Append("   NOT EXISTS ");
            sb.Append("   ( ");
            sb.Append("     SELECT * FROM tr_construction_tree AS b ");
            sb.Append("     WHERE ");
            sb.Append("       b.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       b.branch_code = @branch_code AND ");
            sb.Append("       b.construction_code = @construction_code AND ");
            // These correlated conditions compare each history row's key with a tree row. A NULL
            // in any of these columns never compares equal, so such a history row counts as
            // unmatched and is deleted.
            sb.Append("       tr_working_history_monthly.kyosai_keiyaku_code = b.kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history_monthly.branch_code = b.branch_code AND ");
            sb.Append("       tr_working_history_monthly.construction_code = b.construction_code AND ");
            sb.Append("       tr_working_history_monthly.first_kyosai_keiyaku_code = b.first_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history_monthly.first_branch_code = b.first_branch_code AND ");
            sb.Append("       tr_working_history_monthly.upper_kyosai_keiyaku_code = b.upper_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history_monthly.upper_branch_code = b.upper_branch_code AND ");
            sb.Append("       tr_working_history_monthly.own_kyosai_keiyaku_code = b.own_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history_monthly.own_branch_code = b.own_branch_code ");
            sb.Append("   ) ");
            return sb.ToString();
        }

        /// <summary>
        /// 指定した工事コードに紐づく就労履歴データを削除するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlDeleteWorkingHistory() {
            StringBuilder sb = new StringBuilder();
            // Applies the same tree-based rule as the monthly delete to tr_working_history, so the
            // order of calls has the same effect here.
            sb.Append(" DELETE ");
            sb.Append(" FROM tr_working_history ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("   branch_code = @branch_code AND ");
            sb.Append("   construction_code = @construction_code AND ");
            sb.Append("   NOT EXISTS ");
            sb.Append("   ( ");
            sb.Append("     SELECT * FROM tr_construction_tree AS b ");
            sb.Append("     WHERE ");
            sb.Append("       b.kyosai_keiyaku_code = @kyosai_keiyaku_code AND ");
            sb.Append("       b.branch_code = @branch_code AND ");
            sb.Append("       b.construction_code = @construction_code AND ");
            sb.Append("       tr_working_history.kyosai_keiyaku_code = b.kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history.branch_code = b.branch_code AND ");
            sb.Append("       tr_working_history.construction_code = b.construction_code AND ");
            sb.Append("       tr_working_history.first_kyosai_keiyaku_code = b.first_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history.first_branch_code = b.first_branch_code AND ");
            sb.Append("       tr_working_history.upper_kyosai_keiyaku_code = b.upper_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history.upper_branch_code = b.upper_branch_code AND ");
            sb.Append("       tr_working_history.own_kyosai_keiyaku_code = b.own_kyosai_keiyaku_code AND ");
            sb.Append("       tr_working_history.own_branch_code = b.own_branch_code ");
            sb.Append("   ) ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労履歴データの元受社の共済契約CD、支店CDの組み合わせ一覧を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchWorkingHistoryAboutReceiverCompany() {
            StringBuilder sb = new StringBuilder();
            // Returns one unnamed column of 'code,branch' strings: receiver code 123456 with
            // branch 01 gives '123456,01', the same comma form GetSqlSelectTrWorkingHistoryMonthly
            // builds in C#. DISTINCT keeps each pair once, and the || operator yields NULL when
            // either part is NULL.
            sb.Append(" SELECT DISTINCT ");
            sb.Append("   receiver_kyosai_keiyaku_code || ',' || receiver_branch_code ");
            sb.Append(" FROM ");
            sb.Append("   tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("   AND branch_code = @branchCode ");
            sb.Append("   AND construction_code = @constructionCode ");
            sb.Append("   AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("   AND reporter_branch_code = @reporterBranchCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 就労履歴データの一次下請けの共済契約CD、支店CDの組み合わせ一覧を取得する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchWorkingHistoryAboutFirstCompany() {
            StringBuilder sb = new StringBuilder();
            // Same as the receiver query, but returns the first-tier code and branch pairs for the
            // same construction and reporter.
            sb.Append(" SELECT DISTINCT ");
            sb.Append("   first_kyosai_keiyaku_code || ',' || first_branch_code ");
            sb.Append(" FROM ");
            sb.Append("   tr_working_history_monthly ");
            sb.Append(" WHERE ");
            sb.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("   AND branch_code = @branchCode ");
            sb.Append("   AND construction_code = @constructionCode ");
            sb.Append("   AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("   AND reporter_branch_code = @reporterBranchCode ");
            return sb.ToString();
        }

        /// <summary>
        /// 指定した共済契約CDと支店CDの法人番号を取得するSQLを生成する
        /// </summary>
        /// <returns></returns>
        public static string GetSqlSearchCorporateNumber() {
            StringBuilder sb = new StringBuilder();
            // Looks up by code and branch only, with no record_status condition, so inactive
            // company rows are found as well.
            sb.Append("SELECT ");
            sb.Append("  corporate_number ");
            sb.Append("FROM ");
            sb.Append("  tm_company ");
            sb.Append("WHERE ");
            sb.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sb.Append("  branch_code = @branchCode ");
            return sb.ToString();
        }
    }
}
