/*
 * Builds one read-only SQL string for the construction list of a branch business screen. The query
 * lists each construction row of one contract code and branch, together with its company name,
 * branch business name and the display names of its status codes. An optional flag narrows the
 * list to a single branch business. The caller must bind @kyosaiKeiyakuCode and @branchCode, and
 * must also bind @branchBusinessCode when the flag is true.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 支店業種・工事情報登録・修正画面で利用するSQLを返すクラス
    /// </summary>
    class BranchBusinessAndConstructionFormSql
    {
        /// <summary>
        /// 工事一覧情報を検索するSQL文を取得
        /// </summary>
        /// <param name="conditionsBranchBusinessCode">支店業種コードを検索条件に含めるか（true:含める/false:含めない、引数なし）</param>
        /// <returns>工事一覧情報を検索するSQL文</returns>
        public static string GetSqlSearchConstruction(bool conditionsBranchBusinessCode = false) {
            // Each fragment begins and ends with spaces, so the appended pieces cannot run
            // together into one token when the builder joins them.
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            stb.Append("     const.kyosai_keiyaku_code ");// 工事情報．共済契約者コード
            stb.Append("     , const.branch_code ");// 工事情報．支店コード
            stb.Append("     , company.kyosai_keiyaku_name ");// 自社情報．共済契約者名
            stb.Append("     , const.construction_code ");// 工事情報．工事コード
            stb.Append("     , const.construction_name ");// 工事情報．工事名
            stb.Append("     , class1.class_name AS construction_status ");// 分類．工事の状態名称
            stb.Append("     , const.construction_starting_date ");// 工事情報．着工日
            stb.Append("     , const.construction_completion_date ");// 工事情報．竣工日
            stb.Append("     , const.branch_business_code ");// 工事情報．支店業種コード
            stb.Append("     , branch.branch_business_name ");// 支店業種．支店業種名
            stb.Append("     , class2.class_name AS electronic_application_status ");// 分類．電子申請状態名称
            stb.Append("     , CASE ");
            // IFNULL turns NULL into an empty string, so both NULL and '' fall back to
            // construction_code. For example, an application code of NULL with construction code
            // C001 displays C001, and an application code of X9 displays X9.
            stb.Append("       WHEN IFNULL(const.application_construction_code, '') = ''  THEN const.construction_code ");
            stb.Append("       ELSE  const.application_construction_code ");
            stb.Append("       END ");
            stb.Append("       AS construction_code_display ");// 工事情報．元請での工事コード
            stb.Append(" FROM ");
            stb.Append("     tm_construction AS const ");// 工事情報
            // Every join is LEFT, so a construction still appears when it has no company, branch
            // business or classification match; those columns then come back as NULL.
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON (company.kyosai_keiyaku_code = const.kyosai_keiyaku_code AND company.branch_code = const.branch_code) ");
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_branch_business AS branch ");// 支店業種
            stb.Append("     ON (const.kyosai_keiyaku_code = branch.kyosai_keiyaku_code AND const.branch_business_code = branch.branch_business_code) ");
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_classification AS class1 ");// 分類
            // tm_classification holds several code lists, so the category_code test picks the
            // status list before the class_code match.
            stb.Append("     ON (class1.category_code = 'construction_status' AND const.construction_status = class1.class_code) ");
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_classification AS class2 ");// 分類
            stb.Append("     ON (class2.category_code = 'electronic_application_status' AND const.electronic_application_status = class2.class_code) ");

            stb.Append(" WHERE ");
            stb.Append("     const.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            stb.Append("     AND const.branch_code = @branchCode ");
            // The flag changes only this clause, so the select list and the sort order are the
            // same in both forms of the query.
            if (conditionsBranchBusinessCode) {
                stb.Append("     AND const.branch_business_code = @branchBusinessCode ");
            }

            // ソート条件
            stb.Append(" ORDER BY ");
            // Rows are grouped by branch business first and then ordered by construction code
            // within each group.
            stb.Append("     const.branch_business_code ");
            stb.Append("     , const.construction_code ");

            return stb.ToString();
        }
    }
}
