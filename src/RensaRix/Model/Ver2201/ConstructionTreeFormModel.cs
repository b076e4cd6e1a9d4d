/*
 * Runs queries, updates and deletes against SQLite for the construction-tree screen of one site.
 * The site is always identified by contract code, branch code and construction code read from a
 * HashMap, and some methods also read company-level keys. Read methods return a DataTable, a
 * single string or a single count. Write methods run several statements one after another on the
 * same DbControl, so the order of those calls is the order of the changes.
 * ClearWorkingHistoryAndTables splits days 1–31 around a cutoff day, sending each range to a
 * different working month before it updates the monthly table and deletes the difference rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2201.Sql;
using BrisaTra;
using NLog;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// ConstructionTreeFormModel
    /// </summary>
    class ConstructionTreeFormModel : BaseModel
    {
        /// <summary>
        /// 就業履歴（月次）の最終日を取得
        /// </summary>
        /// <param name="dbControl">DB</param>
        /// <param name="map">条件</param>
        /// <returns></returns>
        public string GetLastDayWorkingHistoryMonthly(SqliteController.DbControl dbControl, HashMap map)
        {
            // The three map keys identify the site. The SQL text decides which date counts as the
            // last day.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");

            var parameters = new List<SQLiteParameter>();
            // 共済契約者番号
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));

            // 枝番
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));

            // 現場番号
            parameters.Add(new SQLiteParameter("@constructionCode", constructionCode));

            string sql = ConstructionTreeFormSql.GetSqlLastDayWorkingHistoryMonthly();
            DataTable result = dbControl.QuerySelect(sql, parameters.ToArray());

            string dtStr = "";
            // With no rows the method returns ""; otherwise it takes only the first cell of the
            // first row, and a DBNull there also becomes "".
            if (0 < result.Rows.Count)
            {
                dtStr = BrisaTra.Util.DbNullToStringEmpty(result.Rows[0][0]);
            }

            return dtStr;
        }

        /// <summary>
        /// Get DataTable ConstructionTreeAll
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtConstructionTreeAll(SqliteController.DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode        = map.Get("branch_code");
            string constructionCode  = map.Get("construction_code");
            // Same three-key parameter set as the other site-level reads. The table is returned
            // exactly as the query produces it.
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"   , kyosaiKeiyakuCode ),   // 共済契約者番号
                new SQLiteParameter("@branchCode"          , branchCode    ),      // 枝番
                new SQLiteParameter("@constructionCode"    , constructionCode),    // 現場番号
            };

            // Query
            string sqlConstructionTreeAll = ConstructionTreeFormSql.GetSqlSelectConstructionTreeAll();
            DataTable dtbl = dbControl.QuerySelect(sqlConstructionTreeAll, parameters.ToArray());

            return dtbl;
        }


        /// <summary>
        /// Get DataTable ConstructionTree
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="icon"></param>
        /// <returns></returns>
        public DataTable GetDtConstructionTree(SqliteController.DbControl dbControl, HashMap map, string icon)
        {
            string kyosaiKeiyakuCode    = map.Get("kyosai_keiyaku_code");
            string branchCode           = map.Get("branch_code");
            string constructionCode     = map.Get("construction_code");
            // The "own_" keys add the viewing company's own contract and branch codes to the site
            // keys, so both queries can tell that company apart.
            string ownkyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownbranchCode        = map.Get("own_branch_code");
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"       , kyosaiKeiyakuCode ),                   // 共済契約者番号
                new SQLiteParameter("@branchCode"              , branchCode    ),                       // 枝番
                new SQLiteParameter("@constructionCode"        , constructionCode),                     // 現場番号
                new SQLiteParameter("@ownKyosaiKeiyakuCode"    , ownkyosaiKeiyakuCode ),                // 自身の共済契約者番号
                new SQLiteParameter("@ownBranchCode"           , ownbranchCode    ),                    // 自身の枝番  
            };

            // Query
            string sqlConstructionTree;
            // Only the exact text "second" selects the second query. Any other value, including
            // null or "Second", uses the default tree query.
            if (icon != "second")
            {
                sqlConstructionTree = ConstructionTreeFormSql.GetSqlSelectConstructionTree();
            }
            else
            {
                sqlConstructionTree = ConstructionTreeFormSql.GetSqlSelectConstructionTreeSecond();
            }

            DataTable dtbl = dbControl.QuerySelect(sqlConstructionTree, parameters.ToArray());

            return dtbl;
        }

        /// <summary>
        /// Get Wh count
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public int GetCountWhMonthly(SqliteController.DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode            = map.Get("kyosai_keiyaku_code");
            string branchCode                   = map.Get("branch_code");
            string constructionCode             = map.Get("construction_code");
            // The cutoff date is read from the map key "working_year_month_cutoff_date" and bound
            // as @workingYearMonthCutoffDate.
            string workingYearMonthCutoffDate   = map.Get("working_year_month_cutoff_date");
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"       , kyosaiKeiyakuCode ),                   // 共済契約者番号
                new SQLiteParameter("@branchCode"              , branchCode    ),                       // 枝番
                new SQLiteParameter("@constructionCode"        , constructionCode),                     // 現場番号
                new SQLiteParameter("@workingYearMonthCutoffDate" , workingYearMonthCutoffDate),        // 就業年月_締切日
            };

            // Query
            string sqlCountWhMonthly = ConstructionTreeFormSql.GetSqlCountWhMonthly();
            DataTable dtbl = dbControl.QuerySelect(sqlCountWhMonthly, parameters.ToArray());

            int cnt = 0;
            // Returns 0 both when the query yields no rows and when its first cell is DBNull, so
            // the caller cannot tell those cases apart.
            if (0 < dtbl.Rows.Count)
            {
                cnt = BrisaTra.Util.DbNullToZero(dtbl.Rows[0][0]);
            }

            return cnt;
        }


        /// <summary>
        /// Get DataTable monthlySummary
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtWhMonthlySummary(SqliteController.DbControl dbControl, HashMap map)
        {
            // Same four parameters as GetCountWhMonthly, so the count and this summary are
            // filtered by the same site and cutoff date.
            string kyosaiKeiyakuCode             = map.Get("kyosai_keiyaku_code");
            string branchCode                    = map.Get("branch_code");
            string constructionCode              = map.Get("construction_code");
            string workingYearMonthCutoffDate    = map.Get("working_year_month_cutoff_date");
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"       , kyosaiKeiyakuCode ),                   // 共済契約者番号
                new SQLiteParameter("@branchCode"              , branchCode    ),                       // 枝番
                new SQLiteParameter("@constructionCode"        , constructionCode),                     // 現場番号
                new SQLiteParameter("@workingYearMonthCutoffDate" , workingYearMonthCutoffDate),        // 就業年月_締切日
            };

            // Query
            string sqlWhMonthlySummary = ConstructionTreeFormSql.GetSqlSelectWhMonthlySummary();
            DataTable dtbl = dbControl.QuerySelect(sqlWhMonthlySummary, parameters.ToArray());

            return dtbl;
        }

        /// <summary>
        /// Delete Construction Tree
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteConstructionTreeAndTables(SqliteController.DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode        = map.Get("kyosai_keiyaku_code");
            string branchCode               = map.Get("branch_code");
            string constructionCode         = map.Get("construction_code");
            // The "first_" keys carry the prime contractor's contract and branch codes. One
            // five-parameter set is shared by all six deletes that follow.
            string firstkyosaiKeiyakuCode   = map.Get("first_kyosai_keiyaku_code");
            string firstbranchCode          = map.Get("first_branch_code");           
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"        , kyosaiKeiyakuCode ),   // 共済契約者番号
                new SQLiteParameter("@branchCode"               , branchCode    ),       // 枝番
                new SQLiteParameter("@constructionCode"         , constructionCode),     // 現場番号
                new SQLiteParameter("@firstkyosaiKeiyakuCode"   , firstkyosaiKeiyakuCode),  // 元請の共済契約者番号
                new SQLiteParameter("@firstbranchCode"          , firstbranchCode),         // 元請の枝番
            };

            // Delete Construction tree
            string sql = ConstructionTreeFormSql.GetSqlDeleteConstructionTree();
            // Six deletes run in the listed order. If one throws, the statements after it in this
            // method do not run, while the earlier ones have already executed.
            dbControl.ExecuteQuery(sql, parameters.ToArray());

            // Delete Monthly
            sql = ConstructionTreeFormSql.GetSqlDeleteMonthly();
            dbControl.ExecuteQuery(sql, parameters.ToArray());

            // Delete first_company_save
            sql = ConstructionTreeFormSql.GetSqlDeleteSelectedFirstCompanySave();
            dbControl.ExecuteQuery(sql, parameters.ToArray());

            // Delete working_history_daily
            sql = ConstructionTreeFormSql.GetSqlDeleteWorkingHistoryDaily();
            dbControl.ExecuteQuery(sql, parameters.ToArray());

            // Delete working_history_monthly
            sql = ConstructionTreeFormSql.GetSqlDeleteWorkingHistoryMonthly();
            dbControl.ExecuteQuery(sql, parameters.ToArray());

            // Delete working_history_defference
            sql = ConstructionTreeFormSql.GetSqlDeleteWorkingHistoryDefference();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }



        /// <summary>
        /// 締日に合わせて当月分のフラグを更新
        /// </summary>
        /// <param name="dbControl"></param>
        public void ClearWorkingHistoryAndTables(SqliteController.DbControl dbControl, HashMap map)
        {
            // Reads the site keys, the prime contractor's keys, the cutoff date and its
            // day-of-month code, two working months and the user recorded as updater.
            string kyosaiKeiyakuCode          = map.Get("kyosai_keiyaku_code");
            string branchCode                 = map.Get("branch_code");
            string constructionCode           = map.Get("construction_code");
            string firstkyosaiKeiyakuCode     = map.Get("first_kyosai_keiyaku_code");
            string firstbranchCode            = map.Get("first_branch_code");
			string workingYearMonthCutoffDate = map.Get("working_year_month_cutoff_date");
            string cutoffDate                 = map.Get("cutoff_date");
            string workingYearMonth1 = map.Get("WorkingYearMonth1");
            string workingYearMonth2 = map.Get("WorkingYearMonth2");
            string userName = map.Get("USER_NAME");


            // Day-of-month lists passed to the daily update SQL. Only hyojunCutoffDates is filled
            // when cutoffDate is "99"; otherwise only the other two are filled.
            List<int> hyojunCutoffDates = new List<int>(); //標準の締日
			List<int> cutoffBeforeDates = new List<int>(); //締日の翌日から末尾まで
			List<int> cutoffAfterDates = new List<int>(); //締日まで
            // "99" fills all days 1–31 into one list, without any split.
            if (cutoffDate == "99")
            {
                for (var i = 1; i <= 31; i++)
                {
                    hyojunCutoffDates.Add(i);
                }
            }
            else
            {
                // Days after the cutoff through 31. For example, cutoffDate "20" gives 21–31, and
                // "31" gives an empty list.
                for (var j = int.Parse(cutoffDate) + 1; j <= 31; j++)
                {
                    cutoffBeforeDates.Add(j);
                }

                // Days 1 through the cutoff. For example, "20" gives 1–20, and "0" gives an empty
                // list. A value that is not an integer and not "99" throws here before any update
                // runs.
                for (var k = 1; k <= int.Parse(cutoffDate); k++)
                {
                    cutoffAfterDates.Add(k);
                }
            }

            var parameters = new List<SQLiteParameter>();
            string sql = string.Empty;

            if (cutoffDate == "99")
            {

                // With "99", a single daily update covers days 1–31 for WorkingYearMonth2.
                parameters = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode"        , kyosaiKeiyakuCode ),   // 共済契約者番号
                    new SQLiteParameter("@branchCode"               , branchCode    ),       // 枝番
                    new SQLiteParameter("@constructionCode"         , constructionCode),   // 現場番号
                    new SQLiteParameter("@firstkyosaiKeiyakuCode"   , firstkyosaiKeiyakuCode),  // 元請の共済契約者番号
                    new SQLiteParameter("@firstbranchCode"          , firstbranchCode),         // 元請の枝番
                    new SQLiteParameter("@workingYearMonth"         , workingYearMonth2    ),   //就業年月
                    new SQLiteParameter("@updatedUser"              , userName),  // 更新者ID
                };
                        
                sql = ConstructionTreeFormSql.GetSqlUpdateWorkingHistoryDaily(hyojunCutoffDates);
                dbControl.ExecuteQuery(sql, parameters.ToArray());

            }
            else
            {

                parameters = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode"        , kyosaiKeiyakuCode ),   // 共済契約者番号
                    new SQLiteParameter("@branchCode"               , branchCode    ),       // 枝番
                    new SQLiteParameter("@constructionCode"         , constructionCode),     // 現場番号
                    new SQLiteParameter("@firstkyosaiKeiyakuCode"   , firstkyosaiKeiyakuCode),  // 元請の共済契約者番号
                    new SQLiteParameter("@firstbranchCode"          , firstbranchCode),         // 元請の枝番
                    new SQLiteParameter("@workingYearMonth"         , workingYearMonth2     ),    //就業年月
                    new SQLiteParameter("@updatedUser"              , userName),  // 更新者ID
                };

                
                // Days 1 through the cutoff are updated for WorkingYearMonth2.
                sql = ConstructionTreeFormSql.GetSqlUpdateWorkingHistoryDaily(cutoffAfterDates);
                dbControl.ExecuteQuery(sql, parameters.ToArray());

                // New parameter set that differs only in @workingYearMonth, which now holds
                // WorkingYearMonth1.
                parameters = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode"        , kyosaiKeiyakuCode ),    // 共済契約者番号
                    new SQLiteParameter("@branchCode"               , branchCode    ),        // 枝番
                    new SQLiteParameter("@constructionCode"         , constructionCode),      // 現場番号
                    new SQLiteParameter("@firstkyosaiKeiyakuCode"   , firstkyosaiKeiyakuCode),   // 元請の共済契約者番号
                    new SQLiteParameter("@firstbranchCode"          , firstbranchCode),          // 元請の枝番
                    new SQLiteParameter("@workingYearMonth"         , workingYearMonth1     ),     //就業年月
                    new SQLiteParameter("@updatedUser"              , userName),  // 更新者ID
                };
                
                
                // Days after the cutoff are updated for WorkingYearMonth1. For example, with
                // cutoff 20, days 21–31 belong to WorkingYearMonth1 and days 1–20 to
                // WorkingYearMonth2.
                sql = ConstructionTreeFormSql.GetSqlUpdateWorkingHistoryDaily(cutoffBeforeDates);
                dbControl.ExecuteQuery(sql, parameters.ToArray());
            }

			// This parameter set replaces the working month with the cutoff-date key and is shared
			// by the monthly update and the difference delete.
			parameters = new List<SQLiteParameter>()
			{
				new SQLiteParameter("@kyosaiKeiyakuCode"            , kyosaiKeiyakuCode ),          // 共済契約者番号
                new SQLiteParameter("@branchCode"                   , branchCode    ),             // 枝番
                new SQLiteParameter("@constructionCode"             , constructionCode),           // 現場番号
                new SQLiteParameter("@firstkyosaiKeiyakuCode"       , firstkyosaiKeiyakuCode),      // 元請の共済契約者番号
                new SQLiteParameter("@firstbranchCode"              , firstbranchCode),             // 元請の枝番
				new SQLiteParameter("@workingYearMonthCutoffDate"   , workingYearMonthCutoffDate),   // 就業年月_締切日
                new SQLiteParameter("@updatedUser"                  , userName),        // 更新者ID
            };

            // Runs after the daily updates in both branches, so the monthly step always follows
            // the daily changes.
            sql = ConstructionTreeFormSql.GetSqlUpdateWorkingHistoryMonthly();
			dbControl.ExecuteQuery(sql, parameters.ToArray());

            // The difference delete here receives the cutoff-date parameter set, unlike the call
            // in DeleteConstructionTreeAndTables.
            sql = ConstructionTreeFormSql.GetSqlDeleteWorkingHistoryDefference();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// Delete Construction and associated tables
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteConstruction(SqliteController.DbControl dbControl, HashMap map)
        {
            // Only the three site keys are needed here; the prime contractor's keys are not read.
            string kyosaiKeiyakuCode        = map.Get("kyosai_keiyaku_code");
            string branchCode               = map.Get("branch_code");
            string constructionCode         = map.Get("construction_code");            
            var parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode"        , kyosaiKeiyakuCode ),   // 共済契約者番号
                new SQLiteParameter("@branchCode"               , branchCode    ),       // 枝番
                new SQLiteParameter("@constructionCode"         , constructionCode),     // 現場番号
            };

            // Delete Construction
            string sql = ConstructionTreeFormSql.GetSqlDeleteConstruction();
            // A single statement. Whether any related tables are affected depends on the SQL text
            // and the database, not on this method.
            dbControl.ExecuteQuery(sql, parameters.ToArray());            
        }
    }
}
