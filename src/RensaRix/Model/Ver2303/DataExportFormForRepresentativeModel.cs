/*
 * Builds the representative company's business report in two passes over one model instance, told
 * apart by the isOutput flag of GenerateBusinessReportForRepresentative. The make-data pass copies
 * the selection from a HashMap into fields, derives the reporting months and asks
 * WorkingHistoryModel to fill temporary report data. The output pass reads worker and stamp counts
 * and the saved monthly report, assembles a header dictionary and hands it to
 * OutputDesignatedFileFormModel for export. Both passes first work out which first-tier and own
 * company codes to use and read the construction tree. The make-data pass leaves the per-day
 * column labels in _columnDisplayList and may set _hasLowerExistsAnyBeingset, so it has to run
 * before the output pass on the same instance for the day columns to appear. Smaller helpers count
 * unregistered or zero-stamp workers, sum monthly stamps, clear tw_working_history, and format
 * contract codes and day labels for the header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2303.Sql;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model.Ver2303
{
    /// <summary>
    /// Relies on the base class for GetCcusInformation, FormatNumberFormatAll2 and
    /// ListGenerateFile. The instance fields carry state from one call to the next. Only _ownerOut
    /// and _isFilterFirstCompany are reset at the start of each pass; the other fields keep their
    /// values until they are overwritten.
    /// </summary>
    public class DataExportFormForRepresentativeModel : DataExportFormModel
    {
        private const int FormatAll = 0;
        private const int Format2 = 1;
        private const int Format4 = 2;
        private const int Format5 = 3;
        private const int Format6 = 4;

        //2016/01/22 Add Start
        private bool _ownerOut;
        /// <summary>
        /// Holds "True" when the report is narrowed to the first-tier company, otherwise the empty
        /// string. It is reset on every GenerateBusinessReportForRepresentative call and read again
        /// in CreateHeaderInfoForRport to decide whether the consignor agreement mark is shown.
        /// </summary>
        private string _isFilterFirstCompany;
        /// <summary>
        /// When true and the construction code is not the all-zero code, the header shows the
        /// trustee confirmation mark.
        /// </summary>
        private bool _lowerExists;
        /// <summary>
        /// Set to true by a make-data pass once any being-set has lower-tier construction tree
        /// rows. No code in this class resets it, so after that the lower-tier query is skipped on
        /// later make-data passes of this instance.
        /// </summary>
        private bool _hasLowerExistsAnyBeingset;
        /// <summary>
        /// Per-day column labels that WorkingHistoryModel returns in the make-data pass and that
        /// the output pass reads. When the list is null or empty the header gets no WorkingDay
        /// keys; when it is non-empty it must hold at least 31 entries.
        /// </summary>
        private List<string> _columnDisplayList;
        /// <summary>
        /// Full path of the copy made by FileCopyToEnvTempFolder; it is assigned only after the
        /// copy succeeds.
        /// </summary>
        public string ResultPath { get; set; }
        //2016/01/22 Add End

        //2016/10/24 バグ#7634対応カスタマイズ Add Start
        private string _reportingCompanyKyosaiKeiyakuCode = "";
        /// <summary>
        /// These fields are overwritten from the map on each
        /// CreateDataForRepresentativeMakeDataByBeingSet call and hold empty strings until the
        /// first such call.
        /// </summary>
        private string _reportingCompanyBranchCode = "";
        private string _reportingCompanyKyosaiKeiyakuName = "";
        private string _constructionCode = "";
        private string _constructionName = "";
        private string _primeKyosaiKeiyakuCode = "";
        private string _primeBranchCode = "";
        private string _primeKyosaiKeiyakuName = "";
        private string _constructionStart = "";
        private string _constructionEnd = "";
        private string _firstCompanyCode = "";
        private string _firstBranchCode = "";
        private string _firstCompanyName = "";
        private string _sendToCompanyCode = "";
        private string _sendToBranchCode = "";
        private string _sendToCompanyName = "";
        private string _reportStart = "";
        private string _reportEnd = "";
        private string _outputType = "";
        /// <summary>
        /// Cutoff day padded to two digits by CreateDataForRepresentativeMakeDataByBeingSet. The
        /// make-data pass compares it with "31" to choose between one and two reporting months.
        /// </summary>
        private string _cutoffDate = "";
        private string _reportType = "";
        private string _outputFolder="";
        //2016/10/24 バグ#7634対応カスタマイズ Add End

        //2019/01/10_現場ID定義 Add Start
        CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();
        //2019/01/10_現場ID定義 Add End


        //2019/01/10_現場ID定義 ADD Start
        /// <summary>
        ///     Get a query result with multiple construction beingset for  representative
        /// </summary>
        /// <returns>DataTable - Query result</returns>
        public DataTable GetDtMultipleConstructionBeingSet(DbControl dbControl)
        {
            //Query parameter has three pieces of information, for getting the query results
            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
                new SQLiteParameter("@contractorKyosaiKeiyakuCode", _objCurrentCond.SelectedContractorKyosaiKeiyakuCode),
                new SQLiteParameter("@contractorBranchCode", _objCurrentCond.SelectedContractorBranchCode),
                new SQLiteParameter("@contractorConstructionCode", _objCurrentCond.SelectedConstructionCode)
            };

            //Get SQL for construction multiple BeingSets
            string sql = DataExportFormForRepresentativeSql.GetSqlMultipleConstructionAggregationBeingSetForRepresentative();

            //Query execution
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }
        //2019/01/10_現場ID定義 ADD End


        //2016/01/22 Add Start
        public int CreateDataForRepresentativeOutput(DbControl dbControl, HashMap map)
        {
            int resultCode = 0;
            // Runs the output pass (isOutput true), which reads the _columnDisplayList left by an
            // earlier make-data pass. The result is the export's result code, or 0 when the format
            // number does not select an export.
            resultCode = GenerateBusinessReportForRepresentativeOutput(dbControl, map);

            return resultCode;
        }

        /// <summary>
        ///     Count workers not registered in the working history for representative
        /// </summary>
        /// <param name="dbControl">DBController</param>
        /// <param name="map"> Map hold data</param>
        /// <returns> number of record</returns>
        public int SearchNotRegisteredWorkerRepresentative(DbControl dbControl, HashMap map)
        {
            // The contractor codes and the report start and end are bound as the strings stored in
            // the map, with no parsing or reformatting here.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
                new SQLiteParameter("@kyosai_keiyaku_code", map.Get("SelectedContractorKyosaiKeiyakuCode")),
                new SQLiteParameter("@branch_code", map.Get("SelectedContractorBranchCode")),
                new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")),
                new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE"))
            };

            string sql = DataExportFormForRepresentativeSql.GetSQLSearchNotRegisteredWorkerFromWorkingHistoryForRepresentative();
            // Only the row count is used, so each returned row counts as one unregistered worker;
            // an empty result gives 0.
            return dbControl.QuerySelect(sql, paramList.ToArray()).Rows.Count;
        }

        /// <summary>
        ///     Count workers with zero stamps for representative
        /// </summary>
        /// <param name="dbControl">DBController</param>
        /// <param name="map"> Map hold data</param>
        /// <returns> number of record</returns>
        public int SearchZeroStampWorkerRepresentative(DbControl dbControl, HashMap map)
        {
            bool filterFirstCompany = true;
            string kyosaiKeiyakuCode = map.Get("SelectedContractorKyosaiKeiyakuCode");
            string branchCode = map.Get("SelectedContractorBranchCode");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            // Both sides of & are always evaluated, so both selected codes must be non-null for
            // Equals to run. When the selected contractor is itself the first-tier company (the
            // same contract and branch codes), the SQL is built without the first-company filter.
            // For example, a selected 1234567/001 with first 1234567/001 gives false, and any
            // mismatch keeps true.
            if (kyosaiKeiyakuCode.Equals(firstKyosaiKeiyakuCode) & branchCode.Equals(firstBranchCode))
            {
                filterFirstCompany = false;
            }

            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
                new SQLiteParameter("@kyosai_keiyaku_code", kyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", branchCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", firstBranchCode),
                new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")),
                new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE"))
            };

            // The flag only changes the SQL text; the first-company parameters are bound in both
            // cases.
            string sql = DataExportFormForRepresentativeSql.GetSQLSearchZeroStampWorkerForRepresentative(filterFirstCompany);
            return dbControl.QuerySelect(sql, paramList.ToArray()).Rows.Count;
        }

        /// <summary>
        ///     Get total stamps of the monthly working history
        /// </summary>
        /// <param name="dbControl">DBController</param>
        /// <param name="map"> Map hold data</param>
        /// <returns> total stamps</returns>
        public int GetSumTotalStampsWorkingHistoryMonthly(DbControl dbControl, HashMap map)
        {
            int totalStamps = 0;
            // Unlike the two counting methods above, this reads the construction tree keys
            // (kyosai_keiyaku_code, branch_code, construction_code and so on), not the Selected...
            // keys, so the caller has to fill those keys.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            // The upper company is bound as the receiver and the own company as the reporter.
            string receiverKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string receiverBranchCode = map.Get("upper_branch_code");
            string reporterKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string reporterBranchCode = map.Get("own_branch_code");
            // CutoffDateYmd is the yyyy/MM/dd value the make-data pass writes into the map. It is
            // reformatted here by Util.FormatDateTimeStringChanger before binding.
            string cutoffDateYmd = Util.FormatDateTimeStringChanger(map.Get("CutoffDateYmd"), false);

            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode),
                new SQLiteParameter("@receiverBranchCode", receiverBranchCode),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reporterBranchCode),
                new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd)
            };

            // The first-tier and reporter codes also go to the SQL builder, so the statement text
            // itself depends on them and not only the bound values.
            string sql = DataExportFormForRepresentativeSql.GetSqlSelectTrWorkingHistoryMonthlyForRepresentative(
                firstKyosaiKeiyakuCode, firstBranchCode, reporterKyosaiKeiyakuCode, reporterBranchCode);
            DataTable dt = dbControl.QuerySelect(sql, paramList.ToArray());
            // With no rows the total stays 0. A database null in total_stamps also becomes 0
            // through Util.DbNullToZero.
            if (dt.Rows.Count > 0)
            {
                totalStamps = Util.DbNullToZero(dt.Rows[0]["total_stamps"]);
            }
            return totalStamps;
        }

        /// <summary>
        ///     get Data For Representative Make Data By BeingSet
        /// </summary>
        /// <param name="dbControl">DBController</param>
        /// <param name="map"> Map hold data</param>
        /// <returns> number of record</returns>
        public int CreateDataForRepresentativeMakeDataByBeingSet(DbControl dbControl, HashMap map)
        {
            //GET  OutputOperationType
            string outputOperationType = map.Get("OutputOperationType");
            //報告会社共済契約社コード
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            //報告会社支店コード
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            //報告会社共済契約者名
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            //工事コード
            _constructionCode = map.Get("construction_code");
            //工事名
            _constructionName = map.Get("construction_name");
            //  2019/01/11 元請会社の表示名称修正
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            //  2019/01/11 元請会社の表示名称修正
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            //  2019/01/11 元請会社の表示名称修正
            _primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");
            //工事開始日
            _constructionStart = map.Get("construction_starting_date");
            //工事終了日
            _constructionEnd = map.Get("construction_completion_date");
            //１次会社共済契約社コード
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            //１次会社支店コード
            _firstBranchCode = map.Get("first_branch_code");
            //１次会社共済契約社名
            _firstCompanyName = map.Get("first_kyosai_keiyaku_name");
            //送付先会社共済契約社コード
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            //送付先会社支店コード
            _sendToBranchCode = map.Get("upper_branch_code");
            //送付先会社共済契約社名
            _sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");
            //報告月(開始)
            _reportStart = map.Get("REPORT_START_DATE");
            //報告月(終了)
            _reportEnd = map.Get("REPORT_END_DATE");
            // Only the copy in the field is padded to two digits: "5" becomes "05", while "20" and
            // "31" stay as they are. The map keeps the original text, which
            // GenerateBusinessReportForRepresentative parses later. cutoff_date must be non-null
            // for Length to be read.
            string cutoff_date = map.Get("cutoff_date");
            if (cutoff_date.Length == 1)
            {
                cutoff_date = "0" + cutoff_date;
            }
            //締日
            _cutoffDate = cutoff_date;
            //対象者
            _reportType = map.Get("report_type");
            //出力先
            _outputFolder = map.Get("FOLDER_NAME");
            // Any operation type other than "businessReport" skips generation and returns 0.
            int resultCode = 0;
            //GENERATION setting for 操作区分 of businessReport Data 
            if (outputOperationType == "businessReport")
            {
                //Main process of data generation for 業務報告書
                resultCode = GenerateBusinessReportForRepresentativeMakeDataByBeingSet(dbControl, map);
            }
            return resultCode;
        }
        
        /// <summary>
        /// DELETE date in tw_working_history
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteTwWorkingHistory(DbControl dbControl)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
            };

            // The delete takes no parameters, so the empty array built above is passed. No result
            // or row count is read back from ExecuteQuery.
            string sql = DataExportFormForRepresentativeSql.GetSqlDeleteTwWorkingHistory();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }

        private int GenerateBusinessReportForRepresentativeMakeDataByBeingSet(DbControl dbControl, HashMap map)
        {
            // Runs the shared generator with isOutput false, so no file is written. This pass only
            // fills temporary report data and map entries, and it returns 0 unless an exception is
            // thrown.
            int resultCode = 0;

            // Generate report data
            resultCode = GenerateBusinessReportForRepresentative(dbControl, map, false);
            return resultCode;
        }

        /// <summary>
        ///     Gets List of cutoff date with set of report term (include begin and end of term).
        /// </summary>
        /// <param name="cutoffDay"></param>
        /// <param name="reportStart"></param>
        /// <param name="reportEnd"></param>
        /// <returns></returns>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> res = new List<DateTime>();
            // int.Parse and DateTime.Parse throw on text they cannot read, so all three inputs
            // must be valid.
            int cutoffDayN = int.Parse(cutoffDay);
            DateTime reportStartD = DateTime.Parse(reportStart);
            DateTime reportEndD = DateTime.Parse(reportEnd);

            // Walks backwards one cutoff period at a time. Util.GetCutoffDate gives the period
            // containing reportEndD, that period's end is kept, and the next probe is the day
            // before the period's start. The loop ends only because each period starts earlier
            // than the previous probe.
            while (true)
            {
                DateTime cutoffDateStart, cutoffDateEnd;
                Util.GetCutoffDate(reportEndD, cutoffDayN, out cutoffDateStart, out cutoffDateEnd);

                //While current cutoffDateEnd date had add to List, all reporting date were finished add to List.
                if (cutoffDateEnd < reportStartD)
                {
                    // Stops at the first period that ends before reportStart. A period that ends
                    // inside the span but starts before it is still included.
                    break;
                }
                // Only the end date of each period is collected, not its start.
                res.Add(cutoffDateEnd);

                //Set next calculate date
                reportEndD = cutoffDateStart.AddDays(-1d);
            }

            // Dates are gathered newest first, so sorting returns them oldest first. A span whose
            // end lies before its start gives an empty list.
            res.Sort();
            return res;
        }
                
        /// <summary>
        /// Generate data for report
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <param name="isOutput"></param>
        /// <returns></returns>
        private int GenerateBusinessReportForRepresentative(DbControl dbControl, HashMap map, bool isOutput)
        {
            // FormatNumber and OutputFileType matter only in the output pass. FOLDER_NAME is used
            // both as the OutputDesignatedFileFormModel folder and as the header's ExportPath.
            string formatNumber = map.Get("FormatNumber");
            string outputFileType = map.Get("OutputFileType");
            string fileOutPath = map.Get("FOLDER_NAME");
            string exportPath = map.Get("ExportPath");
            WorkingHistoryModel workingHistoryModel = new WorkingHistoryModel();

            #region Reset index
            // inputHashMap is the query input for the construction tree. It starts from the prime
            // contractor and construction keys and receives the first, upper and own codes worked
            // out below.
            HashMap inputHashMap = new HashMap();
            inputHashMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
            inputHashMap.Put("branch_code", map.Get("branch_code"));
            inputHashMap.Put("construction_code", map.Get("construction_code"));

            // The first and own codes start as the map values and may be replaced by the owner
            // rules below before they go into inputHashMap.
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");

            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            // Both flags are reset here so that a previous pass on this instance does not carry
            // over into this one.
            _ownerOut = false;

            bool electronicApplicationStatus = false;
            // Only the exact text "Y" counts as an electronic application.
            if (map.Get("electronic_application_status") == "Y")
            {
                electronicApplicationStatus = true;
            }

            _isFilterFirstCompany = string.Empty;

            // The owner case is when the reporting company is the prime contractor itself. With an
            // electronic application the first-tier codes become the own codes. Otherwise, if the
            // first-tier company differs from the prime, the report is filtered to that company
            // and the own codes are replaced by the first-tier codes. In every owner case
            // _ownerOut is set.
            if (map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") && 
                map.Get("branch_code") == map.Get("own_branch_code"))
            {
                if (electronicApplicationStatus)
                {
                    firstKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
                    firstBranchCode = map.Get("own_branch_code");
                }
                else if (!firstKyosaiKeiyakuCode.Equals(map.Get("kyosai_keiyaku_code")) || 
                         !firstBranchCode.Equals(map.Get("branch_code")))
                {
                    _isFilterFirstCompany = "True";
                    // Only here is IsFilterFirstCompany written back to the caller's map; in the
                    // other cases the map keeps whatever value it already had.
                    map.Put("IsFilterFirstCompany", _isFilterFirstCompany);
                    ownKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
                    ownBranchCode = firstBranchCode;
                }

                _ownerOut = true;
            }

            inputHashMap.Put("IsFilterFirstCompany", _isFilterFirstCompany);
            inputHashMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            inputHashMap.Put("first_branch_code", firstBranchCode);
            inputHashMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            inputHashMap.Put("upper_branch_code", map.Get("upper_branch_code"));
            inputHashMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            inputHashMap.Put("own_branch_code", ownBranchCode);
            inputHashMap.Put("electronic_application_status", map.Get("electronic_application_status"));

            // Queries the tree with the codes chosen above; only the first row is used for names,
            // addresses and corporate numbers.
            DataTable companyConstructionTreeData = workingHistoryModel.GetConstructionTreeDataOne(dbControl, inputHashMap);

            //2019/01/08  This program contains a modification for getting the effective construction information
            if (companyConstructionTreeData.Rows.Count == 0)
            {
                // An empty tree result stops both passes with an exception rather than a result
                // code.
                throw new Exception("Error. There is no tr_construction_tree.");
            }

            //Confirm if at least one or more data exists in the lower layer for the target construction information.
            if (!isOutput && !_hasLowerExistsAnyBeingset)
            {
                // Only the make-data pass checks the lower layer, and only until one being-set has
                // found rows; the output pass never runs this query.
                if (workingHistoryModel.GetConstructionTreeLower(dbControl, inputHashMap).Rows.Count > 0)
                {
                    _hasLowerExistsAnyBeingset = true;
                }
            }

            DataRow drConstructionTreeData = companyConstructionTreeData.Rows[0];

            string constructionName = drConstructionTreeData["construction_name"].ToString();
            // The tree row's kyosai_keiyaku_name is used as the prime contractor's name.
            string primeKyosaiKeiyakuName = drConstructionTreeData["kyosai_keiyaku_name"].ToString();
            string firstName = drConstructionTreeData["first_kyosai_keiyaku_name"].ToString();
            string upperName = drConstructionTreeData["upper_kyosai_keiyaku_name"].ToString();
            string ownKyosaiKeiyakuCode2 = drConstructionTreeData["own_kyosai_keiyaku_code"].ToString();
            string ownKyosaiKeiyakuName = drConstructionTreeData["own_kyosai_keiyaku_name"].ToString();
            // The address fields go through Util.DbNullToStringEmpty after ToString. The post code
            // is also formatted by Util.FormatPostCodeChanger with both flags true.
            string postCode = Util.FormatPostCodeChanger(Util.DbNullToStringEmpty(drConstructionTreeData["post_code"].ToString()),true, true);
            string prefecture = Util.DbNullToStringEmpty(drConstructionTreeData["prefecture"].ToString());
            string address1 = Util.DbNullToStringEmpty(drConstructionTreeData["address_1"].ToString());
            string address2 = Util.DbNullToStringEmpty(drConstructionTreeData["address_2"].ToString());
            string address3 = Util.DbNullToStringEmpty(drConstructionTreeData["address_3"].ToString());
            string tel = Util.DbNullToStringEmpty(drConstructionTreeData["tel"].ToString());
            string remarksToReceptor = drConstructionTreeData["remarks_to_receptor"].ToString();
            string primeCorporateNumber = Util.DbNullToStringEmpty(drConstructionTreeData["prime_corporate_number"].ToString());
            string firstCorporateNumber = Util.DbNullToStringEmpty(drConstructionTreeData["first_corporate_number"].ToString());
            string upperCorporateNumber = Util.DbNullToStringEmpty(drConstructionTreeData["upper_corporate_number"].ToString());
            string ownCorporateNumber = Util.DbNullToStringEmpty(drConstructionTreeData["own_corporate_number"].ToString());
            // The prime, first and upper codes shown in the header come from inputHashMap, after
            // the owner rules. The own code and branch come from the tree row.
            string primeKyosaiKeiyakuCode = inputHashMap.Get("kyosai_keiyaku_code");
            string firstKyosaiKeiyakuCode2 = inputHashMap.Get("first_kyosai_keiyaku_code");
            string upperKyosaiKeiyakuCode = inputHashMap.Get("upper_kyosai_keiyaku_code");
            string ownBranchCode2 = drConstructionTreeData["own_branch_code"].ToString();
            // Rows[0] is taken directly, so GetCcusInformation must return at least one row for
            // the own company or the indexer throws.
            DataRow drCcusInfo = GetCcusInformation(dbControl, map.Get("kyosai_keiyaku_code"), map.Get("branch_code"),
                map.Get("construction_code"), ownKyosaiKeiyakuCode2, ownBranchCode2).Rows[0];
            string ccusCompanyId = Util.DbNullToStringEmpty(drCcusInfo["ccus_company_id"]);
            string siteId = Util.DbNullToStringEmpty(drCcusInfo["site_id"]);

            //2016/07/22 Add Start
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                // For each of the own, first, prime and upper companies, a non-empty corporate
                // number replaces the displayed contract code with the literal shown. These checks
                // change only the local display copies, not inputHashMap.
                ownKyosaiKeiyakuCode2 = "未加入";
            }

            if (!string.IsNullOrEmpty(firstCorporateNumber))
            {
                firstKyosaiKeiyakuCode2 = "未加入";
            }

            if (!string.IsNullOrEmpty(primeCorporateNumber))
            {
                primeKyosaiKeiyakuCode = "未加入";
            }

            if (!string.IsNullOrEmpty(upperCorporateNumber))
            {
                upperKyosaiKeiyakuCode = "未加入";
            }

            // An owner report without the first-company filter is an all-office summary. This
            // applies when the prime contractor reports and either the application is electronic
            // or the first-tier company is the prime itself.
            if (_ownerOut && _isFilterFirstCompany.Equals(string.Empty))
            {
                // The first and own names become the literal shown, and the codes, address parts,
                // phone number and CCUS company ID are blanked. With an electronic application the
                // upper name and code are replaced as well.
                firstName = "全事業所";
                ownKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCode2 = "";
                firstKyosaiKeiyakuCode2 = "";
                inputHashMap.Put("first_kyosai_keiyaku_code", "");
                postCode = "";
                prefecture = "";
                address1 = "";
                address2 = "";
                address3 = "";
                tel = "";
                ccusCompanyId = "";

                if (electronicApplicationStatus)
                {
                    upperName = "建退共";
                    upperKyosaiKeiyakuCode = "";
                }
            }
            #endregion

            #region Header data  fro report
            #region Area for reporting for 1 year
            int countOfTotalWorkers = 0;
            int countOfTotalStamps = 0;
            // The unboxing cast throws if SelectedCutoffDate is missing or is not a DateTime.
            DateTime cutoffDate = (DateTime)map.GetObject("SelectedCutoffDate");
            if (!isOutput)
            {
                //1 year report reporting month specification
                string reportingMonth1 = cutoffDate.ToString("yyyyMM");
                string reportingMonth2 = "";
                // With the cutoff "31" only the cutoff month is reported; otherwise the period
                // spans two months. For example, cutoffDate 2023-03-20 gives WorkingYearMonth1
                // "202302" and WorkingYearMonth2 "202303".
                if (!_cutoffDate.Equals("31"))
                {
                    reportingMonth1 = cutoffDate.AddMonths(-1).ToString("yyyyMM");
                    reportingMonth2 = cutoffDate.ToString("yyyyMM");
                }
            
                //2 years report term from - to
                // 2016/01/22 Add Start
                string reportingYearMonthDayCutoffDate = cutoffDate.ToString("yyyy/MM/dd");

                //2 year report reporting month specification
                map.Put("CutoffDateYmd", reportingYearMonthDayCutoffDate);
                map.Put("report_type", map.Get("report_type"));
                // These entries go into the same map that is later passed to
                // CreateTemporaryReportDataForRepresentativeByBeingSet. CutoffDateYmd is also the
                // key GetSumTotalStampsWorkingHistoryMonthly reads. The names stored here are the
                // ones after the owner rules.
                map.Put("WorkingYearMonth1", reportingMonth1);
                map.Put("WorkingYearMonth2", reportingMonth2);
                map.Put("first_kyosai_keiyaku_name", firstName);
                map.Put("upper_kyosai_keiyaku_name", upperName);
                #endregion
            // 2016/01/22 Add End
            }

            // The default period start is one day after the cutoff, moved one month back. For
            // example, cutoffDate 2023-03-20 gives 2023-02-21.
            DateTime reportStartDate = cutoffDate.AddDays(1).AddMonths(-1);

            string cutoffDateString = map.Get("cutoff_date");
            int cutoffDateInt = int.Parse(cutoffDateString);
            // The correction runs when clamping to a short month made the start day no larger than
            // the cutoff day. With cutoff 30 and cutoffDate 2023-02-28, adding a day gives
            // 2023-03-01 and moving a month back gives 2023-02-01. Day 1 ≤ 30, and if
            // Util.GetEndOfMonth returns 2023-01-31, then 30 < 31 and the start becomes
            // 2023-01-31.
            if (cutoffDateString != "31" && reportStartDate.Day <= cutoffDateInt) // if not end of month
            {
                // get previous month end date
                DateTime beginDayEndMonth = Util.GetEndOfMonth(cutoffDate.AddMonths(-1));
                // It is required that the cutoff date date is smaller than the number of days of the month
                if (cutoffDateInt < beginDayEndMonth.Day)
                {
                    // The check above keeps cutoffDateInt + 1 no larger than that month's last
                    // day, so the constructor always gets a valid day.
                    reportStartDate = new DateTime(beginDayEndMonth.Year, beginDayEndMonth.Month, cutoffDateInt + 1);
                }
                else
                {
                    // With cutoff 30 and cutoffDate 2023-03-30, clamping gives 2023-02-28. 30 is
                    // not below 28, so the start becomes 2023-02-28 plus one day, which is
                    // 2023-03-01.
                    reportStartDate = cutoffDate.AddMonths(-1).AddDays(1);
                }
            }

            if (isOutput)
            {
                // Before the map goes to GetCountOfWorkersAndStamps, the upper company is copied
                // in as receiver and the own company as reporter.
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));
                DataTable dtCountOfWorkersAndStamps = workingHistoryModel.GetCountOfWorkersAndStamps(dbControl, map);
                if (dtCountOfWorkersAndStamps.Rows.Count > 0)
                {
                    DataRow dr = dtCountOfWorkersAndStamps.Rows[0];
                    // The first two columns are read by position as workers, then stamps; with no
                    // row both stay 0.
                    countOfTotalWorkers = Util.DbNullToZero(dr[0].ToString());
                    countOfTotalStamps = Util.DbNullToZero(dr[1].ToString());
                }

                // Uses the local first-tier codes, not the copies in inputHashMap, and passes the
                // cutoff as yyyyMMdd.
                DataTable dtMonthlyReport = GetMonthlyReport(dbControl, 
                    inputHashMap.Get("kyosai_keiyaku_code"), inputHashMap.Get("branch_code"), inputHashMap.Get("construction_code"), firstKyosaiKeiyakuCode, 
                    firstBranchCode, inputHashMap.Get("upper_kyosai_keiyaku_code"), inputHashMap.Get("upper_branch_code"), 
                    inputHashMap.Get("own_kyosai_keiyaku_code"), inputHashMap.Get("own_branch_code"), cutoffDate.ToString("yyyyMMdd"));
                string refenceNo1, refenceNo2, refenceNo3, refenceNo4, additionalText, reportingDate01, reportingDate02, reportingDate03, reportingDate04;
                // Every reference number, the additional text and every reporting date default to
                // the empty string when no monthly report row exists, which later gives empty date
                // parts in the header.
                refenceNo1 = refenceNo2 = refenceNo3 = refenceNo4 = additionalText = reportingDate01 = reportingDate02 = reportingDate03 = reportingDate04 = "";

                if (dtMonthlyReport.Rows.Count > 0)
                {
                    DataRow dr = dtMonthlyReport.Rows[0];
                    refenceNo1 = dr["reference_number_01"].ToString();
                    refenceNo2 = dr["reference_number_02"].ToString();
                    refenceNo3 = dr["reference_number_03"].ToString();
                    refenceNo4 = dr["reference_number_04"].ToString();
                    additionalText = dr["additional_text_01"].ToString();
                    reportingDate01 = dr["reporting_date_01"].ToString();
                    reportingDate02 = dr["reporting_date_02"].ToString();
                    reportingDate03 = dr["reporting_date_03"].ToString();
                    reportingDate04 = dr["reporting_date_04"].ToString();
                }
                #endregion

                HashMap headerinfo = new HashMap();
                // headerinfo is the intermediate map that CreateHeaderInfoForRport turns into the
                // export dictionary, so its keys must match the names that method reads.
                headerinfo.Put("OutputFileType", "3");// A through hard-cord
                headerinfo.Put("ExportPath", map.Get("FOLDER_NAME"));
                headerinfo.Put("reference_number_01", refenceNo1);
                headerinfo.Put("reference_number_02", refenceNo2);
                headerinfo.Put("reference_number_03", refenceNo3);
                headerinfo.Put("reference_number_04", refenceNo4);
                headerinfo.Put("additional_text_01", additionalText);
                headerinfo.Put("reporting_date_01", reportingDate01);
                headerinfo.Put("reporting_date_02", reportingDate02);
                headerinfo.Put("reporting_date_03", reportingDate03);
                headerinfo.Put("reporting_date_04", reportingDate04);
                headerinfo.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode);
                headerinfo.Put("FirstCompanyName", upperName); // upper_kyosai_keiyaku_name
                // The creation date fields are filled from the cutoff date, not from the current
                // clock.
                headerinfo.Put("NowYear", cutoffDate.Year.ToString()); //Year,month and day for creation date
                headerinfo.Put("NowMonth", cutoffDate.Month.ToString());  //Year,month and day for creation date
                headerinfo.Put("NowDay", cutoffDate.Day.ToString()); //Year,month and day for creation date
                headerinfo.Put("OwnCompanyName", ownKyosaiKeiyakuName); // own_kyosai_keiyaku_name
                // The address joins the formatted post code, a full-width space and the prefecture
                // and address lines with no separators between them.
                headerinfo.Put("Address", postCode + "　" + prefecture + address1 + address2 + address3); //Contractor address
                headerinfo.Put("tel", tel); //contractor's phone number
                headerinfo.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode2); //Contractor Jyosai contact codenumber
                headerinfo.Put("construction_name", constructionName);
                headerinfo.Put("construction_code", inputHashMap.Get("construction_code"));
                headerinfo.Put("remarks_to_receptor", remarksToReceptor); //Remarks
                headerinfo.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCode); //Code of fundamental company co-aid agreement
                headerinfo.Put("PrimeCompanyName", primeKyosaiKeiyakuName); //Fundamental company name
                headerinfo.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode2); //Jyosai agreement of primary work co-task
                headerinfo.Put("FirstCompanyName2", firstName); //Name of the primary work

                //Calculation period for total number of worker and total number of stamps, from - to
                headerinfo.Put("StartYear", reportStartDate.Year.ToString());
                headerinfo.Put("StartMonth", reportStartDate.Month.ToString());
                headerinfo.Put("StartDay", reportStartDate.Day.ToString());
                headerinfo.Put("EndYear", cutoffDate.Year.ToString());
                headerinfo.Put("EndMonth", cutoffDate.Month.ToString());
                headerinfo.Put("EndDay", cutoffDate.Day.ToString());

                headerinfo.Put("receiver_kyosai_keiyaku_name", upperName); // upper_kyosai_keiyaku_name
                headerinfo.Put("CountOfTotalStamps", countOfTotalStamps.ToString()); // W_STAMPS of 12039-R
                headerinfo.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString()); // W_WORKERS of 12039-R
                headerinfo.Put("OneDayTicket", "");
                headerinfo.Put("first_branch_code", inputHashMap.Get("first_branch_code"));
                headerinfo.Put("IsFilterFirstCompany", inputHashMap.Get("IsFilterFirstCompany")); // IsFilterFirstCompany
                headerinfo.Put("electronic_application_status", inputHashMap.Get("electronic_application_status")); // electronic_application_status
                headerinfo.Put("SenderFormTitle", inputHashMap.Get("SenderFormTitle")); // Sender Form Title
                headerinfo.Put("ccus_company_id", ccusCompanyId); // ccus_company_id
                headerinfo.Put("site_id", siteId); // site_id
                // ApplicationCommon.GetUnitPrice is given the period start date rather than the
                // cutoff date, and the literal shown is appended to its value.
                string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(reportStartDate));
                headerinfo.Put("UnitPrice", unitPrice);

                // Cutoff "31" is replaced by the literal shown; any other day is passed on as the
                // text in the map.
                if (cutoffDateString.Equals("31"))
                {
                    headerinfo.Put("cutoff_date", "月末");
                }
                else
                {
                    headerinfo.Put("cutoff_date", cutoffDateString);
                }
                headerinfo.Put("year", cutoffDate.Year.ToString());
                headerinfo.Put("month", cutoffDate.Month.ToString());
                headerinfo.Put("TemplateFlg", map.Get("TemplateFlg"));//2017/01/06 Add
                headerinfo.Put("ForCompanyConfirmation", string.Empty);
                headerinfo.Put("application_construction_code", map.Get("application_construction_code"));//20171225-この項―記動定義追加

                // Export format: "excel" maps to 1, "pdf" to 2, and anything else, including null,
                // to 3.
                int exportFormat = 3;
                if (outputFileType == "excel")
                {
                    exportFormat = 1;
                }
                else if (outputFileType == "pdf")
                {
                    exportFormat = 2;
                }
                else
                {
                    exportFormat = 3;
                }
                int reportFormat = 0;
                
                // Only a format number equal to FormatNumberFormatAll2 selects report format 99.
                // Any other value leaves 0, so nothing is exported and the method ends with 0.
                if (formatNumber == FormatNumberFormatAll2)
                {
                    reportFormat = 99;
                }
                
                if (reportFormat != 0)
                {
                    // _columnDisplayList from the make-data pass supplies the day columns here.
                    Dictionary<string, string> headerData = CreateHeaderInfoForRport(headerinfo, reportFormat,
                        _columnDisplayList);
                    OutputDesignatedFileFormModel outputModel = new OutputDesignatedFileFormModel(fileOutPath,
                        exportPath);
                    // The representative flag is set before exporting so the output model receives
                    // it for this export.
                    outputModel.IsRepresentative = true;
                    int resCode = outputModel.ExportForExcelFile(dbControl, headerData, exportFormat, reportFormat);

                    //Pack template file name executed to return value
                    foreach (HashMap objMap in outputModel.ListTemplateFile)
                    {
                        // Each template file that the export produced is appended to
                        // ListGenerateFile for the caller.
                        ListGenerateFile.Add(objMap);
                    }

                    // The export's own result code is returned unchanged.
                    return resCode;
                }
            }
            else
            {
                List<string> columnDisplayList;
                // In the make-data pass, WorkingHistoryModel builds the temporary report rows from
                // the map prepared above and returns the day column labels, which replace any
                // earlier list.
                workingHistoryModel.CreateTemporaryReportDataForRepresentativeByBeingSet(dbControl, map, out columnDisplayList);
                _columnDisplayList = columnDisplayList;
            }
            // Reached by every make-data pass and by any output pass whose format number does not
            // select an export.
            return 0;
        }

        //2016/01/22 Add Start
        private int GenerateBusinessReportForRepresentativeOutput(DbControl dbControl, HashMap map)
        {
            // Generate report data
            return GenerateBusinessReportForRepresentative(dbControl, map, true);
        }
        //2016/01/22 Add End

        /// <summary>
        ///     Get monthly report
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <param name="firstKyosaiKeiyakuCode"></param>
        /// <param name="firstBranchCode"></param>
        /// <param name="upperKyosaiKeiyakuCode"></param>
        /// <param name="upperBranchCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBrandCode"></param>
        /// <param name="workingYearMonthCutoffDate"></param>
        /// <returns></returns>
        private DataTable GetMonthlyReport(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
            string constructionCode, string firstKyosaiKeiyakuCode, string firstBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode, string ownKyosaiKeiyakuCode, string ownBrandCode, string workingYearMonthCutoffDate)
        {
            // The names bound here, including @ownBrandCode for the own branch code, are the names
            // the statement from ConfirmReportFormSql.GetSqlSelectMonthlyReport has to use.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>{
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBrandCode", ownBrandCode),
                new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate)
            };

            string sql = ConfirmReportFormSql.GetSqlSelectMonthlyReport();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        ///     Create header information for report output
        /// </summary>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map, int formatKind, List<string> columnDisplayList = null)
        {
            // currCond supplies the selected construction icon that decides the consignor
            // agreement mark.
            CurrentCondition currCond = CurrentCondition.GetInstance();
            // Each key is added once with Add, which throws on a duplicate. The later flag changes
            // use the indexer, so they overwrite the earlier values.
            Dictionary<string, string> headerData = new Dictionary<string, string>();

            headerData.Add("NowYear", map.Get("NowYear"));

            headerData.Add("NowMonth", map.Get("NowMonth"));

            headerData.Add("NowDay", map.Get("NowDay"));

            headerData.Add("OwnCompanyName", map.Get("OwnCompanyName"));

            headerData.Add("Address", map.Get("Address"));

            headerData.Add("Tel", (map.Get("tel")));

            // The OwnKyosaiKeiyakuName key receives the hyphen-formatted own contract code, not a
            // name.
            headerData.Add("OwnKyosaiKeiyakuName", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));

            headerData.Add("ConstructionName", (map.Get("construction_name")));

            //2019/01/08 #現場ＩＤ対応　ADD Start
            string constructionCode = map.Get("application_construction_code");//20171225-この項ー記動定義対応
            // The application construction code is used when present; a null or empty value falls
            // back to construction_code.
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = map.Get("construction_code");
            }
            headerData.Add("ConstructionCode", constructionCode);
            //2019/01/08 #現場ＩＤ対応　ADD End

            headerData.Add("StartYear", map.Get("StartYear")); //Start year of reporting period

            headerData.Add("StartMonth", map.Get("StartMonth")); //Start month of reporting period

            headerData.Add("StartDay", map.Get("StartDay")); //Start day of reporting period

            headerData.Add("EndYear", map.Get("EndYear")); //End year of reporting period

            headerData.Add("EndMonth", map.Get("EndMonth")); //End month of reporting period

            headerData.Add("EndDay", map.Get("EndDay")); //End day of reporting period

            //2016/01/22 Add Start  From here
            headerData.Add("SelectedFirstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")); //First job contract cooked number

            headerData.Add("SelectedFirstBranchCode", map.Get("first_branch_code")); //Primary work shop codes

            headerData.Add("IsFilterFirstCompany", map.Get("IsFilterFirstCompany")); //IsFilterFirstCompany

            // Both agreement marks start hidden and empty and are switched on only by the checks
            // below.
            headerData.Add("DispConsignorAgreement", "False");
            headerData.Add("ConsignorAgreement", string.Empty);

            headerData.Add("DispTrusteeConfirmation", "False");
            headerData.Add("TrusteeConfirmation", string.Empty);

            // For any construction code other than the all-zero one, the consignor mark is shown
            // when the selected icon is "first" or "second", or when the report is filtered to the
            // first-tier company.
            if (map.Get("construction_code") != "00000000000000000000")
            {
                if (currCond.SelectedConstructionIcon == "first" || currCond.SelectedConstructionIcon == "second" ||
                    _isFilterFirstCompany == "True")
                {
                    headerData["DispConsignorAgreement"] = "True";
                    headerData["ConsignorAgreement"] = "○";
                }
            }

            //20190114 ADD ->construction_code of Dummy in the case of "00000000000000000000"Make a lower layer if it does not exist FALSE
            if (map.Get("construction_code") != "00000000000000000000" && _lowerExists)
            {
                // The trustee confirmation mark needs both a code other than the all-zero one and
                // _lowerExists.
                headerData["DispTrusteeConfirmation"] = "True";
                headerData["TrusteeConfirmation"] = "○";
            }
            //2016/01/22 Add End

            string reportingDate01 = map.Get("reporting_date_01");
            string reportingDate02 = map.Get("reporting_date_02");
            string reportingDate03 = map.Get("reporting_date_03");
            string reportingDate04 = map.Get("reporting_date_04");
            // reporting_date_01 is cut by position as yyyyMMdd, so a non-empty value needs at
            // least 8 characters. For example, "20230331" gives "2023", "03" and "31", while an
            // empty or database-null value gives three empty parts.
            string nowYearFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty
                ? string.Empty
                : reportingDate01.Substring(0, 4);
            string nowMonthFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty
                ? string.Empty
                : reportingDate01.Substring(4, 2);
            string nowDayFormat2 = Util.DbNullToStringEmpty(reportingDate01) == string.Empty
                ? string.Empty
                : reportingDate01.Substring(6, 2);
            headerData.Add("NowYearFormat2", nowYearFormat2);
            headerData.Add("NowMonthFormat2", nowMonthFormat2);
            headerData.Add("NowDayFormat2", nowDayFormat2);

            headerData.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));

            headerData.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));

            headerData.Add("Workers", map.Get("CountOfTotalWorkers"));

            headerData.Add("WorkingDays", map.Get("CountOfTotalStamps"));

            //Copy same value of previous block

            headerData.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));

            headerData.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));

            headerData.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));

            headerData.Add("OneDayTicket", "");

            //Format empty characters

            headerData.Add("NowYear2", "");
            // The NowYear2, NowMonth2 and NowDay2 fields are always empty.
            headerData.Add("NowMonth2", "");
            headerData.Add("NowDay2", "");

            // reporting_date_02 feeds the Format4 fields, reporting_date_04 the Format6 fields and
            // reporting_date_03 the Format5 fields, each split the same way as above. Reference
            // numbers 02, 04 and 03 follow the same pairing.
            string nowYearFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(0, 4);
            string nowMonthFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(4, 2);
            string nowDayFormat4 = Util.DbNullToStringEmpty(reportingDate02) == string.Empty ? string.Empty : reportingDate02.Substring(6, 2);
            headerData.Add("NowYearFormat4", nowYearFormat4);
            headerData.Add("NowMonthFormat4", nowMonthFormat4);
            headerData.Add("NowDayFormat4", nowDayFormat4);

            headerData.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
            // FirstCompanyName here carries the upper company's name set by the caller, while
            // FirstCompanyName2 carries the first-tier name.
            headerData.Add("FirstCompanyName", map.Get("FirstCompanyName"));
            headerData.Add("upper_kyosai_keiyaku_code",FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));

            string nowYearFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(0, 4);
            string nowMonthFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(4, 2);
            string nowDayFormat6 = Util.DbNullToStringEmpty(reportingDate04) == string.Empty ? string.Empty : reportingDate04.Substring(6, 2);
            headerData.Add("NowYearFormat6", nowYearFormat6);
            headerData.Add("NowMonthFormat6", nowMonthFormat6);
            headerData.Add("NowDayFormat6", nowDayFormat6);

            headerData.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));
            headerData.Add("Remarks", map.Get("remarks_to_receptor"));
            headerData.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
            headerData.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
            headerData.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
            headerData.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));

            string nowYearFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(0, 4);
            string nowMonthFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(4, 2);
            string nowDayFormat5 = Util.DbNullToStringEmpty(reportingDate03) == string.Empty ? string.Empty : reportingDate03.Substring(6, 2);
            headerData.Add("NowYearFormat5", nowYearFormat5);
            headerData.Add("NowMonthFormat5", nowMonthFormat5);
            headerData.Add("NowDayFormat5", nowDayFormat5);

            headerData.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));

            //Output for all

            if (formatKind == 103 & map.Get("construction_code") != "00000000000000000000")
            {
                // With format kind 103 and any construction code other than the all-zero one, the
                // consignor section is shown but its mark is cleared, overriding the earlier
                // setting. Both sides of & are evaluated.
                headerData["DispConsignorAgreement"] = "True";
                headerData["ConsignorAgreement"] = string.Empty;
            }
            // Day columns are added only for a non-empty list. Indexes 0 to 30 are read, so a
            // non-empty list shorter than 31 entries throws ArgumentOutOfRangeException.
            if(columnDisplayList != null && columnDisplayList.Count != 0)
            {
                // Each label goes through RemoveZeroPadding, so "01" becomes 1 followed by the
                // suffix.
                headerData.Add("WorkingDay01", RemoveZeroPadding(columnDisplayList[0]));
                headerData.Add("WorkingDay02", RemoveZeroPadding(columnDisplayList[1]));
                headerData.Add("WorkingDay03", RemoveZeroPadding(columnDisplayList[2]));
                headerData.Add("WorkingDay04", RemoveZeroPadding(columnDisplayList[3]));
                headerData.Add("WorkingDay05", RemoveZeroPadding(columnDisplayList[4]));
                headerData.Add("WorkingDay06", RemoveZeroPadding(columnDisplayList[5]));
                headerData.Add("WorkingDay07", RemoveZeroPadding(columnDisplayList[6]));
                headerData.Add("WorkingDay08", RemoveZeroPadding(columnDisplayList[7]));
                headerData.Add("WorkingDay09", RemoveZeroPadding(columnDisplayList[8]));
                headerData.Add("WorkingDay10", RemoveZeroPadding(columnDisplayList[9]));

                headerData.Add("WorkingDay11", RemoveZeroPadding(columnDisplayList[10]));
                headerData.Add("WorkingDay12", RemoveZeroPadding(columnDisplayList[11]));
                headerData.Add("WorkingDay13", RemoveZeroPadding(columnDisplayList[12]));
                headerData.Add("WorkingDay14", RemoveZeroPadding(columnDisplayList[13]));
                headerData.Add("WorkingDay15", RemoveZeroPadding(columnDisplayList[14]));
                headerData.Add("WorkingDay16", RemoveZeroPadding(columnDisplayList[15]));
                headerData.Add("WorkingDay17", RemoveZeroPadding(columnDisplayList[16]));
                headerData.Add("WorkingDay18", RemoveZeroPadding(columnDisplayList[17]));
                headerData.Add("WorkingDay19", RemoveZeroPadding(columnDisplayList[18]));
                headerData.Add("WorkingDay20", RemoveZeroPadding(columnDisplayList[19]));

                headerData.Add("WorkingDay21", RemoveZeroPadding(columnDisplayList[20]));
                headerData.Add("WorkingDay22", RemoveZeroPadding(columnDisplayList[21]));
                headerData.Add("WorkingDay23", RemoveZeroPadding(columnDisplayList[22]));
                headerData.Add("WorkingDay24", RemoveZeroPadding(columnDisplayList[23]));
                headerData.Add("WorkingDay25", RemoveZeroPadding(columnDisplayList[24]));
                headerData.Add("WorkingDay26", RemoveZeroPadding(columnDisplayList[25]));
                headerData.Add("WorkingDay27", RemoveZeroPadding(columnDisplayList[26]));
                headerData.Add("WorkingDay28", RemoveZeroPadding(columnDisplayList[27]));
                headerData.Add("WorkingDay29", RemoveZeroPadding(columnDisplayList[28]));
                headerData.Add("WorkingDay30", RemoveZeroPadding(columnDisplayList[29]));

                headerData.Add("WorkingDay31", RemoveZeroPadding(columnDisplayList[30]));
            }

            headerData.Add("ccus_company_id", map.Get("ccus_company_id")); //particular in CCUS Partnership number
            headerData.Add("site_id", map.Get("site_id")); //particular of CCUS project ID

            headerData.Add("UnitPrice", map.Get("UnitPrice"));
            headerData.Add("cutoff_date", map.Get("cutoff_date"));
            headerData.Add("year", map.Get("year"));
            headerData.Add("month", map.Get("month"));
            //2017/01/06 Start
            if (!map.Get("TemplateFlg").Equals("True"))
            {
                // TemplateFlg becomes "True" only for the exact text "True" and "False" for
                // anything else. The map value must be non-null, since Equals is called on it.
                headerData.Add("TemplateFlg", "False");
            }
            else
            {
                headerData.Add("TemplateFlg", "True");
            }
            // ConvertToExcel5Flg is always "False" in this header.
            headerData.Add("ConvertToExcel5Flg", "False");
            //2017/01/06 End
            headerData.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));
            return headerData;
        }

        private int FileCopyToEnvTempFolder(string filePath)
        {
            int res = 0;
            try
            {
                // The temporary folder is created if it does not exist yet, before the copy.
                string tempFolderPath = ApplicationCommon.GetEnvTemporaryFolderPath();
                if (!Directory.Exists(tempFolderPath))
                {
                    Directory.CreateDirectory(tempFolderPath);
                }
                string fileName = Path.GetFileName(filePath);

                // File.Copy without overwrite throws if a file with the same name is already in
                // the folder; that, like any other failure in this block, ends in the catch.
                File.Copy(filePath, Path.Combine(tempFolderPath, fileName));
                // ResultPath is set only after the copy, so on failure it keeps its earlier value.
                ResultPath = Path.Combine(tempFolderPath, fileName);
            }
            catch (Exception)
            {
                // 出力先にファイルがロックされている時例外が発生する。
                res = 3007;
            }
            // Returns 0 on success and 3007 after any exception.
            return res;
        }

        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            int hyphenPosition = 2;

            // Codes shorter than 7 characters, including the empty string, come back unchanged.
            // The argument must not be null, since Length is read.
            if (kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            }

            // Codes starting with "100" are split after three characters and all others after two:
            // "1001234" gives "100-1234" and "1234567" gives "12-34567".
            if (kyosaiKeiyakuCode.Substring(0,3) == "100")
            {
                hyphenPosition = 3;
            }

            return kyosaiKeiyakuCode.Substring(0, hyphenPosition) 
                + "-" + kyosaiKeiyakuCode.Substring(hyphenPosition);
        }

        private string RemoveZeroPadding(string w)
        {
         
            int n;
            // A numeric label is parsed again, which drops leading zeros ("07" gives 7), and the
            // suffix is appended. Anything that does not parse, such as an empty label, is
            // returned unchanged.
            if (Int32.TryParse(w, out n))
            {
                return n.ToString() + "日";
            }
            else
            {
                return w;
            }
        }
    }
}
