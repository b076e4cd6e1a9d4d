/*
 * Builds the SQL text for checking master data and for writing working-history records and a work
 * table: lookups of construction, company, worker and construction-tree rows, inserts, updates,
 * deletes and reads of daily and monthly working history, and the fill, preview and clear
 * statements of tw_input_style_working_history. Every method is static and returns text built from
 * scratch, so the methods can be called in any order. The order that matters lies in the data: the
 * clear, register and preview statements all act on the same work table, and the preview shows
 * whatever rows are in it. Values are never spliced into the text. The caller binds each @name
 * placeholder, and method arguments only decide which clauses or day columns appear. Many
 * statements share the same placeholder names for the contract and branch key columns, so one set
 * of bound values often fits several of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RensaRix.Model.Ver2201.Sql
{
    /// <summary>
    /// Holds no fields, so nothing is kept between calls, and each call builds its own
    /// StringBuilder. The time stamps use SQLite's strftime and DATETIME functions. Statements on
    /// working history share one key chain: kyosai_keiyaku_code and branch_code, then the first_,
    /// upper_ and own_ contract and branch pairs, and, for history rows, the receiver_ and
    /// reporter_ pairs. A change to that key must therefore be made in every method that lists it.
    /// </summary>
    internal class Excel5FileImport2201FormSql
    {
        public static String GetSqlSearchConstructionCode()
        {
            /// ====================
            /// 工事の検索処理共通:
            /// ====================
            
            // 工事マスタ検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     construction_code ");
            updateWorkingHistory.Append("    , construction_name");
            updateWorkingHistory.Append("    , electronic_application_status");
            updateWorkingHistory.Append("    , site_id ");
            updateWorkingHistory.Append(" FROM tm_construction AS construction ");
            updateWorkingHistory.Append(" WHERE ");
            // The parentheses keep the OR as one condition, so any AND appended after it would
            // apply to both alternatives and not only to the second one.
            updateWorkingHistory.Append("     (construction_code = @constructionCode ");
            updateWorkingHistory.Append("     OR application_construction_code = @constructionCode) ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlSearchCompany(string branchCode)
        {
            /// =================
            /// 会社情報検索 :
            /// =================
            // 会社情報検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , branch_code ");
            updateWorkingHistory.Append("     , kyosai_keiyaku_name");
            updateWorkingHistory.Append("     , company_name_alias ");
            updateWorkingHistory.Append("     , corporate_number ");
            updateWorkingHistory.Append(" FROM tm_company AS company ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosai_keiyaku_code ");

            // String.IsNullOrEmpty treats both null and "" as no branch, and then the query
            // returns every branch row of the contract code, possibly several. With an argument
            // such as "001", the extra AND limits the result to rows whose branch_code equals the
            // bound @branch_code.
            if (!String.IsNullOrEmpty(branchCode))
            {
                updateWorkingHistory.Append("     AND branch_code = @branch_code ");
            }

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlSearchWorkerCode()
        {
            /// ==========================
            /// 技術者マスタ検索 :
            /// ==========================
            // 技術者マスタ検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_worker_code ");
            updateWorkingHistory.Append(" FROM tm_worker AS worker ");
            updateWorkingHistory.Append(" WHERE kyosai_worker_code = @KyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Builds the one INSERT that fills a row of the tw_input_style_working_history work table
        /// and returns it as the only element of a new list. Columns and placeholders are paired by
        /// position: 32 leading columns, then four columns for each day from 01 to 31 (ymd,
        /// input_type, stamps, display), then three trailing columns, 159 in all. Every placeholder
        /// has the same snake_case name as its column. Adding or removing a column means changing
        /// both lists at the same position.
        /// </summary>
        public static List<String> RegistTwInputStyleWorkingHistory()
        {
            // ==================================
            // 工事業務情報一時テーブル 登録処理:
            // ==================================

            List<String> updateWorkingHistory = new List<String>();
            StringBuilder sqlBuilder = new StringBuilder();
            
            sqlBuilder = new StringBuilder();
            sqlBuilder.Length = 0;
            // No column of this insert is filled by the database clock. Even registered_at comes
            // from the @registered_at placeholder, so the caller decides its value and its format.
            sqlBuilder.Append(" INSERT INTO tw_input_style_working_history( ");
            sqlBuilder.Append("    kyosai_keiyaku_code ");
            sqlBuilder.Append("    , branch_code ");
            sqlBuilder.Append("    , construction_code ");
            sqlBuilder.Append("    , first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , first_branch_code ");
            sqlBuilder.Append("    , upper_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , upper_branch_code ");
            sqlBuilder.Append("    , own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , own_branch_code ");
            sqlBuilder.Append("    , cutoff_date ");
            sqlBuilder.Append("    , row_number_monthly ");
            sqlBuilder.Append("    , row_number_1 ");
            sqlBuilder.Append("    , row_number_2 ");
            sqlBuilder.Append("    , display_order ");
            sqlBuilder.Append("    , display_row_number ");
            sqlBuilder.Append("    , row_type ");
            sqlBuilder.Append("    , row_error_status ");
            sqlBuilder.Append("    , row_edit_status ");
            sqlBuilder.Append("    , kyosai_worker_code ");
            sqlBuilder.Append("    , technician_id ");
            sqlBuilder.Append("    , last_name ");
            sqlBuilder.Append("    , first_name ");
            sqlBuilder.Append("    , position_code ");
            sqlBuilder.Append("    , construction_name ");
            sqlBuilder.Append("    , prime_company_name ");
            sqlBuilder.Append("    , first_company_name ");
            sqlBuilder.Append("    , upper_company_name ");
            sqlBuilder.Append("    , own_company_name ");
            sqlBuilder.Append("    , remarks ");
            sqlBuilder.Append("    , memo ");
            sqlBuilder.Append("    , adjustment_days ");
            sqlBuilder.Append("    , summary_stamps ");
            // Each day block repeats the same four column suffixes, with the day written as two
            // digits from 01 to 31. The tr_working_history statements below build their day
            // columns with the same two-digit D2 format.
            sqlBuilder.Append("    , date_01_ymd ");
            sqlBuilder.Append("    , date_01_input_type ");
            sqlBuilder.Append("    , date_01_stamps ");
            sqlBuilder.Append("    , date_01_display ");
            sqlBuilder.Append("    , date_02_ymd ");
            sqlBuilder.Append("    , date_02_input_type ");
            sqlBuilder.Append("    , date_02_stamps ");
            sqlBuilder.Append("    , date_02_display ");
            sqlBuilder.Append("    , date_03_ymd ");
            sqlBuilder.Append("    , date_03_input_type ");
            sqlBuilder.Append("    , date_03_stamps ");
            sqlBuilder.Append("    , date_03_display ");
            sqlBuilder.Append("    , date_04_ymd ");
            sqlBuilder.Append("    , date_04_input_type ");
            sqlBuilder.Append("    , date_04_stamps ");
            sqlBuilder.Append("    , date_04_display ");
            sqlBuilder.Append("    , date_05_ymd ");
            sqlBuilder.Append("    , date_05_input_type ");
            sqlBuilder.Append("    , date_05_stamps ");
            sqlBuilder.Append("    , date_05_display ");
            sqlBuilder.Append("    , date_06_ymd ");
            sqlBuilder.Append("    , date_06_input_type ");
            sqlBuilder.Append("    , date_06_stamps ");
            sqlBuilder.Append("    , date_06_display ");
            sqlBuilder.Append("    , date_07_ymd ");
            sqlBuilder.Append("    , date_07_input_type ");
            sqlBuilder.Append("    , date_07_stamps ");
            sqlBuilder.Append("    , date_07_display ");
            sqlBuilder.Append("    , date_08_ymd ");
            sqlBuilder.Append("    , date_08_input_type ");
            sqlBuilder.Append("    , date_08_stamps ");
            sqlBuilder.Append("    , date_08_display ");
            sqlBuilder.Append("    , date_09_ymd ");
            sqlBuilder.Append("    , date_09_input_type ");
            sqlBuilder.Append("    , date_09_stamps ");
            sqlBuilder.Append("    , date_09_display ");
            sqlBuilder.Append("    , date_10_ymd ");
            sqlBuilder.Append("    , date_10_input_type ");
            sqlBuilder.Append("    , date_10_stamps ");
            sqlBuilder.Append("    , date_10_display ");
            sqlBuilder.Append("    , date_11_ymd ");
            sqlBuilder.Append("    , date_11_input_type ");
            sqlBuilder.Append("    , date_11_stamps ");
            sqlBuilder.Append("    , date_11_display ");
            sqlBuilder.Append("    , date_12_ymd ");
            sqlBuilder.Append("    , date_12_input_type ");
            sqlBuilder.Append("    , date_12_stamps ");
            sqlBuilder.Append("    , date_12_display ");
            sqlBuilder.Append("    , date_13_ymd ");
            sqlBuilder.Append("    , date_13_input_type ");
            sqlBuilder.Append("    , date_13_stamps ");
            sqlBuilder.Append("    , date_13_display ");
            sqlBuilder.Append("    , date_14_ymd ");
            sqlBuilder.Append("    , date_14_input_type ");
            sqlBuilder.Append("    , date_14_stamps ");
            sqlBuilder.Append("    , date_14_display ");
            sqlBuilder.Append("    , date_15_ymd ");
            sqlBuilder.Append("    , date_15_input_type ");
            sqlBuilder.Append("    , date_15_stamps ");
            sqlBuilder.Append("    , date_15_display ");
            sqlBuilder.Append("    , date_16_ymd ");
            sqlBuilder.Append("    , date_16_input_type ");
            sqlBuilder.Append("    , date_16_stamps ");
            sqlBuilder.Append("    , date_16_display ");
            sqlBuilder.Append("    , date_17_ymd ");
            sqlBuilder.Append("    , date_17_input_type ");
            sqlBuilder.Append("    , date_17_stamps ");
            sqlBuilder.Append("    , date_17_display ");
            sqlBuilder.Append("    , date_18_ymd ");
            sqlBuilder.Append("    , date_18_input_type ");
            sqlBuilder.Append("    , date_18_stamps ");
            sqlBuilder.Append("    , date_18_display ");
            sqlBuilder.Append("    , date_19_ymd ");
            sqlBuilder.Append("    , date_19_input_type ");
            sqlBuilder.Append("    , date_19_stamps ");
            sqlBuilder.Append("    , date_19_display ");
            sqlBuilder.Append("    , date_20_ymd ");
            sqlBuilder.Append("    , date_20_input_type ");
            sqlBuilder.Append("    , date_20_stamps ");
            sqlBuilder.Append("    , date_20_display ");
            sqlBuilder.Append("    , date_21_ymd ");
            sqlBuilder.Append("    , date_21_input_type ");
            sqlBuilder.Append("    , date_21_stamps ");
            sqlBuilder.Append("    , date_21_display ");
            sqlBuilder.Append("    , date_22_ymd ");
            sqlBuilder.Append("    , date_22_input_type ");
            sqlBuilder.Append("    , date_22_stamps ");
            sqlBuilder.Append("    , date_22_display ");
            sqlBuilder.Append("    , date_23_ymd ");
            sqlBuilder.Append("    , date_23_input_type ");
            sqlBuilder.Append("    , date_23_stamps ");
            sqlBuilder.Append("    , date_23_display ");
            sqlBuilder.Append("    , date_24_ymd ");
            sqlBuilder.Append("    , date_24_input_type ");
            sqlBuilder.Append("    , date_24_stamps ");
            sqlBuilder.Append("    , date_24_display ");
            sqlBuilder.Append("    , date_25_ymd ");
            sqlBuilder.Append("    , date_25_input_type ");
            sqlBuilder.Append("    , date_25_stamps ");
            sqlBuilder.Append("    , date_25_display ");
            sqlBuilder.Append("    , date_26_ymd ");
            sqlBuilder.Append("    , date_26_input_type ");
            sqlBuilder.Append("    , date_26_stamps ");
            sqlBuilder.Append("    , date_26_display ");
            sqlBuilder.Append("    , date_27_ymd ");
            sqlBuilder.Append("    , date_27_input_type ");
            sqlBuilder.Append("    , date_27_stamps ");
            sqlBuilder.Append("    , date_27_display ");
            sqlBuilder.Append("    , date_28_ymd ");
            sqlBuilder.Append("    , date_28_input_type ");
            sqlBuilder.Append("    , date_28_stamps ");
            sqlBuilder.Append("    , date_28_display ");
            sqlBuilder.Append("    , date_29_ymd ");
            sqlBuilder.Append("    , date_29_input_type ");
            sqlBuilder.Append("    , date_29_stamps ");
            sqlBuilder.Append("    , date_29_display ");
            sqlBuilder.Append("    , date_30_ymd ");
            sqlBuilder.Append("    , date_30_input_type ");
            sqlBuilder.Append("    , date_30_stamps ");
            sqlBuilder.Append("    , date_30_display ");
            sqlBuilder.Append("    , date_31_ymd ");
            sqlBuilder.Append("    , date_31_input_type ");
            sqlBuilder.Append("    , date_31_stamps ");
            sqlBuilder.Append("    , date_31_display ");
            sqlBuilder.Append("    , registered_at ");
            sqlBuilder.Append("    , difference_flg ");
            sqlBuilder.Append("    , input_type_monthly ");
            // The placeholders below must stay in the same order as the columns above, because SQL
            // pairs them by position and not by name.
            sqlBuilder.Append(" ) VALUES( ");
            sqlBuilder.Append("     @kyosai_keiyaku_code ");
            sqlBuilder.Append("    , @branch_code ");
            sqlBuilder.Append("    , @construction_code ");
            sqlBuilder.Append("    , @first_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , @first_branch_code ");
            sqlBuilder.Append("    , @upper_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , @upper_branch_code ");
            sqlBuilder.Append("    , @own_kyosai_keiyaku_code ");
            sqlBuilder.Append("    , @own_branch_code ");
            sqlBuilder.Append("    , @cutoff_date ");
            sqlBuilder.Append("    , @row_number_monthly ");
            sqlBuilder.Append("    , @row_number_1 ");
            sqlBuilder.Append("    , @row_number_2 ");
            sqlBuilder.Append("    , @display_order ");
            sqlBuilder.Append("    , @display_row_number ");
            sqlBuilder.Append("    , @row_type ");
            sqlBuilder.Append("    , @row_error_status ");
            sqlBuilder.Append("    , @row_edit_status ");
            sqlBuilder.Append("    , @kyosai_worker_code ");
            sqlBuilder.Append("    , @technician_id ");
            sqlBuilder.Append("    , @last_name ");
            sqlBuilder.Append("    , @first_name ");
            sqlBuilder.Append("    , @position_code ");
            sqlBuilder.Append("    , @construction_name ");
            sqlBuilder.Append("    , @prime_company_name ");
            sqlBuilder.Append("    , @first_company_name ");
            sqlBuilder.Append("    , @upper_company_name ");
            sqlBuilder.Append("    , @own_company_name ");
            sqlBuilder.Append("    , @remarks ");
            sqlBuilder.Append("    , @memo ");
            sqlBuilder.Append("    , @adjustment_days ");
            sqlBuilder.Append("    , @summary_stamps ");
            sqlBuilder.Append("    , @date_01_ymd ");
            sqlBuilder.Append("    , @date_01_input_type ");
            sqlBuilder.Append("    , @date_01_stamps ");
            sqlBuilder.Append("    , @date_01_display ");
            sqlBuilder.Append("    , @date_02_ymd ");
            sqlBuilder.Append("    , @date_02_input_type ");
            sqlBuilder.Append("    , @date_02_stamps ");
            sqlBuilder.Append("    , @date_02_display ");
            sqlBuilder.Append("    , @date_03_ymd ");
            sqlBuilder.Append("    , @date_03_input_type ");
            sqlBuilder.Append("    , @date_03_stamps ");
            sqlBuilder.Append("    , @date_03_display ");
            sqlBuilder.Append("    , @date_04_ymd ");
            sqlBuilder.Append("    , @date_04_input_type ");
            sqlBuilder.Append("    , @date_04_stamps ");
            sqlBuilder.Append("    , @date_04_display ");
            sqlBuilder.Append("    , @date_05_ymd ");
            sqlBuilder.Append("    , @date_05_input_type ");
            sqlBuilder.Append("    , @date_05_stamps ");
            sqlBuilder.Append("    , @date_05_display ");
            sqlBuilder.Append("    , @date_06_ymd ");
            sqlBuilder.Append("    , @date_06_input_type ");
            sqlBuilder.Append("    , @date_06_stamps ");
            sqlBuilder.Append("    , @date_06_display ");
            sqlBuilder.Append("    , @date_07_ymd ");
            sqlBuilder.Append("    , @date_07_input_type ");
            sqlBuilder.Append("    , @date_07_stamps ");
            sqlBuilder.Append("    , @date_07_display ");
            sqlBuilder.Append("    , @date_08_ymd ");
            sqlBuilder.Append("    , @date_08_input_type ");
            sqlBuilder.Append("    , @date_08_stamps ");
            sqlBuilder.Append("    , @date_08_display ");
            sqlBuilder.Append("    , @date_09_ymd ");
            sqlBuilder.Append("    , @date_09_input_type ");
            sqlBuilder.Append("    , @date_09_stamps ");
            sqlBuilder.Append("    , @date_09_display ");
            sqlBuilder.Append("    , @date_10_ymd ");
            sqlBuilder.Append("    , @date_10_input_type ");
            sqlBuilder.Append("    , @date_10_stamps ");
            sqlBuilder.Append("    , @date_10_display ");
            sqlBuilder.Append("    , @date_11_ymd ");
            sqlBuilder.Append("    , @date_11_input_type ");
            sqlBuilder.Append("    , @date_11_stamps ");
            sqlBuilder.Append("    , @date_11_display ");
            sqlBuilder.Append("    , @date_12_ymd ");
            sqlBuilder.Append("    , @date_12_input_type ");
            sqlBuilder.Append("    , @date_12_stamps ");
            sqlBuilder.Append("    , @date_12_display ");
            sqlBuilder.Append("    , @date_13_ymd ");
            sqlBuilder.Append("    , @date_13_input_type ");
            sqlBuilder.Append("    , @date_13_stamps ");
            sqlBuilder.Append("    , @date_13_display ");
            sqlBuilder.Append("    , @date_14_ymd ");
            sqlBuilder.Append("    , @date_14_input_type ");
            sqlBuilder.Append("    , @date_14_stamps ");
            sqlBuilder.Append("    , @date_14_display ");
            sqlBuilder.Append("    , @date_15_ymd ");
            sqlBuilder.Append("    , @date_15_input_type ");
            sqlBuilder.Append("    , @date_15_stamps ");
            sqlBuilder.Append("    , @date_15_display ");
            sqlBuilder.Append("    , @date_16_ymd ");
            sqlBuilder.Append("    , @date_16_input_type ");
            sqlBuilder.Append("    , @date_16_stamps ");
            sqlBuilder.Append("    , @date_16_display ");
            sqlBuilder.Append("    , @date_17_ymd ");
            sqlBuilder.Append("    , @date_17_input_type ");
            sqlBuilder.Append("    , @date_17_stamps ");
            sqlBuilder.Append("    , @date_17_display ");
            sqlBuilder.Append("    , @date_18_ymd ");
            sqlBuilder.Append("    , @date_18_input_type ");
            sqlBuilder.Append("    , @date_18_stamps ");
            sqlBuilder.Append("    , @date_18_display ");
            sqlBuilder.Append("    , @date_19_ymd ");
            sqlBuilder.Append("    , @date_19_input_type ");
            sqlBuilder.Append("    , @date_19_stamps ");
            sqlBuilder.Append("    , @date_19_display ");
            sqlBuilder.Append("    , @date_20_ymd ");
            sqlBuilder.Append("    , @date_20_input_type ");
            sqlBuilder.Append("    , @date_20_stamps ");
            sqlBuilder.Append("    , @date_20_display ");
            sqlBuilder.Append("    , @date_21_ymd ");
            sqlBuilder.Append("    , @date_21_input_type ");
            sqlBuilder.Append("    , @date_21_stamps ");
            sqlBuilder.Append("    , @date_21_display ");
            sqlBuilder.Append("    , @date_22_ymd ");
            sqlBuilder.Append("    , @date_22_input_type ");
            sqlBuilder.Append("    , @date_22_stamps ");
            sqlBuilder.Append("    , @date_22_display ");
            sqlBuilder.Append("    , @date_23_ymd ");
            sqlBuilder.Append("    , @date_23_input_type ");
            sqlBuilder.Append("    , @date_23_stamps ");
            sqlBuilder.Append("    , @date_23_display ");
            sqlBuilder.Append("    , @date_24_ymd ");
            sqlBuilder.Append("    , @date_24_input_type ");
            sqlBuilder.Append("    , @date_24_stamps ");
            sqlBuilder.Append("    , @date_24_display ");
            sqlBuilder.Append("    , @date_25_ymd ");
            sqlBuilder.Append("    , @date_25_input_type ");
            sqlBuilder.Append("    , @date_25_stamps ");
            sqlBuilder.Append("    , @date_25_display ");
            sqlBuilder.Append("    , @date_26_ymd ");
            sqlBuilder.Append("    , @date_26_input_type ");
            sqlBuilder.Append("    , @date_26_stamps ");
            sqlBuilder.Append("    , @date_26_display ");
            sqlBuilder.Append("    , @date_27_ymd ");
            sqlBuilder.Append("    , @date_27_input_type ");
            sqlBuilder.Append("    , @date_27_stamps ");
            sqlBuilder.Append("    , @date_27_display ");
            sqlBuilder.Append("    , @date_28_ymd ");
            sqlBuilder.Append("    , @date_28_input_type ");
            sqlBuilder.Append("    , @date_28_stamps ");
            sqlBuilder.Append("    , @date_28_display ");
            sqlBuilder.Append("    , @date_29_ymd ");
            sqlBuilder.Append("    , @date_29_input_type ");
            sqlBuilder.Append("    , @date_29_stamps ");
            sqlBuilder.Append("    , @date_29_display ");
            sqlBuilder.Append("    , @date_30_ymd ");
            sqlBuilder.Append("    , @date_30_input_type ");
            sqlBuilder.Append("    , @date_30_stamps ");
            sqlBuilder.Append("    , @date_30_display ");
            sqlBuilder.Append("    , @date_31_ymd ");
            sqlBuilder.Append("    , @date_31_input_type ");
            sqlBuilder.Append("    , @date_31_stamps ");
            sqlBuilder.Append("    , @date_31_display ");
            sqlBuilder.Append("    , @registered_at ");
            sqlBuilder.Append("    , @difference_flg ");
            sqlBuilder.Append("    , @input_type_monthly ");
            // This is the only statement in the class that ends with a semicolon; the others end
            // right after their last clause.
            sqlBuilder.Append(" );");
            // The returned list always holds exactly one statement, so a caller that runs each
            // element executes one INSERT per call of this method.
            updateWorkingHistory.Add(sqlBuilder.ToString());

            return updateWorkingHistory;
        }

        /// <summary>
        /// Returns a query that matches tr_construction_tree on all nine key columns, each compared
        /// by equality. The nine placeholder names are the same as those in
        /// GetSqlInsertConstructionTree, so the values bound for this check fit that insert as
        /// well. An empty result means no row has this exact combination. A row that differs in any
        /// single code, such as own_branch_code alone, is not found.
        /// </summary>
        public static String GetSqlSearchConstructionTree()
        {
            /// =========================
            /// 工事ツリー検索 :
            /// =========================
            // 工事ツリー検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , branch_code ");
            updateWorkingHistory.Append("     , construction_code ");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , first_branch_code ");
            updateWorkingHistory.Append("     , upper_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , upper_branch_code ");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , own_branch_code ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tr_construction_tree ");
            updateWorkingHistory.Append(" WHERE ");
            // Equality with a parameter bound as NULL is never true in SQL. If any key part is
            // passed as NULL instead of an empty string, the query returns nothing, even when a
            // row with empty codes exists.
            updateWorkingHistory.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlSearchWorkingHistoryMonthly()
        {
            /// =========================
            /// 月報稼動履歴検索 :
            /// =========================
            // 月報稼動履歴検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , branch_code ");
            updateWorkingHistory.Append("     , construction_code ");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , first_branch_code ");
            updateWorkingHistory.Append("     , upper_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , upper_branch_code ");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , own_branch_code ");
            // Unlike the construction tree, monthly and daily history rows also carry receiver and
            // reporter contract and branch pairs. The delete, update and select statements below
            // use these pairs as part of the key that identifies a row.
            updateWorkingHistory.Append("     , receiver_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , receiver_branch_code");
            updateWorkingHistory.Append("     , reporter_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , reporter_branch_code ");
            // The monthly table keys on working_year_month_cutoff_date, while the daily table
            // tr_working_history uses working_year_month. They are bound from different
            // placeholders: @workingYearMonthCutoffDate here, and @workingYearMonth in the daily
            // statements.
            updateWorkingHistory.Append("     , working_year_month_cutoff_date ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tr_working_history_monthly ");
            updateWorkingHistory.Append(" WHERE ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlInsertConstructionTree()
        {
            /// ============================
            /// 工事ツリー更新処理共通:
            /// ============================
            /// 工事ツリー情報SQL
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" INSERT INTO tr_construction_tree ( ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , branch_code ");
            updateWorkingHistory.Append("     , construction_code ");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , first_branch_code ");
            updateWorkingHistory.Append("     , upper_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , upper_branch_code ");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , own_branch_code ");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_name ");
            updateWorkingHistory.Append("     , upper_kyosai_keiyaku_name ");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_name ");
            updateWorkingHistory.Append("     , created_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , created_branch_code ");
            updateWorkingHistory.Append("     , imported_at ");
            updateWorkingHistory.Append("     , registered_at ");
            updateWorkingHistory.Append("     , registered_user ");
            updateWorkingHistory.Append("     , updated_at ");
            updateWorkingHistory.Append("     , updated_user ");
            updateWorkingHistory.Append("   ) VALUES ( ");
            updateWorkingHistory.Append("     @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     , @branchCode ");
            updateWorkingHistory.Append("     , @constructionCode ");
            updateWorkingHistory.Append("     , @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     , @firstBranchCode ");
            updateWorkingHistory.Append("     , @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     , @upperBranchCode ");
            updateWorkingHistory.Append("     , @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     , @ownBranchCode ");
            updateWorkingHistory.Append("     , @firstKyosaiKeiyakuName ");
            updateWorkingHistory.Append("     , @upperKyosaiKeiyakuName ");
            updateWorkingHistory.Append("     , @ownKyosaiKeiyakuName ");
            updateWorkingHistory.Append("     , @createdKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     , @createdBranchCode ");
            // strftime with '%Y%m%d%H%M%S' writes local time as a fourteen-digit string with no
            // separators: four digits for the year, then two each for month, day, hour, minute and
            // second. Because the width is fixed, comparing these strings as text also orders them
            // in time.
            updateWorkingHistory.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            updateWorkingHistory.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            updateWorkingHistory.Append("     , @registeredUser ");
            updateWorkingHistory.Append("     , strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            // This reuses @registeredUser, the placeholder of registered_user; the insert has no
            // separate updated-user placeholder.
            updateWorkingHistory.Append("     , @registeredUser ");
            updateWorkingHistory.Append("   ) ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Returns every row of tw_input_style_working_history, ordered by display_order. SELECT *
        /// brings back all 159 columns that RegistTwInputStyleWorkingHistory writes. There is no
        /// WHERE clause, so rows of any construction or contract left in the table all appear
        /// together until ClearTwInputStyleWorkingHistory removes them.
        /// </summary>
        public static String SearchTwInputStyleWorkingHistory()
        {
            /// ==========================
            /// 取込後プレビュー用
            /// ==========================
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     * ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tw_input_style_working_history ");
            // display_order is the only sort key, so rows with equal values come back in no fixed
            // order. In SQLite, rows whose display_order is NULL sort before all others in
            // ascending order.
            updateWorkingHistory.Append(" ORDER BY ");
            updateWorkingHistory.Append("     display_order ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Returns a DELETE with no WHERE clause, so running it empties the whole work table. If it
        /// runs before the rows of a new import are registered, the preview query shows no rows
        /// left from an earlier run.
        /// </summary>
        public static String ClearTwInputStyleWorkingHistory()
        {
            /// ===========================
            /// 一時テーブルデータ削除
            /// ===========================
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" DELETE FROM ");
            updateWorkingHistory.Append("     tw_input_style_working_history ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Returns a query for the highest row_number in tr_working_history under the nine tree key
        /// columns. With filterWorker true, it narrows further to one receiver, one reporter, one
        /// working month and one worker. MAX over no matching rows still yields a single result
        /// row, whose row_number is NULL, so the caller gets a null value rather than an empty
        /// result. If the matching rows hold 1, 2 and 5, the query returns 5, whatever gaps lie
        /// below it.
        /// </summary>
        public static String GetSqlMaxRowNumberOnDaily(bool filterWorker)
        {

            /// ====================
            /// 稼働日報の最大行検索:
            /// ====================
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            // The aggregate is named row_number with AS, so the maximum is read under the same
            // column name as the stored row numbers.
            updateWorkingHistory.Append("     MAX(row_number) AS row_number ");
            updateWorkingHistory.Append(" FROM tr_working_history ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");

            // With filterWorker false, the six extra placeholders are not in the text and need no
            // values. The maximum is then taken across every receiver, reporter, month and worker
            // under the tree key: rows 3 and 8 from two different months give 8.
            if (filterWorker)
            {
                updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
                updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
                updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
                updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
                updateWorkingHistory.Append("     AND working_year_month = @workingYearMonth ");
                updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            }

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlDeleteWorkingHistory()
        {
            /// 稼働日報削除
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" DELETE FROM ");
            updateWorkingHistory.Append("     tr_working_history ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month = @workingYearMonth ");
            // The daily row number is bound as @rowNumber, while every monthly statement in this
            // class binds its row number as @rowNumberMonthly.
            updateWorkingHistory.Append("     AND row_number = @rowNumber ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlMaxRowNumberOnMonthly(bool filterWorker)
        {
            /// ======================
            /// 月報の最大行社数検索:
            /// ======================
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     MAX(row_number) AS row_number ");
            updateWorkingHistory.Append(" FROM tr_working_history_monthly ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");

            if (filterWorker)
            {
                updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
                updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
                updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
                updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
                updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
                updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            }

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlDeleteWorkingHistoryMonthlyWithWorkerCode()
        {
            /// 月報稼働履歴削除（技術者コード絞込対象）
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" DELETE FROM ");
            updateWorkingHistory.Append("     tr_working_history_monthly ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("     AND row_number = @rowNumberMonthly ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlInsertWorkingHistory(List<int> columnListForUpdateByDate)
        {
            /// 稼働日報（INSERT）
            int cntARow = columnListForUpdateByDate.Count;
            StringBuilder updateWorkingHistory = new StringBuilder();
            updateWorkingHistory.Append(" INSERT INTO tr_working_history ( ");
            updateWorkingHistory.Append("   kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , branch_code ");
            updateWorkingHistory.Append("   , construction_code ");
            updateWorkingHistory.Append("   , first_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , first_branch_code ");
            updateWorkingHistory.Append("   , upper_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , upper_branch_code ");
            updateWorkingHistory.Append("   , own_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , own_branch_code ");
            updateWorkingHistory.Append("   , receiver_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , receiver_branch_code ");
            updateWorkingHistory.Append("   , reporter_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , reporter_branch_code ");
            updateWorkingHistory.Append("   , working_year_month ");
            updateWorkingHistory.Append("   , row_number ");
            updateWorkingHistory.Append("   , kyosai_worker_code ");
            updateWorkingHistory.Append("   , technician_id ");
            updateWorkingHistory.Append("   , last_name ");
            updateWorkingHistory.Append("   , first_name ");
            // registered_at and updated_at come from @registeredAt and @updatedAt here, while
            // GetSqlUpdateWorkingHistory stamps updated_at with the database clock.
            updateWorkingHistory.Append("   , registered_at ");
            updateWorkingHistory.Append("   , registered_user ");
            updateWorkingHistory.Append("   , updated_at ");
            updateWorkingHistory.Append("   , updated_user ");

            // The column loop here and the value loop below walk the same list with the same zero
            // test, which keeps the number of columns equal to the number of values. Changing the
            // filter in one loop and not the other makes the two lists differ in length.
            for (int i = 0; i < cntARow; i++)
            {
                int date = columnListForUpdateByDate[i];

                // Zero marks an entry to skip. Any other value is formatted as it is, with no
                // check that it lies between 1 and 31.
                if (date != 0)
                {
                    // D2 pads to at least two digits: day 3 becomes date_03_input_type and
                    // date_03, and day 15 becomes date_15_input_type and date_15. Each entry adds
                    // its pair again, so a day listed twice puts the same two column names in the
                    // list twice.
                    String sqlUpdateType = String.Format("   , date_{0:D2}_input_type ", date);
                    String sqlUpdateStamp = String.Format("   , date_{0:D2} ", date);

                    updateWorkingHistory.Append(sqlUpdateType);
                    updateWorkingHistory.Append(sqlUpdateStamp);
                }
            }

            updateWorkingHistory.Append("   ) VALUES ( ");
            updateWorkingHistory.Append("   @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @branchCode ");
            updateWorkingHistory.Append("   , @constructionCode ");
            updateWorkingHistory.Append("   , @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @firstBranchCode ");
            updateWorkingHistory.Append("   , @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @upperBranchCode ");
            updateWorkingHistory.Append("   , @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @ownBranchCode ");
            updateWorkingHistory.Append("   , @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @receiverBranchCode ");
            updateWorkingHistory.Append("   , @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @reporterBranchCode ");
            updateWorkingHistory.Append("   , @workingYearMonth ");
            updateWorkingHistory.Append("   , @rowNumber ");
            updateWorkingHistory.Append("   , @kyosaiWorkerCode ");
            updateWorkingHistory.Append("   , @technicianId ");
            updateWorkingHistory.Append("   , @lastName ");
            updateWorkingHistory.Append("   , @firstName ");
            updateWorkingHistory.Append("   , @registeredAt ");
            // The audit user placeholders here are @registereduser and @updateduser, in lower case
            // after the first word. GetSqlInsertConstructionTree and the update statements use
            // @registeredUser and @updatedUser instead.
            updateWorkingHistory.Append("   , @registereduser ");
            updateWorkingHistory.Append("   , @updatedAt ");
            updateWorkingHistory.Append("   , @updateduser ");

            // For the list {3, 0, 15}, the first loop wrote date_03_input_type, date_03,
            // date_15_input_type and date_15. This loop writes @date03InputType, @date03,
            // @date15InputType and @date15, skipping the 0 entry in both loops.
            for (int j = 0; j < cntARow; j++)
            {
                int date = columnListForUpdateByDate[j];

                if (date != 0)
                {
                    // The placeholder drops the underscores of the column name, so column
                    // date_03_input_type takes @date03InputType. No trailing space is needed after
                    // it, because the next fragment begins with spaces.
                    String paramNameType = String.Format("   , @date{0:D2}InputType", date);
                    String paramNameStamp = String.Format("   , @date{0:D2} ", date);

                    updateWorkingHistory.Append(paramNameType);
                    updateWorkingHistory.Append(paramNameStamp);
                }
            }

            updateWorkingHistory.Append("   ) ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Builds the fixed INSERT for one tr_working_history_monthly row: the key chain, the
        /// cutoff date, the row number, worker and name fields, input type, totals, memo, the
        /// import flag and four audit columns. That is 29 columns, paired one to one by position
        /// with the placeholders. Unlike the daily insert, no column list varies with the call.
        /// </summary>
        public static String GetSqlInsertWorkingHistoryMonthly()
        {
            /// 月報稼働履歴（INSERT）
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" INSERT INTO tr_working_history_monthly ( ");
            updateWorkingHistory.Append("   kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , branch_code ");
            updateWorkingHistory.Append("   , construction_code ");
            updateWorkingHistory.Append("   , first_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , first_branch_code ");
            updateWorkingHistory.Append("   , upper_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , upper_branch_code ");
            updateWorkingHistory.Append("   , own_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , own_branch_code ");
            updateWorkingHistory.Append("   , receiver_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , receiver_branch_code ");
            updateWorkingHistory.Append("   , reporter_kyosai_keiyaku_code ");
            updateWorkingHistory.Append("   , reporter_branch_code ");
            updateWorkingHistory.Append("   , working_year_month_cutoff_date ");
            // row_number is bound from @rowNumberMonthly, the same name that the monthly delete,
            // update and select statements use for their row filter.
            updateWorkingHistory.Append("   , row_number ");
            updateWorkingHistory.Append("   , kyosai_worker_code ");
            updateWorkingHistory.Append("   , technician_id ");
            updateWorkingHistory.Append("   , last_name ");
            updateWorkingHistory.Append("   , first_name ");
            updateWorkingHistory.Append("   , position_code ");
            updateWorkingHistory.Append("   , input_type ");
            updateWorkingHistory.Append("   , total_stamps ");
            updateWorkingHistory.Append("   , adjustment_days ");
            updateWorkingHistory.Append("   , memo ");
            // ccus_working_history_import_flg is set here when the row is inserted.
            // GetSqlUpdateWorkingHistoryMonthlyCcusWorkingHistoryImportFlg can later change it on
            // its own without touching the other columns.
            updateWorkingHistory.Append("   , ccus_working_history_import_flg ");
            updateWorkingHistory.Append("   , registered_at ");
            updateWorkingHistory.Append("   , registered_user ");
            updateWorkingHistory.Append("   , updated_at ");
            updateWorkingHistory.Append("   , updated_user ");
            updateWorkingHistory.Append("   ) VALUES ( ");
            updateWorkingHistory.Append("   @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @branchCode ");
            updateWorkingHistory.Append("   , @constructionCode ");
            updateWorkingHistory.Append("   , @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @firstBranchCode ");
            updateWorkingHistory.Append("   , @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @upperBranchCode ");
            updateWorkingHistory.Append("   , @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @ownBranchCode ");
            updateWorkingHistory.Append("   , @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @receiverBranchCode ");
            updateWorkingHistory.Append("   , @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("   , @reporterBranchCode ");
            updateWorkingHistory.Append("   , @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("   , @rowNumberMonthly ");
            updateWorkingHistory.Append("   , @kyosaiWorkerCode ");
            updateWorkingHistory.Append("   , @technicianId ");
            updateWorkingHistory.Append("   , @lastName ");
            updateWorkingHistory.Append("   , @firstName ");
            updateWorkingHistory.Append("   , @positionCode ");
            updateWorkingHistory.Append("   , @inputType ");
            updateWorkingHistory.Append("   , @totalStamps ");
            updateWorkingHistory.Append("   , @adjustmentDays ");
            updateWorkingHistory.Append("   , @memo ");
            updateWorkingHistory.Append("   , @ccusWorkingHistoryImportFlg ");
            updateWorkingHistory.Append("    , @registeredAt ");
            updateWorkingHistory.Append("    , @registereduser ");
            updateWorkingHistory.Append("    , @updatedAt ");
            updateWorkingHistory.Append("    , @updateduser ");
            updateWorkingHistory.Append("   ) ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlSearchConstructionTree(bool bFilterOwnCompany, bool bFilterPrimeCompany, bool bFilterFirstCompany)
        {
            /// ==========================
            /// 工事ツリー検索:
            /// ==========================
            StringBuilder updateWorkingHistory = new StringBuilder();
            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_code");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_code");
            updateWorkingHistory.Append("     , first_kyosai_keiyaku_name");
            updateWorkingHistory.Append("     , own_kyosai_keiyaku_name");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tr_construction_tree ");
            updateWorkingHistory.Append(" WHERE construction_code = @constructionCode ");

            // These three placeholders start with an upper-case letter after @, so they are
            // different names from the camelCase ones of the parameterless overload. Only the
            // placeholders of true flags appear in the text, so only those need values.
            if (bFilterOwnCompany)
            {
                updateWorkingHistory.Append(" AND own_kyosai_keiyaku_code = @OwnKyosaiKeiyakuCode ");
            }
            // The prime filter compares the plain kyosai_keiyaku_code column, the first column of
            // the tree key. Its placeholder, @PrimeKyosaiKeiyakuCode, differs from the
            // @kyosaiKeiyakuCode used for that column in the other tree statements.
            if (bFilterPrimeCompany)
            {
                updateWorkingHistory.Append(" AND kyosai_keiyaku_code = @PrimeKyosaiKeiyakuCode ");
            }
            if (bFilterFirstCompany)
            {
                updateWorkingHistory.Append(" AND first_kyosai_keiyaku_code = @FirstKyosaiKeiyakuCode ");
            }

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlSearchConstructionAndWorker()
        {
            /// ==========================
            /// 工事技術者連携テーブル検索 :
            /// ==========================
            // 工事連携テーブル検索
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     construction_code ");
            updateWorkingHistory.Append("     , kyosai_worker_code ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tr_construction_and_worker ");
            updateWorkingHistory.Append(" WHERE kyosai_worker_code = @KyosaiWorkerCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Returns every tm_company row that has a corporate number. The statement has no
        /// placeholders, so nothing needs to be bound before it runs.
        /// </summary>
        public static String GetSqlSearchCorporationCompany()
        {
            /// ======================================
            /// 会社情報検索(法人番号が設定されてる場合):
            /// ======================================
            // 会社情報検索(法人番号が設定されてる場合)
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code ");
            updateWorkingHistory.Append("     , branch_code ");
            updateWorkingHistory.Append("     , kyosai_keiyaku_name");
            updateWorkingHistory.Append("     , company_name_alias ");
            updateWorkingHistory.Append("     , corporate_number ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tm_company ");
            updateWorkingHistory.Append(" WHERE ");
            // COALESCE turns a NULL corporate_number into '' before the comparison. Rows with NULL
            // and rows with an empty string are both left out, and only a non-empty number passes.
            updateWorkingHistory.Append("     COALESCE(corporate_number, '') != '' ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlUpdateWorkingHistory(List<int> columnListForUpdateByDate)
        {
            /// 稼働日報（UPDATE）
            int cntARow = columnListForUpdateByDate.Count;
            StringBuilder updateWorkingHistory = new StringBuilder();
            updateWorkingHistory.Append(" UPDATE tr_working_history ");
            // SET and WHERE both use @kyosaiWorkerCode, so this assignment writes back the value
            // the row already has. The statement cannot move a row to a different worker code.
            updateWorkingHistory.Append(" SET kyosai_worker_code = @kyosaiWorkerCode ");
            updateWorkingHistory.Append("   , technician_id = @technicianId ");
            updateWorkingHistory.Append("   , last_name = @lastName ");
            updateWorkingHistory.Append("   , first_name = @firstName ");

            for (int i = 0; i < cntARow; i++)
            {
                int date = columnListForUpdateByDate[i];

                if (date != 0)
                {
                    // Both format arguments are the same day, so {0} and {1} print the same
                    // number. Day 7 gives "date_07_input_type = @date07InputType" and "date_07 =
                    // @date07", the placeholder names GetSqlInsertWorkingHistory also uses, so one
                    // set of day values fits both statements.
                    String sqlUpdateType = String.Format("   , date_{0:D2}_input_type = @date{1:D2}InputType ", date, date);
                    String sqlUpdateStamp = String.Format("   , date_{0:D2} = @date{1:D2} ", date, date);

                    updateWorkingHistory.Append(sqlUpdateType);
                    updateWorkingHistory.Append(sqlUpdateStamp);
                }
            }

            // updated_at comes from the database clock, in the same fourteen-digit local-time form
            // as the construction-tree insert, and not from a placeholder. updated_user comes from
            // @updatedUser.
            updateWorkingHistory.Append("   , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            updateWorkingHistory.Append("   , updated_user = @updatedUser ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month = @workingYearMonth ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }

        public static String GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode(bool isInputTypeUpdate)
        {
            /// 月報稼働履歴（UPDATE）（技術者コード絞込対象）
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" UPDATE tr_working_history_monthly SET ");
            updateWorkingHistory.Append("     kyosai_worker_code = @kyosaiWorkerCode ");
            updateWorkingHistory.Append("     , technician_id = @technicianId ");
            updateWorkingHistory.Append("     , last_name = @lastName ");
            updateWorkingHistory.Append("     , first_name = @firstName ");
            updateWorkingHistory.Append("     , position_code = @positionCode ");

            if (isInputTypeUpdate)
            {
                // The comma leads the fragment, and the SET items that follow also lead with
                // commas. The list stays well formed whether this item is written or dropped.
                updateWorkingHistory.Append("     , input_type = @inputType ");
            }

            updateWorkingHistory.Append("     , total_stamps = @totalStamps ");
            updateWorkingHistory.Append("     , adjustment_days = @adjustmentDays ");
            updateWorkingHistory.Append("     , memo = @memo ");
            // updated_at is taken from the database clock here as well; the statement has no
            // @updatedAt placeholder.
            updateWorkingHistory.Append("     , updated_at = strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')) ");
            updateWorkingHistory.Append("     , updated_user = @updatedUser ");
            updateWorkingHistory.Append(" WHERE kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("     AND row_number = @rowNumberMonthly ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Builds a SELECT that reads back the day columns listed in columnListForUpdateByDate. It
        /// selects from the daily rows of one worker in one month, using the same WHERE clause as
        /// GetSqlUpdateWorkingHistory. At least one non-zero entry is needed for the select list to
        /// hold any column, and a null list throws at .Count.
        /// </summary>
        public static String GetSqlSelectWorkingHistory(List<int> columnListForUpdateByDate)
        {
            /// 稼働日報（SELECT）
            int cntARow = columnListForUpdateByDate.Count;
            StringBuilder updateWorkingHistory = new StringBuilder();
            updateWorkingHistory.Append(" SELECT ");

            // For the list {0, 7, 12}, the 0 is skipped. Day 7 is written as "   date_07 ",
            // because the builder still holds only " SELECT ". Day 12 is written as "   , date_12
            // ".
            for (int i = 0; i < cntARow; i++)
            {
                int date = columnListForUpdateByDate[i];

                if (date != 0)
                {
                    // The leading comma is left off only for the first day column written, so the select
                    // list does not start with a comma.
                    if (updateWorkingHistory.Length == " SELECT ".Length)
                    {
                        String sqlSelectDate = String.Format("   date_{0:D2} ", date);

                        updateWorkingHistory.Append(sqlSelectDate);
                    }
                    else
                    {
                        String sqlSelectDate = String.Format("   , date_{0:D2} ", date);

                        updateWorkingHistory.Append(sqlSelectDate);
                    }
                }
            }

            // FROM follows the last day column directly, so the result columns come back in the
            // order of the list's non-zero entries, for example date_07 and then date_12. They can
            // be read by position in that order.
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("     tr_working_history ");
            updateWorkingHistory.Append(" WHERE ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month = @workingYearMonth ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");
            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Builds an UPDATE that changes only ccus_working_history_import_flg on one monthly row,
        /// located exactly as in GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode. Unlike that
        /// update, it leaves updated_at and updated_user as they were, so setting the flag changes
        /// no audit column.
        /// </summary>
        public static String GetSqlUpdateWorkingHistoryMonthlyCcusWorkingHistoryImportFlg()
        {
            /// 月報稼働履歴（UPDATE）(月集計貼付結果取込フラグのみ)
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" UPDATE tr_working_history_monthly SET ");
            updateWorkingHistory.Append("     ccus_working_history_import_flg = @ccusWorkingHistoryImportFlg ");
            updateWorkingHistory.Append(" WHERE ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("     AND row_number = @rowNumberMonthly ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }

        /// <summary>
        /// Builds a query that returns technician_id from one monthly row, found by the same key,
        /// cutoff date, row number and worker code as the monthly update and delete statements. One
        /// set of bound values therefore serves both the update and this read, so a value written
        /// by the update can be read back. An empty result means no row had that key.
        /// </summary>
        public static String GetSqlSelectTechnicianIdFromWorkingHistoryMonthly()
        {
            /// 技術者IDの再取得
            StringBuilder updateWorkingHistory = new StringBuilder();

            updateWorkingHistory.Append(" SELECT ");
            updateWorkingHistory.Append("     technician_id ");
            updateWorkingHistory.Append(" FROM ");
            updateWorkingHistory.Append("    tr_working_history_monthly ");
            updateWorkingHistory.Append(" WHERE ");
            updateWorkingHistory.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND branch_code = @branchCode ");
            updateWorkingHistory.Append("     AND construction_code = @constructionCode ");
            updateWorkingHistory.Append("     AND first_kyosai_keiyaku_code = @firstKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND first_branch_code = @firstBranchCode ");
            updateWorkingHistory.Append("     AND upper_kyosai_keiyaku_code = @upperKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND upper_branch_code = @upperBranchCode ");
            updateWorkingHistory.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND own_branch_code = @ownBranchCode ");
            updateWorkingHistory.Append("     AND receiver_kyosai_keiyaku_code = @receiverKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND receiver_branch_code = @receiverBranchCode ");
            updateWorkingHistory.Append("     AND reporter_kyosai_keiyaku_code = @reporterKyosaiKeiyakuCode ");
            updateWorkingHistory.Append("     AND reporter_branch_code = @reporterBranchCode ");
            updateWorkingHistory.Append("     AND working_year_month_cutoff_date = @workingYearMonthCutoffDate ");
            updateWorkingHistory.Append("     AND row_number = @rowNumberMonthly ");
            updateWorkingHistory.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return updateWorkingHistory.ToString();
        }
    }
}
