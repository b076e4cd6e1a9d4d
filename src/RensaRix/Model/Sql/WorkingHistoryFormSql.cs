/*
 * Builds parameterized SQL text for the working-history input screen, written for SQLite as its
 * strftime and DATETIME('now','localtime') calls show. The queries cover reading and updating the
 * receptor remarks on tr_construction_tree rows, listing and counting tw_working_history rows
 * under company and column filters, listing first-tier and upper-tier companies joined to
 * tm_company, inserting and updating daily and monthly history rows, and selecting, inserting and
 * deleting tw_working_history_difference rows. Every method is static, keeps no state and only
 * returns a string, and values reach the statements through @-named parameters. A caller must bind
 * every parameter name that the returned text contains. The mode integers and day lists passed in
 * only decide which fragments are appended.
 */
namespace RensaRix.Model.Sql
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 就労管理情報入力画面SQLクラス
    /// </summary>
    public class WorkingHistoryFormSql
    {
        /// <summary>
        /// 就労管理情報入力画面受付者への備考取得用SQL
        /// </summary>
        /// <returns>受付者への備考取得用SQL</returns>
        public static string GetSqlRemarksToReceptor()
        {
            // The query narrows tr_construction_tree to rows whose nine code columns all equal the
            // bound values, so all nine parameters must be bound. A set of codes that matches
            // nothing returns no row rather than raising an error.
            StringBuilder sql = new StringBuilder();

            // Each fragment starts with a space, so appended pieces never run two keywords or
            // identifiers together.
            sql.Append(" SELECT ");
            sql.Append("     remarks_to_receptor ");
            sql.Append(" FROM tr_construction_tree ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");

            return sql.ToString();
        }
        
        /// <summary>
        /// 就労管理情報入力画面フィルターかかった後の就労情報取得用SQL
        /// </summary>
        /// <param name="companyMode">自社フラグ</param>
        /// <param name="filterMode">フィルターフラグ</param>
        /// <param name="filterWord">フィルター検索用ワード</param>
        /// <returns>フィルターかかった後の就労情報取得用SQL</returns>
        public static string GetSqlFilteredWorkingHistory(int companyMode, int filterMode, string filterWord)
        {
            
            #region SQLの文言

            // The select list is fixed and does not depend on either mode. Only the WHERE part
            // built below changes, so the same columns come back for every filter.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_worker_code, ");
            sql.Append("     technician_id, ");
            sql.Append("     last_name, ");
            sql.Append("     first_name, ");
            sql.Append("     position_name, ");
            sql.Append("     own_company_name, ");
            sql.Append("     first_company_name, ");
            sql.Append("     upper_company_name, ");
            sql.Append("     remarks, ");
            sql.Append("     registered_at, ");
            sql.Append("     memo, ");
            // A literal empty string is selected under the name message, so every result row has a
            // message column that starts empty.
            sql.Append("     '' AS message, ");
            sql.Append("     summary_stamps, ");
            sql.Append("     adjustment_days, ");
            sql.Append("     difference_flg, ");
            // Each of the 31 day slots is read as four columns (display, ymd, input_type and
            // stamps), grouped by kind, so one day's values are spread across four separate runs
            // of columns in the row.
            sql.Append("     date_01_display, ");
            sql.Append("     date_02_display, ");
            sql.Append("     date_03_display, ");
            sql.Append("     date_04_display, ");
            sql.Append("     date_05_display, ");
            sql.Append("     date_06_display, ");
            sql.Append("     date_07_display, ");
            sql.Append("     date_08_display, ");
            sql.Append("     date_09_display, ");
            sql.Append("     date_10_display, ");
            sql.Append("     date_11_display, ");
            sql.Append("     date_12_display, ");
            sql.Append("     date_13_display, ");
            sql.Append("     date_14_display, ");
            sql.Append("     date_15_display, ");
            sql.Append("     date_16_display, ");
            sql.Append("     date_17_display, ");
            sql.Append("     date_18_display, ");
            sql.Append("     date_19_display, ");
            sql.Append("     date_20_display, ");
            sql.Append("     date_21_display, ");
            sql.Append("     date_22_display, ");
            sql.Append("     date_23_display, ");
            sql.Append("     date_24_display, ");
            sql.Append("     date_25_display, ");
            sql.Append("     date_26_display, ");
            sql.Append("     date_27_display, ");
            sql.Append("     date_28_display, ");
            sql.Append("     date_29_display, ");
            sql.Append("     date_30_display, ");
            sql.Append("     date_31_display, ");
            sql.Append("     date_01_ymd, ");
            sql.Append("     date_02_ymd, ");
            sql.Append("     date_03_ymd, ");
            sql.Append("     date_04_ymd, ");
            sql.Append("     date_05_ymd, ");
            sql.Append("     date_06_ymd, ");
            sql.Append("     date_07_ymd, ");
            sql.Append("     date_08_ymd, ");
            sql.Append("     date_09_ymd, ");
            sql.Append("     date_10_ymd, ");
            sql.Append("     date_11_ymd, ");
            sql.Append("     date_12_ymd, ");
            sql.Append("     date_13_ymd, ");
            sql.Append("     date_14_ymd, ");
            sql.Append("     date_15_ymd, ");
            sql.Append("     date_16_ymd, ");
            sql.Append("     date_17_ymd, ");
            sql.Append("     date_18_ymd, ");
            sql.Append("     date_19_ymd, ");
            sql.Append("     date_20_ymd, ");
            sql.Append("     date_21_ymd, ");
            sql.Append("     date_22_ymd, ");
            sql.Append("     date_23_ymd, ");
            sql.Append("     date_24_ymd, ");
            sql.Append("     date_25_ymd, ");
            sql.Append("     date_26_ymd, ");
            sql.Append("     date_27_ymd, ");
            sql.Append("     date_28_ymd, ");
            sql.Append("     date_29_ymd, ");
            sql.Append("     date_30_ymd, ");
            sql.Append("     date_31_ymd, ");
            sql.Append("     date_01_input_type, ");
            sql.Append("     date_02_input_type, ");
            sql.Append("     date_03_input_type, ");
            sql.Append("     date_04_input_type, ");
            sql.Append("     date_05_input_type, ");
            sql.Append("     date_06_input_type, ");
            sql.Append("     date_07_input_type, ");
            sql.Append("     date_08_input_type, ");
            sql.Append("     date_09_input_type, ");
            sql.Append("     date_10_input_type, ");
            sql.Append("     date_11_input_type, ");
            sql.Append("     date_12_input_type, ");
            sql.Append("     date_13_input_type, ");
            sql.Append("     date_14_input_type, ");
            sql.Append("     date_15_input_type, ");
            sql.Append("     date_16_input_type, ");
            sql.Append("     date_17_input_type, ");
            sql.Append("     date_18_input_type, ");
            sql.Append("     date_19_input_type, ");
            sql.Append("     date_20_input_type, ");
            sql.Append("     date_21_input_type, ");
            sql.Append("     date_22_input_type, ");
            sql.Append("     date_23_input_type, ");
            sql.Append("     date_24_input_type, ");
            sql.Append("     date_25_input_type, ");
            sql.Append("     date_26_input_type, ");
            sql.Append("     date_27_input_type, ");
            sql.Append("     date_28_input_type, ");
            sql.Append("     date_29_input_type, ");
            sql.Append("     date_30_input_type, ");
            sql.Append("     date_31_input_type, ");
            sql.Append("     date_01_stamps, ");
            sql.Append("     date_02_stamps, ");
            sql.Append("     date_03_stamps, ");
            sql.Append("     date_04_stamps, ");
            sql.Append("     date_05_stamps, ");
            sql.Append("     date_06_stamps, ");
            sql.Append("     date_07_stamps, ");
            sql.Append("     date_08_stamps, ");
            sql.Append("     date_09_stamps, ");
            sql.Append("     date_10_stamps, ");
            sql.Append("     date_11_stamps, ");
            sql.Append("     date_12_stamps, ");
            sql.Append("     date_13_stamps, ");
            sql.Append("     date_14_stamps, ");
            sql.Append("     date_15_stamps, ");
            sql.Append("     date_16_stamps, ");
            sql.Append("     date_17_stamps, ");
            sql.Append("     date_18_stamps, ");
            sql.Append("     date_19_stamps, ");
            sql.Append("     date_20_stamps, ");
            sql.Append("     date_21_stamps, ");
            sql.Append("     date_22_stamps, ");
            sql.Append("     date_23_stamps, ");
            sql.Append("     date_24_stamps, ");
            sql.Append("     date_25_stamps, ");
            sql.Append("     date_26_stamps, ");
            sql.Append("     date_27_stamps, ");
            sql.Append("     date_28_stamps, ");
            sql.Append("     date_29_stamps, ");
            sql.Append("     date_30_stamps, ");
            sql.Append("     date_31_stamps, ");
            // The code pairs and the row bookkeeping columns come after the day columns. They
            // carry the same code columns that the update, insert and difference statements in
            // this class match on.
            sql.Append("     kyosai_keiyaku_code, ");
            sql.Append("     branch_code, ");
            sql.Append("     construction_code, ");
            sql.Append("     first_kyosai_keiyaku_code, ");
            sql.Append("     first_branch_code, ");
            sql.Append("     upper_kyosai_keiyaku_code, ");
            sql.Append("     upper_branch_code, ");
            sql.Append("     own_kyosai_keiyaku_code, ");
            sql.Append("     own_branch_code, ");
            sql.Append("     cutoff_date, ");
            sql.Append("     row_number_monthly, ");
            sql.Append("     row_number_1, ");
            sql.Append("     row_number_2, ");
            sql.Append("     row_type, ");
            sql.Append("     row_error_status, ");
            sql.Append("     row_edit_status ");
            // These three columns put the comma in front of the name. The trailing space after
            // row_edit_status keeps the two tokens apart.
            sql.Append("     , kyosai_worker_code_display ");
            sql.Append("     , kyosai_worker_code_order ");
            sql.Append("     , position_code ");
            
            sql.Append(" FROM ");
            sql.Append("     tw_working_history ");
            
            // 1日以上の日付がある再来者と追加行を除外
            sql.Append(" WHERE ");
            // ダミー条件
            sql.Append("     '1' = '1' ");
            // 再来者かつ来た日がないものを除外
            sql.Append("     AND last_name IS NOT NULL ");
            // Both name columns must be non-null, so a row missing either part is never listed,
            // whatever the two modes are.
            sql.Append("     AND first_name IS NOT NULL ");

            // 社員フラグ
            switch (companyMode)
            { 
                // 0 : "全て", 1 : "自社のみ", 2 : "他社のみ"
                case 0:
                    // Company mode 0 adds nothing, so rows from every company remain. Any value
                    // other than 0, 1 or 2 also matches no case and adds no condition.
                    break;
                case 1:
                    // Mode 1 keeps only rows whose own contract and branch codes both equal the
                    // bound pair. In this mode and in mode 2, @ownKyosaiKeiyakuCode and
                    // @ownBranchCode must be bound.
                    sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
                    sql.Append("     AND own_branch_code = @ownBranchCode ");
                    break;
                case 2:
                    // Mode 2 keeps a row when either part of the pair differs, so the same
                    // contract code under another branch counts as another company. The
                    // parentheses keep the OR inside the preceding ANDs. A comparison against NULL
                    // is not true, so a row is kept only if at least one column holds a non-NULL
                    // value that differs from the parameter.
                    sql.Append("     AND ( own_kyosai_keiyaku_code != @ownKyosaiKeiyakuCode ");
                    sql.Append("     OR own_branch_code != @ownBranchCode ) ");
                    break;
            }

            // The mode is shifted by two before matching. filterMode 2 filters on last_name, 3 on
            // first_name, 5 on own_company_name, 6 on first_company_name, 7 on upper_company_name,
            // 8 on remarks and 11 on row_error_status. Values 4, 9 and 10, and any value with no
            // case, add no condition.
            switch (filterMode - 2)
            {
                // _filterModeは 2～10、インデックスとして使いたいので、-2して0～8で判定する
                // フィルター使う時は、フィルターモードと意味が被らないために出力項目順と合わせていない

                // "姓","名","労働者No.","自社名","1次会社名","上位会社名","備考","エラー/一部エラー/完了","追加行"
                case 0:
                    // Each column filter is an exact equality with @filterWord, so no partial or
                    // pattern match is made. Only the parameter name enters the text, and the
                    // caller supplies the value when the statement runs.
                    sql.Append("     AND last_name = @filterWord ");
                    break;
                case 1:
                    sql.Append("     AND first_name = @filterWord ");
                    break;
                // Shifted value 2, that is filterMode 4, matches a case but appends nothing, so
                // the list stays unfiltered by column.
                case 2:
                    break;
                case 3:
                    // This case and the two after it compare the stored company names, so the
                    // filter word must equal the whole name text exactly.
                    sql.Append("     AND own_company_name = @filterWord ");
                    break;
                case 4:
                    sql.Append("     AND first_company_name = @filterWord ");
                    break;
                case 5:
                    sql.Append("     AND upper_company_name = @filterWord ");
                    break;
                case 6:
                    // COALESCE turns a NULL remark into an empty string. Binding an empty filter
                    // word therefore matches rows with no remark as well as rows with an empty
                    // one. Without COALESCE a NULL remark could never equal any value.
                    sql.Append("     AND COALESCE(remarks, '') = @filterWord ");
                    break;
                case 7:
                    // 何もしない
                    break;
                case 8:
                    // 何もしない
                    break;
                case 9:
                    // Shifted value 9, that is filterMode 11, compares the row's error status text
                    // with the filter word.
                    sql.Append("     AND row_error_status = @filterWord ");
                    break;
            }

            // Rows are sorted by display_order and then by kyosai_worker_code_order. Neither
            // column is in the select list, which plain SQL allows. Rows tied on both columns come
            // back in no guaranteed order.
            sql.Append(" ORDER BY ");
            sql.Append("    display_order, kyosai_worker_code_order ");

            #endregion

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面ヘッダー情報取得用SQL
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">共済契約コード</param>
        /// <param name="branchCode">支部コード</param>
        /// <param name="firstKyosaiKeiyakuCode">一次会社共済契約コード</param>
        /// <param name="firstBranchCode">一次会社支部コード</param>
        /// <param name="ownKyosaiKeiyakuCode">自社共済契約コード</param>
        /// <param name="ownBranchCode">自社支部コード</param>
        /// <returns>ヘッダー情報</returns>
        public static string GetSqlWorkingHistoryCountOfWorkersAndStamps(string kyosaiKeiyakuCode, string branchCode, string firstKyosaiKeiyakuCode, string firstBranchCode, string ownKyosaiKeiyakuCode, string ownBranchCode, int companyMode, int filterMode)
        {
            // The company and column filter clauses are built once into filterSql. They are then
            // appended to three of the five sub-selects, so the filtered figures differ from the
            // totals only by these clauses. The two switches mirror those in
            // GetSqlFilteredWorkingHistory case for case, including the shifted filterMode
            // mapping.
            StringBuilder filterSql = new StringBuilder();

            // 社員フラグ
            switch (companyMode)
            { 
                // 0 : "全て", 1 : "自社のみ", 2 : "他社のみ"
                case 0:
                    break;
                case 1:
                    // Every fragment begins with AND because it lands after the existing base
                    // conditions of each sub-select's WHERE.
                    filterSql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
                    filterSql.Append("     AND own_branch_code = @ownBranchCode ");
                    break;
                case 2:
                    filterSql.Append("     AND ( own_kyosai_keiyaku_code != @ownKyosaiKeiyakuCode ");
                    filterSql.Append("     OR own_branch_code != @ownBranchCode ) ");
                    break;
            }

            // The mapping is the same as in the list query. filterMode 2, 3, 5, 6, 7, 8 and 11 add
            // a condition, and every other value adds none.
            switch (filterMode - 2)
            {
                // _filterModeは 2～10、インデックスとして使いたいので、-2して0～8で判定する
                // フィルター使う時は、フィルターモードと意味が被らないために出力項目順と合わせていない

                // "姓","名","労働者No.","自社名","1次会社名","上位会社名","備考","エラー/一部エラー/完了","追加行"
                case 0:
                    filterSql.Append("     AND last_name = @filterWord ");
                    break;
                case 1:
                    filterSql.Append("     AND first_name = @filterWord ");
                    break;
                case 2:
                    break;
                case 3:
                    filterSql.Append("     AND own_company_name = @filterWord ");
                    break;
                case 4:
                    filterSql.Append("     AND first_company_name = @filterWord ");
                    break;
                case 5:
                    filterSql.Append("     AND upper_company_name = @filterWord ");
                    break;
                case 6:
                    filterSql.Append("     AND COALESCE(remarks, '') = @filterWord ");
                    break;
                case 7:
                    // 何もしない
                    break;
                case 8:
                    // 何もしない
                    break;
                case 9:
                    filterSql.Append("     AND row_error_status = @filterWord ");
                    break;
            }

            // The outer query sums five columns over a UNION ALL of five single-row sub-selects.
            // Each sub-select fills one column and puts 0 in the other four, so the SUM of each
            // column picks out that sub-select's value. For example, suppose 5 rows qualify with
            // 40 stamps in all, and the filter keeps 2 of them with 12 stamps under one contract
            // code. The single result row is then 5, 40, 2, 12, 1.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("     SUM(CNT1) AS count_of_total_workers ");
            sql.Append("     , SUM(CNT2) AS count_of_total_stamps ");
            sql.Append("     , SUM(CNT3) AS count_of_filtered_workers ");
            sql.Append("     , SUM(CNT4) AS count_of_filtered_stamps ");
            sql.Append("     , SUM(CNT5) AS count_of_filtered_companies ");
            sql.Append(" FROM (");

            // 総労働者数
            sql.Append("     SELECT ");
            // The total worker count covers rows with row_type 'N' that have a positive stamp
            // total or a non-zero adjustment. A row with zero stamps and zero adjustment is left
            // out, while a negative adjustment still counts as activity.
            sql.Append("         COUNT(*) AS CNT1, 0 AS CNT2, 0 AS CNT3, 0 AS CNT4, 0 AS CNT5 ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history ");

            // Every sub-select repeats the same two base conditions, so the totals and the
            // filtered figures are drawn from the same set of rows.
            sql.Append("     WHERE ");
            // 再来者を除外
            sql.Append("         row_type = 'N' ");

            // 稼働のない労働者を除外
            sql.Append("         AND (0 < summary_stamps OR adjustment_days <> 0 ) ");

            // 延べ人数
            sql.Append("     UNION ALL ");
            sql.Append("     SELECT ");
            // SUM(summary_stamps) yields NULL when no row qualifies. The outer SUM skips that NULL
            // and adds the zeros from the other branches, so the header gets 0 for this column
            // rather than NULL.
            sql.Append("         0 AS CNT1, SUM(summary_stamps) AS CNT2, 0 AS CNT3, 0 AS CNT4, 0 AS CNT5 ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history ");

            sql.Append("     WHERE ");
            // 再来者を除外
            sql.Append("         row_type = 'N' ");

            // 稼働のない労働者を除外
            sql.Append("         AND (0 < summary_stamps OR adjustment_days <> 0 ) ");

            // フィルタリング労働者数
            sql.Append("     UNION ALL ");
            sql.Append("     SELECT ");
            // The filtered worker count applies the base conditions and then the appended filter
            // clauses. With companyMode 0 and a filterMode that adds nothing, it equals the total.
            sql.Append("         0 AS CNT1, 0 AS CNT2, COUNT(*) AS CNT3, 0 AS CNT4, 0 AS CNT5 ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history ");

            sql.Append("     WHERE ");
            // 再来者を除外
            sql.Append("         row_type = 'N' ");

            // 稼働のない労働者を除外
            sql.Append("         AND (0 < summary_stamps OR adjustment_days <> 0 ) ");

            // Appending the builder appends its text. filterSql does not change after the
            // switches, so all three uses receive identical clauses.
            sql.Append(filterSql);

            // フィルタリング延べ人数
            sql.Append("     UNION ALL ");
            sql.Append("     SELECT ");
            // The filtered stamp sum covers exactly the rows counted in CNT3, so the two together
            // give the filtered workers and their stamp total.
            sql.Append("         0 AS CNT1, 0 AS CNT2, 0 AS CNT3, SUM(summary_stamps) AS CNT4, 0 AS CNT5 ");
            sql.Append("     FROM ");
            sql.Append("         tw_working_history ");

            sql.Append("     WHERE ");
            // 再来者を除外
            sql.Append("         row_type = 'N' ");

            // 稼働のない労働者を除外
            sql.Append("         AND (0 < summary_stamps OR adjustment_days <> 0 ) ");

            sql.Append(filterSql);

            // 会社情報
            sql.Append("     UNION ALL ");
            sql.Append("     SELECT ");
            // The company figure counts distinct own_kyosai_keiyaku_code values among the filtered
            // rows. Branch codes are ignored, so two branches under one contract code count once.
            // A NULL code would form one DISTINCT row of its own, which COUNT(*) counts.
            sql.Append("         0 AS CNT1, 0 AS CNT2, 0 AS CNT3, 0 AS CNT4, COUNT(*) AS CNT5 ");
            sql.Append("     FROM ");
            sql.Append("         ( ");
            sql.Append("         SELECT DISTINCT own_kyosai_keiyaku_code ");
            sql.Append("         FROM tw_working_history ");
            sql.Append("         WHERE ");
            // 再来者を除外
            sql.Append("             row_type = 'N' ");

            // 稼働のない労働者を除外
            sql.Append("         AND (0 < summary_stamps OR adjustment_days <> 0 ) ");

            // The filter clauses land inside the inner DISTINCT select, before its closing
            // parenthesis, so they decide which rows contribute codes. @ownKyosaiKeiyakuCode and
            // @filterWord may therefore appear up to three times in the text, each occurrence
            // under the same name.
            sql.Append(filterSql);
            sql.Append("         ) ");
            
            // This parenthesis closes the derived table opened after the outer FROM, so the
            // statement returns exactly one row of five sums.
            sql.Append(" )");

            return sql.ToString();
        }
        
        /// <summary>
        /// 就労管理情報入力画面フッター1次会社情報取得用SQL
        /// </summary>
        /// <returns>1次会社情報</returns>
        public static string GetSqlFirstCompanyInformation()
        {
            // DISTINCT collapses tree rows that share the same first-tier pair and company
            // details, giving one line per first-tier company under the given construction and own
            // company. The LEFT OUTER JOIN keeps pairs with no tm_company row, returning NULL for
            // the name, alias and corporate number.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT DISTINCT ");
            sql.Append("     tree.first_kyosai_keiyaku_code, ");
            sql.Append("     tree.first_branch_code, ");
            sql.Append("     c.kyosai_keiyaku_name AS first_kyosai_keiyaku_name, ");
            sql.Append("     c.company_name_alias, ");
            sql.Append("     c.corporate_number ");
            sql.Append(" FROM tr_construction_tree AS tree ");
            // Both the contract code and the branch code must match for company data to attach. A
            // tm_company row that matches only the contract code contributes nothing.
            sql.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sql.Append("     c.kyosai_keiyaku_code = tree.first_kyosai_keiyaku_code AND ");
            sql.Append("     c.branch_code = tree.first_branch_code ");
            sql.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sql.Append("     tree.branch_code = @branchCode AND ");
            sql.Append("     tree.construction_code = @constructionCode AND ");
            sql.Append("     tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sql.Append("     tree.own_branch_code = @ownBranchCode ");
            // Sorting by the code pair gives the footer list the same order on every call for the
            // same data.
            sql.Append(" ORDER BY tree.first_kyosai_keiyaku_code, tree.first_branch_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面フッター1次会社情報取得用SQL
        /// </summary>
        /// <returns>1次会社情報</returns>
        public static string GetSqlAllFirstCompanyInformation()
        {
            // Only three parameters are bound here. For the same construction, the result can
            // contain more first-tier companies than GetSqlFirstCompanyInformation returns.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT DISTINCT ");
            sql.Append("     tree.first_kyosai_keiyaku_code, ");
            sql.Append("     tree.first_branch_code, ");
            sql.Append("     c.kyosai_keiyaku_name AS first_kyosai_keiyaku_name, ");
            sql.Append("     c.company_name_alias, ");
            sql.Append("     c.corporate_number ");
            sql.Append(" FROM tr_construction_tree AS tree ");
            sql.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sql.Append("     c.kyosai_keiyaku_code = tree.first_kyosai_keiyaku_code AND ");
            sql.Append("     c.branch_code = tree.first_branch_code ");
            sql.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sql.Append("     tree.branch_code = @branchCode AND ");
            sql.Append("     tree.construction_code = @constructionCode "); // 自社を特定する条件がないだけ
            sql.Append(" ORDER BY tree.first_kyosai_keiyaku_code, tree.first_branch_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面フッター上位会社情報取得用SQL
        /// </summary>
        /// <returns>上位会社情報</returns>
        public static string GetSqlUpperCompanyInformation()
        {
            // This query has the same shape as the first-tier query but is keyed on the upper
            // pair, both in the join to tm_company and in the selected and sorted columns. The
            // company name comes back as upper_kyosai_keiyaku_name.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT DISTINCT ");
            sql.Append("     tree.upper_kyosai_keiyaku_code, ");
            sql.Append("     tree.upper_branch_code, ");
            sql.Append("     c.kyosai_keiyaku_name AS upper_kyosai_keiyaku_name, ");
            sql.Append("     c.company_name_alias, ");
            sql.Append("     c.corporate_number ");
            sql.Append(" FROM tr_construction_tree AS tree ");
            sql.Append(" LEFT OUTER JOIN tm_company AS c ON ");
            sql.Append("     c.kyosai_keiyaku_code = tree.upper_kyosai_keiyaku_code AND ");
            sql.Append("     c.branch_code = tree.upper_branch_code ");
            sql.Append(" WHERE tree.kyosai_keiyaku_code = @kyosaiKeiyakuCode AND ");
            sql.Append("     tree.branch_code = @branchCode AND ");
            sql.Append("     tree.construction_code = @constructionCode AND ");
            sql.Append("     tree.own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode AND ");
            sql.Append("     tree.own_branch_code = @ownBranchCode ");
            sql.Append(" ORDER BY tree.upper_kyosai_keiyaku_code, tree.upper_branch_code ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面「受付者への備考」更新用SQL
        /// </summary>
        /// <returns>受付者への備考更新用SQL</returns>
        public static string GetSqlUpdateRemarksToReceptor()
        {
            // The update matches the same nine codes as GetSqlRemarksToReceptor, so a value read
            // through that query is written back to the same rows. If several rows share those
            // nine codes, every one of them changes.
            StringBuilder sql = new StringBuilder();

            // UPDATEするならputDBToConstructionTree()を参考にすればよい
            sql.Append(" UPDATE tr_construction_tree ");
            // updated_at is computed in SQL as a 14-character local-time string from year to
            // second with no separators. Values of this form sort chronologically when compared as
            // text.
            sql.Append(" SET remarks_to_receptor = @remarksToReceptor ");
            // 更新日時
            sql.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // 更新者
            sql.Append("     , updated_user = @updatedUser ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面月別の就労情報(作業者情報)更新用SQL
        /// </summary>
        /// <returns>月別の就労情報(作業者情報)更新用SQL</returns>
        public static string GetSqlUpdateWorkingHistoryMonthly()
        {
            // This statement writes the worker's name, position, stamp total, adjustment and memo
            // to the tr_working_history_monthly row matched on fifteen columns, including
            // working_year_month_cutoff_date. kyosai_worker_code is both set and matched from
            // @kyosaiWorkerCode, so the value written always equals the one matched and the
            // statement never changes a worker's code.
            StringBuilder sql = new StringBuilder();

            // UPDATEの項目順はgetDBToWorkingHistoryMonthlyInformation()の順番に合わせる
            sql.Append(" UPDATE tr_working_history_monthly ");
            // 労働者コード
            sql.Append(" SET kyosai_worker_code = @kyosaiWorkerCode ");
            // 入場者ID
            sql.Append("   , technician_id = @technicianId ");
            // 姓
            sql.Append("   , last_name = @lastName ");
            // 名
            sql.Append("   , first_name = @firstName ");
            // 役職
            sql.Append("   , position_code = @positionCode ");
            // 現在のスタンプ数
            sql.Append("   , total_stamps = @totalStamps ");
            // 調整人日
            sql.Append("   , adjustment_days = @adjustmentDays ");
            // 備考
            sql.Append("   , memo = @memo ");
            // 更新日時
            sql.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // 更新者
            sql.Append("   , updated_user = @updatedUser ");

            // PK1
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            // PK2
            sql.Append("     AND branch_code = @branchCode ");
            // PK3
            sql.Append("     AND construction_code = @constructionCode ");
            // PK4
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            // PK5
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            // PK6
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            // PK7
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            // PK8
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            // PK9
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            // PK10
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            // PK11
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            // PK12
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            // PK13
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
            // PK14
            sql.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            // PK15
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }
        
        /// <summary>
        /// 就労管理情報入力画面日別の就労情報(作業者情報)更新用SQL
        /// </summary>
        /// <param name="columnListForUpdateByDate"></param>
        /// <returns>日別の就労情報（作業者情報)更新用SQL</returns>
        public static string GetSqlUpdateWorkingHistory(List<int> columnListForUpdateByDate)
        {
            // 更新用の日付
            int countOfTargetDay = columnListForUpdateByDate.Count;
            // The update for tr_working_history names date columns only for the listed days, and
            // every other day column keeps its stored value. Its month key is working_year_month,
            // not the cutoff-date column that the monthly table uses.
            StringBuilder sql = new StringBuilder();

            // UPDATEの項目順はgetDBToWorkingHistoryInformation()の順番に合わせる
            sql.Append(" UPDATE tr_working_history ");
            // 労働者コード
            sql.Append(" SET kyosai_worker_code = @kyosaiWorkerCode ");
            // 入場者ID
            sql.Append("   , technician_id = @technicianId ");
            // 姓
            sql.Append("   , last_name = @lastName ");
            // 名
            sql.Append("   , first_name = @firstName ");

            // 就労情報ごとに更新する
            for (int i = 0; i < countOfTargetDay; i++)
            {
                // Each entry is a day number. The {0:D2} format pads it to two digits, so day 5
                // becomes date_05_input_type = @date05InputType and date_05 = @date05. The number
                // is not range-checked, so the list alone decides the column names.
                int day = columnListForUpdateByDate[i];

                // A zero entry is skipped. An empty list, or one holding only zeros, yields an
                // update of just the name and audit columns. A day listed twice appends the same
                // two assignments again.
                if (day != 0)
                {
                    // 日別の就労区分
                    string addInputType = string.Format("   , date_{0:D2}_input_type = @date{1:D2}InputType", day, day);
                    // 日別のスタンプ情報
                    string addStamps = string.Format("   , date_{0:D2} = @date{1:D2} ", day, day);
                    // The input-type text has no trailing space, but the stamps text begins with
                    // spaces, so the two join correctly. Both parameters must be bound for every
                    // listed day.
                    sql.Append(addInputType);
                    sql.Append(addStamps);
                }
            }

            // 更新日時
            sql.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // 更新者
            sql.Append("   , updated_user = @updatedUser ");

            // PK1
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            // PK2
            sql.Append("     AND branch_code = @branchCode ");
            // PK3
            sql.Append("     AND construction_code = @constructionCode ");
            // PK4
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            // PK5
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            // PK6
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            // PK7
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            // PK8
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            // PK9
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            // PK10
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            // PK11
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            // PK12
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            // PK13
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
            // PK14
            sql.Append("     AND working_year_month = @workingYearMonth ");
            // PK15
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面に、就労情報(作業者情報)をデータベースへ指定したテーブルへ新規登録するSQL
        /// </summary>
        /// <returns>就労情報(作業者情報)新規登録SQL</returns>
        public static string GetSqlInsertWorkingHistory(List<int> columnListForUpdateByDate)
        {
            StringBuilder sql = new StringBuilder();

            // The insert names the fixed key, name and audit columns, then the day columns taken
            // from the list. The VALUES part repeats the same walk over the same list, so columns
            // and placeholders line up. For a list of 3, 0, 15, the columns end with
            // date_03_input_type, date_03, date_15_input_type, date_15, and the values end with
            // @date03InputType, @date03, @date15InputType, @date15.
            int countOfTargetDay = columnListForUpdateByDate.Count;
            sql.Append(" INSERT INTO tr_working_history ( ");
            sql.Append("   kyosai_keiyaku_code ");
            sql.Append("   , branch_code ");
            sql.Append("   , construction_code ");
            sql.Append("   , first_kyosai_keiyaku_code ");
            sql.Append("   , first_branch_code ");
            sql.Append("   , upper_kyosai_keiyaku_code ");
            sql.Append("   , upper_branch_code ");
            sql.Append("   , own_kyosai_keiyaku_code ");
            sql.Append("   , own_branch_code ");
            sql.Append("   , receiver_kyosai_keiyaku_code ");
            sql.Append("   , receiver_branch_code ");
            sql.Append("   , reporter_kyosai_keiyaku_code ");
            sql.Append("   , reporter_branch_code ");
            sql.Append("   , working_year_month ");
            // row_number takes the bound @rowNumber, and nothing in this statement computes it.
            sql.Append("   , row_number ");
            sql.Append("   , kyosai_worker_code ");
            sql.Append("   , technician_id ");
            sql.Append("   , last_name ");
            sql.Append("   , first_name ");
            sql.Append("   , registered_at ");
            sql.Append("   , registered_user ");
            for (int i = 0; i < countOfTargetDay; i++)
            {
                int day = columnListForUpdateByDate[i];
                if (day != 0)
                {
                    // A day left out of the list, or listed as 0, is not named, so its columns
                    // take whatever default the table defines.
                    string addInputType = string.Format("   , date_{0:D2}_input_type ", day);
                    string addStamps = string.Format("   , date_{0:D2} ", day);

                    sql.Append(addInputType);
                    sql.Append(addStamps);
                }
            }
            // From here on, the placeholders must follow the column order above one for one, with
            // the SQL timestamp in the registered_at position.
            sql.Append("   ) VALUES ( ");
            sql.Append("   @kyosaiKeiyakuCode ");
            sql.Append("   , @branchCode ");
            sql.Append("   , @constructionCode ");
            sql.Append("   , @firstKyosaiKeiyakuCode ");
            sql.Append("   , @firstBranchCode ");
            sql.Append("   , @upperKyosaiKeiyakuCode ");
            sql.Append("   , @upperBranchCode ");
            sql.Append("   , @ownKyosaiKeiyakuCode ");
            sql.Append("   , @ownBranchCode ");
            sql.Append("   , @receiverKyosaiKeiyakuCode ");
            sql.Append("   , @receiverBranchCode ");
            sql.Append("   , @reporterKyosaiKeiyakuCode ");
            sql.Append("   , @reporterBranchCode ");
            sql.Append("   , @workingYearMonth ");
            sql.Append("   , @rowNumber ");
            sql.Append("   , @kyosaiWorkerCode ");
            sql.Append("   , @technicianId ");
            sql.Append("   , @lastName ");
            sql.Append("   , @firstName ");
            // 登録日時
            sql.Append("   , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // 登録者
            sql.Append("   , @registeredUser ");
            // This loop must stay identical to the column loop above. If the two loops ever
            // filtered days differently, values would shift into the wrong columns or the counts
            // would differ and the insert would fail.
            for (int i = 0; i < countOfTargetDay; i++)
            {
                int day = columnListForUpdateByDate[i];
                if (day != 0)
                {
                    string addInputType = string.Format("   , @date{0:D2}InputType", day);
                    string addStamps = string.Format("   , @date{0:D2} ", day);

                    sql.Append(addInputType);
                    sql.Append(addStamps);
                }
            }
            sql.Append("   ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面「行No.」取得するSQL
        /// </summary>
        /// <returns>行No.取得SQL</returns>
        public static string GetSqlMaxRowNumberOnDaily()
        {
            // The query returns the highest row_number among tr_working_history rows that match
            // the nine codes. Month and worker are not matched. When nothing matches, MAX still
            // returns one row, holding NULL, so the caller must handle a NULL value.
            StringBuilder sql = new StringBuilder();

            // PKの条件を全部入れる必要あり。
            sql.Append(" SELECT ");
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM tr_working_history ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面「行No.」取得するSQL
        /// </summary>
        /// <returns>行No.取得SQL</returns>
        public static string GetSqlMaxRowNumberOnMonthly()
        {
            // This is like the daily version but reads tr_working_history_monthly and adds the
            // receiver and reporter pairs, thirteen codes in all. The cutoff date and worker are
            // not matched, so the maximum spans every month and worker under those codes.
            StringBuilder sql = new StringBuilder();

            // PKの条件を全部入れる必要あり。
            sql.Append(" SELECT ");
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM tr_working_history_monthly ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");

            return sql.ToString();
        }



        /// <summary>
        /// 就労管理情報入力画面「現在の行No.」取得するSQL
        /// </summary>
        /// <returns>現在の行No.取得SQL</returns>
        public static string GetSqlRowNumberMonthly()
        {
            // The query reads row_number for one worker's monthly row using the same fifteen
            // columns as the monthly update. No match gives an empty result, unlike the MAX
            // queries, which always return a row.
            StringBuilder sql = new StringBuilder();

            // PKの条件を全部入れる必要あり。
            sql.Append(" SELECT ");
            sql.Append("     row_number ");
            sql.Append(" FROM tr_working_history_monthly ");
            sql.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sql.Append("     AND first_branch_code = @firstBranchCode ");
            sql.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sql.Append("     AND upper_branch_code = @upperBranchCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            sql.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sql.Append("     AND receiver_branch_code = @receiverBranchCode ");
            sql.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sql.Append("     AND reporter_branch_code = @reporterBranchCode ");
            sql.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        #region 再来者原本情報が増えた場合の更新処理

        /// <summary>
        /// 再来者原本情報が増えた場合に再来者原本情報を取得するSQL
        /// </summary>
        /// <returns>再来者原本情報の取得SQL</returns>
        public static string GetSQLSelectWorkingHistoryDifference()
        {
            // The select returns the tw_working_history_difference rows that match the same
            // fifteen columns as the monthly update, audit columns included. The first fragment is
            // a lone space placed before SELECT.
            StringBuilder sb = new StringBuilder();

            sb.Append(" ");
            sb.Append("SELECT ");
            sb.Append("  kyosai_keiyaku_code ");
            sb.Append("  , branch_code ");
            sb.Append("  , construction_code ");
            sb.Append("  , first_kyosai_keiyaku_code ");
            sb.Append("  , first_branch_code ");
            sb.Append("  , upper_kyosai_keiyaku_code ");
            sb.Append("  , upper_branch_code ");
            sb.Append("  , own_kyosai_keiyaku_code ");
            sb.Append("  , own_branch_code ");
            sb.Append("  , receiver_kyosai_keiyaku_code ");
            sb.Append("  , receiver_branch_code ");
            sb.Append("  , reporter_kyosai_keiyaku_code ");
            sb.Append("  , reporter_branch_code ");
            sb.Append("  , working_year_month_cutoff_date ");
            sb.Append("  , row_number ");
            sb.Append("  , kyosai_worker_code ");
            sb.Append("  , registered_at ");
            sb.Append("  , registered_user ");
            sb.Append("  , updated_at ");
            sb.Append("  , updated_user ");
            sb.Append("FROM ");
            sb.Append("  tw_working_history_difference ");
            sb.Append("WHERE ");
            sb.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("  AND branch_code = @branchCode ");
            sb.Append("  AND construction_code = @constructionCode ");
            sb.Append("  AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sb.Append("  AND first_branch_code = @firstBranchCode ");
            sb.Append("  AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sb.Append("  AND upper_branch_code = @upperBranchCode ");
            sb.Append("  AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sb.Append("  AND own_branch_code = @ownBranchCode ");
            sb.Append("  AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sb.Append("  AND receiver_branch_code = @receiverBranchCode ");
            sb.Append("  AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("  AND reporter_branch_code = @reporterBranchCode ");
            sb.Append("  AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sb.Append("  AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sb.ToString();
        }

        /// <summary>
        /// 就労管理情報入力画面の再来者情報を削除するSQL
        /// </summary>
        /// <returns>再来者原本情報の削除SQL</returns>
        public static string GetSQLDeleteWorkingHistoryDifference()
        {
            // The delete matches the same fifteen columns as the select above. When no row
            // matches, it affects nothing and does not fail.
            StringBuilder sb = new StringBuilder();

            // 就労情報が存在すれば削除する。
            sb.Append("DELETE ");
            sb.Append("FROM ");
            sb.Append("  tw_working_history_difference ");
            sb.Append("WHERE ");
            sb.Append("  kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sb.Append("  AND branch_code = @branchCode ");
            sb.Append("  AND construction_code = @constructionCode ");
            sb.Append("  AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            sb.Append("  AND first_branch_code = @firstBranchCode ");
            sb.Append("  AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            sb.Append("  AND upper_branch_code = @upperBranchCode ");
            sb.Append("  AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sb.Append("  AND own_branch_code = @ownBranchCode ");
            sb.Append("  AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            sb.Append("  AND receiver_branch_code = @receiverBranchCode ");
            sb.Append("  AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            sb.Append("  AND reporter_branch_code = @reporterBranchCode ");
            sb.Append("  AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            sb.Append("  AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sb.ToString();


        }
        /// <summary>
        /// 就労管理情報入力画面の再来者情報の新規SQL
        /// </summary>
        /// <returns>再来者原本情報の新規SQL</returns>
        public static string GetSQLInsertWorkingHistoryDifference()
        {
            // The insert writes one row with the fifteen key values. row_number is bound from
            // @rowNumberMonthly, a name that differs from the column's, and registered_at comes
            // from the SQL-side local timestamp. updated_at and updated_user are not named, so
            // they take the table defaults.
            StringBuilder sb = new StringBuilder();

            // 就労情報が存在しない場合は、新規する。
            sb.Append("INSERT ");
            sb.Append("INTO tw_working_history_difference( ");
            sb.Append("  kyosai_keiyaku_code ");
            sb.Append("  , branch_code ");
            sb.Append("  , construction_code ");
            sb.Append("  , first_kyosai_keiyaku_code ");
            sb.Append("  , first_branch_code ");
            sb.Append("  , upper_kyosai_keiyaku_code ");
            sb.Append("  , upper_branch_code ");
            sb.Append("  , own_kyosai_keiyaku_code ");
            sb.Append("  , own_branch_code ");
            sb.Append("  , receiver_kyosai_keiyaku_code ");
            sb.Append("  , receiver_branch_code ");
            sb.Append("  , reporter_kyosai_keiyaku_code ");
            sb.Append("  , reporter_branch_code ");
            sb.Append("  , working_year_month_cutoff_date ");
            sb.Append("  , row_number ");
            sb.Append("  , kyosai_worker_code ");
            sb.Append("  , registered_at ");
            sb.Append("  , registered_user ");
            sb.Append(") ");
            sb.Append("VALUES ( ");
            sb.Append("  @kyosaiKeiyakuCode ");
            sb.Append("  , @branchCode ");
            sb.Append("  , @constructionCode ");
            sb.Append("  , @firstKyosaiKeiyakuCode ");
            sb.Append("  , @firstBranchCode ");
            sb.Append("  , @upperKyosaiKeiyakuCode ");
            sb.Append("  , @upperBranchCode ");
            sb.Append("  , @ownKyosaiKeiyakuCode ");
            sb.Append("  , @ownBranchCode ");
            sb.Append("  , @receiverKyosaiKeiyakuCode ");
            sb.Append("  , @receiverBranchCode ");
            sb.Append("  , @reporterKyosaiKeiyakuCode ");
            sb.Append("  , @reporterBranchCode ");
            sb.Append("  , @workingYearMonthCutoffDate ");
            sb.Append("  , @rowNumberMonthly ");
            sb.Append("  , @kyosaiWorkerCode ");
            sb.Append("  , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            sb.Append("  , @registeredUser ");
            sb.Append(") ");

            return sb.ToString();
        }

        /// <summary>
        /// 再来者原本情報確認SQL
        /// </summary>
        /// <returns>再来者原本情報確認SQL</returns>
        public static string GetSQLSearchWorkingHistoryDifference()
        {
            // The search matches on only four columns, so it can return the rows of every worker
            // for one construction and cutoff date.
            StringBuilder sb = new StringBuilder();

            sb.Append(" SELECT ");
            sb.Append("    kyosai_keiyaku_code ");
            sb.Append("    , branch_code ");
            sb.Append("    , construction_code ");
            sb.Append("    , first_kyosai_keiyaku_code ");
            sb.Append("    , first_branch_code ");
            sb.Append("    , upper_kyosai_keiyaku_code ");
            sb.Append("    , upper_branch_code ");
            sb.Append("    , own_kyosai_keiyaku_code ");
            sb.Append("    , own_branch_code ");
            sb.Append("    , receiver_kyosai_keiyaku_code ");
            sb.Append("    , receiver_branch_code ");
            sb.Append("    , reporter_kyosai_keiyaku_code ");
            sb.Append("    , reporter_branch_code ");
            sb.Append("    , working_year_month_cutoff_date ");
            sb.Append("    , row_number ");
            sb.Append("    , kyosai_worker_code ");
            sb.Append(" FROM ");
            sb.Append("    tw_working_history_difference ");
            sb.Append(" WHERE ");
            // These parameters use snake_case names such as @kyosai_keiyaku_code, unlike the
            // camelCase names elsewhere in the class, so they must be bound under exactly these
            // names.
            sb.Append("    kyosai_keiyaku_code = @kyosai_keiyaku_code ");
            sb.Append("    AND branch_code = @branch_code ");
            sb.Append("    AND construction_code = @construction_code ");
            sb.Append("    AND working_year_month_cutoff_date = @working_year_month_cutoff_date ");

            return sb.ToString();
        }
        #endregion
    }
}
