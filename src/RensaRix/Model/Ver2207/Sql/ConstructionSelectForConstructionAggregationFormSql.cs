/*
 * Builds the search SQL for the construction selection screen used in construction aggregation.
 * The query joins each construction to five classification lists and its company record, and
 * formats the cutoff date and data type for display. It filters rows by one LIKE pattern across
 * several columns and by a record status mode. The construction whose code equals
 * @ownConstructionCode is listed first, and the remaining rows follow in order of registration.
 * The caller binds @filterWord and @filterWordForKyosaiKeiyakuCode as complete LIKE patterns,
 * since the SQL adds no wildcards of its own.
 */
using System.Text;

namespace RensaRix.Model.Ver2207.Sql
{
    /// <summary>
    /// 工事選択（工事集約用）画面で利用する
    /// データベースクエリを返すクラス
    /// </summary>
    public class ConstructionSelectForConstructionAggregationFormSql
    {
        /// <summary>
        /// 工事選択（工事集約用）の工事登録情報を検索する
        /// </summary>
        /// <returns>工事選択（工事集約用）の工事登録情報を検索するクエリ</returns>
        public static string GetSqlSearchConstruction() {
            StringBuilder stb = new StringBuilder();

            stb.Append(" SELECT ");
            stb.Append("    construction_code ");
            stb.Append("    , construction_name ");
            stb.Append("    , class4.class_name AS multiple_construction_aggregation_description ");
            stb.Append("    , CASE ");
            // '99' stands for the end of the month and is shown as 月末. Any other value gets 日
            // appended, so '15' is shown as 15日.
            stb.Append("        WHEN construction.cutoff_date = '99' ");// 締切日による処理変更
            stb.Append("            THEN '月末' ");
            stb.Append("        ELSE construction.cutoff_date || '日' ");
            stb.Append("        END AS cutoff_date_description ");
            stb.Append("    , class5.class_name AS construction_status_description ");
            stb.Append("    , owner_name ");
            stb.Append("    , contractor_name ");
            stb.Append("    , construction.branch_code ");
            stb.Append("    , company.kyosai_keiyaku_name ");
            stb.Append("    , class1.class_name AS report_type_description ");
            stb.Append("    , CASE ");
            // When data_type is '1', the description is blank. Otherwise the class name from the
            // data_type list is shown.
            stb.Append("        WHEN construction.data_type = '1' ");// 就労者情報データによる処理変更
            stb.Append("            THEN '' ");
            stb.Append("        ELSE class2.class_name ");
            stb.Append("        END AS data_type_description ");
            stb.Append("    , business_code ");
            stb.Append("    , construction.branch_business_code ");
            stb.Append("    , class3.class_name AS record_status_description ");
            stb.Append("    , construction_starting_date ");
            stb.Append("    , construction_completion_date ");
            stb.Append("    , construction.imported_at ");
            stb.Append("    , construction.registered_at ");
            stb.Append("    , construction.kyosai_keiyaku_code ");
            stb.Append("    , construction.cutoff_date ");
            stb.Append("    , company.company_name_alias ");
            stb.Append("    , construction.construction_name_alias ");
            stb.Append("    , construction.report_type ");
            stb.Append("    , construction.electronic_application_status ");
            stb.Append("    , construction.construction_status ");
            stb.Append("    , company.corporate_number ");// 連携データ出力時に引数として利用する
            stb.Append("    , construction.jv_status ");
            stb.Append("    , construction.multiple_construction_aggregation_status ");
            stb.Append("    , construction.site_id ");
            // 工事登録画面で元請工事コードが入力されていた場合は、元請工事コードを取得する
            stb.Append("    , CASE ");
            // NULL and empty application codes both fall back to the construction's own code, so
            // this column is never blank while construction_code has a value.
            stb.Append("          WHEN IFNULL(construction.application_construction_code, '') = '' ");
            stb.Append("              THEN construction.construction_code ");
            stb.Append("              ELSE construction.application_construction_code ");
            stb.Append("      END AS application_construction_code ");
            stb.Append(" FROM ");
            stb.Append("    tm_construction AS construction ");
            //工事報告書の種類
            stb.Append("    LEFT JOIN tm_classification AS class1 ");
            stb.Append("        ON ( ");
            stb.Append("            class1.category_code = 'report_type' ");
            stb.Append("            AND construction.report_type = class1.class_code ");
            stb.Append("        ) ");
            //就労者情報データ
            stb.Append("    LEFT JOIN tm_classification AS class2 ");
            stb.Append("        ON ( ");
            stb.Append("            class2.category_code = 'data_type' ");
            stb.Append("            AND construction.data_type = class2.class_code ");
            stb.Append("        ) ");
            //レコードの状態
            stb.Append("    LEFT JOIN tm_classification AS class3 ");
            stb.Append("        ON ( ");
            stb.Append("            class3.category_code = 'record_status' ");
            stb.Append("            AND construction.record_status = class3.class_code ");
            stb.Append("        ) ");
            //工事集約状態
            stb.Append("    LEFT JOIN tm_classification AS class4 ");
            stb.Append("        ON ( ");
            stb.Append("            class4.category_code = 'multiple_construction_aggregation_status' ");
            stb.Append("            AND construction.multiple_construction_aggregation_status = class4.class_code ");
            stb.Append("        ) ");
            //工事の状態
            stb.Append("    LEFT JOIN tm_classification AS class5 ");
            stb.Append("        ON ( ");
            stb.Append("            class5.category_code = 'construction_status' ");
            stb.Append("            AND construction.construction_status = class5.class_code ");
            stb.Append("        ) ");
            //自社情報の参照
            stb.Append("    LEFT JOIN tm_company AS company ");
            stb.Append("        ON ( ");
            stb.Append("            construction.kyosai_keiyaku_code = company.kyosai_keiyaku_code ");
            stb.Append("            AND construction.branch_code = company.branch_code ");
            stb.Append("        ) ");
            stb.Append(" WHERE ");
            // テキスト検索フィルター
            stb.Append("    ( ");
            stb.Append("        construction_code LIKE @filterWord ");
            stb.Append("        OR application_construction_code LIKE @filterWord ");
            stb.Append("        OR construction_name LIKE @filterWord ");
            stb.Append("        OR owner_name LIKE @filterWord ");
            stb.Append("        OR contractor_name LIKE @filterWord ");
            // The contract code is matched with its own pattern parameter, which lets the caller
            // build that pattern differently from the one used for free text.
            stb.Append("        OR construction.kyosai_keiyaku_code LIKE @filterWordForKyosaiKeiyakuCode ");
            stb.Append("        OR construction.kyosai_keiyaku_name LIKE @filterWord ");
            stb.Append("        OR class4.class_name LIKE @filterWord ");
            // cutoff_date_description と同じ表示文字列で検索する
            stb.Append("        OR CASE ");
            stb.Append("         WHEN construction.cutoff_date = '99' ");
            stb.Append("            THEN '月末' ");
            stb.Append("         ELSE construction.cutoff_date || '日' ");
            stb.Append("         END LIKE @filterWord ");
            stb.Append("        OR class5.class_name LIKE @filterWord ");
            stb.Append("    ) ");
            // レコードを表示フィルター
            stb.Append("    AND CASE @hiddenRecordFilterMode ");
            stb.Append("        WHEN '1' THEN construction.record_status = 'Y' ");
            stb.Append("        WHEN '2' THEN construction.record_status = 'N' ");
            stb.Append("        ELSE construction.record_status LIKE '%' ");
            stb.Append("        END ");
            stb.Append(" ORDER BY ");
            stb.Append("    CASE ");
            // The CASE returns 0 for the own construction and 1 for every other row, which puts
            // the own construction at the top. registered_at then orders the rest.
            stb.Append("        WHEN construction_code = @ownConstructionCode ");// 自社工事コード以外のレコードを後ろに表示する
            stb.Append("            THEN 0 ");
            stb.Append("        ELSE 1 ");
            stb.Append("        END ");
            stb.Append("    , construction.registered_at ");
            return stb.ToString();
        }
    }
}
