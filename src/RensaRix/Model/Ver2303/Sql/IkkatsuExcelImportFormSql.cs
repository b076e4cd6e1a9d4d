/*
 * Builds SQL command text as plain strings for staging, checking and writing working-history data.
 * It reads the company and worker masters, fills and reads the tw_input_style_working_history work
 * table, checks and extends tr_construction_tree, and inserts or updates daily
 * (tr_working_history) and monthly (tr_working_history_monthly) rows. Every method is static,
 * builds one statement in a fresh StringBuilder and returns it, leaving execution and parameter
 * binding to the caller. Most values are @-named parameters that the caller binds under exactly
 * those names. The exceptions are the owner pairs quoted into GetSqlCountWorkingHistory and the
 * day lists that choose which date_NN columns appear. The strftime and DATETIME calls tie the text
 * to SQLite.
 */
namespace RensaRix.Model.Ver2303.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Has no fields, so no call depends on an earlier one, and the methods can be called in any
    /// order.
    /// </summary>
    internal class IkkatsuExcelImportFormSql
    {

        /// <summary>
        /// 会社全体を検索SQL取得
        /// </summary>
        public static string GetSqlSearchCompanyAll()
        {

            // Each fragment starts and ends with spaces so that appended pieces never run tokens
            // together. Every builder below follows this convention, and new fragments need it
            // too.
            StringBuilder sql = new StringBuilder();
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , corporate_number ");
            sql.Append("     , data_type ");
            sql.Append("     , company_type ");
            sql.Append("     , kyosai_keiyaku_name ");
            sql.Append("     , company_name_alias ");
            // There is no WHERE clause, so every company row is returned. Rows are sorted by
            // contract code and then branch code, so the rows of one contract come out next to
            // each other.
            sql.Append(" FROM ");
            sql.Append("     tm_company ");
            sql.Append(" ORDER BY ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");

            return sql.ToString();

        }

        /// <summary>
        /// ワーカー検索SQL
        /// </summary>
        public static string GetSqlSearchWorker()
        {

            StringBuilder sql = new StringBuilder();
            // Selects only the worker code, so the result works as an existence test. A returned
            // row means that worker code is registered under the given contract code, and an empty
            // result means it is not.
            sql.Append(" SELECT ");
            sql.Append("     kyosai_worker_code ");
            sql.Append(" FROM ");
            sql.Append("     tm_worker ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND kyosai_worker_code = @KyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事とワーカー関連検索SQL
        /// </summary>
        public static string GetSqlSearchConstructionAndWorker()
        {

            StringBuilder sql = new StringBuilder();
            // Existence test on the link between a construction and a worker. All six keys must
            // match: the construction's contract, branch and code, the owner contract and branch,
            // and the worker code. An empty result means the worker is not linked to that
            // construction for that owner.
            sql.Append(" SELECT ");
            sql.Append("     kyosai_worker_code ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_and_worker ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");
            sql.Append("     AND own_kyosai_keiyaku_code = @ownKyosaiKeiyakuCode ");
            sql.Append("     AND own_branch_code = @ownBranchCode ");
            sql.Append("     AND kyosai_worker_code = @KyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴データのカウントを取得するSQL取得
        /// </summary>
        public static string GetSqlCountWorkingHistory(List<KeyValuePair<string, string>> ownKyosaiList)
        {

            // Counts the rows of one construction in one working month whose owner pair appears in
            // ownKyosaiList. Each KeyValuePair holds an owner contract code as Key and an owner
            // branch code as Value. The pairs are OR-ed inside one parenthesised group that is
            // AND-ed to the fixed filters.
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            // COUNT(*) returns exactly one row, aliased cnt, even when nothing matches; in that
            // case its value is zero.
            sql.Append("    COUNT(*) AS cnt ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ( ");
            // Example: the pairs (A1, 01) and (B'2, 02) produce (own_kyosai_keiyaku_code = 'A1'
            // AND own_branch_code = '01') OR (own_kyosai_keiyaku_code = 'B''2' AND own_branch_code
            // = '02'). A repeated pair adds a redundant OR term but does not change the count.
            for (int i = 0; i < ownKyosaiList.Count; i++)
            {
                // OR is written before every pair except the first, so the group never starts or
                // ends with a dangling operator.
                if (i != 0)
                {
                    sql.Append("    OR ");
                }
                // These values are written into the text as literals rather than bound as
                // parameters. A null Key becomes an empty string, and each single quote is doubled
                // so the value stays inside its quoted literal.
                sql.Append(string.Format(
                    "         (own_kyosai_keiyaku_code = '{0}' ", (ownKyosaiList[i].Key ?? string.Empty).Replace("'", "''")));
                // The Value side gets the same null-to-empty and quote-doubling treatment, and the
                // closing parenthesis ends this pair's own AND group.
                sql.Append(string.Format(
                    "         AND own_branch_code = '{0}') ", (ownKyosaiList[i].Value ?? string.Empty).Replace("'", "''")));
            }
            // Closing the group keeps the OR-ed owner pairs together, so the four fixed AND
            // filters apply to every pair rather than only to the first.
            sql.Append("    ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 入力様式就労履歴作業用テーブルから削除するSQL取得
        /// </summary>
        public static string GetSqlDeleteTwInputStyleWorkingHistory()
        {

            StringBuilder sql = new StringBuilder();
            // There is no WHERE clause, so running this removes every row of the work table,
            // including all rows earlier written by the statement from
            // GetSqlInsertTwInputStyleWorkingHistory.
            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_input_style_working_history ");

            return sql.ToString();

        }

        /// <summary>
        /// 入力様式就労履歴作業用テーブルへデータを登録するSQL取得
        /// </summary>
        public static string GetSqlInsertTwInputStyleWorkingHistory()
        {

            StringBuilder sql = new StringBuilder();
            // Stages one row in the work table. The 52 column names and the 52 placeholders below
            // are listed in the same order and must stay paired one to one when either list is
            // edited.
            sql.Append(" INSERT ");
            sql.Append(" INTO tw_input_style_working_history( ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append("     , cutoff_date ");
            sql.Append("     , receiver_kyosai_keiyaku_code ");
            sql.Append("     , receiver_branch_code ");
            sql.Append("     , reporter_kyosai_keiyaku_code ");
            sql.Append("     , reporter_branch_code ");
            sql.Append("     , kyosai_worker_code ");
            sql.Append("     , technician_id ");
            sql.Append("     , last_name ");
            sql.Append("     , first_name ");
            sql.Append("     , memo ");
            sql.Append("     , summary_stamps ");
            sql.Append("     , adjustment_days ");
            // There is one stamp column per day of the month, 01 to 31, and all of them are always
            // written here. The daily history statements below differ: they include only the days
            // passed in.
            sql.Append("     , date_01_stamps ");
            sql.Append("     , date_02_stamps ");
            sql.Append("     , date_03_stamps ");
            sql.Append("     , date_04_stamps ");
            sql.Append("     , date_05_stamps ");
            sql.Append("     , date_06_stamps ");
            sql.Append("     , date_07_stamps ");
            sql.Append("     , date_08_stamps ");
            sql.Append("     , date_09_stamps ");
            sql.Append("     , date_10_stamps ");
            sql.Append("     , date_11_stamps ");
            sql.Append("     , date_12_stamps ");
            sql.Append("     , date_13_stamps ");
            sql.Append("     , date_14_stamps ");
            sql.Append("     , date_15_stamps ");
            sql.Append("     , date_16_stamps ");
            sql.Append("     , date_17_stamps ");
            sql.Append("     , date_18_stamps ");
            sql.Append("     , date_19_stamps ");
            sql.Append("     , date_20_stamps ");
            sql.Append("     , date_21_stamps ");
            sql.Append("     , date_22_stamps ");
            sql.Append("     , date_23_stamps ");
            sql.Append("     , date_24_stamps ");
            sql.Append("     , date_25_stamps ");
            sql.Append("     , date_26_stamps ");
            sql.Append("     , date_27_stamps ");
            sql.Append("     , date_28_stamps ");
            sql.Append("     , date_29_stamps ");
            sql.Append("     , date_30_stamps ");
            sql.Append("     , date_31_stamps ");
            sql.Append(") ");
            sql.Append(" VALUES ( ");
            // Parameter names are camelCase forms of the column names; for example, date_01_stamps
            // takes @date01Stamps. Every placeholder is always present, so the caller must bind
            // all of them.
            sql.Append("     @kyosaiKeiyakuCode ");
            sql.Append("     , @branchCode ");
            sql.Append("     , @constructionCode ");
            sql.Append("     , @firstKyosaiKeiyakuCode ");
            sql.Append("     , @firstBranchCode ");
            sql.Append("     , @upperKyosaiKeiyakuCode ");
            sql.Append("     , @upperBranchCode ");
            sql.Append("     , @ownKyosaiKeiyakuCode ");
            sql.Append("     , @ownBranchCode ");
            sql.Append("     , @cutoffDate ");
            sql.Append("     , @receiverKyosaiKeiyakuCode ");
            sql.Append("     , @receiverBranchCode ");
            sql.Append("     , @reporterKyosaiKeiyakuCode ");
            sql.Append("     , @reporterBranchCode ");
            sql.Append("     , @kyosaiWorkerCode ");
            sql.Append("     , @technicianId ");
            sql.Append("     , @lastName ");
            sql.Append("     , @firstName ");
            sql.Append("     , @memo ");
            sql.Append("     , @summaryStamps ");
            sql.Append("     , @adjustmentDays ");
            sql.Append("     , @date01Stamps ");
            sql.Append("     , @date02Stamps ");
            sql.Append("     , @date03Stamps ");
            sql.Append("     , @date04Stamps ");
            sql.Append("     , @date05Stamps ");
            sql.Append("     , @date06Stamps ");
            sql.Append("     , @date07Stamps ");
            sql.Append("     , @date08Stamps ");
            sql.Append("     , @date09Stamps ");
            sql.Append("     , @date10Stamps ");
            sql.Append("     , @date11Stamps ");
            sql.Append("     , @date12Stamps ");
            sql.Append("     , @date13Stamps ");
            sql.Append("     , @date14Stamps ");
            sql.Append("     , @date15Stamps ");
            sql.Append("     , @date16Stamps ");
            sql.Append("     , @date17Stamps ");
            sql.Append("     , @date18Stamps ");
            sql.Append("     , @date19Stamps ");
            sql.Append("     , @date20Stamps ");
            sql.Append("     , @date21Stamps ");
            sql.Append("     , @date22Stamps ");
            sql.Append("     , @date23Stamps ");
            sql.Append("     , @date24Stamps ");
            sql.Append("     , @date25Stamps ");
            sql.Append("     , @date26Stamps ");
            sql.Append("     , @date27Stamps ");
            sql.Append("     , @date28Stamps ");
            sql.Append("     , @date29Stamps ");
            sql.Append("     , @date30Stamps ");
            sql.Append("     , @date31Stamps ");
            sql.Append(") ");

            return sql.ToString();

        }

        /// <summary>
        /// 工事ツリーに存在しているか確認するSQL取得
        /// </summary>
        public static string GetSqlSearchConstructionTree()
        {

            StringBuilder sql = new StringBuilder();

            // Filters only on the three construction keys, so it returns every tree row stored for
            // that construction. It returns zero rows when the construction is not in the tree at
            // all.
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_tree ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("     AND branch_code = @branchCode ");
            sql.Append("     AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 工事ツリーに存在しているか確認するSQL取得
        /// </summary>
        public static string GetSqlCheckExistsConstructionTree()
        {

            StringBuilder sql = new StringBuilder();

            // Unlike GetSqlSearchConstructionTree, this matches all nine columns. A result means
            // this exact path of first, upper and own company already exists for the construction.
            // An empty result means that path is absent, and that path is what
            // GetSqlInsertConstructionTree writes.
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append(" FROM ");
            sql.Append("     tr_construction_tree ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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
        /// 工事ツリーSQL取得
        /// </summary>
        public static string GetSqlInsertConstructionTree()
        {

            StringBuilder sql = new StringBuilder();

            // Inserts one tree row. Codes, names and users are bound from parameters, while the
            // three time columns are filled by the database itself.
            sql.Append(" INSERT INTO ");
            sql.Append("     tr_construction_tree ");
            sql.Append(" ( ");
            sql.Append("     kyosai_keiyaku_code, ");
            sql.Append("     branch_code, ");
            sql.Append("     construction_code, ");
            sql.Append("     first_kyosai_keiyaku_code, ");
            sql.Append("     first_branch_code, ");
            sql.Append("     upper_kyosai_keiyaku_code, ");
            sql.Append("     upper_branch_code, ");
            sql.Append("     own_kyosai_keiyaku_code, ");
            sql.Append("     own_branch_code, ");
            sql.Append("     first_kyosai_keiyaku_name, ");
            sql.Append("     upper_kyosai_keiyaku_name, ");
            sql.Append("     own_kyosai_keiyaku_name, ");
            sql.Append("     created_kyosai_keiyaku_code, ");
            sql.Append("     created_branch_code, ");
            sql.Append("     imported_at, ");
            sql.Append("     registered_at, ");
            sql.Append("     registered_user, ");
            sql.Append("     updated_at, ");
            sql.Append("     updated_user ");
            sql.Append(" ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode, ");
            sql.Append("     @branchCode, ");
            sql.Append("     @constructionCode, ");
            sql.Append("     @firstKyosaiKeiyakuCode, ");
            sql.Append("     @firstBranchCode, ");
            sql.Append("     @upperKyosaiKeiyakuCode, ");
            sql.Append("     @upperBranchCode, ");
            sql.Append("     @ownKyosaiKeiyakuCode, ");
            sql.Append("     @ownBranchCode, ");
            sql.Append("     @firstKyosaiKeiyakuName, ");
            sql.Append("     @upperKyosaiKeiyakuName, ");
            sql.Append("     @ownKyosaiKeiyakuName, ");
            sql.Append("     @createdKyosaiKeiyakuCode, ");
            sql.Append("     @createdBranchCode, ");
            // SQLite strftime with format %Y%m%d%H%M%S turns the current local time into a
            // 14-digit string of year, month, day, hour, minute and second with no separators.
            // imported_at, registered_at and updated_at all take this form. The working-history
            // inserts below instead receive their times from the caller through @registeredAt and
            // @updatedAt.
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            // registered_user and updated_user are bound separately, so the two may differ even
            // though both times are generated the same way.
            sql.Append("     @registeredUser, ");
            sql.Append("     strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("     @updatedUser ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 入力様式就労履歴作業用テーブルを検索するSQL取得
        /// </summary>
        public static string GetSqlSelectInputStyleWorkingHistory()
        {

            StringBuilder sql = new StringBuilder();

            // Reads back every staged row with no filter and no ORDER BY, so the row order is
            // whatever the database returns.
            sql.Append(" SELECT ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append("     , cutoff_date ");
            sql.Append("     , receiver_kyosai_keiyaku_code ");
            sql.Append("     , receiver_branch_code ");
            sql.Append("     , reporter_kyosai_keiyaku_code ");
            sql.Append("     , reporter_branch_code ");
            sql.Append("     , kyosai_worker_code ");
            sql.Append("     , technician_id ");
            sql.Append("     , last_name ");
            sql.Append("     , first_name ");
            sql.Append("     , position_code ");
            sql.Append("     , construction_name ");
            sql.Append("     , memo ");
            sql.Append("     , summary_stamps ");
            sql.Append("     , adjustment_days ");
            sql.Append("     , date_01_stamps ");
            sql.Append("     , date_02_stamps ");
            sql.Append("     , date_03_stamps ");
            sql.Append("     , date_04_stamps ");
            sql.Append("     , date_05_stamps ");
            sql.Append("     , date_06_stamps ");
            sql.Append("     , date_07_stamps ");
            sql.Append("     , date_08_stamps ");
            sql.Append("     , date_09_stamps ");
            sql.Append("     , date_10_stamps ");
            sql.Append("     , date_11_stamps ");
            sql.Append("     , date_12_stamps ");
            sql.Append("     , date_13_stamps ");
            sql.Append("     , date_14_stamps ");
            sql.Append("     , date_15_stamps ");
            sql.Append("     , date_16_stamps ");
            sql.Append("     , date_17_stamps ");
            sql.Append("     , date_18_stamps ");
            sql.Append("     , date_19_stamps ");
            sql.Append("     , date_20_stamps ");
            sql.Append("     , date_21_stamps ");
            sql.Append("     , date_22_stamps ");
            sql.Append("     , date_23_stamps ");
            sql.Append("     , date_24_stamps ");
            sql.Append("     , date_25_stamps ");
            sql.Append("     , date_26_stamps ");
            sql.Append("     , date_27_stamps ");
            sql.Append("     , date_28_stamps ");
            sql.Append("     , date_29_stamps ");
            sql.Append("     , date_30_stamps ");
            sql.Append("     , date_31_stamps ");

            sql.Append(" FROM ");
            sql.Append("    tw_input_style_working_history ");

            return sql.ToString();
        }

        /// <summary>
        /// 月締め算出区分が【1:有り】の場合、技能者IDを取得
        /// </summary>
        public static string GetSqlSelectTechnicianIdFromWorkingHistoryMonthly()
        {

            StringBuilder sql = new StringBuilder();

            // Matches the thirteen company and construction columns of a monthly row, plus the
            // cutoff date and the worker code, and returns its technician_id. No row means there
            // is no monthly row for that worker, path and cutoff date.
            sql.Append(" SELECT ");
            sql.Append("     technician_id ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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

        /// <summary>
        /// 就労履歴データ（月締め）を更新するSQL取得
        /// </summary>
        public static string GetSqlUpdateWorkingHistoryMonthly(bool isInputTypeUpdate)
        {

            StringBuilder sql = new StringBuilder();

            // Rewrites the worker identity, memo, totals and audit fields of the monthly row
            // matched by the same fifteen conditions as
            // GetSqlSelectTechnicianIdFromWorkingHistoryMonthly.
            sql.Append(" UPDATE tr_working_history_monthly SET ");
            // kyosai_worker_code is both set and used in the WHERE clause through the same
            // @kyosaiWorkerCode. The statement therefore only rewrites the row that already holds
            // that code and never changes the code itself.
            sql.Append("     kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append("     , technician_id = @technicianId ");
            sql.Append("     , last_name = @lastName ");
            sql.Append("     , first_name = @firstName ");
            // When isInputTypeUpdate is false, input_type keeps its stored value and @inputType
            // does not occur in the text. When it is true, the caller must also bind @inputType.
            if (isInputTypeUpdate)
            {
                sql.Append("     , input_type = @inputType ");
            }
            sql.Append("     , memo = @memo ");
            sql.Append("     , total_stamps = @totalStamps ");
            sql.Append("     , adjustment_days = @adjustmentDays ");
            // The update time comes from the @updatedAt parameter, not from the database clock as
            // in GetSqlInsertConstructionTree.
            sql.Append("     , updated_at = @updatedAt ");
            sql.Append("     , updated_user = @updatedUser ");
            // These conditions match GetSqlSelectTechnicianIdFromWorkingHistoryMonthly and
            // GetSqlRowNumberOnMonthly one for one, so all three statements address the same rows.
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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

        /// <summary>
        /// 就労履歴データ（月締め）から行NOを取得するSQL取得
        /// </summary>
        public static string GetSqlRowNumberOnMonthly()
        {

            StringBuilder sql = new StringBuilder();

            // Fetches the row_number of the monthly row matched by the same fifteen conditions as
            // the monthly update, and returns no row when no such row exists.
            sql.Append(" SELECT ");
            sql.Append("     row_number ");
            sql.Append(" FROM ");
            sql.Append("     tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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

        /// <summary>
        /// 就労履歴データを取得するSQL取得
        /// </summary>
        public static string GetSqlSelectWorkingHistory(List<int> columnListForUpdateByDate)
        {

            // columnListForUpdateByDate holds day numbers. Each non-zero entry adds a date_NN
            // column to the select list, and zero entries are skipped.
            int dataCount = columnListForUpdateByDate.Count;
            // isFirst tracks whether any column has been written yet, so a comma goes only before
            // the second and later columns. A check on i == 0 instead would go wrong whenever the
            // first entries are zero.
            bool isFirst = true;

            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            for (int i = 0; i < dataCount; i++)
            {
                int columnData = columnListForUpdateByDate[i];
                if (columnData != 0)
                {
                    if (isFirst)
                    {
                        // Format D2 pads to two digits, so 3 gives date_03 and 15 gives date_15.
                        // Example: the list [0, 3, 15] yields SELECT date_03 , date_15 in list
                        // order. Duplicates are not removed.
                        sql.Append(string.Format("   date_{0:D2} ", columnData));
                        isFirst = false;
                    }
                    else
                    {
                        sql.Append(string.Format("   , date_{0:D2} ", columnData));
                    }
                }
            }

            sql.Append(" FROM ");
            sql.Append("     tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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
            // Unlike the monthly statements, the daily table is keyed by working_year_month rather
            // than by a cutoff date.
            sql.Append("     AND working_year_month = @workingYearMonth ");
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴データを更新するSQL取得
        /// </summary>
        public static string GetSqlUpdateWorkingHistory(List<int> columnListForUpdateByDate)
        {
            // Sets the worker identity and, for each non-zero day in columnListForUpdateByDate,
            // that day's value and its input type. Days not listed keep their stored values.
            int dataCount = columnListForUpdateByDate.Count;

            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE tr_working_history SET ");
            // kyosai_worker_code appears in both SET and WHERE with one parameter, so the matched
            // row is the one already holding that worker code, and the code itself stays the same.
            sql.Append("     kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append("     , technician_id = @technicianId ");
            sql.Append("     , last_name = @lastName ");
            sql.Append("     , first_name = @firstName ");
            // A leading comma is always right here because four assignments come before the loop,
            // so no first-item flag is needed. Example: day 7 appends , date_07_input_type =
            // @date07InputType , date_07 = @date07.
            for (int i = 0; i < dataCount; i++)
            {
                int columnData = columnListForUpdateByDate[i];
                if (columnData != 0)
                {
                    // The day number fills both the column name and the parameter name, so the
                    // caller must bind @dateNNInputType and @dateNN for exactly the listed days.
                    string column1 = string.Format(
                        "     , date_{0:D2}_input_type = @date{1:D2}InputType", columnData, columnData);
                    string column3 = string.Format(
                        "     , date_{0:D2} = @date{1:D2} ", columnData, columnData);
                    sql.Append(column1);
                    sql.Append(column3);
                }
            }
            sql.Append("      , updated_at = @updatedAt ");
            // The user parameter is spelled @updateduser in this statement, while the monthly
            // update uses @updatedUser; a caller binding by name must follow each statement's
            // spelling.
            sql.Append("      , updated_user = @updateduser ");
            // Filters on the same fifteen conditions as GetSqlSelectWorkingHistory, so the select
            // and the update see the same rows.
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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
            sql.Append("     AND working_year_month = @workingYearMonth ");
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴データ（日別）から行NOの最大を取得するSQL取得
        /// </summary>
        public static string GetSqlMaxRowNumberOnDaily()
        {

            StringBuilder sql = new StringBuilder();

            // Returns the highest row_number among daily rows that share the nine construction and
            // company-path columns. Month, receiver, reporter and worker are not filtered, so the
            // maximum spans all of them.
            sql.Append(" SELECT ");
            // MAX over no matching rows still yields one row whose value is NULL, so the caller
            // must handle a NULL result.
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM ");
            sql.Append("     tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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
        /// 就労履歴データ（月締め）から行NOの最大を取得するSQL取得
        /// </summary>
        public static string GetSqlMaxRowNumberOnMonthly()
        {

            StringBuilder sql = new StringBuilder();

            // The monthly version also filters on the receiver and reporter pairs, thirteen
            // columns in all, but not on cutoff date or worker. The maximum therefore spans every
            // cutoff date and worker for that path, and with no rows it likewise returns a single
            // NULL.
            sql.Append(" SELECT ");
            sql.Append("     MAX(row_number) AS row_number ");
            sql.Append(" FROM ");
            sql.Append("     tr_working_history_monthly ");
            sql.Append(" WHERE ");
            sql.Append("     kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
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
        /// 就労履歴データ（月締め）を登録するSQL取得
        /// </summary>
        public static string GetSqlInsertWorkingHistoryMonthly()
        {

            StringBuilder sql = new StringBuilder();

            // Inserts a complete monthly row of 29 columns, with every value bound from a
            // parameter. The registered and updated users use the lowercase spellings
            // @registereduser and @updateduser.
            sql.Append(" INSERT INTO tr_working_history_monthly ( ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append("     , receiver_kyosai_keiyaku_code ");
            sql.Append("     , receiver_branch_code ");
            sql.Append("     , reporter_kyosai_keiyaku_code ");
            sql.Append("     , reporter_branch_code ");
            sql.Append("     , working_year_month_cutoff_date ");
            // row_number is supplied by the caller through @rowNumberMonthly rather than generated
            // here; GetSqlMaxRowNumberOnMonthly gives the current highest value for the path.
            sql.Append("     , row_number ");
            sql.Append("     , kyosai_worker_code ");
            sql.Append("     , technician_id ");
            sql.Append("     , last_name ");
            sql.Append("     , first_name ");
            sql.Append("     , memo ");
            sql.Append("     , position_code ");
            sql.Append("     , input_type ");
            sql.Append("     , total_stamps ");
            sql.Append("     , adjustment_days ");
            sql.Append("     , ccus_working_history_import_flg ");
            sql.Append("     , registered_at ");
            sql.Append("     , registered_user ");
            sql.Append("     , updated_at ");
            sql.Append("     , updated_user ");
            sql.Append("   ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode ");
            sql.Append("     , @branchCode ");
            sql.Append("     , @constructionCode ");
            sql.Append("     , @firstKyosaiKeiyakuCode ");
            sql.Append("     , @firstBranchCode ");
            sql.Append("     , @upperKyosaiKeiyakuCode ");
            sql.Append("     , @upperBranchCode ");
            sql.Append("     , @ownKyosaiKeiyakuCode ");
            sql.Append("     , @ownBranchCode ");
            sql.Append("     , @receiverKyosaiKeiyakuCode ");
            sql.Append("     , @receiverBranchCode ");
            sql.Append("     , @reporterKyosaiKeiyakuCode ");
            sql.Append("     , @reporterBranchCode ");
            sql.Append("     , @workingYearMonthCutoffDate ");
            sql.Append("     , @rowNumberMonthly ");
            sql.Append("     , @kyosaiWorkerCode ");
            sql.Append("     , @technicianId ");
            sql.Append("     , @lastName ");
            sql.Append("     , @firstName ");
            sql.Append("     , @memo ");
            sql.Append("     , @positionCode ");
            sql.Append("     , @inputType ");
            sql.Append("     , @totalStamps ");
            sql.Append("     , @adjustmentDays ");
            sql.Append("     , @ccusWorkingHistoryImportFlg ");
            sql.Append("     , @registeredAt ");
            sql.Append("     , @registereduser ");
            sql.Append("     , @updatedAt ");
            sql.Append("     , @updateduser ");
            sql.Append("   ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 就労履歴データ（日別）を登録するSQL取得
        /// </summary>
        public static string GetSqlInsertWorkingHistory(List<int> columnListForUpdateByDate)
        {
            int dataCount = columnListForUpdateByDate.Count;

            StringBuilder sql = new StringBuilder();

            // Builds an insert with 23 fixed columns, followed by an input-type column and a value
            // column for each non-zero day in columnListForUpdateByDate. Days not listed get the
            // column default, or NULL.
            sql.Append(" INSERT INTO tr_working_history ( ");
            sql.Append("     kyosai_keiyaku_code ");
            sql.Append("     , branch_code ");
            sql.Append("     , construction_code ");
            sql.Append("     , first_kyosai_keiyaku_code ");
            sql.Append("     , first_branch_code ");
            sql.Append("     , upper_kyosai_keiyaku_code ");
            sql.Append("     , upper_branch_code ");
            sql.Append("     , own_kyosai_keiyaku_code ");
            sql.Append("     , own_branch_code ");
            sql.Append("     , receiver_kyosai_keiyaku_code ");
            sql.Append("     , receiver_branch_code ");
            sql.Append("     , reporter_kyosai_keiyaku_code ");
            sql.Append("     , reporter_branch_code ");
            sql.Append("     , working_year_month ");
            sql.Append("     , row_number ");
            sql.Append("     , kyosai_worker_code ");
            sql.Append("     , technician_id ");
            sql.Append("     , last_name ");
            sql.Append("     , first_name ");
            sql.Append("     , registered_at ");
            sql.Append("     , registered_user ");
            sql.Append("     , updated_at ");
            sql.Append("     , updated_user ");
            // This loop and the loop in the VALUES part walk the same list with the same skip rule
            // and emit items in the same order. That keeps each date_NN column aligned with its
            // @dateNN placeholder, and editing one loop without the other misaligns the values.
            for (int i = 0; i < dataCount; i++)
            {
                int columnData = columnListForUpdateByDate[i];
                if (columnData != 0)
                {
                    string column1 = string.Format(
                        "     , date_{0:D2}_input_type ", columnData);
                    string column3 = string.Format(
                        "     , date_{0:D2} ", columnData);
                    sql.Append(column1);
                    sql.Append(column3);
                }
            }
            sql.Append("   ) VALUES ( ");
            sql.Append("     @kyosaiKeiyakuCode ");
            sql.Append("     , @branchCode ");
            sql.Append("     , @constructionCode ");
            sql.Append("     , @firstKyosaiKeiyakuCode ");
            sql.Append("     , @firstBranchCode ");
            sql.Append("     , @upperKyosaiKeiyakuCode ");
            sql.Append("     , @upperBranchCode ");
            sql.Append("     , @ownKyosaiKeiyakuCode ");
            sql.Append("     , @ownBranchCode ");
            sql.Append("     , @receiverKyosaiKeiyakuCode ");
            sql.Append("     , @receiverBranchCode ");
            sql.Append("     , @reporterKyosaiKeiyakuCode ");
            sql.Append("     , @reporterBranchCode ");
            sql.Append("     , @workingYearMonth ");
            // @rowNumber is the daily row number, separate from the @rowNumberMonthly used by
            // GetSqlInsertWorkingHistoryMonthly.
            sql.Append("     , @rowNumber ");
            sql.Append("     , @kyosaiWorkerCode ");
            sql.Append("     , @technicianId ");
            sql.Append("     , @lastName ");
            sql.Append("     , @firstName ");
            sql.Append("     , @registeredAt ");
            sql.Append("     , @registereduser ");
            sql.Append("     , @updatedAt ");
            sql.Append("     , @updateduser ");
            // Example: the list [1, 0, 31] appends , @date01InputType , @date01 , @date31InputType
            // , @date31 here. These match date_01_input_type, date_01, date_31_input_type and
            // date_31 above.
            for (int i = 0; i < dataCount; i++)
            {
                int columnData = columnListForUpdateByDate[i];
                if (columnData != 0)
                {
                    string column1 = string.Format(
                        "     , @date{0:D2}InputType", columnData);
                    string column3 = string.Format(
                        "     , @date{0:D2} ", columnData);
                    sql.Append(column1);
                    sql.Append(column3);
                }
            }
            sql.Append("   ) ");

            return sql.ToString();
        }

    }
}
