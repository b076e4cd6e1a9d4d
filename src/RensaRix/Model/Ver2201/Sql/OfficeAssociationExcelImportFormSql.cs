/*
 * Produces SQL command text, one static method per statement, using SQLite date functions where a
 * timestamp is set by the database: reads of tm_company and tr_construction_tree, a
 * clear-fill-read cycle on the tw_input_style_working_history work table, and inserts, updates and
 * lookups on the daily tr_working_history and monthly tr_working_history_monthly tables. Nothing
 * is executed here and no state is shared; each call builds a new StringBuilder and returns its
 * text, so the caller supplies the connection and binds every @-prefixed name. Values reach the
 * database through those parameters, except in the working-history count, where code pairs are
 * written into the text as quoted literals. The daily insert and update include only the per-day
 * columns whose day numbers the caller lists, so the caller must bind a matching @dateNN and
 * @dateNNInputType for each listed day.
 */
using System.Text;
using System.Collections.Generic;

namespace RensaRix.Model.Ver2201.Sql
{
    /// <summary>
    /// Static holder of SQL builders; it has no fields, so calls can run in any order and on any
    /// thread without affecting each other.
    /// </summary>
    public class OfficeAssociationExcelImportFormSql
    {
        /// <summary>
        /// Reads every row of tm_company with no filter, ordered by contract code and then branch
        /// code, so all branches of one contract code come out next to each other.
        /// </summary>
        public static string GetSqlSearchCompanyAll()
        {
            // Every appended fragment begins or ends with a space, which keeps keywords and names
            // apart once the pieces are joined; a fragment without that padding would fuse with
            // its neighbour, for example "FROM" running into "tm_company".
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , corporate_number ");
            sql.Append("    , data_type ");
            sql.Append("    , company_type ");
            sql.Append("    , kyosai_keiyaku_name ");
            sql.Append(" FROM ");
            sql.Append("    tm_company ");
            sql.Append(" ORDER BY ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");

            return sql.ToString();
        }

        public static string GetSqlSearchConstructionTree()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append(" FROM ");
            sql.Append("    tr_construction_tree ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");

            return sql.ToString();
        }

        /// <summary>
        /// Counts daily working-history rows for one construction and working month whose own
        /// contract and branch pair equals any pair in ownKyosaiList. The four fixed filters are
        /// parameters, while the pairs are written into the text as string literals. The list needs
        /// at least one pair, because with none nothing is appended between the parentheses opened
        /// and closed around the loop; a null list throws when Count is read.
        /// </summary>
        public static string GetSqlCountWorkingHistory(List<KeyValuePair<string,string>> ownKyosaiList)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    COUNT(*) AS cnt ");
            sql.Append(" FROM ");
            sql.Append("    tr_working_history ");
            sql.Append(" WHERE ");
            sql.Append("    kyosai_keiyaku_code = @kyosaiKeiyakuCode ");
            sql.Append("    AND branch_code = @branchCode ");
            sql.Append("    AND construction_code = @constructionCode ");
            sql.Append("    AND working_year_month = @workingYearMonth ");
            sql.Append("    AND ( ");
            // Each pair becomes one bracketed condition. For the list [("A1","01"), ("B2","02")]
            // the text ends "AND ( (own_kyosai_keiyaku_code = 'A1' AND own_branch_code = '01') OR
            // (own_kyosai_keiyaku_code = 'B2' AND own_branch_code = '02') )", so a row is counted
            // when it matches either pair exactly.
            for(int i = 0; i < ownKyosaiList.Count; i++)
            {
                // OR is written only before the second and later pairs, so the group never starts
                // with a dangling operator.
                if (i != 0)
                {
                    sql.Append("    OR ");
                }
                // Key fills the contract-code side and Value the branch-code side. A value
                // containing a quote, such as O'K, is written as 'O''K'. A null key or value
                // becomes null in EscapeSqlLiteral, which string.Format renders as an empty
                // string, giving the literal '' and so comparing against an empty string rather
                // than testing for NULL.
                sql.Append(string.Format("         (own_kyosai_keiyaku_code = '{0}' ", EscapeSqlLiteral(ownKyosaiList[i].Key)));
                sql.Append(string.Format("         AND own_branch_code = '{0}') ", EscapeSqlLiteral(ownKyosaiList[i].Value)));
            }
            sql.Append("    ) ");

