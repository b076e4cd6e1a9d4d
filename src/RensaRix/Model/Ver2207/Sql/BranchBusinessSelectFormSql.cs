/*
 * Builds the SQL for the branch business selection screen. The query lists a contract code's
 * branch businesses for one company branch, oldest registration first. Validity is shown as 有効 or
 * 無効, and ○ marks the branch's default. The query text is the same as the list screen's search, so
 * any change to the columns or the sort order has to be made in both places.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// SQLを返すクラス
    /// </summary>
    class BranchBusinessSelectFormSql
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
            // Any validity value other than '1', including NULL, is shown as 無効.
            stb.Append("     , CASE WHEN branch.validity_status = '1' THEN '有効' ELSE '無効' END AS validity_status ");// 支店業種．有効フラグ
            stb.Append("     , CASE WHEN company.branch_business_code = branch.branch_business_code THEN '○' ELSE '' END AS default_select ");// if文
            stb.Append("     , branch.registered_at ");// 支店業種．登録日時
            stb.Append(" FROM ");
            stb.Append("     tm_branch_business AS branch ");// 支店業種
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");// 共済契約者コード

            stb.Append(" WHERE ");
            stb.Append("     company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND company.branch_code = @branchCode ");

            // ソート条件
            stb.Append(" ORDER BY ");
            stb.Append("     branch.registered_at ");

            return stb.ToString();
        }
    }
}
