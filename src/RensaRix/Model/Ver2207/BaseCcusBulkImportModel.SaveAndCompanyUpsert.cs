/*
 * Saves a CCUS bulk import into the local SQLite database and prepares its in-memory data before
 * saving. The Y-route pass marks a subcontractor that has several tree rows under one
 * construction. It then picks one of those rows as selected, either by sorting or from the choices
 * held in MultiFirstCompanyData. Temp loading clears the temp tables and refills them with
 * companies, constructions and tree workings, and UpsertCompanyFromTemp copies a company's temp
 * rows into the company master. The worker-save methods delete and insert import history keyed by
 * reporter, working year-month and CCUS file type, and three of the write methods log failures
 * through NLog and rethrow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using RensaRix.Define.Ver2207;
using RensaRix.Define.Ver2303;
using RensaRix.Define;
using RensaRix.Model.Ver2303;
using RensaRix.Model.Sql;
using NLog;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Model.Ver2207.Sql;
using SqliteController;

namespace RensaRix.Model.Ver2207
{
    public abstract partial class BaseCcusBulkImportModel : BaseModel
    {
        /// <summary>
        /// 施工IDを指定して工事を取得します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="applicationConstructionCode"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        private DataTable GetDtConstructionByApplicationConstructionCode(DbControl dbControl, string applicationConstructionCode, string kyosaiKeiyakuCode, string branchCode)
        {
            // Parameter names must match the placeholders in the SQL from BaseCcusBulkImportSql,
            // and the three values are bound exactly as passed, with no null or empty check here.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode));
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));

            string sql = BaseCcusBulkImportSql.GetSqlSelectConstructionByApplicationConstructionCode();
            // The whole result table is returned even when it has zero rows, so callers must check
            // Rows.Count themselves.
            DataTable table = dbControl.QuerySelect(sql, parameters.ToArray());
            return table;
        }

        /// <summary>
        /// CSVから２次下請け会社のＹルートへの想定を全て初期化します
        /// </summary>
        /// <param name="multiFirstData"></param>
        private void InitializeTreeYRoute(MultiFirstCompanyData multiFirstData)
        {
            //２次下請け会社のIDリストを取得
            List<string> csvCompanyIdList = BulkAllData.CompanyCsvDataList
                .Where(a => !a.InputNumberFlag).Select(x => x.CcusCompanyId).ToList();

            //施工IDでグルーピングした施工と工程のペアリストを作る
            List<CcusConstructionAndTree> groupConstructionAndTreeList =
                    BulkAllData.ConstructionAndTreeList
                    .Where(a => csvCompanyIdList.Contains(a.ConstructionCsvData.ContractorCcusCompanyId))
                    .ToList();
            // Only constructions whose contractor is a CSV company with InputNumberFlag cleared
            // are visited, and every other construction keeps its current Y-route flags untouched.
            foreach (CcusConstructionAndTree constructionAndtree in groupConstructionAndTreeList)
            {

                //工程グループリストの中にある実行会社自社IDをリストにして返す。
                List<CcusConstructionTreeCsvData> treeListCompany = constructionAndtree.TreeList
                    .Where(a => csvCompanyIdList.Contains(a.OwnCcusCompanyId)).ToList();
                // Distinct collapses the repeated rows of one company, so each company is examined
                // once per construction and its rows are regrouped below.
                List<string> companyIdList = treeListCompany.Select(x => x.OwnCcusCompanyId)
                    .Distinct().ToList();
                foreach (string ownCcusCompanyId in companyIdList)
                {
                    //CSVに存在している会社かどうか
                    List<CcusConstructionTreeCsvData> yTreeList = new List<CcusConstructionTreeCsvData>();
                    // An OwnCcusCompanyId with no CSV company row is not in csvCompanyIdList, so
                    // it is skipped.
                    if (csvCompanyIdList.Contains(ownCcusCompanyId))
                    {
                        // Only companies whose CSV row has InputNumberFlag cleared collect their tree
                        // rows here; for the rest yTreeList stays empty and the Y-route check
                        // below is skipped.
                        yTreeList = treeListCompany
                            .Where(a => a.OwnCcusCompanyId == ownCcusCompanyId).ToList();
                    }
                    // A company counts as a Y-route only when it has two or more tree rows under
                    // the same construction, and a single row changes nothing. This method only
                    // sets flags to true and never resets them, so values set earlier stay.
                    if (1 < yTreeList.Count)
                    {
                        //複数登録
                        foreach (CcusConstructionTreeCsvData tree in yTreeList)
                        {
                            tree.IsYRoute = true;
                        }

                        // With no saved choices, the row with the smallest FirstCcusCompanyId in
                        // default string order is selected. For example, rows with first-tier IDs
                        // "300", "100" and "200" all get IsYRoute, and only the "100" row gets
                        // IsSelectedFirstOfYRoute.
                        if (multiFirstData == null)
                        {
                            //取り込みCSV上で一番１次下請けのCSV行順が上がフラグを設定。
                            yTreeList.OrderBy(a => a.FirstCcusCompanyId).First().IsSelectedFirstOfYRoute = true;
                        }
                        else
                        {
                            //同じ現場をDB登録されているか
                            var constructionInfo
                                = multiFirstData.ConstructionInfoList.Where(a => a.SiteId == constructionAndtree.ConstructionCsvData.SiteId).FirstOrDefault();
                            // The saved choice is matched by site ID. If the site is missing, no
                            // row of this group is selected, but IsYRoute stays set on all of
                            // them.
                            if (constructionInfo != null)
                            {
                                //複数工程登録をしている
                                var ownInfo = constructionInfo.OwnInfoList
                                    .Where(a => a.OwnCcusCompanyId == ownCcusCompanyId).FirstOrDefault();
                                // If the DB-held site has no entry for this company, the group is
                                // left with IsYRoute set and nothing selected.
                                if (ownInfo != null)
                                {
                                    //チェックしている１次下請があるか
                                    var targetFirst = ownInfo.FirstInfoList
                                        .Where(a => a.Selected).FirstOrDefault();
                                    // Only the first checked first-tier entry is used, even if several
                                    // are checked.
                                    if (targetFirst != null)
                                    {
                                        //チェックしている１次下請がCSVに存在している
                                        var selectTree = yTreeList
                                            .Where(a => a.FirstCcusCompanyId == targetFirst.FirstCcusCompanyId)
                                            .FirstOrDefault();
                                        // Only the tree row whose FirstCcusCompanyId equals the
                                        // checked first-tier company is flagged, and if the
                                        // checked company has no CSV row here, nothing is
                                        // selected.
                                        if (selectTree != null)
                                        {
                                            //選択１次下請け会社と同じグループリストがあれば選択状態操作
                                            selectTree.IsSelectedFirstOfYRoute = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存する商売圏を検索
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <returns></returns>
        public KeyValuePair<string, string> GetSearchBranchBusinessDefault(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode)
        {
            // The branch-business lookup is scoped by contract code and branch code only.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode));
            parameters.Add(new SQLiteParameter("@branchCode", branchCode));

            string sql = BaseCcusBulkImportSql.GetSqlSearchBranchBusiness();
            DataTable table = dbControl.QuerySelect(sql, parameters.ToArray());

            // Only the first row is read when the query returns several.
            if (0 < table.Rows.Count)
            {
                // As a side effect, the BranchBusinessCodeDefault property is overwritten with the
                // found code, while in the empty case below it keeps its previous value.
                BranchBusinessCodeDefault = table.Rows[0]["branch_business_code"].ToString();
                string branchBusinessName = table.Rows[0]["branch_business_name"].ToString();
                return new KeyValuePair<string, string>(BranchBusinessCodeDefault, branchBusinessName);
            }
            else
            {
                // No match returns an empty code and an empty name rather than a default pair with
                // null strings, so callers should test the key for empty.
                return new KeyValuePair<string, string>(string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// 現在の事業所の１年以上前CSV取り込み履歴を削除
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        public void DeleteImportWorkerSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            // The four bound keys limit the delete to one reporter office, working year-month and
            // CCUS file type. The SQL here comes from CorporateNumberInputFormSql, not
            // BaseCcusBulkImportSql.
            try
            {
                //指定の暦年より以前の取りこみ履歴を削除
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode));
                parameters.Add(new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode));
                parameters.Add(new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth));
                parameters.Add(new SQLiteParameter("@ccusFileType", complexData.CcusFileType));

                string sql = CorporateNumberInputFormSql.GetSqlDeleteImportWorkerSave();
                dbControl.ExecuteQuery(sql, parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged as separate entries, and the bare
                // throw then rethrows the same exception so the caller still sees the failure.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Walks every working-history row selected for import across all constructions and tree
        /// rows and records the technician in the import-save table for this reporter, year-month
        /// and file type. An exception is logged and rethrown, and rows inserted before it are not
        /// removed here.
        /// </summary>
        public void InsertImportWorkerSave(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            try
            {
                foreach (CcusConstructionAndTree constructionAndtree in this.BulkAllData.ConstructionAndTreeList)
                {
                    foreach (CcusConstructionTreeCsvData tree in constructionAndtree.TreeList)
                    {
                        // Only rows selected for technician import are saved; other rows for the
                        // same technician are skipped.
                        foreach (CcusWorkingHistoryCsvData working in tree.WorkingList.Where(a => a.TechnicianImportSelectFlag))
                        {
                            // A save row is inserted only when this lookup by reporter,
                            // year-month, file type, company and technician returns no rows.
                            // Existing rows are left as they are and are never updated.
                            List<SQLiteParameter> parameters2 = new List<SQLiteParameter>();
                            parameters2.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode));
                            parameters2.Add(new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode));
                            parameters2.Add(new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth));
                            parameters2.Add(new SQLiteParameter("@ccusFileType", complexData.CcusFileType));
                            parameters2.Add(new SQLiteParameter("@ccusCompanyId", working.OwnCcusCompanyId));
                            parameters2.Add(new SQLiteParameter("@technicianId", working.TechnicianId));

                            string sql2 = BaseCcusBulkImportSql.GetSqlSelectImportWorkerSaveByWorker();
                            var dt = dbControl.QuerySelect(sql2, parameters2.ToArray());
                            // A count of zero or less means no save row exists yet, and only then
                            // is the insert built.
                            if (0 >= dt.Rows.Count)
                            {
                                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                                parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", complexData.ReporterKyosaiKeiyakuCode));
                                parameters.Add(new SQLiteParameter("@reporterBranchCode", complexData.ReporterBranchCode));
                                parameters.Add(new SQLiteParameter("@workingYearMonth", complexData.WorkingYearMonth));
                                parameters.Add(new SQLiteParameter("@ccusFileType", complexData.CcusFileType));
                                parameters.Add(new SQLiteParameter("@ccusCompanyId", working.OwnCcusCompanyId));
                                parameters.Add(new SQLiteParameter("@technicianId", working.TechnicianId));
                                // importFlag is always written as 1. The company name, worker
                                // code, names and stamp total come from the working-history row,
                                // not from complexData.
                                parameters.Add(new SQLiteParameter("@importFlag", 1));
                                parameters.Add(new SQLiteParameter("@ccusCompanyName", working.OwnKyosaiKeiyakuName));
                                parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", working.KyosaiWorkerCode));
                                parameters.Add(new SQLiteParameter("@lastName", working.LastName));
                                parameters.Add(new SQLiteParameter("@firstName", working.FirstName));
                                parameters.Add(new SQLiteParameter("@totalStamps", working.TotalStamps));

                                string sql = BaseCcusBulkImportSql.GetSqlInsertImportWorkerSave();
                                dbControl.ExecuteQuery(sql, parameters.ToArray());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }

        }


        /// <summary>
        /// 登録済み情報内容・取込・未取込　を設定します。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="complexData"></param>
        public void SetTechnicianImportSelectDataListAll(DbControl dbControl, CorporateNumberComplexData complexData)
        {
            // A fresh TechnicianImportSelectFormModel is created only to run the query, and its
            // result replaces the whole TechnicianImportSelectDataListAll property.
            TechnicianImportSelectFormModel model = new TechnicianImportSelectFormModel();
            this.TechnicianImportSelectDataListAll = model.GetTechnicianImportSelectDataListAll(dbControl, complexData);
        }

        /// <summary>
        /// Checks whether a construction is already stored for the CSV row's contractor, branch and
        /// site. The contractor code passes through GetContractorKyosaiKeiyakuCodeForDb before
        /// binding, and SiteId is bound as the construction code.
        /// </summary>
        public bool HasConstructionData(DbControl dbControl, CcusConstructionCsvData construction)
        {
            List<SQLiteParameter> parameters = new List<SQLiteParameter>();
            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", construction.GetContractorKyosaiKeiyakuCodeForDb()));
            parameters.Add(new SQLiteParameter("@branchCode", construction.ContractorBranchCode));
            parameters.Add(new SQLiteParameter("@constructionCode", construction.SiteId));

            //登録済みの施工情報を取得
            string sql = CommonSql.GetSqlSearchConstruction();
            // QuerySelectOne is used because only existence matters, and any row count above zero
            // gives true.
            DataTable table = dbControl.QuerySelectOne(sql, parameters.ToArray());
            return table.Rows.Count > 0;
        }

        /// <summary>
        /// Order matters here: the temp tables are cleared first, then companies are inserted, then
        /// each construction is inserted followed by its own tree workings.
        /// </summary>
        public int InsertTempDataAll(DbControl dbControl, CcusBulkAllData bulkAllData, HashMap map)
        {
            // count is overwritten by each call, so the value returned comes from the last insert
            // made. That is the last construction's tree workings, or the company insert when
            // there are no constructions.
            int count = 0;
            count = ClearTempTables(dbControl);
            // Only companies flagged IsNeedImport reach the temp company table, and the same flag
            // gates UpsertCompanyFromTemp.
            count = InsertTempCompanies(dbControl, bulkAllData.CompanyCsvDataList.Where(a => a.IsNeedImport).ToList(), map);
            foreach (CcusConstructionAndTree tree in bulkAllData.ConstructionAndTreeList)
            {
                // Constructions are not filtered, so every construction in the bulk data goes into
                // the temp tables regardless of its contractor.
                count = InsertTempConstruction(dbControl, tree.ConstructionCsvData, map);
                count = InsertTempTreeWorkings(dbControl, tree.TreeList, map);
            }

            return count;
        }

        #region データベースDB登録批量 CreateNecessaryData

        /// <summary>
        /// 一時テーブルの会社情報を会社マスタへ登録または更新します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="company"></param>
        /// <returns></returns>
        public int UpsertCompanyFromTemp(DbControl dbControl, CcusCompanyCsvData company)
        {
            // count is never changed below, so this method returns 0 on every path that does not
            // throw, and callers must read company.Status to learn the outcome.
            int count = 0;
            try
            {
                //個人は登録しない、更新要らないので台帳作成しない
                if (!company.IsNeedImport)
                {
                    return count;
                }

                // Temp company rows are selected by the company's DB-form contract code with the
                // branch fixed to "000".
                string sql = BaseCcusBulkImportSql.GetSqlSelectCompanysTemp();
                List<SQLiteParameter> parameters = new List<SQLiteParameter>();
                parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", company.GetKyosaiKeiyakuCodeForDb()));
                parameters.Add(new SQLiteParameter("@branchCode", "000"));
                DataTable table = dbControl.QuerySelect(sql, parameters.ToArray());
                // Each temp row is written with its own column values, not the CSV object's. With
                // no rows nothing is written and company.Status keeps its previous value, and with
                // several rows Status ends as set by the last one.
                foreach (DataRow row in table.Rows)
                {
                    List<SQLiteParameter> parameters2 = new List<SQLiteParameter>();
                    parameters2.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row.Field<string>("kyosai_keiyaku_code")));
                    parameters2.Add(new SQLiteParameter("@branchCode", row.Field<string>("branch_code")));
                    parameters2.Add(new SQLiteParameter("@corporateNumber", row.Field<string>("corporate_number")));
                    parameters2.Add(new SQLiteParameter("@dataType", row.Field<string>("data_type")));
                    parameters2.Add(new SQLiteParameter("@companyType", row.Field<string>("company_type")));
                    parameters2.Add(new SQLiteParameter("@kyosaiKeiyakuName", row.Field<string>("kyosai_keiyaku_name")));
                    parameters2.Add(new SQLiteParameter("@postCode", row.Field<string>("post_code")));
                    parameters2.Add(new SQLiteParameter("@prefecture", row.Field<string>("prefecture")));
                    parameters2.Add(new SQLiteParameter("@address_1", row.Field<string>("address_1")));
                    parameters2.Add(new SQLiteParameter("@address_2", row.Field<string>("address_2")));
                    parameters2.Add(new SQLiteParameter("@address_3", row.Field<string>("address_3")));
                    parameters2.Add(new SQLiteParameter("@tel", row.Field<string>("tel")));
                    parameters2.Add(new SQLiteParameter("@fax", row.Field<string>("fax")));
                    parameters2.Add(new SQLiteParameter("@contactMailAddress", row.Field<string>("contact_mail_address")));
                    parameters2.Add(new SQLiteParameter("@contactDepartment", row.Field<string>("contact_department")));
                    parameters2.Add(new SQLiteParameter("@contactPosition", row.Field<string>("contact_position")));
                    parameters2.Add(new SQLiteParameter("@contactPersonName", row.Field<string>("contact_person_name")));
                    parameters2.Add(new SQLiteParameter("@reportType", row.Field<string>("report_type")));
                    parameters2.Add(new SQLiteParameter("@cutoffDate", row.Field<string>("cutoff_date")));
                    parameters2.Add(new SQLiteParameter("@cutoffDateMonthType", row.Field<string>("cutoff_date_month_type")));
                    parameters2.Add(new SQLiteParameter("@companyNameAlias", row.Field<string>("company_name_alias")));
                    parameters2.Add(new SQLiteParameter("@recordStatus", row.Field<string>("record_status")));
                    parameters2.Add(new SQLiteParameter("@effectiveDate", row.Field<string>("effective_date")));
                    parameters2.Add(new SQLiteParameter("@effectiveDateTermination", row.Field<string>("effective_date_termination")));
                    parameters2.Add(new SQLiteParameter("@branchBusinessCode", row.Field<string>("branch_business_code")));
                    parameters2.Add(new SQLiteParameter("@ccusCompanyId", row.Field<string>("ccus_company_id")));
                    parameters2.Add(new SQLiteParameter("@registeredUser", row.Field<string>("registered_user")));
                    parameters2.Add(new SQLiteParameter("@updatedUser", row.Field<string>("updated_user")));

                    // For a company changing to join, the clear-CCUS-ID update runs with the same
                    // parameters before the existence check. It runs once for every temp row, not
                    // once per company.
                    if (company.IsChangeToJoin)
                    {
                        sql = BaseCcusBulkImportSql.GetSqlUpdateCompanyToClearCcusCompanyId();
                        dbControl.ExecuteQuery(sql, parameters2.ToArray());
                    }

                    // HasCompany is called with the CSV company, not the temp row, so its
                    // arguments are the same for every row in this loop. Only database changes
                    // made by earlier rows can alter its answer.
                    if (HasCompany(dbControl, company))
                    {
                        // 更新
                        sql = BaseCcusBulkImportSql.GetSqlUpdateCompany();
                        dbControl.ExecuteQuery(sql, parameters2.ToArray());
                        // Status records which branch ran, and the caller can use it to tell an
                        // update from an insert.
                        company.Status = StatusUpdate;
                    }
                    else
                    {
                        // 新規登録
                        sql = BaseCcusBulkImportSql.GetSqlInsertCompany();
                        dbControl.ExecuteQuery(sql, parameters2.ToArray());
                        company.Status = StatusInsert;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the select, the clear, the update or the insert are logged and
                // rethrown, and rows already written for earlier temp rows are not undone here.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }

            return count;
        }
        #endregion
    }

}