            return sql.ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside one SQL string literal; null is
        /// returned unchanged and left for the caller to format.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static string GetSqlInsertConstructionTree()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" INSERT INTO ");
            sql.Append("   tr_construction_tree ");
            sql.Append(" ( ");
            sql.Append("   kyosai_keiyaku_code, ");
            sql.Append("   branch_code, ");
            sql.Append("   construction_code, ");
            sql.Append("   first_kyosai_keiyaku_code, ");
            sql.Append("   first_branch_code, ");
            sql.Append("   upper_kyosai_keiyaku_code, ");
            sql.Append("   upper_branch_code, ");
            sql.Append("   own_kyosai_keiyaku_code, ");
            sql.Append("   own_branch_code, ");
            sql.Append("   first_kyosai_keiyaku_name, ");
            sql.Append("   upper_kyosai_keiyaku_name, ");
            sql.Append("   own_kyosai_keiyaku_name, ");
            sql.Append("   created_kyosai_keiyaku_code, ");
            sql.Append("   created_branch_code, ");
            sql.Append("  imported_at, ");
            sql.Append("   registered_at, ");
            sql.Append("   registered_user, ");
            sql.Append("   updated_at, ");
            sql.Append("   updated_user ");
            sql.Append(" ) VALUES ( ");
            sql.Append("   @kyosai_keiyaku_code, ");
            sql.Append("   @branch_code, ");
            sql.Append("   @construction_code, ");
            sql.Append("   @first_kyosai_keiyaku_code, ");
            sql.Append("   @first_branch_code, ");
            sql.Append("   @upper_kyosai_keiyaku_code, ");
            sql.Append("   @upper_branch_code, ");
            sql.Append("   @own_kyosai_keiyaku_code, ");
            sql.Append("   @own_branch_code, ");
            sql.Append("   @first_kyosai_keiyaku_name, ");
            sql.Append("   @upper_kyosai_keiyaku_name, ");
            sql.Append("   @own_kyosai_keiyaku_name, ");
            sql.Append("   @created_kyosai_keiyaku_code, ");
            sql.Append("   @created_branch_code, ");
            // imported_at, registered_at and updated_at are not parameters; each is filled by the
            // database from its own local clock as 14 characters, four for the year and two each
            // for month, day, hour, minute and second, so a local time of 14:05:09 ends in
            // "140509". Only the two user columns of the audit fields are bound.
            sql.Append("   strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("   strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("   @registered_user, ");
            sql.Append("   strftime('%Y%m%d%H%M%S', DATETIME('now', 'localtime')), ");
            sql.Append("   @updated_user ");
            sql.Append(" ) ");

            return sql.ToString();
        }

