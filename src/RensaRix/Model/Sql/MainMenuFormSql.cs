/*
 * Builds the SQL SELECT text for the main menu. One query reads a single construction row together
 * with fields from its matching company row. The other two read rows from tr_construction_tree.
 * Each method is static, keeps no state and returns a new string with named placeholders, which
 * the caller must bind before running it. The two tree queries are identical except that the first
 * adds two more filters on the own_* codes.
 */
using System.Text;

namespace RensaRix.Model.Sql
{
    /// <summary>
    /// MainMenuFormのSQL
    /// </summary>
    public class MainMenuFormSql
    {
        #region 選択処理

        /// <summary>
        /// 共済工事コードから工事データを取得
        /// </summary>
        /// <returns>共済工事コードから工事データを取得するSQL文</returns>
        public static string GetSqlConstructionDataByCode()
        {
            // Every fragment starts and ends with a space, so appending them one after another
            // never fuses two SQL tokens together.
            var strSql = new StringBuilder();

            strSql.Append(" SELECT ");
            strSql.Append("     construction_code, ");
            strSql.Append("     construction_name, ");
            strSql.Append("     owner_name, ");
            strSql.Append("     contractor_name, ");
            // Columns that exist in both joined tables (kyosai_keiyaku_code, branch_code) are
            // prefixed with a table alias so the database can tell them apart.
            strSql.Append("     construction.kyosai_keiyaku_code, ");
            strSql.Append("     construction.branch_code, ");
            strSql.Append("     company.kyosai_keiyaku_name, ");
            strSql.Append("     business_code, ");
            strSql.Append("     company.branch_business_code, ");
            strSql.Append("     construction_starting_date, ");
            strSql.Append("     construction_completion_date, ");
            strSql.Append("     construction.imported_at, ");
            strSql.Append("     construction.cutoff_date, ");
            strSql.Append("     company.company_name_alias, ");
            strSql.Append("     construction.construction_name_alias, ");
            strSql.Append("     construction.report_type, ");
            strSql.Append("     construction.electronic_application_status ");
            strSql.Append(" FROM tm_construction AS construction ");
            // A LEFT JOIN keeps the construction row even when no company row matches. In that
            // case the company.* columns come back as NULL. A match needs both kyosai_keiyaku_code
            // and branch_code to be equal.
            strSql.Append(" LEFT JOIN tm_company AS company ON (construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code AND construction.branch_code = company.branch_code) ");
            strSql.Append(" WHERE ");
            // The construction code is the only filter, so the caller must bind @constructionCode.
            // If several rows share that code, all of them are returned.
            strSql.Append("     construction_code = @constructionCode ");

            return strSql.ToString();
        }

        /// <summary>
        /// 工事ツリーを取得
        /// </summary>
        public static string GetSqlSelectConstructionTree()
        {
            var strSql = new StringBuilder();

            strSql.Append(" SELECT ");
            strSql.Append("    kyosai_keiyaku_code ");
            strSql.Append("    , branch_code ");
            strSql.Append("    , construction_code ");
            strSql.Append("    , first_kyosai_keiyaku_code ");
            strSql.Append("    , first_branch_code ");
            strSql.Append("    , upper_kyosai_keiyaku_code ");
            strSql.Append("    , upper_branch_code ");
            strSql.Append("    , own_kyosai_keiyaku_code ");
            strSql.Append("    , own_branch_code ");
            strSql.Append("    , first_kyosai_keiyaku_name ");
            strSql.Append("    , upper_kyosai_keiyaku_name ");
            strSql.Append("    , own_kyosai_keiyaku_name ");
            strSql.Append(" FROM ");
            strSql.Append("    tr_construction_tree ");
            strSql.Append(" WHERE ");
            // All five conditions are joined with AND, so a row is returned only when every bound
            // value matches. For example, a row for the same construction but with a different
            // own_branch_code is left out.
            strSql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("    AND branch_code = @branchCode ");
            strSql.Append("    AND construction_code = @constructionCode ");
            strSql.Append("    AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            strSql.Append("    AND own_branch_code = @ownBranchCode ");

            return strSql.ToString();
        }

        /// <summary>
        /// 工事ツリーを取得(All)
        /// </summary>
        public static string GetSqlSelectConstructionTreeAll()
        {
            var strSql = new StringBuilder();

            strSql.Append(" SELECT ");
            strSql.Append("    kyosai_keiyaku_code ");
            strSql.Append("    , branch_code ");
            strSql.Append("    , construction_code ");
            strSql.Append("    , first_kyosai_keiyaku_code ");
            strSql.Append("    , first_branch_code ");
            strSql.Append("    , upper_kyosai_keiyaku_code ");
            strSql.Append("    , upper_branch_code ");
            strSql.Append("    , own_kyosai_keiyaku_code ");
            strSql.Append("    , own_branch_code ");
            strSql.Append("    , first_kyosai_keiyaku_name ");
            strSql.Append("    , upper_kyosai_keiyaku_name ");
            strSql.Append("    , own_kyosai_keiyaku_name ");
            strSql.Append(" FROM ");
            strSql.Append("    tr_construction_tree ");
            strSql.Append(" WHERE ");
            strSql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            strSql.Append("    AND branch_code = @branchCode ");
            // There is no own_* filter here, so every tree row for this company, branch and
            // construction comes back, whatever its own codes are. Only these three parameters
            // need to be bound.
            strSql.Append("    AND construction_code = @constructionCode ");

            return strSql.ToString();
        }

        #endregion 選択処理
    }
}
