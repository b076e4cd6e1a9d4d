/*
 * Builds the SQL for the confirmation report screen when the parent company is the prime
 * contractor. Three queries sort the companies that have work history rows on one construction
 * into tiers, using the own_* codes of each row. The contractor tier is the row whose own codes
 * equal the construction's contract code and branch. The first-tier query takes rows whose own
 * codes equal the first_* codes, and the second-tier query takes rows whose own codes differ from
 * both. Two further statements run against the tw_working_history table: one keeps only the rows
 * of a single source company, and the other reads back whatever rows remain.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 確認書作成画面で利用するSQLを返すクラス
    /// </summary>
    class ConfirmReportForm2207Sql
    {
        #region 当社（親会社）が工事元請である場合の確認書作成画面の表示で利用するSQL

        /// <summary>
        /// 工事入力情報タブの施工実績または稼働実績のデータが存在する元請会社情報を検索するSQLを返す
        /// </summary>
        /// <returns>施工実績・稼働実績のデータが存在する元請会社情報を検索するSQL文</returns>
        public static string GetSqlHasWorkingHistoryContractorCompanyInformation() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT DISTINCT ");
            stb.Append("     history.own_kyosai_keiyaku_code ");// 稼働実績．所属社共済契約者コード
            stb.Append("     , history.own_branch_code ");// 稼働実績．所属社支店コード
            stb.Append("     , company.kyosai_keiyaku_name ");// 自社情報．共済契約者名
            stb.Append("     , company.company_name_alias ");// 自社情報．エイリアス
            stb.Append("     , company.corporate_number ");// 自社情報．法人番号
            stb.Append(" FROM ");
            stb.Append("     tr_working_history AS history ");// 稼働実績
            // A company that has history rows but no tm_company record is still returned, with
            // NULL for its name, alias and corporate number.
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("     AND history.own_branch_code = company.branch_code ");// 支店コード

            stb.Append(" WHERE ");
            stb.Append("     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND history.branch_code = @branchCode ");// 支店コード
            stb.Append("     AND history.construction_code = @constructionCode ");// 工事コード
            // A row is treated as the contractor's own when its own codes equal the construction's
            // contract code and branch. For example, a construction registered to contract A,
            // branch 01 matches only rows whose own codes are A and 01.
            stb.Append("     AND history.kyosai_keiyaku_code = history.own_kyosai_keiyaku_code ");// 共済契約者コード（在籍する自社情報）
            stb.Append("     AND history.branch_code = history.own_branch_code ");// 支店コード（在籍する自社情報）
            
            return stb.ToString();
        }

        /// <summary>
        /// 工事入力情報タブの施工実績または稼働実績のデータが存在する一次下請会社情報を検索するSQLを返す
        /// </summary>
        /// <returns>施工実績・稼働実績のデータが存在する一次下請会社情報を検索するSQL文</returns>
        public static string GetSqlHasWorkingHistoryFirstCompanyInformation() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT DISTINCT ");
            stb.Append("     history.own_kyosai_keiyaku_code ");// 稼働実績．所属社共済契約者コード
            stb.Append("     , history.own_branch_code ");// 稼働実績．所属社支店コード
            stb.Append("     , company.kyosai_keiyaku_name ");// 自社情報．共済契約者名
            stb.Append("     , company.company_name_alias ");// 自社情報．エイリアス
            stb.Append("     , company.corporate_number ");// 自社情報．法人番号
            stb.Append(" FROM ");
            stb.Append("     tr_working_history AS history ");// 稼働実績
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("     AND history.own_branch_code = company.branch_code ");// 支店コード

            stb.Append(" WHERE ");
            stb.Append("     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND history.branch_code = @branchCode ");// 支店コード
            stb.Append("     AND history.construction_code = @constructionCode ");// 工事コード
            // First tier means the working company is itself the row's first-tier company. For
            // example, own codes B/01 with first codes B/01 are first tier.
            stb.Append("     AND history.first_kyosai_keiyaku_code = history.own_kyosai_keiyaku_code ");// 所属社共済契約者コード（一次請負業者）
            stb.Append("     AND history.first_branch_code = history.own_branch_code ");// 所属社支店コード（一次請負業者）
            // This excludes the contractor itself, so a contractor row whose first codes equal its
            // own codes is not counted twice.
            stb.Append("     AND (history.kyosai_keiyaku_code != history.own_kyosai_keiyaku_code ");
            stb.Append("     OR history.branch_code != history.own_branch_code) ");
            
            // ソート条件
            stb.Append(" ORDER BY ");
            stb.Append("     history.own_kyosai_keiyaku_code ");
            stb.Append("     , history.own_branch_code ");

            return stb.ToString();
        }

        /// <summary>
        /// 工事入力情報タブの施工実績または稼働実績のデータが存在する二次下請会社情報を検索するSQLを返す
        /// </summary>
        /// <returns>施工実績・稼働実績のデータが存在する二次下請会社情報を検索するSQL文</returns>
        public static string GetSqlHasWorkingHistorySecondCompanyInformation() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT DISTINCT ");
            stb.Append("     history.own_kyosai_keiyaku_code ");// 稼働実績．所属社共済契約者コード
            stb.Append("     , history.own_branch_code ");// 稼働実績．所属社支店コード
            stb.Append("     , company.kyosai_keiyaku_name ");// 自社情報．共済契約者名
            stb.Append("     , company.company_name_alias ");// 自社情報．エイリアス
            stb.Append("     , company.corporate_number ");// 自社情報．法人番号 
            stb.Append(" FROM ");
            stb.Append("     tr_working_history AS history ");// 稼働実績
            stb.Append(" LEFT JOIN ");
            stb.Append("     tm_company AS company ");// 自社情報
            stb.Append("     ON history.own_kyosai_keiyaku_code = company.kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("     AND history.own_branch_code = company.branch_code ");// 支店コード

            stb.Append(" WHERE ");
            stb.Append("     history.kyosai_keiyaku_code = @kyosaiKeiyakuCode ");// 共済契約者コード
            stb.Append("     AND history.branch_code = @branchCode ");// 支店コード
            stb.Append("     AND history.construction_code = @constructionCode ");// 工事コード
            // Second tier means the working company is neither the contractor nor the row's
            // first-tier company. For example, with construction codes A/01 and first codes B/01,
            // own codes C/02 fall here.
            stb.Append("     AND (history.kyosai_keiyaku_code != history.own_kyosai_keiyaku_code ");
            stb.Append("     OR history.branch_code != history.own_branch_code) ");
            stb.Append("     AND (history.first_kyosai_keiyaku_code != history.own_kyosai_keiyaku_code ");
            stb.Append("     OR history.first_branch_code != history.own_branch_code) ");

            // ソート条件
            stb.Append(" ORDER BY ");
            stb.Append("     history.own_kyosai_keiyaku_code ");
            stb.Append("     , history.own_branch_code ");

            return stb.ToString();
        }

        /// <summary>
        /// 出力元会社情報以外の施工実績または稼働実績テーブルのデータを削除するSQLを返す
        /// </summary>
        /// <returns>出力元会社情報以外の施工実績または稼働実績テーブルのデータを削除するSQL文</returns>
        public static string GetSqlDeleteExceptSourceUnitCompany() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" DELETE FROM ");
            stb.Append("     tw_working_history ");
            
            // 出力元会社情報以外のデータを削除
            stb.Append(" WHERE ");
            // A row is kept only when both own codes equal the source company's codes. If either
            // own code is NULL, the comparison yields NULL and that row is not deleted.
            stb.Append("     (own_kyosai_keiyaku_code != @sourceUnitKyosaiKeiyakuCode ");
            stb.Append("     OR own_branch_code != @sourceUnitBranchCode) ");

            return stb.ToString();
        }

        /// <summary>
        /// 施工実績または稼働実績テーブルのデータを検索するSQLを返す
        /// </summary>
        /// <returns>施工実績または稼働実績テーブルのデータを検索するSQL文</returns>
        public static string GetSqlSearchSourceUnitCompany() {
            StringBuilder stb = new StringBuilder();

            // 基本SQL
            stb.Append(" SELECT ");
            // This statement has no WHERE clause, so what it returns depends on the delete above
            // having already been run.
            stb.Append("     * ");
            stb.Append(" FROM ");
            stb.Append("     tw_working_history ");

            return stb.ToString();
        }

        #endregion
    }
}
