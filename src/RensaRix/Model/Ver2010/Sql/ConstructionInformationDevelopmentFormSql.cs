/*
 * Builds parameterized SQL text for reading the transaction tree table (tr_construction_tree)
 * together with the company master (tm_company). Each static method only assembles and returns a
 * string, and the caller binds the @-named parameters and runs it. No state is shared, so the
 * methods can be called in any order. Three methods list distinct first-level or upper-level
 * companies recorded in a construction's trees. The fourth lists companies that can be chosen as
 * an agency.
 */
using System.Text;

namespace RensaRix.Model.Ver2010.Sql
{
    /// <summary>
    /// 工事登録情報展開用のSQL文をあつかうクラス
    /// </summary>
    class ConstructionInformationDevelopmentFormSql
    {
        /// <summary>
        /// 指定した工事に対して作成したすべての取引関係図からすべての一次会社情報を取得するためのSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlAllFirstCompanyInformation()
        {
            // Every fragment starts with a space so the appended pieces never run together into
            // one token.
            StringBuilder sqlBuilder = new StringBuilder();
            // Many tree rows can name the same first company, so DISTINCT collapses them to one
            // row per company pair.
            sqlBuilder.Append(" SELECT DISTINCT ");
            sqlBuilder.Append("     tree.first_kyosai_keiyaku_code, ");
            sqlBuilder.Append("     tree.first_branch_code, ");
            sqlBuilder.Append("     c.kyosai_keiyaku_name AS first_kyosai_keiyaku_name, ");
            sqlBuilder.Append("     c.company_name_alias, ");
            sqlBuilder.Append("     c.corporate_number ");
            sqlBuilder.Append(" FROM tr_construction_tree AS tree ");
            // The outer join keeps tree entries whose first company has no tm_company row, and
            // name, alias and corporate number then come back null.
            sqlBuilder.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sqlBuilder.Append("     c.kyosai_keiyaku_code = tree.first_kyosai_keiyaku_code AND ");
            sqlBuilder.Append("     c.branch_code = tree.first_branch_code ");
            // The construction is identified by three parameters the caller must bind: the
            // contract code, the branch code and the construction code.
            sqlBuilder.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sqlBuilder.Append("     tree.branch_code = @branchCode AND ");
            sqlBuilder.Append("     tree.construction_code = @constructionCode ");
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
            // Unlike GetSqlAllFirstCompanyInformation, the extra own_* pair narrows the rows to
            // trees made by one reporting company, so two more parameters must be bound.
            sqlBuilder.Append("     tree.construction_code = @constructionCode AND ");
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
            // Same shape as the first-company queries, but reads the upper_* columns and returns
            // the name as upper_kyosai_keiyaku_name, so readers must look for that column name.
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
            // Ordering by the upper company pair gives a stable list order.
            sqlBuilder.Append(" ORDER BY tree.upper_kyosai_keiyaku_code, tree.upper_branch_code ");

            return sqlBuilder.ToString();
        }

        /// <summary>
        /// 代理として選択可能な会社を取得するSQL文を取得
        /// </summary>
        /// <returns>SQL文字列</returns>
        public static string GetSqlSelectAllAgency()
        {
            // Returns one row per tm_company entry that passes the filters; there is no join, so
            // every column comes from the master table.
            StringBuilder sqlBuilder = new StringBuilder();
            sqlBuilder.Append(" SELECT ");
            sqlBuilder.Append("   kyosai_keiyaku_code, ");
            sqlBuilder.Append("   branch_code, ");
            sqlBuilder.Append("   corporate_number, ");
            sqlBuilder.Append("   branch_business_code, ");
            sqlBuilder.Append("   kyosai_keiyaku_name, ");
            sqlBuilder.Append("   company_name_alias ");
            sqlBuilder.Append(" FROM tm_company AS company ");
            sqlBuilder.Append(" WHERE ");
            // Companies whose company_type equals the value bound to @companyTypeOther are never
            // offered.
            sqlBuilder.Append("   company.company_type != @companyTypeOther ");
            // A company is dropped if at least one tree row for this construction and reporter
            // names it in any of the positions checked below.
            sqlBuilder.Append("   AND NOT EXISTS (");
            sqlBuilder.Append("     SELECT * ");
            sqlBuilder.Append("     FROM tr_construction_tree AS tree ");
            sqlBuilder.Append("     WHERE ");
            sqlBuilder.Append("       tree.kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");
            sqlBuilder.Append("       AND tree.branch_code = @contractorBranchCode ");
            sqlBuilder.Append("       AND tree.construction_code = @constructionCode ");
            sqlBuilder.Append("       AND tree.own_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sqlBuilder.Append("       AND tree.own_branch_code = @reporterBranchCode ");
            // AND binds tighter than OR, so this group holds four alternatives, each matching a
            // code and branch pair: the reporter itself, the contractor, the first company, or the
            // upper company.
            sqlBuilder.Append("       AND ( ");
            // This alternative uses no tree columns, but it sits inside the NOT EXISTS. The
            // reporter is therefore excluded only when the reporter already has at least one tree
            // row for this construction.
            sqlBuilder.Append("         @reporterKyosaiKeiyakuCode = company.kyosai_keiyaku_code ");
            sqlBuilder.Append("         AND @reporterBranchCode = company.branch_code ");
            sqlBuilder.Append("         OR tree.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sqlBuilder.Append("         AND tree.branch_code = company.branch_code ");
            sqlBuilder.Append("         OR tree.first_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sqlBuilder.Append("         AND tree.first_branch_code = company.branch_code ");
            sqlBuilder.Append("         OR tree.upper_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            sqlBuilder.Append("         AND tree.upper_branch_code = company.branch_code ");
            sqlBuilder.Append("       ) ");
            sqlBuilder.Append("   ) ");
            // There is no ORDER BY, so the database decides the row order.
            return sqlBuilder.ToString();
        }
    }
}
