/*
 * Each public static method builds one SQL statement with a StringBuilder and returns it as a
 * string; nothing runs here, and the caller binds the named @ parameters. Every statement is
 * scoped to one construction by the @kyosaiKeiyakuCode, @branchCode and @constructionCode triple.
 * The tree reads join tm_company twice, once for the first company and once for the own company,
 * and order rows so each first company's own row (flgChild 0) comes before its children. The
 * delete and update statements also take a first-company pair, so one first company's data can be
 * cleared or reset table by table. The timestamp and concatenation syntax is SQLite's.
 */
namespace RensaRix.Model.Ver2201.Sql
{
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// 工事管理ツリー画面で使用するSQLを組み立てるクラス
    /// </summary>
    internal class ConstructionTreeFormSql
    {
        /// <summary>
        /// 月次状況 締切日を取得する。
        /// </summary>
        /// <returns>SQL</returns>
        public static string GetSqlLastDayWorkingHistoryMonthly()
        {
            // Returns one row with column lastDay, the latest cutoff date for the construction. If
            // no row passes the filters, MAX over no rows yields NULL rather than an empty result.
            // For example, take cutoff values A < B, where A has stamps and B has total_stamps 0
            // and adjustment_days 0: B is dropped and lastDay is A.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    MAX(working_year_month_cutoff_date) AS lastDay ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            // A row is kept when either total_stamps or adjustment_days is nonzero. Rows reset by
            // GetSqlUpdateWorkingHistoryMonthly have both at 0, so they stop counting toward the
            // latest date.
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        total_stamps = 0 ");
            sqlBuilder.Append("        AND adjustment_days = 0 ");
            sqlBuilder.Append("    ) ");
            // The construction's own contract and branch parameters are reused here against own_*
            // columns. This drops rows whose own company is the construction's holder itself,
            // leaving only the other companies in its tree.
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND own_branch_code = @branchCode ");
            sqlBuilder.Append("    ) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事管理ツリーから選択した工事の全件を取得する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlSelectConstructionTreeAll()
        {
            // Lists every tree row of the construction with the names of its first company and own
            // company. The LEFT JOINs keep a tree row even when tm_company has no matching
            // company; the name columns are then NULL.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");
            sqlBuilder.Append("    , Company1.Kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company1.company_name_alias AS first_company_name_alias ");
            sqlBuilder.Append("    , Company2.Kyosai_keiyaku_name AS child_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company2.company_name_alias AS child_company_name_alias ");
            // The contract and branch codes are concatenated on each side so that one comparison
            // tests both pairs. For example, first 'A'+'01' and own 'A'+'01' give 0, marking the
            // first company's own row; any other own pair gives 1.
            sqlBuilder.Append("    , CASE ");
            sqlBuilder.Append("        WHEN first_kyosai_keiyaku_code || first_branch_code = own_kyosai_keiyaku_code || own_branch_code ");
            sqlBuilder.Append("            THEN 0 ");
            sqlBuilder.Append("        ELSE 1 ");
            sqlBuilder.Append("        END AS flgChild ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree AS Tree ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company1 ");
            sqlBuilder.Append("        ON Tree.first_kyosai_keiyaku_code = Company1.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.first_branch_code = Company1.branch_code ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company2 ");
            sqlBuilder.Append("        ON Tree.own_kyosai_keiyaku_code = Company2.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.own_branch_code = Company2.branch_code ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    Tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND Tree.branch_code = @branchCode ");
            sqlBuilder.Append("    AND Tree.construction_code = @constructionCode ");
            // Sorting by first company, then flgChild, puts each first company's own row directly
            // before its children. The children under it are then ordered by own codes. Callers
            // that build the tree from this order depend on that parent-then-children sequence.
            sqlBuilder.Append(" ORDER BY ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , flgChild ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事管理ツリーから選択した工事を取得する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlSelectConstructionTree()
        {
            // Same output columns as the full list, plus the corporate numbers of both companies.
            // The rows come from a derived table that unions two selections. The extra parameters
            // @ownKyosaiKeiyakuCode and @ownBranchCode must be bound as well as the construction
            // triple.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");
            sqlBuilder.Append("    , Company1.Kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company1.company_name_alias AS first_company_name_alias ");
            sqlBuilder.Append("    , Company1.corporate_number AS first_corporate_number ");
            sqlBuilder.Append("    , Company2.Kyosai_keiyaku_name AS child_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company2.company_name_alias AS child_company_name_alias ");
            sqlBuilder.Append("    , Company2.corporate_number AS child_corporate_number ");
            sqlBuilder.Append("    , CASE ");
            sqlBuilder.Append("        WHEN first_kyosai_keiyaku_code || first_branch_code = own_kyosai_keiyaku_code || own_branch_code ");
            sqlBuilder.Append("            THEN 0 ");
            sqlBuilder.Append("        ELSE 1 ");
            sqlBuilder.Append("        END AS flgChild ");
            sqlBuilder.Append(" FROM ");
            // Tree is built inside the FROM so that the synthesized rows and the stored rows are
            // joined to tm_company and sorted together.
            sqlBuilder.Append(" ( ");
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            // Projecting the first company into the own columns turns the selected row into a self
            // row for its first company. Its flgChild is then 0, so that first company appears as
            // a parent even if no such row is stored.
            sqlBuilder.Append("    , first_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code AS own_branch_code ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            // Only the stored row for the selected own company feeds the synthesized self row.
            sqlBuilder.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND own_branch_code = @ownBranchCode ");
            // Both branches exclude the row whose first and own pairs both equal the
            // construction's holder, so the holder never shows up as a node.
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        first_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND first_branch_code = @branchCode ");
            sqlBuilder.Append("        AND own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND own_branch_code = @branchCode ");
            sqlBuilder.Append("    ) ");
            // UNION compares all seven columns and keeps one copy of identical rows. If the
            // synthesized self row already exists in the table, it is listed once rather than
            // twice.
            sqlBuilder.Append(" UNION ");
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            sqlBuilder.Append("    , own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , own_branch_code ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            // The second branch has no own-company filter. It therefore contributes every stored
            // tree row of the construction except the holder's self row, and the first branch only
            // adds to it.
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        first_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND first_branch_code = @branchCode ");
            sqlBuilder.Append("        AND own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND own_branch_code = @branchCode ");
            sqlBuilder.Append("    ) ");
            sqlBuilder.Append(" ) AS Tree ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company1 ");
            sqlBuilder.Append("        ON Tree.first_kyosai_keiyaku_code = Company1.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.first_branch_code = Company1.branch_code ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company2 ");
            sqlBuilder.Append("        ON Tree.own_kyosai_keiyaku_code = Company2.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.own_branch_code = Company2.branch_code ");
            sqlBuilder.Append(" ORDER BY ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , flgChild ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事管理ツリーから選択した工事を取得する。（第2回目以降）
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlSelectConstructionTreeSecond()
        {
            // Like GetSqlSelectConstructionTree, but the derived table unions three selections and
            // none of them excludes the holder's self row. From the selected own company's row it
            // synthesizes a self row for its first company and a row for its upper company. Both
            // are listed under the same first company, alongside every stored row.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");
            sqlBuilder.Append("    , Company1.Kyosai_keiyaku_name AS first_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company1.company_name_alias AS first_company_name_alias ");
            sqlBuilder.Append("    , Company1.corporate_number AS first_corporate_number ");
            sqlBuilder.Append("    , Company2.Kyosai_keiyaku_name AS child_kyosai_keiyaku_name ");
            sqlBuilder.Append("    , Company2.company_name_alias AS child_company_name_alias ");
            sqlBuilder.Append("    , Company2.corporate_number AS child_corporate_number ");
            sqlBuilder.Append("    , CASE ");
            sqlBuilder.Append("        WHEN first_kyosai_keiyaku_code || first_branch_code = own_kyosai_keiyaku_code || own_branch_code ");
            sqlBuilder.Append("            THEN 0 ");
            sqlBuilder.Append("        ELSE 1 ");
            sqlBuilder.Append("        END AS flgChild ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append(" ( ");
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            // The first branch mirrors the one in GetSqlSelectConstructionTree, turning the
            // selected row into its first company's self row.
            sqlBuilder.Append("    , first_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code AS own_branch_code ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append(" UNION ");
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            // The upper_* codes are projected as own codes, adding the upper company as a node
            // under the same first company. For example, a selected row with first F, own C and
            // upper U yields (F,F) here and (F,U) in the previous branch. If U equals F, the two
            // rows are identical and UNION keeps one.
            sqlBuilder.Append("    , upper_kyosai_keiyaku_code AS own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , upper_branch_code AS own_branch_code ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND own_branch_code = @ownBranchCode ");
            sqlBuilder.Append(" UNION ");
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            // The third branch returns every stored tree row of the construction unfiltered. The
            // synthesized rows are merged into it, with duplicates dropped by UNION.
            sqlBuilder.Append("    , own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , own_branch_code ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append(" ) AS Tree ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company1 ");
            sqlBuilder.Append("        ON Tree.first_kyosai_keiyaku_code = Company1.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.first_branch_code = Company1.branch_code ");
            sqlBuilder.Append("    LEFT JOIN tm_company AS Company2 ");
            sqlBuilder.Append("        ON Tree.own_kyosai_keiyaku_code = Company2.kyosai_keiyaku_code ");
            sqlBuilder.Append("        AND Tree.own_branch_code = Company2.branch_code ");
            sqlBuilder.Append(" ORDER BY ");
            sqlBuilder.Append("    Tree.first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.first_branch_code ");
            sqlBuilder.Append("    , flgChild ");
            sqlBuilder.Append("    , Tree.own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , Tree.own_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 取込済の月次状況の件数を取得する。
        /// </summary>
        /// <returns>件数</returns>
        public static string GetSqlCountWhMonthly()
        {
            // COUNT(*) without GROUP BY always returns exactly one row, with cnt 0 when nothing
            // matches. Unlike the last-day and summary queries, this one does not skip rows whose
            // stamps and adjustment days are both 0. Rows reset by
            // GetSqlUpdateWorkingHistoryMonthly are still counted here.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    COUNT(*) AS cnt ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND own_branch_code = @branchCode ");
            sqlBuilder.Append("    ) ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 入力済の勤務実績状況を取得する。
        /// </summary>
        /// <returns>被保険者数</returns>
        public static string GetSqlSelectWhMonthlySummary()
        {
            // Gives one row per first/own company pair for one cutoff date: the row count as
            // CountOfTotalWorkers, the stamp sum, and the latest registered_at as imported_at. For
            // example, three rows for (F,C) have stamps 10, 0 with adjustment 2, and 0 with
            // adjustment 0. The third is dropped, giving a count of 2 and a sum of 10. A pair
            // whose rows are all dropped yields no row at all.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("    first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            sqlBuilder.Append("    , own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , own_branch_code ");
            sqlBuilder.Append("    , COUNT(*) AS CountOfTotalWorkers ");
            sqlBuilder.Append("    , SUM(total_stamps) AS CountOfTotalStamps ");
            sqlBuilder.Append("    , MAX(registered_at) AS imported_at ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // The holder's own rows are left out, as in the count and last-day queries, so the
            // summary covers only the other companies.
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        own_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("        AND own_branch_code = @branchCode ");
            sqlBuilder.Append("    ) ");
            sqlBuilder.Append("    AND NOT ( ");
            sqlBuilder.Append("        total_stamps = 0 ");
            sqlBuilder.Append("        AND adjustment_days = 0 ");
            sqlBuilder.Append("    ) ");
            // The grouping columns match the selected non-aggregate columns, so each output row
            // stands for exactly one first/own pair.
            sqlBuilder.Append(" GROUP BY ");
            sqlBuilder.Append("    first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            sqlBuilder.Append("    , own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , own_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事管理ツリーを削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteConstructionTree()
        {
            // This delete and the next four filter on the same five parameters: the construction
            // triple plus @firstKyosaiKeiyakuCode and @firstBranchCode. Own codes are not
            // filtered, so every row under that first company is removed, its children included.
            // Here that applies to the tree rows.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("    tr_construction_tree ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 月報を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteMonthly()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            // Monthly report rows are removed with the same construction and first-company filter
            // as the tree rows.
            sqlBuilder.Append("    tr_monthly ");
            sqlBuilder.Append(" where ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 選択済の一次会社を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteSelectedFirstCompanySave()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            // This table stores the construction under prorate_origination_* columns. They are
            // bound to the same parameter names as the other deletes, so one parameter set serves
            // all of them.
            sqlBuilder.Append("    tr_selected_first_company_save ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    prorate_origination_kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND prorate_origination_branch_code = @branchCode ");
            sqlBuilder.Append("    AND prorate_origination_construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 日次の勤務履歴を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteWorkingHistoryDaily()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            // Removes the daily working history rows for every working month under the first
            // company, since no month filter is applied.
            sqlBuilder.Append("    tr_working_history ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 月次状況を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteWorkingHistoryMonthly()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            // Removes the monthly status rows for every cutoff date under the first company.
            // GetSqlUpdateWorkingHistoryMonthly, by contrast, resets a single cutoff date's rows
            // and keeps them.
            sqlBuilder.Append("    tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 勤務履歴の差分を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteWorkingHistoryDefference()
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE ");
            sqlBuilder.Append(" FROM ");
            // Removes the difference rows under the same five-parameter filter, so the caller can
            // reuse one parameter set for this delete too.
            sqlBuilder.Append("    tw_working_history_difference ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND branch_code = @branchCode ");
            sqlBuilder.Append("    AND construction_code = @constructionCode ");
            sqlBuilder.Append("    AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("    AND first_branch_code = @firstBranchCode ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 日次の勤務履歴を更新する。
        /// </summary>
        /// <param name="columnListForUpdateByDate">日付の列番号リスト</param>
        /// <returns>取得データ</returns>
        public static string GetSqlUpdateWorkingHistoryDaily(List<int> columnListForUpdateByDate)
        {
            // Builds an UPDATE that marks the listed day columns of one month's row, setting each
            // one's input type to '1' and its value to 0. The list must not be null, because Count
            // is read first. Each nonzero entry n maps to the column pair date_nn_input_type and
            // date_nn, zero-padded to two digits, so 5 becomes date_05 and 12 stays date_12.
            var columnListLength = columnListForUpdateByDate.Count;

            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE tr_working_history ");
            sqlBuilder.Append(" SET ");

            var i = 0;
            var hasColumn = false;

            // Empty list gives no date columns, so "updated_at" below is then written without a
            // leading comma. Every entry that is 0 is skipped, and the comma test uses whether a
            // column was already written.
            while (i < columnListLength)
            {
                // The same number appearing twice in the list makes its column pair appear twice
                // in the SET list.
                var number = columnListForUpdateByDate[i];
                if (number != 0)
                {
                    // The comma depends on whether a column was already written, so only the first
                    // column written gets no leading comma and each later column is preceded by one.
                    var camma = hasColumn ? "," : string.Empty;
                    // Format index 0 is the day number and index 1 is the comma, so the comma is
                    // placed before the column name. Tracing the list [0, 3, 15]: 0 is skipped; 3
                    // writes "    date_03_input_type = '1'" with no comma; 15 writes "   ,
                    // date_15_input_type = '1'".
                    var sqlForDateInputType = string.Format("   {1} date_{0:D2}_input_type = '1'", number, camma);
                    sqlBuilder.Append(sqlForDateInputType);

                    // The value column always carries a leading comma, because its input-type
                    // column has just been written ahead of it.
                    var sqlFordate = string.Format("   , date_{0:D2} = 0 ", number);
                    sqlBuilder.Append(sqlFordate);
                    hasColumn = true;
                }

                i++;
            }

            // After at least one column, updated_at needs a separating comma. With an empty or
            // all-zero list the statement becomes "SET updated_at = ..." and updates only the
            // audit columns.
            sqlBuilder.Append(hasColumn ? "   , " : "   ");
            // The database computes the timestamp as a 14-digit local-time string in year, month,
            // day, hour, minute, second order. This keeps it in the same text format as the value
            // in GetSqlUpdateWorkingHistoryMonthly.
            sqlBuilder.Append("updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("   , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            // Unlike the deletes, this also filters on @workingYearMonth, so only that month's
            // daily rows under the first company change.
            sqlBuilder.Append("     AND working_year_month = @workingYearMonth ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 月次状況を更新する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlUpdateWorkingHistoryMonthly()
        {
            // Resets one cutoff date's monthly rows under the first company instead of deleting
            // them. input_type becomes '1' and both totals become 0, mirroring the daily update.
            // Afterwards these rows fail the nonzero test in GetSqlLastDayWorkingHistoryMonthly
            // and GetSqlSelectWhMonthlySummary, so those queries skip them, while
            // GetSqlCountWhMonthly still counts them.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" UPDATE tr_working_history_monthly ");
            sqlBuilder.Append(" SET ");
            sqlBuilder.Append("   input_type = '1' ");
            sqlBuilder.Append("   , total_stamps = 0 ");
            sqlBuilder.Append("   , adjustment_days = 0 ");
            sqlBuilder.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sqlBuilder.Append("   , updated_user = @updatedUser ");
            sqlBuilder.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND branch_code = @branchCode ");
            sqlBuilder.Append("     AND construction_code = @constructionCode ");
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sqlBuilder.Append("     AND first_branch_code = @firstBranchCode ");
            // The cutoff-date filter limits the reset to one monthly period. Other periods of the
            // same first company keep their totals.
            sqlBuilder.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 工事を削除する。
        /// </summary>
        /// <returns>取得データ</returns>
        public static string GetSqlDeleteConstruction()
        {
            // Deletes the construction's master row by the triple alone, with no first-company
            // filter. Rows in the tr_ and tw_ tables are only removed through the first-company
            // delete statements above.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" DELETE FROM ");
            sqlBuilder.Append("   tm_construction ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("   kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sqlBuilder.Append("   AND branch_code = @branchCode ");
            sqlBuilder.Append("   AND construction_code = @constructionCode ");

            return sqlBuilder.ToString();
        }
    }
}
