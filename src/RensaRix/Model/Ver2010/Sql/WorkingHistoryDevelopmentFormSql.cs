/*
 * Supplies SELECT text for expanding working-history data along the trading trees of a
 * construction. Three queries read tr_construction_tree joined to tm_company to list first-tier or
 * upper companies. Two read tr_working_history_monthly for the latest cutoff year-month. The tree
 * queries use camelCase parameter names and the monthly ones use snake_case, so each must be bound
 * under exactly the name its own text uses.
 */
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// 就労実績データ展開用のSQL文をあつかうクラス
    /// </summary>
    class WorkingHistoryDevelopmentFormSql
    {
        /// <summary>
        /// 指定した工事に対して作成したすべての取引関係図からすべての一次会社情報を取得するためのSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlAllFirstCompanyInformation()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // DISTINCT folds the many tree rows that share a first company into one row for each
            // distinct combination of the five selected columns.
            sqlBuilder.Append(" SELECT DISTINCT ");
            sqlBuilder.Append("     tree.first_kyosai_keiyaku_code, ");
            sqlBuilder.Append("     tree.first_branch_code, ");
            sqlBuilder.Append("     c.kyosai_keiyaku_name AS first_kyosai_keiyaku_name, ");
            sqlBuilder.Append("     c.company_name_alias, ");
            sqlBuilder.Append("     c.corporate_number ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            // The outer join keeps first companies that have no tm_company row; their name, alias
            // and corporate number come back null.
            sqlBuilder.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sqlBuilder.Append("     c.kyosai_keiyaku_code = tree.first_kyosai_keiyaku_code AND ");
            sqlBuilder.Append("     c.branch_code = tree.first_branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.branch_code = @branchCode AND ");
            sqlBuilder.Append("     tree.construction_code = @constructionCode ");
            // Sorting by code and then branch gives a stable order, for example code A with
            // branches 01 and 02 before code B.
            sqlBuilder.Append(" ORDER BY tree.first_kyosai_keiyaku_code, tree.first_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 指定した報告会社に対して作成した取引関係図から一次会社情報を取得するためのSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlFirstCompanyInformation()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT DISTINCT ");
            sqlBuilder.Append("     tree.first_kyosai_keiyaku_code, ");
            sqlBuilder.Append("     tree.first_branch_code, ");
            sqlBuilder.Append("     c.kyosai_keiyaku_name AS first_kyosai_keiyaku_name, ");
            sqlBuilder.Append("     c.company_name_alias, ");
            sqlBuilder.Append("     c.corporate_number ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            sqlBuilder.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sqlBuilder.Append("     c.kyosai_keiyaku_code = tree.first_kyosai_keiyaku_code AND ");
            sqlBuilder.Append("     c.branch_code = tree.first_branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.branch_code = @branchCode AND ");
            sqlBuilder.Append("     tree.construction_code = @constructionCode AND ");
            // These two own-company filters are the only difference from
            // GetSqlAllFirstCompanyInformation: only trees owned by that reporting company and
            // branch are read.
            sqlBuilder.Append("     tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.own_branch_code = @ownBranchCode ");
            sqlBuilder.Append(" ORDER BY tree.first_kyosai_keiyaku_code, tree.first_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 指定した報告会社に対して作成した取引関係図から上位会社情報を取得するためのSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlUpperCompanyInformation()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT DISTINCT ");
            // This has the same shape as the first-company query but reads the upper columns, so
            // it lists the companies recorded above the reporting company in its trees.
            sqlBuilder.Append("     tree.upper_kyosai_keiyaku_code, ");
            sqlBuilder.Append("     tree.upper_branch_code, ");
            sqlBuilder.Append("     c.kyosai_keiyaku_name AS upper_kyosai_keiyaku_name, ");
            sqlBuilder.Append("     c.company_name_alias, ");
            sqlBuilder.Append("     c.corporate_number ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            sqlBuilder.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sqlBuilder.Append("     c.kyosai_keiyaku_code = tree.upper_kyosai_keiyaku_code AND ");
            sqlBuilder.Append("     c.branch_code = tree.upper_branch_code ");
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.branch_code = @branchCode AND ");
            sqlBuilder.Append("     tree.construction_code = @constructionCode AND ");
            sqlBuilder.Append("     tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.own_branch_code = @ownBranchCode ");
            sqlBuilder.Append(" ORDER BY tree.upper_kyosai_keiyaku_code, tree.upper_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 指定した条件の就労月次履歴テーブルから最後の(最新の)就労締め年月を取得するSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlLastWorkingYearMonthCutoffDate()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            // MAX without GROUP BY always yields exactly one row; when no history row matches,
            // working_year_month_cutoff_date is NULL rather than the result being empty.
            sqlBuilder.Append("     MAX(working_year_month_cutoff_date) AS working_year_month_cutoff_date ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND branch_code = @branch_code ");
            sqlBuilder.Append("     AND construction_code = @construction_code ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiver_branch_code ");
            // Filtering on the reporter narrows the maximum to the cutoffs this company and branch
            // recorded for the given receiver.
            sqlBuilder.Append("     AND reporter_kyosai_keiyaku_code = @reporter_kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND reporter_branch_code = @reporter_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// (下請会社側)指定した条件の就労月次履歴から最後の(最新の)就労締め年月を取得するSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlLastWorkingYearMonthCutoffDateForSubcon()
        {
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("     MAX(working_year_month_cutoff_date) AS working_year_month_cutoff_date ");
            sqlBuilder.Append(" FROM ");
            sqlBuilder.Append("     tr_working_history_monthly ");
            sqlBuilder.Append(" WHERE ");
            sqlBuilder.Append("     kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND branch_code = @branch_code ");
            sqlBuilder.Append("     AND construction_code = @construction_code ");
            sqlBuilder.Append("     AND receiver_kyosai_keiyaku_code = @receiver_kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND receiver_branch_code = @receiver_branch_code ");
            // Unlike the previous query, this filters on the first company instead of the
            // reporter, so MAX spans every reporter row recorded under that first company for the
            // receiver.
            sqlBuilder.Append("     AND first_kyosai_keiyaku_code = @first_kyosai_keiyaku_code ");
            sqlBuilder.Append("     AND first_branch_code = @first_branch_code ");

            return sqlBuilder.ToString();
        }
    }
}
