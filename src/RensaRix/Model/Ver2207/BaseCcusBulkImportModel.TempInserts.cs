/*
 * Copies one import's CSV data into temporary tables through parameterized SQLite statements, and
 * offers two checks for whether matching data already exists. InsertTempConstruction writes a
 * single construction row. InsertTempTreeWorkings walks the tree entries flagged for import and
 * writes each tree row, followed by a daily and a monthly working history row for every flagged
 * working entry under it. HasCompany and HasTree each run one select with key parameters and
 * report whether any row came back. Every method works through the DbControl the caller passes in
 * and takes its SQL text from BaseCcusBulkImportSql or CommonSql. The inserts read the user name
 * from the HashMap under "USER_NAME" and use it for both the registered and the updated user
 * columns.
 */
namespace RensaRix.Model.Ver2207
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using SqliteController;
    using RensaRix.Define;
    using RensaRix.Define.Ver2207;
    using RensaRix.Model.Ver2207.Sql;
    using RensaRix.Model.Sql;

    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        protected int InsertTempConstruction(DbControl dbControl, CcusConstructionCsvData constructionCsvData, HashMap map)
        {
            // Nothing assigns result after this line, so the method returns 0 whenever it returns
            // normally. A failure reaches the caller as the rethrown exception, not through this
            // value.
            int result = 0;

            // Everything from building the parameters to running the insert sits inside this
            // block, so a failure at any step is logged in the same way before it propagates.
            try
            {
                //INSERT文の作成
                List<SQLiteParameter> paramList = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode",                constructionCsvData.GetContractorKyosaiKeiyakuCodeForDb()),
                    new SQLiteParameter("@branchCode",                       "000"),
                    new SQLiteParameter("@constructionCode",                 constructionCsvData.SiteId),
                    new SQLiteParameter("@kyosaiKeiyakuName",                constructionCsvData.ContractorKyosaiKeiyakuName),
                    new SQLiteParameter("@constructionName",                 constructionCsvData.ConstructionName),
                    new SQLiteParameter("@dataType",                         "1"),
                    new SQLiteParameter("@reportType",                       "1"),
                    new SQLiteParameter("@businessCode",                     String.Empty),
                    new SQLiteParameter("@branchBusinessCode",               BranchBusinessCodeDefault),
                    new SQLiteParameter("@ownerName",                        string.Empty),
                    new SQLiteParameter("@contractorName",                   string.Empty),
                    new SQLiteParameter("@contractorType",                   string.Empty),
                    new SQLiteParameter("@constructionStartingDate",         constructionCsvData.ConstructionStartingDate),
                    new SQLiteParameter("@constructionCompletionDate",       constructionCsvData.ConstructionCompletionDate),
                    new SQLiteParameter("@cutoffDate",                       "99"),
                    new SQLiteParameter("@cutoffDateMonthType",              string.Empty),
                    new SQLiteParameter("@constructionNameAlias",            string.Empty),
                    new SQLiteParameter("@constructionCompanyNameAlias",     string.Empty),
                    new SQLiteParameter("@postCode",                         string.Empty),
                    new SQLiteParameter("@prefecture",                       string.Empty),
                    new SQLiteParameter("@address_1",                        string.Empty),
                    new SQLiteParameter("@address_2",                        string.Empty),
                    new SQLiteParameter("@address_3",                        string.Empty),
                    new SQLiteParameter("@tel",                              string.Empty),
                    new SQLiteParameter("@fax",                              string.Empty),
                    new SQLiteParameter("@contactMailAddress",               string.Empty),
                    new SQLiteParameter("@contactDepartment",                string.Empty),
                    new SQLiteParameter("@contactPosition",                  string.Empty),
                    new SQLiteParameter("@contactPersonName",                string.Empty),
                    new SQLiteParameter("@additionalText_01",                string.Empty),
                    new SQLiteParameter("@additionalText_02",                string.Empty),
                    new SQLiteParameter("@additionalText_03",                string.Empty),
                    new SQLiteParameter("@recordStatus",                     "Y"),
                    new SQLiteParameter("@constructionStatus",               constructionCsvData.ConstructionStatus == "5" ? "1" : "0"),
                    new SQLiteParameter("@electronicApplicationStatus",      "Y"),
                    new SQLiteParameter("@siteId",                           constructionCsvData.SiteId),
                    new SQLiteParameter("@jvName",                           string.Empty),
                    new SQLiteParameter("@jvStatus",                         "0"),
                    new SQLiteParameter("@designatedFormatImportStatus",     "0"),
                    new SQLiteParameter("@primeFirstBatchCsvImportStatus",   "1"),
                    new SQLiteParameter("@primeFirstBatchCsvImportStatus",   _primeFirstBatchCsvImportStatus),
                    new SQLiteParameter("@multipleConstructionAggregationStatus", "0"),
                    new SQLiteParameter("@registeredUser",                   map.Get("USER_NAME")),
                    new SQLiteParameter("@updatedUser",                      map.Get("USER_NAME")),
                };

                // The SQL text is fetched for this call. Values reach their columns only through
                // the placeholders whose names match the parameters built above.
                string sql = BaseCcusBulkImportSql.GetSqlInsertConstructionTemp();

                // Runs the insert with the whole parameter array as one statement. Its return
                // value is not kept, so the number of affected rows plays no part in the result.
                dbControl.ExecuteQueryOne(sql, paramList.ToArray());
            }
            catch (Exception ex)
            {
                // Writes the message and the stack trace as two separate error entries, so both
                // appear in the log even though the exception is passed on.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace intact.
                // Any row already written through dbControl is not removed here, so undoing
                // partial work is left to the caller.
                throw;
            }

            // Reached only when the insert succeeded; the value is the 0 set at the start.
            return result;
        }

        /// <summary>
        /// Inserts the construction tree rows for one import and the working history rows nested
        /// under them. For each flagged tree entry the order is fixed: first the tree row, then for
        /// each flagged working entry a daily row followed by its monthly row. Unlike the
        /// construction insert, the branch codes here come from the record's ContractorBranchCode
        /// instead of "000". The created-by company and branch repeat the contractor's values.
        /// Company codes for contractor, first, upper and own parties go through their ForDb
        /// getters before binding.
        /// </summary>
        protected int InsertTempTreeWorkings(DbControl dbControl, List<CcusConstructionTreeCsvData> treeList, HashMap map)
        {

            // As in InsertTempConstruction, result stays 0 and is what a normal return yields. A
            // failure partway through the nested loops is reported only by the exception.
            int result = 0;

            try
            {
                // Tree entries not flagged IsNeedImport are skipped completely, so their WorkingList
                // is never read either. An empty list, or one where no entry has the flag,
                // inserts nothing.
                foreach (var treeCsvData in treeList.Where(x => x.IsNeedImport))
                {
                    //INSERT文の作成
                    List<SQLiteParameter> paramList = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode",                   treeCsvData.GetContractorKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@branchCode",                          treeCsvData.ContractorBranchCode),
                        new SQLiteParameter("@constructionCode",                    treeCsvData.SiteId),
                        new SQLiteParameter("@firstKyosaiKeiyakuCode",              treeCsvData.GetFirstKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@firstBranchCode",                     treeCsvData.FirstBranchCode),
                        new SQLiteParameter("@upperKyosaiKeiyakuCode",              treeCsvData.GetUpperKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@upperBranchCode",                     treeCsvData.UpperBranchCode),
                        new SQLiteParameter("@ownKyosaiKeiyakuCode",                treeCsvData.GetOwnKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@ownBranchCode",                       treeCsvData.OwnBranchCode),
                        new SQLiteParameter("@firstKyosaiKeiyakuName",              treeCsvData.FirstKyosaiKeiyakuName),
                        new SQLiteParameter("@upperKyosaiKeiyakuName",              treeCsvData.UpperKyosaiKeiyakuName),
                        new SQLiteParameter("@ownKyosaiKeiyakuName",                treeCsvData.OwnKyosaiKeiyakuName),
                        new SQLiteParameter("@remarksToReceptor",                   string.Empty),
                        new SQLiteParameter("@referenceNumber_01",                  string.Empty),
                        new SQLiteParameter("@referenceNumber_02",                  string.Empty),
                        new SQLiteParameter("@referenceNumber_03",                  string.Empty),
                        new SQLiteParameter("@additionalText_01",                   string.Empty),
                        new SQLiteParameter("@additionalText_02",                   string.Empty),
                        new SQLiteParameter("@additionalText_03",                   string.Empty),
                        new SQLiteParameter("@createdKyosaiKeiyakuCode",            treeCsvData.GetContractorKyosaiKeiyakuCodeForDb()),
                        new SQLiteParameter("@createdBranchCode",                   treeCsvData.ContractorBranchCode),
                        new SQLiteParameter("@createdEnvironment",                  string.Empty),
                        new SQLiteParameter("@registeredUser",                      map.Get("USER_NAME")),
                        new SQLiteParameter("@updatedUser",                         map.Get("USER_NAME")),
                    };

                    // The same tree insert text is fetched again on each pass of the outer loop,
                    // once for each flagged tree entry.
                    string sql = BaseCcusBulkImportSql.GetSqlInsertConstructionTreeTemp();

                    // The tree row is written before any of its working rows, so the daily and
                    // monthly inserts below always follow their parent tree row within this call.
                    dbControl.ExecuteQueryOne(sql, paramList.ToArray());

                    //就労履歴（日別）テーブルのINSERT文の作成
                    int rowNumber = 1;
                    // rowNumber restarts at 1 for each tree entry and advances only for working
                    // entries that are imported, so skipped entries leave no gap. For example, a
                    // WorkingList of A (flagged), B (not flagged) and C (flagged) gives A row
                    // number 1 and C row number 2. A tree entry with an empty or unflagged list
                    // gets its tree row and no working rows.
                    foreach (var workingHistoryCsvData in treeCsvData.WorkingList.Where(x => x.IsNeedImport))
                    {
                        // Builds the daily row. Each of the 31 day columns is passed exactly as
                        // the record holds it, next to an input type from GetInputType. That
                        // method returns "1" when the day value is null, empty or "0", and "2" for
                        // anything else. For example, Date05 "8" gives @date_05InputType "2", and
                        // Date06 "" gives "1". All 31 days are sent whatever the month's length,
                        // so days a month lacks carry whatever the record has, typically giving
                        // type "1" when blank.
                        paramList = new List<SQLiteParameter>
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode",                   workingHistoryCsvData.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode",                          workingHistoryCsvData.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode",                    workingHistoryCsvData.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode",              workingHistoryCsvData.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode",                     workingHistoryCsvData.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode",              workingHistoryCsvData.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode",                     workingHistoryCsvData.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode",                workingHistoryCsvData.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode",                       workingHistoryCsvData.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode",           workingHistoryCsvData.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode",                  workingHistoryCsvData.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode",           workingHistoryCsvData.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode",                  workingHistoryCsvData.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonth",                    workingHistoryCsvData.WorkingYearMonth),
                            new SQLiteParameter("@rowNumber",                           rowNumber),
                            new SQLiteParameter("@kyosaiWorkerCode",                    workingHistoryCsvData.KyosaiWorkerCode),
                            new SQLiteParameter("@technicianId",                        workingHistoryCsvData.TechnicianId),
                            new SQLiteParameter("@lastName",                            workingHistoryCsvData.LastName),
                            new SQLiteParameter("@firstName",                           workingHistoryCsvData.FirstName),
                            new SQLiteParameter("@date_01InputType",                    GetInputType(workingHistoryCsvData.Date01)),
                            new SQLiteParameter("@date_01",                             workingHistoryCsvData.Date01),
                            new SQLiteParameter("@date_02InputType",                    GetInputType(workingHistoryCsvData.Date02)),
                            new SQLiteParameter("@date_02",                             workingHistoryCsvData.Date02),
                            new SQLiteParameter("@date_03InputType",                    GetInputType(workingHistoryCsvData.Date03)),
                            new SQLiteParameter("@date_03",                             workingHistoryCsvData.Date03),
                            new SQLiteParameter("@date_04InputType",                    GetInputType(workingHistoryCsvData.Date04)),
                            new SQLiteParameter("@date_04",                             workingHistoryCsvData.Date04),
                            new SQLiteParameter("@date_05InputType",                    GetInputType(workingHistoryCsvData.Date05)),
                            new SQLiteParameter("@date_05",                             workingHistoryCsvData.Date05),
                            new SQLiteParameter("@date_06InputType",                    GetInputType(workingHistoryCsvData.Date06)),
                            new SQLiteParameter("@date_06",                             workingHistoryCsvData.Date06),
                            new SQLiteParameter("@date_07InputType",                    GetInputType(workingHistoryCsvData.Date07)),
                            new SQLiteParameter("@date_07",                             workingHistoryCsvData.Date07),
                            new SQLiteParameter("@date_08InputType",                    GetInputType(workingHistoryCsvData.Date08)),
                            new SQLiteParameter("@date_08",                             workingHistoryCsvData.Date08),
                            new SQLiteParameter("@date_09InputType",                    GetInputType(workingHistoryCsvData.Date09)),
                            new SQLiteParameter("@date_09",                             workingHistoryCsvData.Date09),
                            new SQLiteParameter("@date_10InputType",                    GetInputType(workingHistoryCsvData.Date10)),
                            new SQLiteParameter("@date_10",                             workingHistoryCsvData.Date10),
                            new SQLiteParameter("@date_11InputType",                    GetInputType(workingHistoryCsvData.Date11)),
                            new SQLiteParameter("@date_11",                             workingHistoryCsvData.Date11),
                            new SQLiteParameter("@date_12InputType",                    GetInputType(workingHistoryCsvData.Date12)),
                            new SQLiteParameter("@date_12",                             workingHistoryCsvData.Date12),
                            new SQLiteParameter("@date_13InputType",                    GetInputType(workingHistoryCsvData.Date13)),
                            new SQLiteParameter("@date_13",                             workingHistoryCsvData.Date13),
                            new SQLiteParameter("@date_14InputType",                    GetInputType(workingHistoryCsvData.Date14)),
                            new SQLiteParameter("@date_14",                             workingHistoryCsvData.Date14),
                            new SQLiteParameter("@date_15InputType",                    GetInputType(workingHistoryCsvData.Date15)),
                            new SQLiteParameter("@date_15",                             workingHistoryCsvData.Date15),
                            new SQLiteParameter("@date_16InputType",                    GetInputType(workingHistoryCsvData.Date16)),
                            new SQLiteParameter("@date_16",                             workingHistoryCsvData.Date16),
                            new SQLiteParameter("@date_17InputType",                    GetInputType(workingHistoryCsvData.Date17)),
                            new SQLiteParameter("@date_17",                             workingHistoryCsvData.Date17),
                            new SQLiteParameter("@date_18InputType",                    GetInputType(workingHistoryCsvData.Date18)),
                            new SQLiteParameter("@date_18",                             workingHistoryCsvData.Date18),
                            new SQLiteParameter("@date_19InputType",                    GetInputType(workingHistoryCsvData.Date19)),
                            new SQLiteParameter("@date_19",                             workingHistoryCsvData.Date19),
                            new SQLiteParameter("@date_20InputType",                    GetInputType(workingHistoryCsvData.Date20)),
                            new SQLiteParameter("@date_20",                             workingHistoryCsvData.Date20),
                            new SQLiteParameter("@date_21InputType",                    GetInputType(workingHistoryCsvData.Date21)),
                            new SQLiteParameter("@date_21",                             workingHistoryCsvData.Date21),
                            new SQLiteParameter("@date_22InputType",                    GetInputType(workingHistoryCsvData.Date22)),
                            new SQLiteParameter("@date_22",                             workingHistoryCsvData.Date22),
                            new SQLiteParameter("@date_23InputType",                    GetInputType(workingHistoryCsvData.Date23)),
                            new SQLiteParameter("@date_23",                             workingHistoryCsvData.Date23),
                            new SQLiteParameter("@date_24InputType",                    GetInputType(workingHistoryCsvData.Date24)),
                            new SQLiteParameter("@date_24",                             workingHistoryCsvData.Date24),
                            new SQLiteParameter("@date_25InputType",                    GetInputType(workingHistoryCsvData.Date25)),
                            new SQLiteParameter("@date_25",                             workingHistoryCsvData.Date25),
                            new SQLiteParameter("@date_26InputType",                    GetInputType(workingHistoryCsvData.Date26)),
                            new SQLiteParameter("@date_26",                             workingHistoryCsvData.Date26),
                            new SQLiteParameter("@date_27InputType",                    GetInputType(workingHistoryCsvData.Date27)),
                            new SQLiteParameter("@date_27",                             workingHistoryCsvData.Date27),
                            new SQLiteParameter("@date_28InputType",                    GetInputType(workingHistoryCsvData.Date28)),
                            new SQLiteParameter("@date_28",                             workingHistoryCsvData.Date28),
                            new SQLiteParameter("@date_29InputType",                    GetInputType(workingHistoryCsvData.Date29)),
                            new SQLiteParameter("@date_29",                             workingHistoryCsvData.Date29),
                            new SQLiteParameter("@date_30InputType",                    GetInputType(workingHistoryCsvData.Date30)),
                            new SQLiteParameter("@date_30",                             workingHistoryCsvData.Date30),
                            new SQLiteParameter("@date_31InputType",                    GetInputType(workingHistoryCsvData.Date31)),
                            new SQLiteParameter("@date_31",                             workingHistoryCsvData.Date31),
                            new SQLiteParameter("@additionalText_01",                   string.Empty),
                            new SQLiteParameter("@additionalText_02",                   string.Empty),
                            new SQLiteParameter("@additionalText_03",                   string.Empty),
                            new SQLiteParameter("@registeredUser",                      map.Get("USER_NAME")),
                            new SQLiteParameter("@updated_user",                        map.Get("USER_NAME")),
                        };

                        // Fetches the daily insert text; sql is reused from the tree insert and
                        // now points at this statement for the next call.
                        sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryDailyTemp();

                        // Writes the daily row before the monthly one, so for each working entry
                        // the daily table gets its row first.
                        dbControl.ExecuteQueryOne(sql, paramList.ToArray());
                        
                        //「15.就労履歴（月別）テーブル」INSERT文の作成
                        paramList = new List<SQLiteParameter>
                        {
                            new SQLiteParameter("@kyosaiKeiyakuCode",                   workingHistoryCsvData.GetContractorKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@branchCode",                          workingHistoryCsvData.ContractorBranchCode),
                            new SQLiteParameter("@constructionCode",                    workingHistoryCsvData.SiteId),
                            new SQLiteParameter("@firstKyosaiKeiyakuCode",              workingHistoryCsvData.GetFirstKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@firstBranchCode",                     workingHistoryCsvData.FirstBranchCode),
                            new SQLiteParameter("@upperKyosaiKeiyakuCode",              workingHistoryCsvData.GetUpperKyosaiKeiyakuCodeForDb()),
                            new SQLiteParameter("@upperBranchCode",                     workingHistoryCsvData.UpperBranchCode),
                            new SQLiteParameter("@ownKyosaiKeiyakuCode",                workingHistoryCsvData.OwnKyosaiKeiyakuCode),
                            new SQLiteParameter("@ownBranchCode",                       workingHistoryCsvData.OwnBranchCode),
                            new SQLiteParameter("@receiverKyosaiKeiyakuCode",           workingHistoryCsvData.ReceiverKyosaiKeiyakuCode),
                            new SQLiteParameter("@receiverBranchCode",                  workingHistoryCsvData.ReceiverBranchCode),
                            new SQLiteParameter("@reporterKyosaiKeiyakuCode",           workingHistoryCsvData.ReporterKyosaiKeiyakuCode),
                            new SQLiteParameter("@reporterBranchCode",                  workingHistoryCsvData.ReporterBranchCode),
                            new SQLiteParameter("@workingYearMonthCutoffDate",          workingHistoryCsvData.WorkingYearMonthCutoffDate),
                            new SQLiteParameter("@rowNumber",                           rowNumber),
                            new SQLiteParameter("@kyosaiWorkerCode",                    workingHistoryCsvData.KyosaiWorkerCode),
                            new SQLiteParameter("@technicianId",                        workingHistoryCsvData.TechnicianId),
                            new SQLiteParameter("@lastName",                            workingHistoryCsvData.LastName),
                            new SQLiteParameter("@firstName",                           workingHistoryCsvData.FirstName),
                            new SQLiteParameter("@positionCode",                        workingHistoryCsvData.PositionCode),
                            new SQLiteParameter("@inputType",                           "2"),
                            new SQLiteParameter("@totalStamps",                         workingHistoryCsvData.TotalStamps),
                            new SQLiteParameter("@adjustmentDays",                      workingHistoryCsvData.AdjustmentDays),
                            new SQLiteParameter("@memo",                                string.Empty),
                            new SQLiteParameter("@ccusWorkingHistoryImportFlg",         "1A"),
                            new SQLiteParameter("@apiSystemItem_01",                    String.Empty),
                            new SQLiteParameter("@apiSystemItem_02",                    String.Empty),
                            new SQLiteParameter("@additionalText_01",                   string.Empty),
                            new SQLiteParameter("@additionalText_02",                   string.Empty),
                            new SQLiteParameter("@additionalText_03",                   string.Empty),
                            new SQLiteParameter("@registeredUser",                      map.Get("USER_NAME")),
                            new SQLiteParameter("@updatedUser",                         map.Get("USER_NAME")),
                        };

                        // The monthly row just built shares the current rowNumber with the daily
                        // row written above, so the pair for one working entry carry the same
                        // number. Here the input type is fixed at "2" and the import flag at "1A"
                        // rather than derived per day. Stamp total, adjustment days, position code
                        // and the cutoff-date year-month come from the record, while the memo and
                        // API system items are left empty.
                        sql = BaseCcusBulkImportSql.GetSqlInsertWorkingHistoryMonthlyTemp();

                        // Runs the monthly insert; like the others, it passes its affected-row
                        // result to no one.
                        dbControl.ExecuteQueryOne(sql, paramList.ToArray());

                        // Advances only after both the daily and monthly inserts succeed. If
                        // either throws, control leaves for the catch below before the number
                        // changes.
                        rowNumber++;
                    }

                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace the same way as the construction insert. An
                // exception from any tree, daily or monthly insert ends up here.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rethrows unchanged. Tree and working rows written earlier in the loops stay in
                // place as far as this method is concerned.
                throw;
            }

            // Reached only when every flagged tree entry and its flagged working entries were
            // inserted without an exception; returns 0.
            return result;
        }

          /// <summary>
          /// 入力形式指定する処理
          /// </summary>
        protected string GetInputType(string dateValue) =>
            string.IsNullOrEmpty(dateValue) || dateValue == "0" ? "1" : "2";

        /// <summary>
        /// Checks whether a company row already exists for the CSV company's code. The branch is
        /// always "000", regardless of the record. Returns true when the select yields at least one
        /// row and false when it yields none.
        /// </summary>
        protected bool HasCompany(DbControl dbControl, CcusCompanyCsvData company)
        {
            // Only the company code, converted by GetKyosaiKeiyakuCodeForDb, and the fixed branch
            // form the key. Two CSV companies with the same code therefore give the same answer.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()),
                new SQLiteParameter("@branchCode", "000"),
            };

            // The select text comes from CommonSql rather than from the bulk import SQL class used
            // by the other methods here.
            string sql = CommonSql.GetSqlSelectCompanyOne();

            // Only the row count of the returned table is read, not any column value.
            DataTable dataTable = dbControl.QuerySelectOne(sql, paramList.ToArray());

            // One or more rows means the company exists. An empty table gives false.
            return 0 < dataTable.Rows.Count;
        }

        /// <summary>
        /// Checks for an existing tree row that matches all nine key values: the contractor, first,
        /// upper and own company codes, each with its branch code, plus the site as construction
        /// code. A difference in any one of them counts as no match. The key values mirror the
        /// first nine parameters of the tree insert above, so a row written there would match here
        /// with the same record.
        /// </summary>
        protected bool HasTree(DbControl dbControl, CcusConstructionTreeCsvData tree)
        {
            // Company codes go through their ForDb getters, as in the tree insert, while branch
            // codes and SiteId are passed unchanged.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode",           tree.GetContractorKyosaiKeiyakuCodeForDb()),
                new SQLiteParameter("@branchCode",                  tree.ContractorBranchCode),
                new SQLiteParameter("@constructionCode",            tree.SiteId),
                new SQLiteParameter("@firstKyosaiKeiyakuCode",      tree.GetFirstKyosaiKeiyakuCodeForDb()),
                new SQLiteParameter("@firstBranchCode",             tree.FirstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode",      tree.GetUpperKyosaiKeiyakuCodeForDb()),
                new SQLiteParameter("@upperBranchCode",             tree.UpperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode",        tree.GetOwnKyosaiKeiyakuCodeForDb()),
                new SQLiteParameter("@ownBranchCode",               tree.OwnBranchCode),
            };

            // The tree select text comes from BaseCcusBulkImportSql, the same class that supplies
            // the insert statements.
            string sql = BaseCcusBulkImportSql.GetSqlSelectTree();

            // Uses QuerySelect here, whereas HasCompany uses QuerySelectOne. In both methods only
            // the row count of the returned table is used.
            DataTable dataTable = dbControl.QuerySelect(sql, paramList.ToArray());

            // Returns true for one or more matching rows, so duplicate tree rows still give true.
            // Zero rows gives false.
            return 0 < dataTable.Rows.Count;
        }
    }
}