        /// <summary>
        /// Empties the whole work table, since there is no WHERE clause; running it before a batch
        /// of inserts means the later select returns only the rows inserted after it.
        /// </summary>
        public static string GetSqlDeleteTwInputStyleWorkingHistory()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" DELETE ");
            sql.Append(" FROM ");
            sql.Append("    tw_input_style_working_history ");

            return sql.ToString();
        }

        /// <summary>
        /// Adds one row to the work table. The 52 listed columns and the 52 values pair up by
        /// position: nine code columns, cutoff date, receiver and reporter pairs, worker code,
        /// technician id, two name parts, memo, summary stamps, adjustment days, and one stamps
        /// column for each day 01 to 31. Adding or removing a column means editing both lists at
        /// the same position.
        /// </summary>
        public static string GetSqlInsertTwInputStyleWorkingHistory()
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" INSERT ");
            sql.Append(" INTO tw_input_style_working_history( ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , memo ");
            sql.Append("    , summary_stamps ");
            sql.Append("    , adjustment_days ");
            sql.Append("    , date_01_stamps ");
            sql.Append("    , date_02_stamps ");
            sql.Append("    , date_03_stamps ");
            sql.Append("    , date_04_stamps ");
            sql.Append("    , date_05_stamps ");
            sql.Append("    , date_06_stamps ");
            sql.Append("    , date_07_stamps ");
            sql.Append("    , date_08_stamps ");
            sql.Append("    , date_09_stamps ");
            sql.Append("    , date_10_stamps ");
            sql.Append("    , date_11_stamps ");
            sql.Append("    , date_12_stamps ");
            sql.Append("    , date_13_stamps ");
            sql.Append("    , date_14_stamps ");
            sql.Append("    , date_15_stamps ");
            sql.Append("    , date_16_stamps ");
            sql.Append("    , date_17_stamps ");
            sql.Append("    , date_18_stamps ");
            sql.Append("    , date_19_stamps ");
            sql.Append("    , date_20_stamps ");
            sql.Append("    , date_21_stamps ");
            sql.Append("    , date_22_stamps ");
            sql.Append("    , date_23_stamps ");
            sql.Append("    , date_24_stamps ");
            sql.Append("    , date_25_stamps ");
            sql.Append("    , date_26_stamps ");
            sql.Append("    , date_27_stamps ");
            sql.Append("    , date_28_stamps ");
            sql.Append("    , date_29_stamps ");
            sql.Append("    , date_30_stamps ");
            sql.Append("    , date_31_stamps ");
            sql.Append(") ");
            sql.Append(" VALUES ( ");
            sql.Append("    @kyosaiKeiyakuCode ");
            sql.Append("    , @branchCode ");
            sql.Append("    , @constructionCode ");
            sql.Append("    , @firstKyosaiKeiyakuCode ");
            sql.Append("    , @firstBranchCode ");
            sql.Append("    , @upperKyosaiKeiyakuCode ");
            sql.Append("    , @upperBranchCode ");
            sql.Append("    , @ownKyosaiKeiyakuCode ");
            sql.Append("    , @ownBranchCode ");
            sql.Append("    , @cutoffDate ");
            sql.Append("    , @receiverKyosaiKeiyakuCode ");
            sql.Append("    , @receiverBranchCode ");
            sql.Append("    , @reporterKyosaiKeiyakuCode ");
            sql.Append("    , @reporterBranchCode ");
            sql.Append("    , @kyosaiWorkerCode ");
            sql.Append("    , @technicianId ");
            sql.Append("    , @lastName ");
            sql.Append("    , @firstName ");
            sql.Append("    , @memo ");
            sql.Append("    , @summaryStamps ");
            sql.Append("    , @adjustmentDays ");
            sql.Append("    , @date01Stamps ");
            sql.Append("    , @date02Stamps ");
            sql.Append("    , @date03Stamps ");
            sql.Append("    , @date04Stamps ");
            sql.Append("    , @date05Stamps ");
            sql.Append("    , @date06Stamps ");
            sql.Append("    , @date07Stamps ");
            sql.Append("    , @date08Stamps ");
            sql.Append("    , @date09Stamps ");
            sql.Append("    , @date10Stamps ");
            sql.Append("    , @date11Stamps ");
            sql.Append("    , @date12Stamps ");
            sql.Append("    , @date13Stamps ");
            sql.Append("    , @date14Stamps ");
            sql.Append("    , @date15Stamps ");
            sql.Append("    , @date16Stamps ");
            sql.Append("    , @date17Stamps ");
            sql.Append("    , @date18Stamps ");
            sql.Append("    , @date19Stamps ");
            sql.Append("    , @date20Stamps ");
            sql.Append("    , @date21Stamps ");
            sql.Append("    , @date22Stamps ");
            sql.Append("    , @date23Stamps ");
            sql.Append("    , @date24Stamps ");
            sql.Append("    , @date25Stamps ");
            sql.Append("    , @date26Stamps ");
            sql.Append("    , @date27Stamps ");
            sql.Append("    , @date28Stamps ");
            sql.Append("    , @date29Stamps ");
            sql.Append("    , @date30Stamps ");
            sql.Append("    , @date31Stamps ");
            sql.Append(") ");

            return sql.ToString();
        }

        /// <summary>
        /// Reads back every work-table row with no filter and no ORDER BY, so row order is whatever
        /// the database returns. It also selects position_code and construction_name, which the
        /// insert above never writes, so their values depend on how the table fills them.
        /// </summary>
        public static string GetSqlSelectInputStyleWorkingHistory()
        {
            StringBuilder sql = new StringBuilder();

            sql.Append(" SELECT ");
            sql.Append("    kyosai_keiyaku_code ");
            sql.Append("    , branch_code ");
            sql.Append("    , construction_code ");
            sql.Append("    , first_kyosai_keiyaku_code ");
            sql.Append("    , first_branch_code ");
            sql.Append("    , upper_kyosai_keiyaku_code ");
            sql.Append("    , upper_branch_code ");
            sql.Append("    , own_kyosai_keiyaku_code ");
            sql.Append("    , own_branch_code ");
            sql.Append("    , cutoff_date ");
            sql.Append("    , receiver_kyosai_keiyaku_code ");
            sql.Append("    , receiver_branch_code ");
            sql.Append("    , reporter_kyosai_keiyaku_code ");
            sql.Append("    , reporter_branch_code ");
            sql.Append("    , kyosai_worker_code ");
            sql.Append("    , technician_id ");
            sql.Append("    , last_name ");
            sql.Append("    , first_name ");
            sql.Append("    , position_code ");
            sql.Append("    , construction_name ");
            sql.Append("    , memo ");
            sql.Append("    , summary_stamps ");
            sql.Append("    , adjustment_days ");
            sql.Append("    , date_01_stamps ");
            sql.Append("    , date_02_stamps ");
            sql.Append("    , date_03_stamps ");
            sql.Append("    , date_04_stamps ");
            sql.Append("    , date_05_stamps ");
            sql.Append("    , date_06_stamps ");
            sql.Append("    , date_07_stamps ");
            sql.Append("    , date_08_stamps ");
            sql.Append("    , date_09_stamps ");
            sql.Append("    , date_10_stamps ");
            sql.Append("    , date_11_stamps ");
            sql.Append("    , date_12_stamps ");
            sql.Append("    , date_13_stamps ");
            sql.Append("    , date_14_stamps ");
            sql.Append("    , date_15_stamps ");
            sql.Append("    , date_16_stamps ");
            sql.Append("    , date_17_stamps ");
            sql.Append("    , date_18_stamps ");
            sql.Append("    , date_19_stamps ");
            sql.Append("    , date_20_stamps ");
            sql.Append("    , date_21_stamps ");
            sql.Append("    , date_22_stamps ");
            sql.Append("    , date_23_stamps ");
            sql.Append("    , date_24_stamps ");
            sql.Append("    , date_25_stamps ");
            sql.Append("    , date_26_stamps ");
            sql.Append("    , date_27_stamps ");
            sql.Append("    , date_28_stamps ");
            sql.Append("    , date_29_stamps ");
            sql.Append("    , date_30_stamps ");
            sql.Append("    , date_31_stamps ");
            sql.Append(" FROM ");
            sql.Append("    tw_input_style_working_history ");

            return sql.ToString();
        }

        /// <summary>
        /// Updates one daily working-history row. The name columns are always set; per-day columns
        /// are added only for the day numbers in columnListForUpdateByDate. With an empty list, or
        /// one of only zeros, just the worker fields and the update audit fields change.
        /// </summary>
        public static string GetSqlUpdateWorkingHistory(List<int> columnListForUpdateByDate)
        {
            int inputDateCnt = columnListForUpdateByDate.Count;

            StringBuilder sql = new StringBuilder();

            // UPDATE表
            sql.Append(" UPDATE tr_working_history ");
            // UPDATE項目
            sql.Append(" SET kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append("   , technician_id = @technicianId ");
            sql.Append("   , last_name = @lastName ");
            sql.Append("   , first_name = @firstName ");
            // 月日スタンプ
            for (int i = 0; i < inputDateCnt; i++)
            {
                // A zero entry is skipped, so it adds no column and needs no parameter.
                int date = columnListForUpdateByDate[i];
                if(date != 0)
                {
                    // Both placeholders take the same day number, padded by D2 to two digits. For
                    // the list [3, 17] the SET clause gains "date_03_input_type =
                    // @date03InputType", "date_03 = @date03", "date_17_input_type =
                    // @date17InputType" and "date_17 = @date17". Duplicate day numbers are not
                    // filtered and would each add the same pair again.
                    string sqlInput = string.Format("   , date_{0:D2}_input_type = @date{1:D2}InputType", date, date);
                    string sqlStamp = string.Format("   , date_{0:D2} = @date{1:D2} ", date, date);
                    sql.Append(sqlInput);
                    sql.Append(sqlStamp);
                }

            }
            // Unlike the construction-tree insert, the update time here is bound by the caller
            // rather than read from the database clock.
            sql.Append("    , updated_at = @updatedAt ");
            sql.Append("    , updated_user = @updateduser ");
            // Where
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
            sql.Append("     AND working_year_month = @workingYearMonth ");
            // The same @kyosaiWorkerCode parameter sets kyosai_worker_code in the SET clause and
            // filters it here, so a matched row always keeps the worker code it already had; this
            // statement cannot move a row to another worker.
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// Inserts one daily working-history row with the same key columns the update matches on,
        /// plus a row number, worker details and audit fields, and then the per-day columns chosen
        /// by columnListForUpdateByDate.
        /// </summary>
        public static string GetSqlInsertWorkingHistory(List<int> columnListForUpdateByDate)
        {
            int inputDateCnt = columnListForUpdateByDate.Count;
            StringBuilder sql = new StringBuilder();

                // INSERT文
                sql.Append(" INSERT INTO tr_working_history ( ");
                // INSERTカラム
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
                // row_number is bound from @rowNumber; the max-row-number queries further down
                // return NULL through MAX when no row matches, which a caller deriving the next
                // number has to allow for.
                sql.Append("   , row_number ");
                sql.Append("   , kyosai_worker_code ");
                sql.Append("   , technician_id ");
                sql.Append("   , last_name ");
                sql.Append("   , first_name ");
                sql.Append("   , registered_at ");
                sql.Append("   , registered_user ");
                sql.Append("   , updated_at ");
                sql.Append("   , updated_user ");
                // 月日
                for (int i = 0; i < inputDateCnt; i++)
                {
                    int date = columnListForUpdateByDate[i];
                    if(date != 0)
                    {
                        string sqlInput = string.Format("   , date_{0:D2}_input_type ", date);
                        string sqlStamp = string.Format("   , date_{0:D2} ", date);
                        sql.Append(sqlInput);
                        sql.Append(sqlStamp);
                    }
                }
                // Closes the column list; the value list that follows must match it in count and
                // order.
                sql.Append("   ) VALUES ( ");
                // INSERT用VALUE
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
                sql.Append("   , @registeredAt ");
                sql.Append("   , @registereduser ");
                sql.Append("   , @updatedAt ");
                sql.Append("   , @updateduser ");
                // 月日
                for (int i = 0; i < inputDateCnt; i++)
                {
                    int date = columnListForUpdateByDate[i];
                    if(date != 0)
                    {
                        string sqlInput = string.Format("   , @date{0:D2}InputType", date);
                        string sqlStamp = string.Format("   , @date{0:D2} ", date);
                        sql.Append(sqlInput);
                        sql.Append(sqlStamp);
                    }
                }
                sql.Append("   ) ");

            return sql.ToString();
        }

        /// <summary>
        /// 作業者の最大行番号
        /// </summary>
        public static string GetSqlMaxRowNumberOnDaily()
        {
            // Returns the highest row_number in the daily table for one construction and its
            // first, upper and own code pairs. Receiver, reporter, working month and worker are
            // not filtered, so the maximum spans all months and workers under that key. Being an
            // aggregate without GROUP BY, it yields exactly one row, whose value is NULL when
            // nothing matches.
            StringBuilder sql = new StringBuilder();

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
        /// 作業者の最大行番号を取得
        /// </summary>
        public static string GetSqlMaxRowNumberOnMonthly()
        {
            // Same kind of maximum as the daily query, but on the monthly table and with the
            // receiver and reporter pairs added to the filter; the cutoff date and the worker are
            // not filtered, so the number is the highest across every cutoff date and worker of
            // that combination. One row always comes back, NULL when no row matches.
            StringBuilder sql = new StringBuilder();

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
        /// 行番号を取得
        /// </summary>
        public static string GetSqlRowNumberOnMonthly()
        {
            // Looks up the row_number of an existing monthly row using the full key, adding the
            // combined year-month-cutoff value and the worker code to the filter of the maximum
            // query; no row back means no monthly row exists yet for that key.
            StringBuilder sql = new StringBuilder();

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

        /// <summary>
        /// 出面日報数値更新用のSQLを取得
        /// </summary>
        /// <param name="isInputTypeUpdate">入力形態を更新する場合はtrue</param>
        public static string GetSqlUpdateWorkingHistoryMonthly(bool isInputTypeUpdate)
        {
            // Updates one monthly row found by the full key. The worker fields, memo, totals and
            // all four audit fields are overwritten, registered_at and registered_user included.
            // position_code is never changed here; it is written only by the monthly insert.
            StringBuilder sql = new StringBuilder();

            sql.Append(" UPDATE tr_working_history_monthly ");
            // UPDATE項目
            sql.Append(" SET kyosai_worker_code = @kyosaiWorkerCode ");
            sql.Append("   , technician_id = @technicianId ");
            sql.Append("   , last_name = @lastName ");
            sql.Append("   , first_name = @firstName ");
            sql.Append("   , memo = @memo ");
            // When isInputTypeUpdate is false no input_type assignment is written, so the stored
            // value is kept and @inputType is not referenced by the statement.
            if (isInputTypeUpdate)
            {
                sql.Append("     , input_type = @inputType ");
            }
            sql.Append("   , total_stamps = @totalStamps ");
            sql.Append("   , adjustment_days = @adjustmentDays ");
            // 出面日報連携日時等
            sql.Append("   , registered_at = @registeredAt ");
            sql.Append("   , registered_user = @registereduser ");
            sql.Append("   , updated_at = @updatedAt ");
            // This statement uses @updatedUser while the monthly insert uses @updateduser and
            // @registereduser, so each binder has to use the exact spelling of its own statement.
            sql.Append("   , updated_user = @updatedUser ");
            // Where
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
            // As in the daily update, @kyosaiWorkerCode both sets and filters the worker code, so
            // a matched row keeps the worker code it had.
            sql.Append("     AND kyosai_worker_code = @kyosaiWorkerCode ");

            return sql.ToString();
        }

        /// <summary>
        /// 出面日報挿入
        /// </summary>
        public static string GetSqlInsertWorkingHistoryMonthly()
        {
            // Inserts one monthly row; the 28 columns and 28 values pair up by position. There are
            // no per-day columns here: the month is summarised by total_stamps and
            // adjustment_days, and the period is the single working_year_month_cutoff_date value.
            StringBuilder sql = new StringBuilder();

            // INSERT文
            sql.Append(" INSERT INTO tr_working_history_monthly ( ");
            // カラム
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
            sql.Append("   , working_year_month_cutoff_date ");
            sql.Append("   , row_number ");
            sql.Append("   , kyosai_worker_code ");
            sql.Append("   , technician_id ");
            sql.Append("   , last_name ");
            sql.Append("   , first_name ");
            sql.Append("   , memo ");
            sql.Append("   , position_code ");
            sql.Append("   , input_type ");
            sql.Append("   , total_stamps ");
            sql.Append("   , adjustment_days ");
            sql.Append("   , registered_at ");
            sql.Append("   , registered_user ");
            sql.Append("   , updated_at ");
            sql.Append("   , updated_user ");
            sql.Append("   ) VALUES ( ");
            // VALUES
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
            sql.Append("   , @workingYearMonthCutoffDate ");
            // The row number takes @rowNumberMonthly, a different parameter name from the daily
            // insert's @rowNumber.
            sql.Append("   , @rowNumberMonthly ");
            sql.Append("   , @kyosaiWorkerCode ");
            sql.Append("   , @technicianId ");
            sql.Append("   , @lastName ");
            sql.Append("   , @firstName ");
            sql.Append("   , @memo ");
            sql.Append("   , @positionCode ");
            sql.Append("   , @inputType ");
            sql.Append("   , @totalStamps ");
            sql.Append("   , @adjustmentDays ");
            sql.Append("   , @registeredAt ");
            sql.Append("   , @registereduser ");
            sql.Append("   , @updatedAt ");
            sql.Append("   , @updateduser ");
            sql.Append("   ) ");

            return sql.ToString();
        }
        /// <summary>
        /// 作業者のTechnicianIDを取得
        /// </summary>
        public static string GetSqlSelectTechnicianIdFromWorkingHistoryMonthly()
        {
            // Returns technician_id of the monthly row matching the same full key as the
            // row-number lookup, cutoff value and worker code included; no row back means no such
            // monthly row exists.
            StringBuilder sql = new StringBuilder();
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
    }
}
