/*
 * Builds the SQL strings for the branch business edit screen: reading one branch business,
 * checking whether it exists, inserting it, updating it, and changing a company branch's default
 * branch business. Each method takes no arguments and returns a fixed parameterised string. The
 * methods share the parameter names @kyosaiKeiyakuCode, @branchCode, @branchBusinessCode,
 * @branchBusinessName, @validityStatus and @userName, so one set of values can be bound to several
 * of these statements. The timestamps are produced in the SQL itself as 14-digit local-time
 * strings.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 支店業種情報登録・修正画面で利用するSQLを返すクラス
    /// </summary>
    class BranchBusinessFormSql
    {
        /// <summary>
        /// 選択された支店業種情報を取得するSQLを返却
        /// </summary>
        /// <returns>選択された支店業種情報を取得するSQL文</returns>
        public static string GetSqlSelectBranchBusines() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     branch.branch_business_code ");// 支店業種．支店業種コード
            stb.Append("     , branch.branch_business_name ");// 支店業種．支店業種名
            stb.Append("     , branch.validity_status ");// 支店業種．有効フラグ
            // The flag is returned as the text '1' or '0', not as a boolean. It is '1' only when
            // the company's stored default branch business is this same code.
            stb.Append("     , CASE WHEN company.branch_business_code = branch.branch_business_code THEN '1' ELSE '0' END AS default_select ");// 1=true、0=false
            stb.Append(" FROM ");
            stb.Append("     tm_branch_business AS branch ");// 支店業種
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON company.kyosai_keiyaku_code = branch.kyosai_keiyaku_code ");// 共済契約者コード

            // The join is LEFT, but this WHERE tests company columns. A branch business that has
            // no company row for this contract code and branch therefore returns no row at all.
            stb.Append(" WHERE ");
            stb.Append("     branch.branch_business_code = @branchBusinessCode ");
            stb.Append("     AND company.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND company.branch_code = @branchCode ");

            return stb.ToString();
        }

        /// <summary>
        /// 支店業種テーブルを照合するSQL文を返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSearchRecordBranchBusinessCode() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     kyosai_keiyaku_code ");
            stb.Append("     , branch_business_code ");
            stb.Append(" FROM ");
            stb.Append("     tm_branch_business ");

            // Matches on both key columns, so any returned row means that this code is already
            // registered under this contract code.
            stb.Append(" WHERE ");
            stb.Append("     branch_business_code = @branchBusinessCode ");
            stb.Append("     AND kyosai_keiyaku_code = @kyosaiKeiyakuCode ");

            return stb.ToString();
        }

        /// <summary>
        /// 自社情報テーブルを検索するSQL文を返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlSearchRecordDefaultSelect() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     kyosai_keiyaku_code ");
            stb.Append("     , branch_code ");
            stb.Append(" FROM ");
            stb.Append("     tm_company ");

            stb.Append(" WHERE ");
            // A row comes back only when this branch's company record points to a different
            // default code. When branch_business_code is NULL, the != comparison yields NULL and
            // that row is not returned either.
            stb.Append("     (kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND branch_code = @branchCode) ");
            stb.Append("     AND branch_business_code != @branchBusinessCode ");

            return stb.ToString();
        }

        /// <summary>
        /// 支店業種テーブルにレコードを登録するSQLを返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlInsertBranchBusiness() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" INSERT INTO tm_branch_business ( ");
            stb.Append("     kyosai_keiyaku_code ");// 共済契約者コード（Not Null）
            stb.Append("     , branch_business_code ");// 支店業種コード（Not Null）
            stb.Append("     , branch_business_name ");// 支店業種名
            stb.Append("     , validity_status ");// 有効フラグ
            stb.Append("     , registered_at ");// 登録日時
            stb.Append("     , registered_user ");// 登録者名
            stb.Append("     , updated_at ");// 修正日時
            stb.Append("     , updated_user ");// 修正者名
            stb.Append(" ) VALUES ( ");
            stb.Append("     @kyosaiKeiyakuCode ");
            stb.Append("     , @branchBusinessCode ");
            stb.Append("     , @branchBusinessName ");
            stb.Append("     , @validityStatus ");
            // The SQL formats the current local time as year, month, day, hour, minute and second
            // in 14 digits with no separators. Because the width is fixed, these values sort in
            // time order as plain text.
            stb.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // @userName is bound once but used for both registered_user and updated_user, so a new
            // row starts with the same user in both columns.
            stb.Append("     , @userName ");
            stb.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            stb.Append("     , @userName ");
            stb.Append(" )");

            return stb.ToString();
        }

        /// <summary>
        /// 支店業種テーブルを更新するSQLを返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlUpdateBranchBusiness() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" UPDATE ");
            stb.Append("     tm_branch_business ");// 支店業種(tm_branch_business)
            stb.Append(" SET ");
            // Only the name, the validity flag and the update columns change. registered_at and
            // registered_user keep the values written at insert time.
            stb.Append("     branch_business_name = @branchBusinessName ");// 支店業種名
            stb.Append("     , validity_status = @validityStatus ");// 有効フラグ
            stb.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");// 修正日時
            stb.Append("     , updated_user = @userName ");// 修正者名
            stb.Append(" WHERE ");
            stb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND branch_business_code = @branchBusinessCode ");// 支店業種コード

            return stb.ToString();
        }

        /// <summary>
        /// 自社情報テーブルを更新するSQL文を返却
        /// </summary>
        /// <returns>SQL文</returns>
        public static string GetSqlUpdateCompany() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" UPDATE ");
            stb.Append("     tm_company ");// 自社情報(tm_company)
            stb.Append(" SET ");
            // Sets which branch business is the default for one company branch. This is the value
            // that the default_select columns in this document compare against.
            stb.Append("     branch_business_code = @branchBusinessCode ");// 支店業種コード
            stb.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");// 修正日時
            stb.Append("     , updated_user = @userName ");// 修正者名
            stb.Append(" WHERE ");
            stb.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND branch_code = @branchCode ");// 支店コード

            return stb.ToString();
        }
    }
}
