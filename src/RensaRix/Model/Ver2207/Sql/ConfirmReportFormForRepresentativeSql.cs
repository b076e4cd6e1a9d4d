/*
 * Builds the SQL for the confirmation report screen when the parent company is the prime
 * contractor, in a class that extends ConfirmReportFormSql. One query checks whether other
 * constructions have been aggregated under the contractor's construction. Another fills the report
 * header work table in a single INSERT ... SELECT, taking the total worker count from the
 * statement work table. A third reads that statement table back with one row per worker. The
 * statement table therefore has to be filled before the header insert runs, because the count is
 * taken at that moment.
 */
using RensaRix.Model.Sql;
using System.Text;

namespace RensaRix.Model.Ver2207.Sql {
    /// <summary>
    /// 当社（親会社）が工事元請である場合の確認書作成画面で利用する
    /// データベースクエリを返すクラス
    /// </summary>
    public class ConfirmReportFormForRepresentativeSql : RensaRix.Model.Sql.ConfirmReportFormSql {

        /// <summary>
        /// 0:共済契約者コード、1:支店コード、2:工事コードを条件に
        /// 自社が元請であり、出力対象として設定されているレコードが存在するかを調べるクエリを返す
        /// </summary>
        /// <returns>0:共済契約者コード、1:支店コード、2:工事コードを条件に
        /// 自社が元請であり、出力対象として設定されているレコードが存在するかを調べるクエリ</returns>
        public static string GetSqlMultipleConstructionAggregationBeingSet() {
            StringBuilder stb = new StringBuilder();

            stb.Append(" SELECT ");
            stb.Append("    contractor_kyosai_keiyaku_code ");
            stb.Append("    , contractor_branch_code ");
            stb.Append("    , contractor_construction_code ");
            stb.Append("    , construction_code ");
            stb.Append(" FROM ");
            stb.Append("    tr_multiple_construction_aggregation ");
            stb.Append(" WHERE ");
            stb.Append("    contractor_kyosai_keiyaku_code = @contractorKyosaiKeiyakuCode ");// 元請の共済契約者コード
            stb.Append("    AND contractor_branch_code = @contractorBranchCode ");// 元請の支店コード
            stb.Append("    AND contractor_construction_code = @contractorConstructionCode ");// 元請の工事コード
            // Rows whose construction code equals the contractor's own construction code are left
            // out. Any row returned therefore means at least one other construction is aggregated
            // under it.
            stb.Append("    AND construction_code != contractor_construction_code ");// 下請の工事コードは自社の工事コードと異なるものがデータベース内に存在する

            return stb.ToString();
        }

        /// <summary>
        /// 工事別就労実人員情報テーブルを挿入するクエリを返す
        /// </summary>
        /// <returns>工事別就労実人員情報テーブルを挿入するクエリ</returns>
        public static string GetSqlInsertWorkerReportByConstructionHeaderForRepresentative() {
            StringBuilder stb = new StringBuilder();

            stb.Append(" INSERT INTO ");
            stb.Append("    tw_worker_report_by_construction_header ( ");
            stb.Append("            hash_code ");// ハッシュコード
            stb.Append("            , create_date ");// 作成日時
            stb.Append("            , kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("            , kyosai_keiyaku_name ");// 共済契約者名
            stb.Append("            , branch_business_code ");// 支店業種コード
            stb.Append("            , kyosai_keiyaku_total_count ");// 共済契約者総人員数
            stb.Append("            , contractor_kyosai_keiyaku_code ");// 元請業者共済契約者コード
            stb.Append("            , contractor_kyosai_keiyaku_name ");// 元請業者共済契約者名
            stb.Append("            , contractor_branch_business_code ");// 元請業者支店業種コード
            stb.Append("            , construction_code ");// 自社工事コード
            stb.Append("            , construction_name ");// 工事名（自社）
            stb.Append("    ) ");
            // Most of the values come from parameters. Only the worker count, the contractor name
            // and the contractor's branch business code are read from tables.
            stb.Append("    SELECT ");
            stb.Append("        @hashCode as hash_code ");// ハッシュコード
            stb.Append("        , @createDate as create_date ");// 作成日時
            stb.Append("        , @kyosaiKeiyakuCode as kyosai_keiyaku_code ");// 共済契約者コード
            stb.Append("        , @kyosaiKeiyakuName as kyosai_keiyaku_name ");// 共済契約者名
            stb.Append("        , @branchBusinessCode as branch_business_code ");// 支店業種コード
            stb.Append("        , statement.count as kyosai_keiyaku_total_count ");// 共済契約者総人員数
            stb.Append("        , @contractorKyosaiKeiyakuCode as contractor_kyosai_keiyaku_code ");// 元請業者共済契約者コード
            stb.Append("        , contractorComp.kyosai_keiyaku_name as contractor_kyosai_keiyaku_name ");// 元請業者共済契約者名
            stb.Append("        , const.branch_business_code as contractor_branch_business_code ");// 元請業者支店業種コード
            stb.Append("        , @constructionCode as construction_code ");//自社工事コード
            stb.Append("        , @constructionName as construction_name ");//工事名（自社）
            stb.Append("    FROM ");
            stb.Append("        tm_company as contractorComp ");
            stb.Append("        left join ");
            // The subquery always yields exactly one row, even when the statement table is empty,
            // in which case the count is 0. Because the join has no ON clause, that single count
            // is attached to each company row.
            stb.Append("            (SELECT ");
            stb.Append("                COUNT(DISTINCT kyosai_worker_code) as count ");
            stb.Append("            FROM ");
            stb.Append("                tw_worker_report_by_construction_statement) as statement ");
            // 支店業種コード
            stb.Append("    LEFT JOIN ");
            stb.Append("        tm_construction AS const ");
            stb.Append("            ON const.kyosai_keiyaku_code = contractorComp.kyosai_keiyaku_code ");
            stb.Append("            AND const.branch_code = contractorComp.branch_code ");
            // A construction matches on either its own code or its application code. If no
            // construction matches, contractor_branch_business_code is NULL. If two rows match,
            // one by each code, two header rows are inserted.
            stb.Append("            AND (const.construction_code = @constructionCode ");
            stb.Append("            OR const.application_construction_code = @constructionCode) ");
            stb.Append("    WHERE ");
            // The contractor keys select the tm_company row. If no company matches them, the
            // INSERT adds no row at all.
            stb.Append("        @contractorKyosaiKeiyakuCode = contractorComp.kyosai_keiyaku_code ");
            stb.Append("        AND @contractorBranchCode = contractorComp.branch_code ");

            return stb.ToString();
        }

        /// <summary>
        /// 工事別就労実人員情報明細テーブルのレコードを選択するクエリを返す
        /// </summary>
        /// <returns>工事別就労実人員情報明細テーブルのレコードを選択するクエリ</returns>
        public static string GetSqlSelectWorkerReportByConstructionStatementForRepresentative() {
            StringBuilder stb = new StringBuilder();

            stb.Append(" SELECT ");
            stb.Append("     * ");
            stb.Append(" FROM ");
            stb.Append("     tw_worker_report_by_construction_statement ");
            // 重複除去
            stb.Append(" GROUP BY ");
            stb.Append("     kyosai_worker_code ");
            // 行番号順に並び替える
            stb.Append(" ORDER BY ");
            // Sorting by row_number restores the order of the statement rows after the grouping.
            stb.Append("     row_number ");

            return stb.ToString();
        }
    }
}
