using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model
{
    /// <summary>
    /// Holds per-run state in private fields, so one instance should drive one report run at a
    /// time. Each generation call overwrites those fields from its map. ResultPathList is replaced
    /// at the start of GenerateBusinessReport, and ResultPath is overwritten by every successful
    /// temp-folder copy, so after a run it names the last copied file.
    /// </summary>
    public class ConfirmReportFormModel : BaseModel
    {
        # region Fields

        //  タブインデックス
        private const int FormatAll = 0;
        /// <summary>
        /// Tab indices for the individual formats. Together with FormatAll at 0 they run from 0 to
        /// 4, one tab per report format.
        /// </summary>
        private const int Format2    = 1;
        private const int Format4    = 2;
        private const int Format5    = 3;
        private const int Format6    = 4;

        //  分割区分
        private const int FirstHalf = 0;

        //  全事業所出力フラグ
        private bool _ownerOut;

        //  一次会社でフィルターするか
        private string _isFilterFirstCompany;

        //  下位会社の有無
        private bool _lowerExists;

        #endregion


        #region PublicProperties

        //  出力パス
        public string ResultPath { get; set; }

        //  出力パス
        public List<string> ResultPathList { get; set; }

        //  元請情報_協勤共通キー_保存用
        private string _reportingCompanyKyosaiKeiyakuCode = "";

        //  元請情報_枝番共キー_保存用
        private string _reportingCompanyBranchCode = "";

        //  元請情報_会社名_保存用
        private string _reportingCompanyKyosaiKeiyakuName = "";

        //  工事名_工事キー_保存用
        private string _constructionCode = "";

        //  工事名_保存用
        private string _constructionName = "";

        //  一次会社_協勤共通キー_保存用
        private string _primeKyosaiKeiyakuCode = "";

        //  一次会社_枝番共キー_保存用
        private string _primeBranchCode = "";

        //  一次会社_会社名_保存用
        private string _primeKyosaiKeiyakuName = "";

        //  工事開始_保存用
        private string _constructionStart = "";

        //  工事終了_保存用
        private string _constructionEnd = "";
 
        //  対象下請_協勤共通キー_保存用
        private string _firstCompanyCode = "";

        //  対象下請_枝番共通キー_保存用
        private string _firstBranchCode = "";

        //  対象下請_会社名_保存用
        private string _firstCompanyName = "";

        //  送信先_協勤共通キー_保存用
        private string _sendToCompanyCode = "";

        //  送信先_枝番共通キー_保存用
        private string _sendToBranchCode = "";

        //  送信先_会社名_保存用
        private string _sendToCompanyName = "";


        //  報告期間_開始日_保存用
        private string _reportStart = "";

        //  報告期間_終了日_保存用
        private string _reportEnd = "";

        //  締め日_保存用
        private string _cutoffDate = "";

        //  報告種別_保存用
        private string _reportType = "";

        //  出力先フォルダー_保存用
        private string _outputFolder = "";

        #endregion


        #region Constructors

        //  コンストラクタ
        public ConfirmReportFormModel()
        {
            //  初期化
            ResultPathList = new List<string>();
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// tr_construction_treeからのデータ抽出
        /// </summary>
        /// <param name="dbControl">DBコントロール</param>       
        /// <param name="ownKyosaiKeiyakuCode">ログインユーザーの協勤共通キー</param>       
        /// <param name="ownBranchCode">ログインユーザーの枝番共通キー</param>
        /// <param name="constructionCode">対象工事全てのデータ</param>
        /// <returns></returns>
        public DataTable GetFirstCompanyInformation(
            DbControl dbControl,
            string kyosaiKeiyakuCode,
            string branchCode,
            string constructionCode,
            string ownKyosaiKeiyakuCode,
            string ownBranchCode)
        {

            //  パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };

            //  SQL
            string sql = string.Empty;
            // Picks the query by comparing the selected company with the logged-in company. Only
            // when both the code and the branch match is the query for all first-tier companies
            // used; any difference in either value selects the narrower query. Both queries
            // receive the same five parameters, so either SQL text may reference any of them.
            if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode && branchCode == ownBranchCode)
            {
                sql = WorkingHistoryFormSql.GetSqlAllFirstCompanyInformation();
            }
            else
            {
                sql = WorkingHistoryFormSql.GetSqlFirstCompanyInformation();
            }

            // The table from QuerySelect is returned as it is. An empty table means no tree rows
            // matched, and this method leaves it to the caller to decide what that means.
            return dbControl.QuerySelect(sql, param.ToArray());
        }

        /// <summary>
        /// tr_construction_treeからのデータ抽出(送付ボタン押下時の場合の使用)
        /// </summary>
        /// <param name="dbControl">DBコントロール</param>       
        /// <param name="ownKyosaiKeiyakuCode">ログインユーザーの協勤共通キー</param>       
        /// <param name="ownBranchCode">ログインユーザーの枝番共通キー</param>
        /// <param name="constructionCode">対象工事全てのデータ</param>
        /// <returns></returns>
        public DataTable GetUpperCompanyInformation(
            DbControl dbControl,
            string kyosaiKeiyakuCode,
            string branchCode,
            string constructionCode,
            string ownKyosaiKeiyakuCode,
            string ownBranchCode)
        {

            //  パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode)
            };

            //  SQL
            var sql = WorkingHistoryFormSql.GetSqlUpperCompanyInformation();

            // Unlike GetFirstCompanyInformation, this method does not branch on the logged-in
            // company. The same five parameters are always bound to the single upper-company
            // query.
            return dbControl.QuerySelect(sql, param.ToArray());
        }

        /// <summary>
        /// 項目と値を送付する時に必要になる作業日報の作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <param name="isSpecialFileSplit"></param>
        /// <returns></returns>
        public int GenerateFile(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
        {
            //  データ取得
            var opeType = map.Get("OutputOperationType");
            // Every call overwrites all of the saved-value fields from the map, so nothing from an
            // earlier run is carried into this one. The same loading is repeated in
            // CreateTwWorkingHistoryForWorkerReportByConstruction, so either entry point leaves
            // the instance holding the latest map's values.
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            _constructionCode = map.Get("construction_code");
            _constructionName = map.Get("construction_name");
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");

            _constructionStart = map.Get("construction_starting_date");
            _constructionEnd = map.Get("construction_completion_date");

            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _firstCompanyName = map.Get("first_kyosai_keiyaku_name");

            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");

            _reportStart = map.Get("REPORT_START_DATE");
            _reportEnd = map.Get("REPORT_END_DATE");

            var cutoffDate = map.Get("cutoff_date");
            // Pads a one-character cutoff day to two digits, so "5" becomes "05" while "20" and
            // "99" pass unchanged. Later steps compare _cutoffDate with the literal "99" and parse
            // it as an integer, so they see the padded form. An empty value has length 0 and is
            // kept as it is.
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            _cutoffDate = cutoffDate;

            _reportType = map.Get("report_type");
            _outputFolder = map.Get("FOLDER_NAME");

            var result = 0;
            // Only the operation type "businessReport" leads to report generation. Any other value
            // returns 0 without touching the database or the file system.
            if (opeType == "businessReport")
            {
                // isSpecialFileSplit is passed through unchanged. For every reporting date it
                // decides whether the period is exported as one file set or as two halves.
                result = GenerateBusinessReport(dbControl, map, isSpecialFileSplit);
            }

            return result;
        }

        //  月報レコードの保存
        public bool SaveRecordToMonthlyReport(DbControl dbControl, HashMap map)
        {
            // The ten key values read here are passed to GetMonthlyReport. InsertRecord and
            // UpdateRecord bind the same map keys, so the lookup and the later write are driven by
            // identical key values.
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            string workingYearMonthCutoffDate = map.Get("working_year_month_cutoff_date");

            //  キーで月報データ取得
            DataTable dt = GetMonthlyReport(dbControl, kyosaiKeiyakuCode, branchCode, constructionCode,
                firstKyosaiKeiyakuCode, firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode,
                ownKyosaiKeiyakuCode, ownBranchCode, workingYearMonthCutoffDate);

            //  データ有無でInsert/Update
            if (dt.Rows.Count == 0)
            {
                // Inserts when no row matched the key and updates otherwise. Either write must
                // report exactly one affected row, and any other count throws. As a result the
                // method returns true whenever it returns at all, and never returns false.
                if (1 != InsertRecord(dbControl, map))
                {
                    throw new Exception("Error insert tr_monthly.");
                }
            }
            else
            {
                if (1 != UpdateRecord(dbControl, map))
                {
                    throw new Exception("Error update tr_monthly.");
                }
            }
            return true;
        }

        public DataTable GetMonthlyReport(DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode,
            string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode, string ownKyosaiKeiyakuCode, string ownBrandCode, string workingYearMonthCutoffDate)
        {
            //  パラメータ作成
            var param = new List<SQLiteParameter>
            {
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

            var sql = ConfirmReportFormSql.GetSqlSelectMonthlyReport();
            return dbControl.QuerySelect(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報の作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public int CreateTwWorkingHistoryForWorkerReportByConstruction(
            DbControl dbControl,
            HashMap map)
        {
            // データ取得
            string opeType = map.Get("OutputOperationType");
            // Loads the same fields as GenerateFile, even though this method only fills the
            // temporary tables and writes no files.
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            _constructionCode = map.Get("construction_code");
            _constructionName = map.Get("construction_name");
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");

            _constructionStart = map.Get("construction_starting_date");
            _constructionEnd = map.Get("construction_completion_date");

            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _firstCompanyName = map.Get("first_kyosai_keiyaku_name");

            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");

            _reportStart = map.Get("REPORT_START_DATE");
            _reportEnd = map.Get("REPORT_END_DATE");

            var cutoffDate = map.Get("cutoff_date");
            // Same two-digit padding as in GenerateFile: "7" becomes "07". The padded value is
            // what GetReportingListWithSelectedSpan and the "99" check in the loop below receive.
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            _cutoffDate = cutoffDate;

            _reportType = map.Get("report_type");
            _outputFolder = map.Get("FOLDER_NAME");

            var formatNumber = map.Get("FormatNumber");
            var outputFileType = map.Get("OutputFileType");
            var outputDirPath = map.Get("FOLDER_NAME");
            var exportDirPath = map.Get("ExportPath");

            // 作業日報model
            var modelWh = new WorkingHistoryModel();

            // 作業日報出力に必要な情報を設定
            var confirmMap = new HashMap();
            // confirmMap carries the keys for the construction-tree lookups. The selected company,
            // branch and construction are copied as they are. The first-tier and own codes are
            // held in locals first, because the branch below may replace them before they are
            // stored.
            confirmMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
            confirmMap.Put("branch_code", map.Get("branch_code"));
            confirmMap.Put("construction_code", map.Get("construction_code"));
            var firstKyosaiKeiyakuCodeTree = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCodeTree = map.Get("first_branch_code");
            var ownKyosaiKeiyakuCodeTree = map.Get("own_kyosai_keiyaku_code");
            var ownBranchCodeTree = map.Get("own_branch_code");
            // Reset on every call, so a true value from a previous run cannot reach the
            // all-offices decision further down.
            _ownerOut = false;
            //  電子申請フラグ
            var appliStatY = false;
            // Only the exact string "Y" counts as an electronic application. Any other value,
            // including an empty one, leaves appliStatY false.
            if (map.Get("electronic_application_status") == "Y")
            {
                appliStatY = true;
            }

            //  対象会社（カレントの対象会社で判定する)
            _isFilterFirstCompany = string.Empty;
            // Runs only when the selected company and branch equal the logged-in company and
            // branch. With an electronic application, the first-tier codes become the own codes.
            // Without one, the first-tier company becomes the filter if its codes differ from the
            // selected company, and it also replaces the own codes sent to the tree queries. In
            // both sub-cases _ownerOut ends up true.
            if (map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") &&
                map.Get("branch_code") == map.Get("own_branch_code"))
            {
                //  電子申請により、ボタン表示になっているか判定(ログインユーザーでなく、申請提出した会社で判定する)
                if (appliStatY)
                {
                    firstKyosaiKeiyakuCodeTree = map.Get("own_kyosai_keiyaku_code");
                    firstBranchCodeTree = map.Get("own_branch_code");
                }
                else
                {
                    if (!firstKyosaiKeiyakuCodeTree.Equals(map.Get("kyosai_keiyaku_code")) ||
                        !firstBranchCodeTree.Equals(map.Get("branch_code")))
                    {
                        // The flag is also written back into the caller's map, but only when it is
                        // set. When it stays empty, the caller's map keeps whatever
                        // IsFilterFirstCompany value it already held.
                        _isFilterFirstCompany = "True";
                        //  ケア会社でフィルターする
                        map.Put("IsFilterFirstCompany", _isFilterFirstCompany);
                        ownKyosaiKeiyakuCodeTree = firstKyosaiKeiyakuCodeTree;
                        ownBranchCodeTree = firstBranchCodeTree;
                    }

                }

                _ownerOut = true;
            }

            // Stored even when empty, so the tree queries always find the key.
            // CreateHeaderInfoForRport reads the field copy rather than this entry.
            confirmMap.Put("IsFilterFirstCompany", _isFilterFirstCompany);
            confirmMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeTree);
            confirmMap.Put("first_branch_code", firstBranchCodeTree);
            confirmMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            confirmMap.Put("upper_branch_code", map.Get("upper_branch_code"));
            confirmMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCodeTree);
            confirmMap.Put("own_branch_code", ownBranchCodeTree);
            confirmMap.Put("electronic_application_status", map.Get("electronic_application_status"));
            //  作業日報情報取得
            DataTable dtConstructionTree = modelWh.GetConstructionTreeDataOne(dbControl, confirmMap);
            // The first tree row supplies every name, address and corporate number below. An empty
            // result therefore stops the run with an exception before any row is indexed.
            if (dtConstructionTree.Rows.Count == 0)
            {
                throw new Exception("Error. There is no tr_construction_tree.");
            }

            // _lowerExists becomes true as soon as the lower-tree query returns any row.
            // CreateHeaderInfoForRport reads this field to show the trustee-confirmation mark.
            DataTable dtConstructionTreeLower = modelWh.GetConstructionTreeLower(dbControl, confirmMap);
            _lowerExists = false;
            if (dtConstructionTreeLower.Rows.Count > 0)
            {
                _lowerExists = true;
            }

            // 一時的な作業日報を作成
            var result = 0;

            // Only the first tree row is used, even if the query returns several.
            var row = dtConstructionTree.Rows[0];

            //  工事名
            var constructionName = row["construction_name"].ToString();
            //  元請け会社名
            var primeKyosaiKeiyakuName = row["kyosai_keiyaku_name"].ToString();
            //  第一次会社名
            var firstKyosaiKeiyakuName = row["first_kyosai_keiyaku_name"].ToString();
            //  対象会社名
            var upperKyosaiKeiyakuName = row["upper_kyosai_keiyaku_name"].ToString();
            //  カレント会社コード
            var ownKyosaiKeiyakuCode = row["own_kyosai_keiyaku_code"].ToString();
            //  カレント会社名
            var ownKyosaiKeiyakuName = row["own_kyosai_keiyaku_name"].ToString();
            //  送信先者郵便番号(承認者情報)
            var ownCompanyPostCode = BrisaTra.Util.FormatPostCodeChanger(BrisaTra.Util.DbNullToStringEmpty(row["post_code"].ToString()),true,true);
            //  送信先者都道府県(承認者情報)
            var ownCompanyPrefecture = BrisaTra.Util.DbNullToStringEmpty(row["prefecture"].ToString());
            //  送信先者市区町村1(承認者情報)
            var ownCompanyAddress1 = BrisaTra.Util.DbNullToStringEmpty(row["address_1"].ToString());
            //  送信先者市区町村2(承認者情報)
            var ownCompanyAddress2 = BrisaTra.Util.DbNullToStringEmpty(row["address_2"].ToString());
            //  送信先者市区町村3(承認者情報)
            var ownCompanyAddress3 = BrisaTra.Util.DbNullToStringEmpty(row["address_3"].ToString());
            //  送信先者電話番号(承認者情報)
            var ownCompanyTel = BrisaTra.Util.DbNullToStringEmpty(row["tel"].ToString());
            //  備考
            var remarksToReceptor = row["remarks_to_receptor"].ToString();
            //  元請会社法人番号
            var primeCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["prime_corporate_number"].ToString());
            //  一次会社法人番号
            var firstCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["first_corporate_number"].ToString());
            //  送信先会社法人番号
            var upperCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["upper_corporate_number"].ToString());
            //  カレント会社法人番号
            var ownCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["own_corporate_number"].ToString());

            //  元請会社
            var primeKyosaiKeiyakuCodeForm = confirmMap.Get("kyosai_keiyaku_code");

            //  一次下請会社
            var firstKyosaiKeiyakuCodeForm = confirmMap.Get("first_kyosai_keiyaku_code");

            //  カレント会社枝番
            var ownBranchCode = row["own_branch_code"].ToString();

            // The CCUS lookup uses the selected company, branch and construction from the map. The
            // own code and branch come from the tree row, not from the map.
            var dtTwWorkingHistoryMonthly = this.GetCcusInformation(
                dbControl,
                map.Get("kyosai_keiyaku_code"),
                map.Get("branch_code"),
                map.Get("construction_code"),
                ownKyosaiKeiyakuCode, 
                ownBranchCode);

            // Assumes the CCUS query returns at least one row. On an empty table, indexing Rows[0]
            // throws.
            DataRow rowMonthly = dtTwWorkingHistoryMonthly.Rows[0];

            var ccusCompanyId = BrisaTra.Util.DbNullToStringEmpty(rowMonthly["ccus_company_id"]);
            var siteId = BrisaTra.Util.DbNullToStringEmpty(rowMonthly["site_id"]);


            //  未加入の医法人は出力しない
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                // When the own corporate number is non-empty, the own code is replaced by the
                // literal 未加入.
                ownKyosaiKeiyakuCode = "未加入";
            }

            //  全事業所表示
            if (_ownerOut && _isFilterFirstCompany.Equals(string.Empty))
            {   
                // With owner output and no first-company filter, the first-tier name becomes 全事業所
                // and the first-tier key in confirmMap is cleared. With an electronic application,
                // the upper name is also replaced by 建退共. Of these changes, only the two names
                // reach the map inside the loop below.
                firstKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCode = string.Empty;
                confirmMap.Put("first_kyosai_keiyaku_code", "");

                //  電子申請の場合は、元請の建退共も出力しない
                if (appliStatY)
                {
                    upperKyosaiKeiyakuName = "建退共";
                }
            }

            // 締め日配列作成
            var reportingList = this.GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);
            // Counts the reporting dates for which CreateTemporaryReportData returned 1 or more.
            // On this path it is the only thing that decides the return value.
            var index = 0;
            // 月報を作る単位で回す
            foreach (var reportingDate in reportingList)
            {


                // 対象となる期間文字列検索
                var workingYearMonth1 = reportingDate.ToString("yyyyMM");
                // With cutoff "20" and a reporting date on the 20th of month M, WorkingYearMonth1
                // becomes month M−1 and WorkingYearMonth2 becomes month M, both as yyyyMM. With
                // "99", WorkingYearMonth1 is the reporting date's own month and WorkingYearMonth2
                // stays empty.
                var workingYearMonth2 = "";
                if (_cutoffDate != "99")
                {
                    var sharedDate = reportingDate.AddMonths(-1);
                    workingYearMonth1 = sharedDate.ToString("yyyyMM");
                    workingYearMonth2 = reportingDate.ToString("yyyyMM");
                }

                // 作業日報検索する際のcutoffDate
                var workingCutoffDate = reportingDate.ToString("yyyy/MM/dd");

                // These entries are overwritten on every pass, so CreateTemporaryReportData always
                // sees the current date's cutoff and months. They stay in the caller's map after
                // the run.
                map.Put("CutoffDateYmd", workingCutoffDate);
                map.Put("report_type", map.Get("report_type"));
                map.Put("WorkingYearMonth1", workingYearMonth1);
                map.Put("WorkingYearMonth2", workingYearMonth2);
                map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
                map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

                List<string> columnDisplayList;
                // The last argument is false here, so this path only fills the temporary data and
                // never splits by halves.
                var successResult = modelWh.CreateTemporaryReportData(dbControl, map, out columnDisplayList, false);
                if (successResult >= 1)
                {
                    ++index;
                }
            }

            //  作業日報がなにもない
            if (index == 0)
            {
                // Returns the no-record code from OutputWorkingHistoryInfoModel when no date
                // succeeded. Otherwise result is still its initial 0.
                return OutputWorkingHistoryInfoModel.iErrorNothingRecord;
            }
            return result;
        }

        /// <summary>
        ///  作業日報 WorkingHistoryの全レコード削除
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteWorkerReport(SqliteController.DbControl dbControl)
        {
            // ヘッダー
            var sql = new List<string>
            {
                ConfirmReportFormSql.GetSQLDeleteWorkerReportByConstructionHeader()
            };

            // 内容

            sql.Add(ConfirmReportFormSql.GetSQLDeleteWorkerReportByConstructionStatement());
            // フッター
            sql.Add(ConfirmReportFormSql.GetSQLDeleteWorkerReportFooter());

            // SQL実行
            dbControl.ExecuteQueries(sql);
        }

        /// <summary>
        ///  作業日報 WorkingHistoryにレコード追加
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="hashCode"></param>
        public void InsertWorkerReportByConstructionStatement(
            DbControl dbControl,
            string hashCode)
        {
            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@hashCode", hashCode)
            };
            // SQL実行
            var sql = ConfirmReportFormSql.GetSqlInsertWorkerReportByConstructionStatement();

            // Inserts statement rows tied to hashCode, the same key used by the header insert and
            // by the later QR-path updates. Which rows are inserted is decided entirely by the SQL
            // text.
            dbControl.ExecuteQuery(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報 WorkerReportHeaderにレコード追加
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        public void InsertWorkerReportByConstructionHeader(DbControl dbControl, HashMap map)
        {
            // パラメータ抽出
            var hashCode = map.Get("hash_code");
            // The creation date is the local date at call time, formatted as yyyyMMdd.
            var createDate = DateTime.Now.ToString("yyyyMMdd");
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            var branchBusinessCode = map.Get("branch_business_code");
            var contractorKyosaiKeiyakuCode = map.Get("contractor_kyosai_keiyaku_code");
            var contractorBranchCode = map.Get("contractor_branch_code");
            var constructionCode = map.Get("construction_code");
            var constructionName = map.Get("construction_name");

            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@hashCode", hashCode),
                new SQLiteParameter("@createDate", createDate),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode),
                new SQLiteParameter("@contractorKyosaiKeiyakuCode", contractorKyosaiKeiyakuCode),
                new SQLiteParameter("@contractorBranchCode", contractorBranchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@constructionName", constructionName),
            };

            // SQL実行
            var sql = ConfirmReportFormSql.GetSqlInsertWorkerReportByConstructionHeader();
            // The header row is written under hash_code.
            // InsertWorkerReportByConstructionStatement, both QR-path updates and the footer
            // insert must be given the same hash to relate to it.
            dbControl.ExecuteQuery(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報 ヘッダーデータ抽出
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable SelectWworkerReportByConstructionHeader(
            DbControl dbControl,
            HashMap map)
        {
            // パラメータ取得
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            // Only the selected company, branch and construction filter the header lookup;
            // hash_code is not bound here.
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };

            // SQL実行
            var sql = ConfirmReportFormSql.GetSqlSelectWorkerReportByConstructionHeader();

            return dbControl.QuerySelect(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報  WorkingHistory内容抽出
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable SelectWworkerReportByConstructionStatement(
            DbControl dbControl)
        {
            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
            };

            // SQL実行
            var sql = ConfirmReportFormSql.GetSqlSelectWorkerReportByConstructionStatement();

            // No parameters are bound, so the returned rows depend only on the SQL text and on
            // what the table currently holds.
            return dbControl.QuerySelect(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報 ヘッダー 二次元バーコードPNG FilePath更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="hashCode"></param>
        /// <param name="path"></param>
        public void UpdateWorkerReportByConstructionHeader(
            DbControl dbControl,
            string hashCode,
            string path)
        {
            // Writes the QR image path onto the header row that matches hashCode. The
            // statement-level update below also keys on rowNumber.
            var sql = ConfirmReportFormSql.GetSqlUpdateWorkerReportByConstructionHeader();
            //  パラメータ取得
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@headerQrImagePath", path),
                new SQLiteParameter("@hashCode", hashCode)
            };
            dbControl.ExecuteQuery(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報 WorkingHistory 二次元バーコードPNG FilePath更新
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="hashCode"></param>
        /// <param name="rowNumber"></param>
        /// <param name="path"></param>
        public void UpdateWorkerReportByConstructionStatement(
            DbControl dbControl,
            string hashCode,
            string rowNumber,
            string path)
        {
            // SQL取得
            var sql = ConfirmReportFormSql.GetSqlUpdateWorkerReportStatement();

            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@workerQrImagePath", path),
                new SQLiteParameter("@hashCode", hashCode),
                new SQLiteParameter("@rowNumber", rowNumber)
            };

            // SQL実行
            dbControl.ExecuteQuery(sql, param.ToArray());
        }

        /// <summary>
        ///  作業日報 WorkingHistoryの１レコード追加
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertWorkerReportByConstructionFooter(
            DbControl dbControl,
            string hashCode,
            int pageNumber,
            string path)
        {
            // SQL取得
            var sql = ConfirmReportFormSql.GetSqlInsertWorkerReportByConstructionFooter();

            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@hashCode", hashCode),
                new SQLiteParameter("@pageNumber", pageNumber),
                new SQLiteParameter("@pageQrImagePath", path)
            };

            // SQL実行
            dbControl.ExecuteQuery(sql, param.ToArray());
         }

        /// <summary>
        ///  TW_WORKING_HISTORY_MONTLYから SUM(TOTAL_STAMPS)
        /// </summary>
        /// <returns></returns> 
        public int CheckTrWorkingHistoryMonthly(
            DbControl dbControl,
            HashMap map)
        {
            // Starts at 0, so the method returns 0 when no row matches.
            var result = 0;

            // 作業日報検索キー
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");
            var firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCode = map.Get("first_branch_code");
            var receiverKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            var receiverBranchCode = map.Get("upper_branch_code");
            var reporterKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            var reporterBranchCode = map.Get("own_branch_code");
            // CutoffDateYmd is expected as a yyyy/MM/dd string, the form the report loop stores in
            // the map. It is reformatted by FormatDateTimeStringChanger with false before binding.
            var cutoffDateYmd = BrisaTra.Util.FormatDateTimeStringChanger(map.Get("CutoffDateYmd"), false);

            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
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

            // SQLとパラメータを使って検索
            var sql = ConfirmReportFormSql.GetSqlSelectTrWorkingHistoryMonthly(
                kyosaiKeiyakuCode,
                branchCode,
                firstKyosaiKeiyakuCode,
                firstBranchCode,
                reporterKyosaiKeiyakuCode,
                reporterBranchCode);
            // The SQL builder receives six of the key values as well, so the statement text itself
            // can change with them. The same values are also bound as parameters.
            DataTable dt = dbControl.QuerySelect(sql, param.ToArray());

            // DataTableから必要な値を取得する
            if (dt.Rows.Count > 0)
            {
                // Only the total_stamps column of the first row is read and converted through
                // DbNullToZero.
                result = BrisaTra.Util.DbNullToZero(dt.Rows[0]["total_stamps"]);
            }
            return result;
        }
        #endregion


        #region PrivateMethods

        /// <summary>
        /// 作業日報作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <param name="isSpecialFileSplit"></param>
        /// <returns></returns>
        private int GenerateBusinessReport(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
        {
            // 作業日報パスリスト初期化
            ResultPathList = new List<string>();

            // ResultPathList has just been replaced, so paths from any previous run are dropped
            // before this run adds to it. Only the split path adds to it.
            var formatNumber = map.Get("FormatNumber");
            var outputFileType = map.Get("OutputFileType");
            var outputDirPath = map.Get("FOLDER_NAME");
            var exportDirPath = map.Get("ExportPath");

            // 作業日報model
            var modelWh = new WorkingHistoryModel();

            // 作業日報出力に必要な情報を設定
            var confirmMap = new HashMap();
            // Same key setup as the temporary-data path. The first-tier and own codes are decided
            // below before being stored.
            confirmMap.Put("kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code"));
            confirmMap.Put("branch_code", map.Get("branch_code"));
            confirmMap.Put("construction_code", map.Get("construction_code"));
            var firstKyosaiKeiyakuCodeTree = map.Get("first_kyosai_keiyaku_code");
            var firstBranchCodeTree = map.Get("first_branch_code");
            var ownKyosaiKeiyakuCodeTree = map.Get("own_kyosai_keiyaku_code");
            var ownBranchCodeTree = map.Get("own_branch_code");
            // Reset on every run before the company comparison, so the all-offices blanking
            // further down depends only on this map.
            _ownerOut = false;
            //  電子申請フラグ
            var appliStatY = false;
            // Only the exact string "Y" sets the electronic-application flag.
            if (map.Get("electronic_application_status") == "Y")
            { 
                appliStatY = true;
            }

            //  対象会社（カレントの対象会社で判定する)
            _isFilterFirstCompany = string.Empty;
            // Company resolution identical to CreateTwWorkingHistoryForWorkerReportByConstruction.
            // The Tree locals set here are also the first-tier keys for the monthly-report lookups
            // further down.
            if (map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") &&
                map.Get("branch_code") == map.Get("own_branch_code"))
            {
                //  電子申請により、ボタン表示になっているか判定(ログインユーザーでなく、申請提出した会社で判定する)
                if (appliStatY)
                {
                    firstKyosaiKeiyakuCodeTree = map.Get("own_kyosai_keiyaku_code");
                    firstBranchCodeTree = map.Get("own_branch_code");
                }
                else
                {
                    if (!firstKyosaiKeiyakuCodeTree.Equals(map.Get("kyosai_keiyaku_code")) ||
                        !firstBranchCodeTree.Equals(map.Get("branch_code")))
                    {
                        // Filter mode: the first-tier company replaces the own codes in
                        // confirmMap, and the caller's map receives the flag only in this case.
                        _isFilterFirstCompany = "True";
                        //  ケア会社でフィルターする
                        map.Put("IsFilterFirstCompany", _isFilterFirstCompany);
                        ownKyosaiKeiyakuCodeTree = firstKyosaiKeiyakuCodeTree;
                        ownBranchCodeTree = firstBranchCodeTree;
                    }
                    
                }
                
                _ownerOut = true;
            }

            confirmMap.Put("IsFilterFirstCompany", _isFilterFirstCompany);
            confirmMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeTree);
            confirmMap.Put("first_branch_code", firstBranchCodeTree);
            confirmMap.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            confirmMap.Put("upper_branch_code", map.Get("upper_branch_code"));
            confirmMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCodeTree);
            confirmMap.Put("own_branch_code", ownBranchCodeTree);
            confirmMap.Put("electronic_application_status", map.Get("electronic_application_status"));
            //  作業日報情報取得
            DataTable dtConstructionTree = modelWh.GetConstructionTreeDataOne(dbControl, confirmMap);
            // The first tree row is required for the names, addresses and corporate numbers. With
            // no row the run ends with an exception.
            if (dtConstructionTree.Rows.Count == 0)
            {
                throw new Exception("Error. There is no tr_construction_tree.");
            }

            // Must run before any header is built, because CreateHeaderInfoForRport reads
            // _lowerExists for the trustee mark.
            DataTable dtConstructionTreeLower = modelWh.GetConstructionTreeLower(dbControl, confirmMap);
            _lowerExists = false;
            if (dtConstructionTreeLower.Rows.Count > 0)
            {
                _lowerExists = true;
            }

            // 一時的な作業日報を作成
            var result = 0;

            // Only the first tree row is used.
            DataRow row = dtConstructionTree.Rows[0];

            //  工事名
            var constructionName = row["construction_name"].ToString();
            //  元請け会社名
            var primeKyosaiKeiyakuName = row["kyosai_keiyaku_name"].ToString();
            //  第一次会社名
            var firstKyosaiKeiyakuName = row["first_kyosai_keiyaku_name"].ToString();
            //  対象会社名
            var upperKyosaiKeiyakuName = row["upper_kyosai_keiyaku_name"].ToString();
            //  カレント会社コード
            var ownKyosaiKeiyakuCode = row["own_kyosai_keiyaku_code"].ToString();
            //  カレント会社名
            var ownKyosaiKeiyakuName = row["own_kyosai_keiyaku_name"].ToString();
            //  送信先者郵便番号(承認者情報)
            var ownCompanyPostCode = BrisaTra.Util.FormatPostCodeChanger(BrisaTra.Util.DbNullToStringEmpty(row["post_code"].ToString()), true, true);
            //  送信先者都道府県(承認者情報)
            var ownCompanyPrefecture = BrisaTra.Util.DbNullToStringEmpty(row["prefecture"].ToString());
            //  送信先者市区町村1(承認者情報)
            var ownCompanyAddress1 = BrisaTra.Util.DbNullToStringEmpty(row["address_1"].ToString());
            //  送信先者市区町村2(承認者情報)
            var ownCompanyAddress2 = BrisaTra.Util.DbNullToStringEmpty(row["address_2"].ToString());
            //  送信先者市区町村3(承認者情報)
            var ownCompanyAddress3 = BrisaTra.Util.DbNullToStringEmpty(row["address_3"].ToString());
            //  送信先者電話番号(承認者情報)
            var ownCompanyTel = BrisaTra.Util.DbNullToStringEmpty(row["tel"].ToString());
            //  備考
            var remarksToReceptor = row["remarks_to_receptor"].ToString();
            //  元請会社法人番号
            var primeCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["prime_corporate_number"].ToString());
            //  一次会社法人番号
            var firstCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["first_corporate_number"].ToString());
            //  送信先会社法人番号
            var upperCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["upper_corporate_number"].ToString());
            //  カレント会社法人番号
            var ownCorporateNumber = BrisaTra.Util.DbNullToStringEmpty(row["own_corporate_number"].ToString());

            //  元請会社
            var primeKyosaiKeiyakuCodeForm = confirmMap.Get("kyosai_keiyaku_code");

            //  一次下請会社
            var firstKyosaiKeiyakuCodeForm = confirmMap.Get("first_kyosai_keiyaku_code");

            //  送信先
            var upperKyosaiKeiyakuCodeForm = confirmMap.Get("upper_kyosai_keiyaku_code");

            //  カレント会社枝番
            var ownBranchCode = row["own_branch_code"].ToString();

            // The CCUS lookup takes the own code and branch from the tree row before any 未加入
            // replacement, so it always receives the stored code.
            DataTable dtTwWorkingHistoryMonthly = this.GetCcusInformation(
                dbControl,
                map.Get("kyosai_keiyaku_code"),
                map.Get("branch_code"),
                map.Get("construction_code"),
                ownKyosaiKeiyakuCode, 
                ownBranchCode);

            // Needs at least one CCUS row; an empty table throws on Rows[0].
            DataRow rowMonthly = dtTwWorkingHistoryMonthly.Rows[0];

            var ccusCompanyId = BrisaTra.Util.DbNullToStringEmpty(rowMonthly["ccus_company_id"]);
            var siteId = BrisaTra.Util.DbNullToStringEmpty(rowMonthly["site_id"]);


            //  未加入の医法人は出力しない
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                // Each of the four displayed codes is replaced by 未加入 when its corporate number is
                // non-empty. Only these Form values and the own code go into the headers; the Tree
                // codes used for the monthly-report lookup keep their stored values.
                ownKyosaiKeiyakuCode = "未加入";
            }
            if (!string.IsNullOrEmpty(firstCorporateNumber))
            {
                firstKyosaiKeiyakuCodeForm = "未加入";
            }
            if (!string.IsNullOrEmpty(primeCorporateNumber))
            {
                //  元請会社
                primeKyosaiKeiyakuCodeForm = "未加入";
            }
            if (!string.IsNullOrEmpty(upperCorporateNumber))
            {
                //  送信先会社
                upperKyosaiKeiyakuCodeForm = "未加入";
            }

           

            //  全事業所表示
            if (_ownerOut && _isFilterFirstCompany.Equals(string.Empty))
            {
                // With owner output and no filter, both names become 全事業所 and the own code,
                // first-tier code, address parts, phone and CCUS id are blanked. The headers
                // therefore show no single company's details. With an electronic application, the
                // upper name becomes 建退共 and the upper code is blanked as well.
                firstKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCode = string.Empty;
                firstKyosaiKeiyakuCodeForm = string.Empty;
                confirmMap.Put("first_kyosai_keiyaku_code", "");
                ownCompanyPostCode = string.Empty;
                ownCompanyPrefecture = string.Empty;
                ownCompanyAddress1 = string.Empty;
                ownCompanyAddress2 = string.Empty;
                ownCompanyAddress3 = string.Empty;
                ownCompanyTel = string.Empty;
                ccusCompanyId = string.Empty;

                //  電子申請の場合は、元請の建退共も出力しない
                if (appliStatY)
                {
                    upperKyosaiKeiyakuName = "建退共";
                    upperKyosaiKeiyakuCodeForm = string.Empty;
                }
            }

            // 締め日配列作成
            var reportingList = this.GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);

            // Counts the dates whose temporary data creation returned 1 or more, including dates
            // later skipped by the format-5 check.
            var index = 0;
            // 月報を作る単位で回す
            foreach (var reportingDate in reportingList)
            {
                // 対象となる期間文字列検索
                var workingYearMonth1 = reportingDate.ToString("yyyyMM");
                // With cutoff "20" and a reporting date on the 20th of month M, the two months are
                // M−1 and M as yyyyMM. With "99", only the reporting date's month is set.
                var workingYearMonth2 = "";
                if (_cutoffDate != "99")
                {
                    var sharedDate = reportingDate.AddMonths(-1);
                    workingYearMonth1 = sharedDate.ToString("yyyyMM");
                    workingYearMonth2 = reportingDate.ToString("yyyyMM");
                }

                // 作業日報検索する際のcutoffDate
                var workingCutoffDate = reportingDate.ToString("yyyy/MM/dd");

                // Overwritten on every pass, so CreateTemporaryReportData and
                // GetCountOfWorkersAndStamps read the current date's values from the shared map.
                map.Put("CutoffDateYmd", workingCutoffDate);
                map.Put("report_type", map.Get("report_type"));
                map.Put("WorkingYearMonth1", workingYearMonth1);
                map.Put("WorkingYearMonth2", workingYearMonth2);
                map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
                map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

                // 作業記録のバックアップ用
                DateTime convertedReportStart = reportingDate.AddDays(1);
                // nextStart is the day after the reporting date, moved back one month. With cutoff
                // 20 and a reporting date on the 20th, this gives the 21st of the previous month,
                // and its day (21) is greater than 20, so the correction below is skipped.
                DateTime nextStart = convertedReportStart.AddMonths(-1);
                string cutoffDate = map.Get("cutoff_date");
                // Reads the unpadded cutoff_date from the map; int.Parse gives the same number as
                // for the padded field.
                int cutoffDateInteger = int.Parse(cutoffDate);
                // The correction applies only when the month step landed on a day at or below the
                // cutoff, which happens when AddMonths clamps to a shorter month or the day after
                // the reporting date starts a new month.
                if (cutoffDate != "99" && nextStart.Day <= cutoffDateInteger)
                {
                    DateTime dtMonth = BrisaTra.Util.GetEndOfMonth(reportingDate.AddMonths(-1));
                    if (cutoffDateInteger < dtMonth.Day)
                    {
                        // Example: with cutoff 30 and a reporting date on the last day of a 28-day
                        // month, nextStart is the 1st of that month (day 1 ≤ 30). If the previous
                        // month has 31 days, then 30 < 31 and nextStart becomes the 31st of the
                        // previous month.
                        nextStart = new DateTime(dtMonth.Year, dtMonth.Month, cutoffDateInteger + 1);
                    }
                    else
                    {
                        // Example: with cutoff 30, a reporting date on the 30th of a 31-day month
                        // and a 28-day month before it, nextStart clamps to the 28th (28 ≤ 30).
                        // The month end is 28, not above 30, so the start becomes the day after
                        // the clamped previous date, the 1st of the reporting month.
                        convertedReportStart = reportingDate.AddMonths(-1);
                        nextStart = convertedReportStart.AddDays(1);
                    }
                }

                // CreateTemporaryReportData fills the temporary working-history table for this
                // date. Through columnDisplayList it returns the day labels used for the format-5
                // columns. A return below 1 skips the date without counting it.
                List<string> columnDisplayList;
                // 帳票データをTW_WORKING_HISTORYテーブルを作成
                if ((modelWh.CreateTemporaryReportData(dbControl, map, out columnDisplayList, isSpecialFileSplit) >= 1))
                {
                    index = index + 1;
                    // In split mode, the filled table is backed up first. The first half zeroes
                    // some day slots, and the second half restores this backup before zeroing the
                    // others.
                    if (isSpecialFileSplit)
                    {
                        //  作業日報を15日までと16日以降で分割させる処理

                        // 作業記録のバックアップ
                        modelWh.BuckupToTwWorkingHistoryWk2(dbControl);

                        // nextStart becomes the split's start and reportingDate its end; all
                        // display values resolved above are passed through unchanged.
                        result = GenerateBusinessReportSubForSpecialFileSplit(
                                     dbControl,
                                     map,
                                     modelWh,
                                     confirmMap,
                                     firstKyosaiKeiyakuCodeTree,
                                     firstBranchCodeTree,
                                     nextStart,
                                     reportingDate,
                                     upperKyosaiKeiyakuName,
                                     ownKyosaiKeiyakuName,
                                     ownCompanyPostCode,
                                     ownCompanyPrefecture,
                                     ownCompanyAddress1,
                                     ownCompanyAddress2,
                                     ownCompanyAddress3,
                                     ownCompanyTel,
                                     ownKyosaiKeiyakuCode,
                                     constructionName,
                                     remarksToReceptor,
                                     primeKyosaiKeiyakuCodeForm,
                                     primeKyosaiKeiyakuName,
                                     firstKyosaiKeiyakuCodeForm,
                                     firstKyosaiKeiyakuName,
                                     ccusCompanyId,
                                     siteId,
                                     outputFileType,
                                     formatNumber,
                                     columnDisplayList,
                                     outputDirPath,
                                     exportDirPath,
                                     appliStatY,
                                     upperKyosaiKeiyakuCodeForm);

                        // A zero result moves on to the next date. Any other value, including an
                        // export or copy error, ends the whole run immediately.
                        if (result == 0)
                        {
                            continue;
                        }

                        return result;
                    }
                    else
                    {
                        // 作業人数、工事従事者延べ人数の取得(特別対応した場合変わるかもしれないが、取得するのは月報画面で送信したときの人数を取得するだけである)
                        map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                        // The receiver and reporter keys are copied from the upper and own codes
                        // in the caller's map, where GetCountOfWorkersAndStamps reads them. They
                        // remain in the map after the run.
                        map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                        map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                        map.Put("ReporterBranchCode", map.Get("own_branch_code"));
                        var dtCountOfWorkersAndStamps = modelWh.GetCountOfWorkersAndStamps(dbControl, map);
                        var countOfTotalWorkers = 0;
                        var countOfTotalStamps = 0;
                        // Column 0 is taken as the worker count and column 1 as the stamp count.
                        // Both stay 0 when no row comes back.
                        if (0 < dtCountOfWorkersAndStamps.Rows.Count)
                        {
                            var row1 = dtCountOfWorkersAndStamps.Rows[0];
                            countOfTotalWorkers = BrisaTra.Util.DbNullToZero(row1[0].ToString());
                            countOfTotalStamps = BrisaTra.Util.DbNullToZero(row1[1].ToString());
                        }

                        // 月報レコードでデータ取得
                        DataTable dtMonthlyReport = GetMonthlyReport(
                                dbControl,
                                confirmMap.Get("kyosai_keiyaku_code"),
                                confirmMap.Get("branch_code"),
                                confirmMap.Get("construction_code"),
                                firstKyosaiKeiyakuCodeTree,
                                firstBranchCodeTree,
                                confirmMap.Get("upper_kyosai_keiyaku_code"),
                                confirmMap.Get("upper_branch_code"),
                                confirmMap.Get("own_kyosai_keiyaku_code"),
                                confirmMap.Get("own_branch_code"),
                                reportingDate.ToString("yyyyMMdd"));

                        //  変数
                        string value_reference_number_01 = "";
                        // The monthly row is looked up with the resolved Tree codes and the
                        // reporting date as yyyyMMdd. When no row exists, every reference number
                        // and reporting date stays empty, and the header's date parts are left
                        // blank.
                        string value_reference_number_02 = "";
                        string value_reference_number_03 = "";
                        string value_reference_number_04 = "";
                        string value_additional_text_01 = "";
                        string reporting_date_01 = "";
                        string reporting_date_02 = "";
                        string reporting_date_03 = "";
                        string reporting_date_04 = "";

                        if (dtMonthlyReport.Rows.Count > 0)
                        {
                            var rowMonthly1 = dtMonthlyReport.Rows[0];
                            value_reference_number_01 = rowMonthly1["reference_number_01"].ToString();
                            value_reference_number_02 = rowMonthly1["reference_number_02"].ToString();
                            value_reference_number_03 = rowMonthly1["reference_number_03"].ToString();
                            value_reference_number_04 = rowMonthly1["reference_number_04"].ToString();
                            value_additional_text_01 = rowMonthly1["additional_text_01"].ToString();
                            reporting_date_01 = rowMonthly1["reporting_date_01"].ToString();
                            reporting_date_02 = rowMonthly1["reporting_date_02"].ToString();
                            reporting_date_03 = rowMonthly1["reporting_date_03"].ToString();
                            reporting_date_04 = rowMonthly1["reporting_date_04"].ToString();
                        }

                        // 作業日報出力に必要なデータを抽出2
                        var confirmMap2 = new HashMap();
                        confirmMap2.Put("OutputFileType", "3");
                        confirmMap2.Put("ExportPath", map.Get("FOLDER_NAME"));
                        confirmMap2.Put("reference_number_01", value_reference_number_01);
                        confirmMap2.Put("reference_number_02", value_reference_number_02);
                        confirmMap2.Put("reference_number_03", value_reference_number_03);
                        confirmMap2.Put("reference_number_04", value_reference_number_04);
                        confirmMap2.Put("additional_text_01", value_additional_text_01);
                        confirmMap2.Put("reporting_date_01", reporting_date_01);
                        confirmMap2.Put("reporting_date_02", reporting_date_02);
                        confirmMap2.Put("reporting_date_03", reporting_date_03);
                        confirmMap2.Put("reporting_date_04", reporting_date_04);
                        confirmMap2.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                        confirmMap2.Put("NowYear", reportingDate.Year.ToString());
                        confirmMap2.Put("NowMonth", reportingDate.Month.ToString());
                        confirmMap2.Put("NowDay", reportingDate.Day.ToString());
                        confirmMap2.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                        // Builds the post code, a full-width space, then the prefecture and three
                        // address parts with no separators. In the all-offices case every part is
                        // empty, so only the full-width space remains.
                        confirmMap2.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                        confirmMap2.Put("tel", ownCompanyTel);
                        confirmMap2.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                        confirmMap2.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                        confirmMap2.Put("construction_name", constructionName);
                        confirmMap2.Put("construction_code", confirmMap.Get("construction_code"));
                        confirmMap2.Put("remarks_to_receptor", remarksToReceptor);
                        confirmMap2.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                        confirmMap2.Put("PrimeCompanyName", primeKyosaiKeiyakuName);
                        confirmMap2.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                        confirmMap2.Put("FirstCompanyName2", firstKyosaiKeiyakuName);
                        // startDt+cutoffdate
                        confirmMap2.Put("StartYear", nextStart.Year.ToString());
                        confirmMap2.Put("StartMonth", nextStart.Month.ToString());
                        confirmMap2.Put("StartDay", nextStart.Day.ToString());
                        confirmMap2.Put("EndYear", reportingDate.Year.ToString());
                        confirmMap2.Put("EndMonth", reportingDate.Month.ToString());
                        confirmMap2.Put("EndDay", reportingDate.Day.ToString());
                        confirmMap2.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                        confirmMap2.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                        confirmMap2.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                        confirmMap2.Put("OneDayTicket", "");
                        confirmMap2.Put("first_branch_code", confirmMap.Get("first_branch_code"));
                        confirmMap2.Put("IsFilterFirstCompany", confirmMap.Get("IsFilterFirstCompany"));
                        confirmMap2.Put("electronic_application_status", confirmMap.Get("electronic_application_status"));
                        confirmMap2.Put("ccus_company_id", ccusCompanyId);
                        confirmMap2.Put("site_id", siteId);
                        // The unit price is looked up for nextStart, the first day of the period,
                        // and shown with the suffix 円.
                        string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(nextStart));
                        confirmMap2.Put("UnitPrice", unitPrice);
                        // A cutoff of "99" is shown as 月末. Any other value is shown as the raw map
                        // value, so a one-digit cutoff appears without the padding given to
                        // _cutoffDate.
                        if (cutoffDate.Equals("99"))
                        {
                            confirmMap2.Put("cutoff_date", "月末");
                        }
                        else
                        {
                            confirmMap2.Put("cutoff_date", cutoffDate);
                        }
                        confirmMap2.Put("year", reportingDate.Year.ToString());
                        confirmMap2.Put("month", reportingDate.Month.ToString());
                        confirmMap2.Put("ForCompanyConfirmation", string.Empty);
                        // When non-empty, this value replaces construction_code in the header's
                        // ConstructionCode.
                        confirmMap2.Put("application_construction_code", map.Get("application_construction_code"));

                        // エクセル切り替え
                        var parameter = 3;
                        // "excel" maps to 1 and "pdf" to 2. Any other value, including empty, maps
                        // to 3.
                        switch (outputFileType)
                        {
                            case "excel":
                                parameter = 1;
                                break;

                            case "pdf":
                                parameter = 2;
                                break;

                            default:
                                parameter = 3;
                                break;
                        }

                        // フォーマット切り替え
                        var excelFormNumber = 0;
                        // "2", "4", "5" and "6" select kinds 1 to 4. Any other value leaves 0,
                        // which exports every kind in the branch below.
                        switch (formatNumber)
                        {
                            case "2":
                                excelFormNumber = 1;
                                break;

                            case "4":
                                excelFormNumber = 2;
                                break;

                            case "5":
                                excelFormNumber = 3;
                                // Format 5 without day labels skips the date. The continue targets
                                // the foreach, not the switch, so nothing is exported for that
                                // date even though index already counted it.
                                if (columnDisplayList.Count == 0)
                                {
                                    continue;
                                }

                                break;

                            case "6":
                                excelFormNumber = 4;
                                break;
                        }

                        if (excelFormNumber != 0)
                        {
                            //  個別出力
                            Dictionary<string, string> info = CreateHeaderInfoForRport(confirmMap2, excelFormNumber, columnDisplayList);
                            //  エクセルで出力
                            var excel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                            // The last argument is null here; only the split path passes a list of
                            // zeroed day slots.
                            result = excel.ExportForExcelFile(dbControl, info, parameter, excelFormNumber, null);

                            if (result != 0)
                            {
                                return result;
                            }

                            // Copies the exported file into the environment temp folder. On
                            // success, ResultPath holds the copy's path.
                            result = FileCopyToEnvTempFolder(excel.ResultPath);

                            if (result != 0)
                            {
                                return result;
                            }
                        }
                        else
                        {
                            //  全件出力
                            OutputDesignatedFileFormModel excel2 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                            // Each kind gets its own exporter instance. Kind 3 is produced only
                            // when columnDisplayList has entries, and the files from this branch
                            // are not passed to FileCopyToEnvTempFolder.
                            Dictionary<string, string> info2 = CreateHeaderInfoForRport(confirmMap2, 1, null);
                            result = excel2.ExportForExcelFile(dbControl, info2, parameter, 1, null);
                            if (result != 0)
                            {
                                return result;
                            }

                            OutputDesignatedFileFormModel excel3 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                            Dictionary<string, string> info3 = CreateHeaderInfoForRport(confirmMap2, 2, null);
                            result = excel3.ExportForExcelFile(dbControl, info3, parameter, 2, null);
                            if (result != 0)
                            {
                                return result;
                            }

                            if (columnDisplayList.Count != 0)
                            {
                                OutputDesignatedFileFormModel excel5 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                                Dictionary<string, string> info5 = CreateHeaderInfoForRport(confirmMap2, 3, columnDisplayList);
                                result = excel5.ExportForExcelFile(dbControl, info5, parameter, 3, null);
                                if (result != 0)
                                {
                                    return result;
                                }
                            }

                            OutputDesignatedFileFormModel excel6 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                            Dictionary<string, string> info6 = CreateHeaderInfoForRport(confirmMap2, 4, null);
                            result = excel6.ExportForExcelFile(dbControl, info6, parameter, 4, null);
                            if (result != 0)
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            //  作業日報がなにもない
            if (index == 0)
            {
                // No date produced temporary data, so the no-record code is returned instead of 0.
                return OutputWorkingHistoryInfoModel.iErrorNothingRecord;
            }

            // On reaching this point, result is 0: every path that ended with a non-zero code has
            // already returned.
            return result;
        }

        // countOfTotalWorkers:延べ人数、countOfTotalStamps:延べ日数
        private int GenerateBusinessReportSubForSpecialFileSplit(
            DbControl dbControl,
            HashMap map,
            WorkingHistoryModel modelWh,
            HashMap mapTree,
            string firstKyosaiKeiyakuCodeTree,
            string firstBranchCodeTree,
            DateTime startDt,
            DateTime cutoffDt,
            string upperKyosaiKeiyakuName,
            string ownKyosaiKeiyakuName,
            string ownCompanyPostCode,
            string ownCompanyPrefecture,
            string ownCompanyAddress1,
            string ownCompanyAddress2,
            string ownCompanyAddress3,
            string ownCompanyTel,
            string ownKyosaiKeiyakuCode,
            string constructionName,
            string remarksToReceptor,
            string primeKyosaiKeiyakuCodeForm,
            string kyosaiKeiyakuName,
            string firstKyosaiKeiyakuCodeForm,
            string firstKyosaiKeiyakuName,
            string ccusCompanyId,
            string siteId,
            string outputFileType,
            string formatNumber,
            List<string> columnDisplayList,
            string outputDirPath,
            string exportDirPath,
            bool appliStatY,
            string upperKyosaiKeiyakuCodeForm)
        {
            //  返却コード
            var result = 0;

            // 月末だけ15日以前と16日以降に分割する
            var reportStart = startDt.ToString("yyyy/MM/dd");
            // The first half runs from startDt to the end of startDt's month, and the second from
            // the next day to cutoffDt. With cutoff 15 and startDt on the 16th of a 30-day month,
            // the halves are the 16th–30th and the 1st–15th of the following month.
            var reportEnd = BrisaTra.Util.GetEndOfMonth(startDt).ToString("yyyy/MM/dd");
            var nextReportStart = (BrisaTra.Util.FormatDateTimeFromString(reportEnd)).Value.AddDays(1).ToString("yyyy/MM/dd");
            var nextReportEnd = cutoffDt.ToString("yyyy/MM/dd");

            //  分割
            for(var half = 0; half < 2; half++)
            {
                // A fresh list is built for each half, so the slots cleared in the first half do
                // not carry into the second.
                List<int> clearDayList =  new List<int>();
                var reportStartDay = (BrisaTra.Util.FormatDateTimeFromString(reportStart)).Value.Day;
                // Number of days in the first half. For the 16th–30th it is 30 − 16 + 1 = 15.
                // reportStart and reportEnd do not change inside the loop, so both halves compute
                // the same value.
                var toDay = ((BrisaTra.Util.FormatDateTimeFromString(reportEnd)).Value.Day - reportStartDay) + 1;

                // First half: the summary rows are deleted, then slots toDay+1 to 31 are zeroed,
                // so only the first half's stamps remain. In the example these are slots 16 to 31.
                if (half == 0)
                {
                    //  電子申請分の保存用エリアからデータを抽出する為にデータ移行
                    modelWh.DeleteTwWorkingHistorySummaryRows(dbControl);
                
                    //  末日まで0を設定
                    for (var i = toDay + 1; i <= 31; i++)
                    {
                        // Adds the slots after the first half, up to 31.
                        clearDayList.Add(i);
                    }

                    //  日付のデータを全て0を設定する
                    modelWh.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);
                }
                else
                {
                    //  バックアップエリア（日付のデータを全て0が設定されている）から復元
                    modelWh.RestoreFromTwWorkingHistoryWk2(dbControl);

                    //  初日から0を設定
                    for (var i = 1; i <= toDay; i++)
                    {
                        // Second half: the backup from before the first half is restored first,
                        // because the first half left its zeroed slots in the table. Slots 1 to
                        // toDay are then zeroed, which is 1 to 15 in the example.
                        clearDayList.Add(i);
                    }

                    //  日付のデータを全て0を設定する
                    modelWh.UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);

                }

                //  分割した日付のデータを集計する
                modelWh.UpdateSummaryStampsTwWorkingHistory(dbControl, map, ((half == 0) ? true : false));

                // 作業人数、工事従事者延べ人数の取得(特別対応した場合変わるかもしれないが、取得するのは月報画面で送信したときの人数を取得するだけである)
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                // The counts below are read after the split summary is updated, so they cover only
                // the current half's remaining slots.
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));
                var dtCountOfWorkersAndStamps = modelWh.GetCountOfWorkersAndStamps(dbControl, map);
                var countOfTotalWorkers = 0;
                var countOfTotalStamps = 0;
                if (0 < dtCountOfWorkersAndStamps.Rows.Count)
                {
                    var row1 = dtCountOfWorkersAndStamps.Rows[0];
                    countOfTotalWorkers = BrisaTra.Util.DbNullToZero(row1[0].ToString());
                    countOfTotalStamps = BrisaTra.Util.DbNullToZero(row1[1].ToString());
                }

                //	作業者にデータが存在しないときの処理
                if (countOfTotalWorkers == 0)
                {
                    // A half with no workers adds an empty path and produces no file. In the
                    // single-format branch, an export adds its path instead, so each such half
                    // occupies one position in ResultPathList.
                    ResultPathList.Add("");
                    continue;
                }

                // 月報レコードでデータ取得
                DataTable dtMonthlyReport = GetMonthlyReport(
                                                dbControl,
                                                mapTree.Get("kyosai_keiyaku_code"),
                                                mapTree.Get("branch_code"),
                                                mapTree.Get("construction_code"),
                                                firstKyosaiKeiyakuCodeTree,
                                                firstBranchCodeTree,
                                                mapTree.Get("upper_kyosai_keiyaku_code"),
                                                mapTree.Get("upper_branch_code"),
                                                mapTree.Get("own_kyosai_keiyaku_code"),
                                                mapTree.Get("own_branch_code"),
                                                (cutoffDt).ToString("yyyyMMdd"));

                //  変数
                string value_reference_number_01 = "";
                // The monthly row is keyed by cutoffDt for both halves, so both files show the
                // same reference numbers and reporting dates.
                string value_reference_number_02 = "";
                string value_reference_number_03 = "";
                string value_reference_number_04 = "";
                string value_additional_text_01 = "";
                string reporting_date_01 = "";
                string reporting_date_02 = "";
                string reporting_date_03 = "";
                string reporting_date_04 = "";

                if (dtMonthlyReport.Rows.Count > 0)
                {
                    var rowMonthly1 = dtMonthlyReport.Rows[0];
                    value_reference_number_01 = rowMonthly1["reference_number_01"].ToString();
                    value_reference_number_02 = rowMonthly1["reference_number_02"].ToString();
                    value_reference_number_03 = rowMonthly1["reference_number_03"].ToString();
                    value_reference_number_04 = rowMonthly1["reference_number_04"].ToString();
                    value_additional_text_01 = rowMonthly1["additional_text_01"].ToString();
                    reporting_date_01 = rowMonthly1["reporting_date_01"].ToString();
                    reporting_date_02 = rowMonthly1["reporting_date_02"].ToString();
                    reporting_date_03 = rowMonthly1["reporting_date_03"].ToString();
                    reporting_date_04 = rowMonthly1["reporting_date_04"].ToString();
                }

                var confirmMap2 = new HashMap();
                confirmMap2.Put("OutputFileType", "3");
                confirmMap2.Put("ExportPath", map.Get("FOLDER_NAME"));
                confirmMap2.Put("reference_number_01", value_reference_number_01);
                confirmMap2.Put("reference_number_02", value_reference_number_02);
                confirmMap2.Put("reference_number_03", value_reference_number_03);
                confirmMap2.Put("reference_number_04", value_reference_number_04);
                confirmMap2.Put("additional_text_01", value_additional_text_01);
                confirmMap2.Put("reporting_date_01", reporting_date_01);
                confirmMap2.Put("reporting_date_02", reporting_date_02);
                confirmMap2.Put("reporting_date_03", reporting_date_03);
                confirmMap2.Put("reporting_date_04", reporting_date_04);
                confirmMap2.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                // The Now date fields use cutoffDt in both halves.
                confirmMap2.Put("NowYear", cutoffDt.Year.ToString());
                confirmMap2.Put("NowMonth", cutoffDt.Month.ToString());
                confirmMap2.Put("NowDay", cutoffDt.Day.ToString());
                confirmMap2.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                confirmMap2.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture + ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                confirmMap2.Put("tel", ownCompanyTel);
                confirmMap2.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                confirmMap2.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                confirmMap2.Put("construction_name", constructionName);
                confirmMap2.Put("construction_code", mapTree.Get("construction_code"));
                confirmMap2.Put("remarks_to_receptor", remarksToReceptor);
                confirmMap2.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                confirmMap2.Put("PrimeCompanyName", kyosaiKeiyakuName);
                confirmMap2.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                confirmMap2.Put("FirstCompanyName2", firstKyosaiKeiyakuName);
                DateTime unitPriceDt;
                if (half == 0)
                {
                    // First half: the header runs from startDt to the end of startDt's month, and
                    // the unit price is taken at startDt.
                    unitPriceDt = startDt;
                    // startDt+cutoffdate
                    confirmMap2.Put("StartYear", startDt.Year.ToString());
                    confirmMap2.Put("StartMonth", startDt.Month.ToString());
                    confirmMap2.Put("StartDay", startDt.Day.ToString());
                    var dtMonth = BrisaTra.Util.GetEndOfMonth(startDt);
                    confirmMap2.Put("EndYear", dtMonth.Year.ToString());
                    confirmMap2.Put("EndMonth", dtMonth.Month.ToString());
                    confirmMap2.Put("EndDay", dtMonth.Day.ToString());
                }
                else
                {
                    // Second half: the header runs from the 1st of cutoffDt's month to cutoffDt,
                    // and the price is taken at that 1st. This matches nextReportStart when
                    // startDt lies in the month before cutoffDt.
                    unitPriceDt = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);
                    var backCutoffDt = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);
                    // startDt+cutoffdate
                    confirmMap2.Put("StartYear", backCutoffDt.Year.ToString());
                    confirmMap2.Put("StartMonth", backCutoffDt.Month.ToString());
                    confirmMap2.Put("StartDay", backCutoffDt.Day.ToString());
                    confirmMap2.Put("EndYear", cutoffDt.Year.ToString());
                    confirmMap2.Put("EndMonth", cutoffDt.Month.ToString());
                    confirmMap2.Put("EndDay", cutoffDt.Day.ToString());
                }
                confirmMap2.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                confirmMap2.Put("CountOfTotalStamps", countOfTotalStamps.ToString());
                confirmMap2.Put("CountOfTotalWorkers", countOfTotalWorkers.ToString());
                confirmMap2.Put("OneDayTicket", "");
                confirmMap2.Put("first_branch_code", mapTree.Get("first_branch_code"));
                confirmMap2.Put("IsFilterFirstCompany", mapTree.Get("IsFilterFirstCompany"));
                confirmMap2.Put("electronic_application_status", mapTree.Get("electronic_application_status"));
                confirmMap2.Put("ccus_company_id", ccusCompanyId);
                confirmMap2.Put("site_id", siteId);
                string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(unitPriceDt));
                confirmMap2.Put("UnitPrice", unitPrice);
                confirmMap2.Put("ForCompanyConfirmation", string.Empty);
                //  エクセル切り替え
                var parameter = 3;
                switch (outputFileType)
                {
                    case "excel":
                        parameter = 1;
                        break;

                    case "pdf":
                        parameter = 2;
                        break;

                    default:
                        parameter = 3;
                        break;
                }

                //  フォーマット切り替え
                var excelFormNumber = 0;
                switch (formatNumber)
                {
                    case "2":
                        excelFormNumber = 1;
                        break;

                    case "4":
                        excelFormNumber = 2;
                        break;

                    case "5":
                        excelFormNumber = 3;
                        // With no day labels, format 5 skips this half; the continue targets the
                        // half loop, so no path is recorded for it.
                        if (columnDisplayList.Count == 0)
                        {
                            continue;
                        }

                        break;

                    case "6":
                        excelFormNumber = 4;
                        break;
                }

                if (excelFormNumber != 0)
                {
                    //  個別出力
                    Dictionary<string, string> info = CreateHeaderInfoForRport(confirmMap2, excelFormNumber, columnDisplayList);

                    //  エクセルで出力
                    var excel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // Builds the day labels for the split export: the first half's days, then the
                    // second half's, then blanks up to 31. For the 16th–30th plus the 1st–15th,
                    // this gives "16" to "30", then "1" to "15" (30 labels), then one "". The list
                    // is built the same way in both halves.
                    var columnDisplayListString = new List<string>();
                    // 配列の中から日にちだけ抽出
                    var date = BrisaTra.Util.FormatDateTimeFromString(reportStart).Value;
                    do
                    {
                        columnDisplayListString.Add(date.Day.ToString());
                        date = date.AddDays(1);
                    } while (date <= BrisaTra.Util.FormatDateTimeFromString(reportEnd).Value);

                    //  締め日の関係上、31になるまで不足している日数を含める
                    var date2 = BrisaTra.Util.FormatDateTimeFromString(nextReportStart).Value;
                    do
                    {
                        columnDisplayListString.Add(date2.Day.ToString());
                        date2 = date2.AddDays(1);
                    } while (date2 <= BrisaTra.Util.FormatDateTimeFromString(nextReportEnd).Value);

                    //  締め日が月末だと31にならない為、空白を追加する
                    for (var i = columnDisplayListString.Count + 1; i <= 31; i++)
                    {
                        columnDisplayListString.Add("");
                    }
                    excel.SplitExcel5DaysList = columnDisplayListString;


                    // The exporter receives the period of the current half as yyyy/MM/dd strings.
                    if (half == 0)
                    {
                        excel.SplitExcel5ReportStartDay = BrisaTra.Util.FormatDateTimeFromString(reportStart).Value.ToString("yyyy/MM/dd");
                        excel.SplitExcel5ReportEndDay = BrisaTra.Util.FormatDateTimeFromString(reportEnd).Value.ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        excel.SplitExcel5ReportStartDay = BrisaTra.Util.FormatDateTimeFromString(nextReportStart).Value.ToString("yyyy/MM/dd");
                        excel.SplitExcel5ReportEndDay = BrisaTra.Util.FormatDateTimeFromString(nextReportEnd).Value.ToString("yyyy/MM/dd");
                    }

                    // clearDayList, the slots zeroed for this half, is passed to the exporter; on
                    // the unsplit path this argument is null.
                    result = excel.ExportForExcelFile(dbControl, info, parameter, excelFormNumber, clearDayList);
                    if (result != 0)
                    {
                        return result;
                    }

                    // The exported path is recorded before the temp-folder copy, so a failed copy
                    // still leaves it in ResultPathList.
                    ResultPathList.Add(excel.ResultPath);

                    result = FileCopyToEnvTempFolder(excel.ResultPath);

                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    //  全件出力
                    OutputDesignatedFileFormModel excel2 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    // All-formats branch: every kind is exported separately, and none of these
                    // paths are added to ResultPathList or copied to the temp folder.
                    Dictionary<string, string> info2 = CreateHeaderInfoForRport(confirmMap2, 1, null);
                    result = excel2.ExportForExcelFile(dbControl, info2, parameter, 1, null);
                    if (result != 0)
                    {
                        return result;
                    }

                    OutputDesignatedFileFormModel excel3 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> info3 = CreateHeaderInfoForRport(confirmMap2, 2, null);
                    result = excel3.ExportForExcelFile(dbControl, info3, parameter, 2, null);
                    if (result != 0) {
                        return result;
                    }

                    if (columnDisplayList.Count != 0) {
                        OutputDesignatedFileFormModel excel5 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        Dictionary<string, string> info5 = CreateHeaderInfoForRport(confirmMap2, 3, columnDisplayList);
                        result = excel5.ExportForExcelFile(dbControl, info5, parameter, 3, null);
                        if (result != 0)
                        {
                            return result;
                        }
                    }

                    OutputDesignatedFileFormModel excel6 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> info6 = CreateHeaderInfoForRport(confirmMap2, 4, null);
                    result = excel6.ExportForExcelFile(dbControl, info6, parameter, 4, null);
                    if (result != 0)
                    {
                        return result;
                    }
                }
            }
            // 0 when both halves completed without an error code.
            return result;
        }

        /// <summary>
        /// 集計日と工期より、帳票を作成する月集計の単位を算出する
        /// </summary>
        /// <param name="cutoffDay"></param>
        /// <param name="reportStart"></param>
        /// <param name="reportEnd"></param>
        /// <returns></returns>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> result = new List<DateTime>();
            // int.Parse throws on a cutoff that is not an integer, and DateTime.Parse throws on an
            // unreadable report date. "99" is passed to GetCutoffDate like any other day.
            int cutoffDayI = int.Parse(cutoffDay);
            var iReportStart = DateTime.Parse(reportStart);
            var iReportEnd = DateTime.Parse(reportEnd);
            
            // Walks backwards from the report end. GetCutoffDate returns the period containing
            // iReportEnd, its end is kept, and the search moves to the day before that period's
            // start.
            while (true)
            {
                DateTime start;

                DateTime end;

                BrisaTra.Util.GetCutoffDate(iReportEnd, cutoffDayI, out start, out end);

                // A period is kept while its end is on or after the report start, so the earliest
                // kept period may begin before reportStart.
                if (end < iReportStart)
                {
                    break;
                }

                result.Add(end);

                iReportEnd = start.AddDays(-1);
            }

            // Ends are collected from latest to earliest, so sorting gives the ascending order in
            // which both report loops handle them.
            result.Sort();

            return result;
        }

        /// <summary>
        /// 作業日報作成のヘッダー情報を作成する
        /// </summary>
        /// <param name="map"></param>
        /// <param name="formatKind"></param>
        /// <param name="columnDisplayList"></param>
        /// <returns></returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(
            HashMap map,
            int formatKind,
            List<string> columnDisplayList = null)
        {

            // 現在の状況
            var currentConstruction = CurrentCondition.GetInstance();

            // Each key is added only once, because Dictionary.Add throws on a duplicate. Any new
            // key must not clash with the common keys or with those of its formatKind case.
            var header = new Dictionary<string, string>();
            header.Add("NowYear", map.Get("NowYear"));
            header.Add("NowMonth", map.Get("NowMonth"));
            header.Add("NowDay", map.Get("NowDay"));
            header.Add("OwnCompanyName", map.Get("OwnCompanyName"));
            header.Add("Address", map.Get("Address"));
            header.Add("Tel", map.Get("tel"));
            // The key says Name, but the value is the hyphenated own code. 未加入 and an empty code
            // pass through unchanged, because both are shorter than 7 characters.
            header.Add("OwnKyosaiKeiyakuName", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));
            header.Add("ConstructionName", map.Get("construction_name"));
            // A non-empty application_construction_code takes priority; otherwise
            // construction_code is shown.
            string constructionCode = map.Get("application_construction_code");
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = map.Get("construction_code");
            }
            header.Add("ConstructionCode", constructionCode);
            header.Add("StartYear", map.Get("StartYear"));
            header.Add("StartMonth", map.Get("StartMonth"));
            header.Add("StartDay", map.Get("StartDay"));
            header.Add("EndYear", map.Get("EndYear"));
            header.Add("EndMonth", map.Get("EndMonth"));
            header.Add("EndDay", map.Get("EndDay"));
            // Both confirmation marks start hidden and empty; the checks below switch them on
            // through the indexer.
            header.Add("DispConsignorAgreement", "False");
            header.Add("ConsignorAgreement", string.Empty);
            header.Add("DispTrusteeConfirmation", "False");
            header.Add("TrusteeConfirmation", string.Empty);
            // The consignor mark is shown when construction_code differs from this literal and the
            // current construction icon is "first" or "second", or when the first-company filter
            // from the last resolution is "True".
            if (map.Get("construction_code") != "00000000000000000000")
            {
                if (currentConstruction.SelectedConstructionIcon == "first"
                    || currentConstruction.SelectedConstructionIcon == "second"
                    || this._isFilterFirstCompany == "True")
                {
                    header["DispConsignorAgreement"] = "True";
                    header["ConsignorAgreement"] = "○";
                }
            }

            // The trustee mark needs the same construction-code condition plus at least one
            // lower-tree row, as recorded in _lowerExists.
            if (map.Get("construction_code") != "00000000000000000000"
                && this._lowerExists == true)
            {
                header["DispTrusteeConfirmation"] = "True";
                header["TrusteeConfirmation"] = "○";
            }
            
            // 受取確認書部分
            var reporting_date_01 = map.Get("reporting_date_01");
            var reporting_date_02 = map.Get("reporting_date_02");
            var reporting_date_03 = map.Get("reporting_date_03");
            var reporting_date_04 = map.Get("reporting_date_04");
            switch (formatKind)
            {
                // Kind 1 (format "2") uses reporting date 01 and reference number 01. It also
                // carries the worker and stamp counts, with the receiver name as the company.
                case 1:
                    var nowYFm2 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_01) == string.Empty ? string.Empty : reporting_date_01.Substring(0, 4);
                    var nowMFm2 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_01) == string.Empty ? string.Empty : reporting_date_01.Substring(4, 2);
                    var nowDFm2 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_01) == string.Empty ? string.Empty : reporting_date_01.Substring(6, 2);
                    header.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));
                    header.Add("NowYearFormat2", nowYFm2);
                    header.Add("NowMonthFormat2", nowMFm2);
                    header.Add("NowDayFormat2", nowDFm2);
                    header.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));
                    header.Add("Workers", map.Get("CountOfTotalWorkers"));
                    header.Add("WorkingDays", map.Get("CountOfTotalStamps"));
                    header.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));
                    header.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));
                    header.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));
                    header.Add("OneDayTicket", "");
                    header.Add("NowYear2", "");
                    header.Add("NowMonth2", "");
                    header.Add("NowDay2", "");
                    break;

                case 2:
                // Kinds 2 and 4 share the company and remark fields. Kind 2 uses date 02 and
                // reference 02 with FirstCompanyName from the map; kind 4 uses date 04 and
                // reference 04 with an empty FirstCompanyName.
                case 4:
                    if (formatKind == 2)
                    {
                        var nowYFm4 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_02) == string.Empty ? string.Empty : reporting_date_02.Substring(0, 4);
                        var nowMFm4 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_02) == string.Empty ? string.Empty : reporting_date_02.Substring(4, 2);
                        var nowDFm4 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_02) == string.Empty ? string.Empty : reporting_date_02.Substring(6, 2);
                        header.Add("NowYearFormat4", nowYFm4);
                        header.Add("NowMonthFormat4", nowMFm4);
                        header.Add("NowDayFormat4", nowDFm4);
                        header.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
                        header.Add("FirstCompanyName", map.Get("FirstCompanyName"));
                    }
                    else
                    {
                        var nowYFm6 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_04) == string.Empty ? string.Empty : reporting_date_04.Substring(0, 4);
                        var nowMFm6 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_04) == string.Empty ? string.Empty : reporting_date_04.Substring(4, 2);
                        var nowDFm6 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_04) == string.Empty ? string.Empty : reporting_date_04.Substring(6, 2);
                        header.Add("NowYearFormat6", nowYFm6);
                        header.Add("NowMonthFormat6", nowMFm6);
                        header.Add("NowDayFormat6", nowDFm6);
                        header.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));
                        header.Add("FirstCompanyName", "");

                    }
                    header.Add("Remarks", map.Get("remarks_to_receptor"));
                    header.Add("PrimeKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
                    header.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
                    header.Add("FirstKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
                    header.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));
                    break;

                // Kind 3 (format "5") uses date 03 and reference 03, adds the hyphenated upper
                // code and, when labels are given, 31 WorkingDay entries.
                case 3:
                    var nowYFm5 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_03) == string.Empty ? string.Empty : reporting_date_03.Substring(0, 4);
                    var nowMFm5 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_03) == string.Empty ? string.Empty : reporting_date_03.Substring(4, 2);
                    var nowDFm5 = BrisaTra.Util.DbNullToStringEmpty(reporting_date_03) == string.Empty ? string.Empty : reporting_date_03.Substring(6, 2);
                    header.Add("NowYearFormat5", nowYFm5);
                    header.Add("NowMonthFormat5", nowMFm5);
                    header.Add("NowDayFormat5", nowDFm5);
                    header.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));
                    header.Add("FirstCompanyName", map.Get("FirstCompanyName"));
                    header.Add("Remarks", map.Get("remarks_to_receptor"));
                    header.Add("PrimeKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
                    header.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
                    header.Add("FirstKyosaiKeiyakuCode", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
                    header.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));
                    header.Add("upper_kyosai_keiyaku_code", this.FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));
                    // A non-null list needs at least 31 entries, because indices 0 to 30 are read.
                    // Numeric labels become a day with the suffix 日, and blank labels stay blank.
                    if (columnDisplayList != null)
                    {
                        header.Add("WorkingDay01", RemoveZeroPadding(columnDisplayList[0]));
                        header.Add("WorkingDay02", RemoveZeroPadding(columnDisplayList[1]));
                        header.Add("WorkingDay03", RemoveZeroPadding(columnDisplayList[2]));
                        header.Add("WorkingDay04", RemoveZeroPadding(columnDisplayList[3]));
                        header.Add("WorkingDay05", RemoveZeroPadding(columnDisplayList[4]));
                        header.Add("WorkingDay06", RemoveZeroPadding(columnDisplayList[5]));
                        header.Add("WorkingDay07", RemoveZeroPadding(columnDisplayList[6]));
                        header.Add("WorkingDay08", RemoveZeroPadding(columnDisplayList[7]));
                        header.Add("WorkingDay09", RemoveZeroPadding(columnDisplayList[8]));
                        header.Add("WorkingDay10", RemoveZeroPadding(columnDisplayList[9]));
                        header.Add("WorkingDay11", RemoveZeroPadding(columnDisplayList[10]));
                        header.Add("WorkingDay12", RemoveZeroPadding(columnDisplayList[11]));
                        header.Add("WorkingDay13", RemoveZeroPadding(columnDisplayList[12]));
                        header.Add("WorkingDay14", RemoveZeroPadding(columnDisplayList[13]));
                        header.Add("WorkingDay15", RemoveZeroPadding(columnDisplayList[14]));
                        header.Add("WorkingDay16", RemoveZeroPadding(columnDisplayList[15]));
                        header.Add("WorkingDay17", RemoveZeroPadding(columnDisplayList[16]));
                        header.Add("WorkingDay18", RemoveZeroPadding(columnDisplayList[17]));
                        header.Add("WorkingDay19", RemoveZeroPadding(columnDisplayList[18]));
                        header.Add("WorkingDay20", RemoveZeroPadding(columnDisplayList[19]));
                        header.Add("WorkingDay21", RemoveZeroPadding(columnDisplayList[20]));
                        header.Add("WorkingDay22", RemoveZeroPadding(columnDisplayList[21]));
                        header.Add("WorkingDay23", RemoveZeroPadding(columnDisplayList[22]));
                        header.Add("WorkingDay24", RemoveZeroPadding(columnDisplayList[23]));
                        header.Add("WorkingDay25", RemoveZeroPadding(columnDisplayList[24]));
                        header.Add("WorkingDay26", RemoveZeroPadding(columnDisplayList[25]));
                        header.Add("WorkingDay27", RemoveZeroPadding(columnDisplayList[26]));
                        header.Add("WorkingDay28", RemoveZeroPadding(columnDisplayList[27]));
                        header.Add("WorkingDay29", RemoveZeroPadding(columnDisplayList[28]));
                        header.Add("WorkingDay30", RemoveZeroPadding(columnDisplayList[29]));
                        header.Add("WorkingDay31", RemoveZeroPadding(columnDisplayList[30]));
                    }
                    break;
            }
            // These common keys are added after the kind-specific ones for every formatKind.
            header.Add("ccus_company_id", map.Get("ccus_company_id"));
            header.Add("site_id", map.Get("site_id"));
            header.Add("UnitPrice", map.Get("UnitPrice"));
            header.Add("cutoff_date", map.Get("cutoff_date"));
            header.Add("year", map.Get("year"));
            header.Add("month", map.Get("month"));
            header.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));
            return header;
        }

        //  協勤共通キーをハイフンでつなぐ
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // Codes shorter than 7 characters are returned unchanged. Otherwise a hyphen goes
            // after the first 2 characters, or after 3 when the code starts with "100". So
            // "1234567" becomes "12-34567" and "1001234" becomes "100-1234".
            int length = 2;

            if (kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            }

            if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                length = 3;
            }
            return kyosaiKeiyakuCode.Substring(0, length) + "-" + kyosaiKeiyakuCode.Substring(length);
        }

        //  変換が可能な場合、ゼロ埋めを削除する
        private string RemoveZeroPadding(string w)
        {
            // int.TryParse strips leading zeros: "05" becomes "5日" and "16" becomes "16日". A blank
            // or non-numeric label is returned unchanged, so the padding "" from the split path
            // stays empty.
            var day = 0;
            if (int.TryParse(w, out day))
            {
                return day.ToString() + "日";
            }

            return w;
        }

        /// <summary>
        ///  月報レコード追加
        /// </summary>
        /// <returns></returns>
        private int InsertRecord(DbControl dbControl, HashMap map)
        {
            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBrandCode", map.Get("own_branch_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@reportingDate01", map.Get("reporting_date_01")),
                new SQLiteParameter("@reportingDate02", map.Get("reporting_date_02")),
                new SQLiteParameter("@reportingDate03", map.Get("reporting_date_03")),
                new SQLiteParameter("@reportingDate04", map.Get("reporting_date_04")),
                new SQLiteParameter("@referenceNumber01", map.Get("reference_number_01")),
                new SQLiteParameter("@referenceNumber02", map.Get("reference_number_02")),
                new SQLiteParameter("@referenceNumber03", map.Get("reference_number_03")),
                new SQLiteParameter("@referenceNumber04", map.Get("reference_number_04")),
                new SQLiteParameter("@registeredUser", map.Get("registered_user")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user"))
            };

            // SQLとパラメータを使って検索
            var sql = ConfirmReportFormSql.GetSqlInsertMonthlyReportOne();
            // Returns the count reported by ExecuteQueryOne; SaveRecordToMonthlyReport treats
            // anything other than 1 as a failure. registered_user is bound only here, while the
            // update binds only updated_user.
            int result = dbControl.ExecuteQueryOne(sql, param.ToArray());
            return result;
        }

        /// <summary>
        ///  月報レコード更新
        /// </summary>
        /// <returns></returns>
        private int UpdateRecord(DbControl dbControl, HashMap map)
        {
            // パラメータ作成
            var param = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBrandCode", map.Get("own_branch_code")),
                new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")),
                new SQLiteParameter("@reportingDate01", map.Get("reporting_date_01")),
                new SQLiteParameter("@reportingDate02", map.Get("reporting_date_02")),
                new SQLiteParameter("@reportingDate03", map.Get("reporting_date_03")),
                new SQLiteParameter("@reportingDate04", map.Get("reporting_date_04")),
                new SQLiteParameter("@referenceNumber01", map.Get("reference_number_01")),
                new SQLiteParameter("@referenceNumber02", map.Get("reference_number_02")),
                new SQLiteParameter("@referenceNumber03", map.Get("reference_number_03")),
                new SQLiteParameter("@referenceNumber04", map.Get("reference_number_04")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user"))
            };

            // SQLとパラメータを使って検索
            var sql = ConfirmReportFormSql.GetSqlUpdateMonthlyReportOne();
            // The update binds the same key values as the lookup and the insert. Its count must
            // also equal 1 for SaveRecordToMonthlyReport to succeed.
            int result = dbControl.ExecuteQueryOne(sql, param.ToArray());
            return result;
        }

        /// <summary>
        /// エクセル出力ファイルをローカルフォルダーにコピー
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private int FileCopyToEnvTempFolder(string filePath)
        {
            var result = 0;

            try
            {
                // Any exception from getting the folder, creating it or copying the file is caught
                // below and turned into the return code.
                var folderPath = ApplicationCommon.GetEnvTemporaryFolderPath(false);
                //  フォルダーは無ければ作成
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                //  ファイル名
                var fileName = Path.GetFileName(filePath);

                // Keeps the source file name. File.Copy without the overwrite flag throws when a
                // file of that name already exists in the folder, which also ends in the error
                // code.
                File.Copy(filePath, Path.Combine(folderPath, fileName));

                this.ResultPath = Path.Combine(folderPath, fileName);
            }
            catch (Exception)
            {
                // Returns 3007 for every exception. ResultPath keeps its previous value, because
                // it is set only after a successful copy.
                result = 3007;
            }

            return result;

        }
        #endregion

    }
}
