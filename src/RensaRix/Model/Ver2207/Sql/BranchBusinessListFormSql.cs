/*
 * Builds the SQL strings for the branch business list screen: listing a contract's branch
 * businesses with their display text, finding its company branches, finding constructions that use
 * a branch business code, and deleting a branch business row. Each method returns a fixed
 * parameterised string built with StringBuilder. The list query and the construction lookup both
 * filter by contract code and branch, while the delete keys only on contract code and branch
 * business code.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 支店業種一覧登録・修正画面で利用するSQLを返すクラス
    /// </summary>
    class BranchBusinessListFormSql
    {
        /// <summary>
        /// 支店業種を検索するSQL文を取得
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSearchBranchBusiness() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     branch.branch_business_code ");// 支店業種．支店業種コード
            stb.Append("     , branch.branch_business_name ");// 支店業種．支店業種名
            // The validity flag becomes display text. Only '1' shows as 有効; any other value, NULL
            // included, shows as 無効.
            stb.Append("     , CASE WHEN branch.validity_status = '1' THEN '有効' ELSE '無効' END AS validity_status ");// 支店業種．有効フラグ
            // Marks with ○ the branch business that the company branch has as its default; every
            // other row gets an empty string.
            stb.Append("     , CASE WHEN company.branch_business_code = branch.branch_business_code THEN '○' ELSE '' END AS default_select ");// if文
            stb.Append("     , branch.registered_at ");// 支店業種．登録日時
            stb.Append(" FROM ");
            stb.Append("     tm_branch_business AS branch ");// 支店業種
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");// 共済契約者コード

            // Because these company columns are tested in WHERE, each branch business is listed
            // once for the chosen branch. A contract code that has no company row for that branch
            // returns nothing.
            stb.Append(" WHERE ");
            stb.Append("     company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND company.branch_code = @branchCode ");

            // ソート条件
            stb.Append(" ORDER BY ");
            // registered_at is the 14-digit local-time string written at insert, so text order
            // here is also registration order.
            stb.Append("     branch.registered_at ");

            return stb.ToString();
        }

        /// <summary>
        /// 当社情報を検索するSQLを取得
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSearchCompany() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("     , branch_code ");// 支店コード
            stb.Append(" FROM ");
            stb.Append("     tm_company ");// 自社情報

            stb.Append(" WHERE ");
            // Filters only by contract code, so one row comes back for each branch registered
            // under that contract.
            stb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");

            return stb.ToString();
        }

        /// <summary>
        /// 工事情報を検索するSQL文を返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSearchConstruction() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("     , branch_code ");// 支店コード
            stb.Append("     , branch_business_code ");// 支店業種コード
            stb.Append(" FROM ");
            stb.Append("     tm_construction ");// 工事情報

            stb.Append(" WHERE ");
            stb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND branch_code = @branchCode ");
            // Any row returned means that at least one construction of this branch still refers to
            // the branch business code.
            stb.Append("     AND branch_business_code = @branchBusinessCode ");

            return stb.ToString();
        }

        /// <summary>
        /// 支店業種を物理削除するSQL文を返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlDeleteBranchBusinessPhysically() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" DELETE FROM ");
            stb.Append("     tm_branch_business ");// 支店業種

            // This statement does not check tm_construction itself. Whether the branch business is
            // still in use has to be settled by running the construction lookup above before this
            // delete.
            stb.Append(" WHERE ");
            stb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND branch_business_code = @branchBusinessCode ");// 支店業種コード

            return stb.ToString();
        }
    }
}
