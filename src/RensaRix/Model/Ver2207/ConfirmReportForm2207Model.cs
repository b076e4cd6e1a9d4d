/*
 * Builds confirmation-report forms for one construction site from values the report screen puts in
 * a HashMap. GenerateFile copies those values into fields and hands off to GenerateBusinessReport.
 * That method works out whose view is printed, reads the construction tree and CCUS rows, and
 * walks every cutoff period between the report start and end dates. For each period it rebuilds a
 * temporary working-history table, reads worker and stamp totals and reference numbers, fills a
 * header dictionary and has OutputDesignatedFileFormModel write one form or the full set, or, with
 * the special split flag, a first-half and a second-half set restored from a backup table.
 * _ownerOut, _isFilterFirstCompany and _lowerExists are set during that walk and read by
 * CreateHeaderInfoForRport, so headers are only correct after GenerateBusinessReport has set them,
 * and any non-zero result code stops the run early.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2207.Sql;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using BrisaTra;
using KeyName = RensaRix.Define.ColumnNameConstants;

namespace RensaRix.Model.Ver2207
{
    /// <summary>
    /// 確認申請書帳票情報抽出モデル
    /// </summary>
    public class ConfirmReportForm2207Model : BaseModel
    {
        /// <summary>
        /// 帳票:すべて
        /// </summary>
        private const int FormatAll = 0;

        /// <summary>
        /// 帳票:元請負人用
        /// </summary>
        private const int Format2 = 1;

        /// <summary>
        /// 帳票:下請人用
        /// </summary>
        private const int Format4 = 2;

        /// <summary>
        /// 帳票:一次下請用
        /// </summary>
        private const int Format5 = 3;

        /// <summary>
        /// 帳票:二次以降用
        /// </summary>
        private const int Format6 = 4;


        /// <summary>
        /// 前半
        /// </summary>
        private const int FirstHalf = 0;

        /// <summary>
        /// 帳票出力対象工事の帳票様式区分(1（出力情報：しない、確認者：作業員、一次下請に表示しない）またはNull以外の場合はTrue）
        /// </summary>
        private bool _ownerOut;

        /// <summary>
        /// 帳票出力対象工事の帳票様式区分フィルタ対象
        /// </summary>
        private string _isFilterFirstCompany;

        /// <summary>
        /// 所属下差有無
        /// </summary>
        private bool _lowerExists;


        /// <summary>
        /// 実行結果のExcel出力ファイルのパス
        /// </summary>
        public string ResultPath { get; set; }

        /// <summary>
        /// 実行結果のExcel出力ファイルのパス
        /// </summary>
        public List<string> ResultPathList { get; set; }

        /// <summary>
        /// 自社共済契約者番号
        /// </summary>
        private string _reportingCompanyKyosaiKeiyakuCode = "";

        /// <summary>
        /// 自社支店コード
        /// </summary>
        private string _reportingCompanyBranchCode = "";

        /// <summary>
        /// 自社名
        /// </summary>
        private string _reportingCompanyKyosaiKeiyakuName = "";

        /// <summary>
        /// 建設現場コード
        /// </summary>
        private string _constructionCode = "";

        /// <summary>
        /// 建設現場名
        /// </summary>
        private string _constructionName = "";

        /// <summary>
        /// 元請共済契約者番
        /// </summary>
        private string _primeKyosaiKeiyakuCode = "";

        /// <summary>
        /// 元請支店コード
        /// </summary>
        private string _primeBranchCode = "";

        /// <summary>
        /// 元請会社名
        /// </summary>
        private string _primeKyosaiKeiyakuName = "";

        /// <summary>
        /// 工期開始日
        /// </summary>
        private string _constructionStart = "";

        /// <summary>
        /// 工期終了日
        /// </summary>
        private string _constructionEnd = "";

        /// <summary>
        /// 一次下職長職会社コード
        /// </summary>
        private string _firstCompanyCode = "";

        /// <summary>
        /// 一次下職長支店コード
        /// </summary>
        private string _firstBranchCode = "";

        /// <summary>
        /// 一次下請会社名
        /// </summary>
        private string _firstCompanyName = "";

        /// <summary>
        /// 報告先建退共共済契約者番号
        /// </summary>
        private string _sendToCompanyCode = "";

        /// <summary>
        /// 報告先支店コード
        /// </summary>
        private string _sendToBranchCode = "";

        /// <summary>
        /// 報告先会社名
        /// </summary>
        private string _sendToCompanyName = "";

        /// <summary>
        /// 報告開始日
        /// </summary>
        private string _reportStart = "";

        /// <summary>
        /// 報告終了日
        /// </summary>
        private string _reportEnd = "";

        /// <summary>
        /// 締日
        /// </summary>
        private string _cutoffDate = "";

        /// <summary>
        /// 報告書区分
        /// </summary>
        private string _reportType = "";

        /// <summary>
        /// 出力先のフォルダーパス
        /// </summary>
        private string _outputFolder = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmReportForm2207Model()
        {
            // ResultPathList starts empty so a caller can read it before any run.
            // GenerateBusinessReport replaces it with a new list on every run, so paths from an
            // earlier call are not carried over into the next one.
            ResultPathList = new List<string>();
        }

        /// <summary>
        /// 工事施工者会社情報を取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <returns>実行結果</returns>
        public DataTable GetHasWorkingHistoryContractorCompanyInformation(DbControl dbControl, HashMap map)
        {
            // Binds the viewed contractor's contract code, branch code and construction code from
            // the screen map by parameter name. The SQL text comes from ConfirmReportForm2207Sql,
            // and the result is handed back as read.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            string sql = ConfirmReportForm2207Sql.GetSqlHasWorkingHistoryContractorCompanyInformation();
            // QuerySelect returns the whole result as a DataTable. An empty table means no
            // matching rows, and this method leaves that check to its caller.
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 一次会社情報を取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <returns>実行結果</returns>
        public DataTable GetHasWorkingHistoryFirstCompanyInformation(DbControl dbControl, HashMap map)
        {
            // Uses the same three bindings as the contractor query, and only the SQL text differs,
            // so the three Get…Information methods are all called the same way with the same map
            // keys.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            string sql = ConfirmReportForm2207Sql.GetSqlHasWorkingHistoryFirstCompanyInformation();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 二次会社情報を取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <returns>実行結果</returns>
        public DataTable GetHasWorkingHistorySecondCompanyInformation(DbControl dbControl, HashMap map)
        {
            // Third query of the same shape, bound from the same three map keys as the two methods
            // above.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            string sql = ConfirmReportForm2207Sql.GetSqlHasWorkingHistorySecondCompanyInformation();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">帳票出力画面から入力された各種項目を格納したマップ</param>
        /// <param name="isSpecialFileSplit">特殊ファイル分割フラグ</param>
        /// <returns>Processing result</returns>
        public int GenerateFile(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
        {
            map.Get("OutputOperationType");

            // 自社情報取得
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            // 工事情報
            _constructionCode = map.Get("construction_code");
            _constructionName = map.Get("construction_name");

            // 元請情報
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _primeKyosaiKeiyakuName = map.Get("PRIME_CONTRACTOR_COMPANY_NAME");

            // 工事期間
            _constructionStart = map.Get("construction_starting_date");
            _constructionEnd = map.Get("construction_completion_date");

            // 一次下職長情報
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _firstCompanyName = map.Get("first_kyosai_keiyaku_name");

            // 報告先（自社の上位）情報
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendToCompanyName = map.Get("upper_kyosai_keiyaku_name");

            // 報告期間
            _reportStart = map.Get("REPORT_START_DATE");
            _reportEnd = map.Get("REPORT_END_DATE");

            // 出力データ項目
            string cutoffDate = map.Get("cutoff_date");
            // The screen can send a one-digit cutoff day. Padding turns "5" into "05" so
            // _cutoffDate always has two characters for such values, while "20" or "99" pass
            // through unchanged.
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }

            // _cutoffDate, _reportStart and _reportEnd are read by GenerateBusinessReport to list
            // the periods, so they have to be assigned here before the hand-off below.
            _cutoffDate = cutoffDate;
            _reportType = map.Get("report_type");
            _outputFolder = map.Get("FOLDER_NAME");

            // All report generation happens in this call, and its integer result, 0 or a code such
            // as 90000, is returned unchanged to the caller.
            int procResult = GenerateBusinessReport(dbControl, map, isSpecialFileSplit);

            return procResult;
        }

        /// <summary>
        /// 業務報告帳票作成
        /// </summary>
        /// <param name="dbControl">各種データベース操作 </param>
        /// <param name="map">帳票出力画面から入力された各種項目を格納したマップ</param>
        /// <param name="isSpecialFileSplit">特殊ファイル分割フラグ</param>
        /// <returns>Processing result</returns>
        private int GenerateBusinessReport(DbControl dbControl, HashMap map, bool isSpecialFileSplit)
        {
            // A fresh list for each run. In the split path each half adds either an output path or
            // an empty placeholder to it.
            ResultPathList = new List<string>();

            // 画面から渡された値を取得
            string formatNumber = map.Get("FormatNumber");

            // OutputFileType later becomes formatKbn: "excel" gives 1, "pdf" gives 2, and any
            // other value gives 3.
            string outputFileType = map.Get("OutputFileType");
            string outputDirPath = map.Get("FOLDER_NAME");
            string exportDirPath = map.Get("ExportPath");

            int procResult = 0;

            // ツリー表示用のエクセルを作成する
            HashMap mapTree = new HashMap();
            // mapTree is a separate condition map for the construction-tree queries. It starts
            // from the viewed company and site, and the ownership checks below adjust its first
            // and own pairs before any query runs.
            mapTree.Put(KeyName.KyosaiKeiyakuCode, map.Get("kyosai_keiyaku_code"));
            mapTree.Put(KeyName.BranchCode, map.Get("branch_code"));
            mapTree.Put(KeyName.ConstructionCode, map.Get("construction_code"));
            string firstKyosaiKeiyakuCodeForm = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCodeTree = map.Get("first_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            // _ownerOut records whether the viewed company is the reporting company itself. It is
            // reset on every run, and it later decides whether the bulk-filter blanking happens.
            _ownerOut = false;
            bool appliStatY = false;

            // Only the exact value "Y" counts. Any other value, including an empty one, leaves
            // appliStatY false.
            if (map.Get("electronic_application_status") == "Y")
            {
                appliStatY = true;
            }

            // _isFilterFirstCompany is either empty or "True". The working-table build and
            // CreateHeaderInfoForRport both compare it against the literal "True".
            _isFilterFirstCompany = string.Empty;
            // Entered only when both the viewed contract code and the viewed branch equal the
            // reporting company's own. Example: viewed A/01 and own A/01 with status Y makes the
            // first company A/01. With a status other than Y and first company B/02, the
            // first-company filter is switched on and the own pair becomes B/02.
            if (map.Get("kyosai_keiyaku_code") == map.Get("own_kyosai_keiyaku_code") &&
                map.Get("branch_code") == map.Get("own_branch_code"))
            {
                // Trueの場合は作業員自身による確認のみ実施、Falseの場合作業員させるが一次下請けのみ表示
                if (appliStatY)
                {
                    // With status Y the reporting company is used as its own first-tier company,
                    // so the tree lookup is keyed on the same pair as both first and own.
                    firstKyosaiKeiyakuCodeForm = map.Get("own_kyosai_keiyaku_code");
                    firstBranchCodeTree = map.Get("own_branch_code");
                }
                else if (!firstKyosaiKeiyakuCodeForm.Equals(map.Get(KeyName.KyosaiKeiyakuCode)) ||
                    !firstBranchCodeTree.Equals(map.Get(KeyName.BranchCode)))
                {
                    // The flag is also written into the caller's map, because
                    // MakeHashMapForCreateWorkingHistoryTemporary reads it from there when the
                    // working table is built.
                    _isFilterFirstCompany = "True";
                    map.Put("IsFilterFirstCompany", _isFilterFirstCompany);

                    // From here on, the own pair sent to the tree lookup is the first company's
                    // pair, so the tree row read below is keyed on that company.
                    ownKyosaiKeiyakuCode = firstKyosaiKeiyakuCodeForm;
                    ownBranchCode = firstBranchCodeTree;
                }

                // _ownerOut becomes true whenever the viewed pair equals the own pair, whichever
                // inner branch ran or did not run.
                _ownerOut = true;
            }

            // IsFilterFirstCompany is written to mapTree on every run, as an empty string when no
            // filter applies, so later Get calls on mapTree find the key.
            mapTree.Put("IsFilterFirstCompany", _isFilterFirstCompany);

            // These values are the adjusted first and own pairs from the checks above, which are
            // not always the raw screen values.
            mapTree.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
            mapTree.Put("first_branch_code", firstBranchCodeTree);
            mapTree.Put("upper_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
            mapTree.Put("upper_branch_code", map.Get("upper_branch_code"));
            mapTree.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            mapTree.Put("own_branch_code", ownBranchCode);
            mapTree.Put("electronic_application_status", map.Get("electronic_application_status"));

            // 共通用ツリーデータ取得
            DataTable treeDataTable = GetConstructionTreeDataOne(dbControl, mapTree);
            // A site with no construction-tree row cannot be reported. In that case an exception
            // is thrown instead of returning an error code.
            if (treeDataTable.Rows.Count == 0)
            {
                throw new Exception("Error. There is no tr_construction_tree.");
            }

            // 所属下のデータを取得し、所属下の有無判定を行う
            DataTable treeDataTableLower = GetConstructionTreeLower(dbControl, mapTree);
            // _lowerExists is true when the lower-tree query returns at least one row.
            // CreateHeaderInfoForRport uses it to show the trustee-confirmation mark.
            _lowerExists = false;
            if (treeDataTableLower.Rows.Count > 0)
            {
                _lowerExists = true;
            }

            DataRow treeRow;
            // Only the first tree row is used. Every name, address part, phone number and
            // corporate number below comes from it.
            treeRow = treeDataTable.Rows[0];

            string constructionName = treeRow[KeyName.ConstructionName].ToString();
            string kyosaiKeiyakuName = treeRow[KeyName.KyosaiKeiyakuName].ToString();
            string firstKyosaiKeiyakuName = treeRow["first_kyosai_keiyaku_name"].ToString();
            string upperKyosaiKeiyakuName = treeRow["upper_kyosai_keiyaku_name"].ToString();
            // ownKyosaiKeiyakuCodeTree starts as the tree's own code and can later become 未加入 or
            // empty. The CCUS lookup runs before those changes, so it gets the value exactly as
            // read.
            string ownKyosaiKeiyakuCodeTree = treeRow["own_kyosai_keiyaku_code"].ToString();
            string ownKyosaiKeiyakuName = treeRow["own_kyosai_keiyaku_name"].ToString();

            string ownCompanyPostCode =
                Util.FormatPostCodeChanger(
                    Util.DbNullToStringEmpty(treeRow["post_code"].ToString()), true, true);
            string ownCompanyPrefecture =
                Util.DbNullToStringEmpty(treeRow["prefecture"].ToString());
            string ownCompanyAddress1 =
                Util.DbNullToStringEmpty(treeRow["address_1"].ToString());
            string ownCompanyAddress2 =
                Util.DbNullToStringEmpty(treeRow["address_2"].ToString());
            string ownCompanyAddress3 =
                Util.DbNullToStringEmpty(treeRow["address_3"].ToString());
            string ownCompanyTel =
                Util.DbNullToStringEmpty(treeRow["tel"].ToString());

            string remarksToReceptor = treeRow["remarks_to_receptor"].ToString();
            treeRow["upper_kyosai_keiyaku_code"].ToString();

            // The four corporate numbers decide, a few steps below, whether each party's displayed
            // contract code is replaced.
            string primeCorporateNumber =
                Util.DbNullToStringEmpty(treeRow["prime_corporate_number"].ToString());
            string firstCorporateNumber =
                Util.DbNullToStringEmpty(treeRow["first_corporate_number"].ToString());
            string upperCorporateNumber =
                Util.DbNullToStringEmpty(treeRow["upper_corporate_number"].ToString());
            string ownCorporateNumber =
                Util.DbNullToStringEmpty(treeRow["own_corporate_number"].ToString());

            // These are copies of mapTree values, so the first code already carries the adjustment
            // from above. The replacement and blanking steps below change these copies, not
            // mapTree.
            string primeKyosaiKeiyakuCodeForm = mapTree.Get(KeyName.KyosaiKeiyakuCode);
            string firstKyosaiKeiyakuCodeForm2 = mapTree.Get("first_kyosai_keiyaku_code");
            string upperKyosaiKeiyakuCodeForm = mapTree.Get("upper_kyosai_keiyaku_code");

            // The own branch from the tree row is paired with ownKyosaiKeiyakuCodeTree for the
            // CCUS lookup.
            string ownBranchCodeTree = treeRow["own_branch_code"].ToString();

            // 共通用CCUSデータ取得
            DataTable treeDataTableCcus = GetCcusInformation(dbControl, map.Get(KeyName.KyosaiKeiyakuCode), map.Get(KeyName.BranchCode), map.Get(KeyName.ConstructionCode), ownKyosaiKeiyakuCodeTree, ownBranchCodeTree);
            DataRow treeRowCcus;
            // Rows[0] is read without a count check, so the CCUS query must return at least one
            // row for the run to go on.
            treeRowCcus = treeDataTableCcus.Rows[0];

            string ccusCompanyId = Util.DbNullToStringEmpty(treeRowCcus["ccus_company_id"]);
            // ccus_company_id and site_id come from that first CCUS row. The bulk filter below
            // blanks only ccusCompanyId, and site_id reaches the header as read.
            string siteId = Util.DbNullToStringEmpty(treeRowCcus["site_id"]);

            // 自社情報がある場合は共済コードを編集
            if (!string.IsNullOrEmpty(ownCorporateNumber))
            {
                // When the own corporate number is non-empty, the displayed own contract code
                // becomes the literal 未加入. The same rule is applied below to the first, prime and
                // upper codes, each judged by its own corporate number.
                ownKyosaiKeiyakuCodeTree = "未加入";
            }

            if (!string.IsNullOrEmpty(firstCorporateNumber))
            {
                firstKyosaiKeiyakuCodeForm2 = "未加入";
            }

            if (!string.IsNullOrEmpty(primeCorporateNumber))
            {
                primeKyosaiKeiyakuCodeForm = "未加入";
            }

            if (!string.IsNullOrEmpty(upperCorporateNumber))
            {
                upperKyosaiKeiyakuCodeForm = "未加入";
            }

            // （一括フィルタ）報告書が選択されたら企業名・契約者番号をクリアする
            if (_ownerOut &
                _isFilterFirstCompany.Equals(string.Empty))
            {
                // Reached only when _ownerOut is true and no first-company filter was set, that
                // is, the viewed company reports for itself either with status Y or with itself as
                // first company. The first and own names become 全事業所, and the own and first codes,
                // address parts, phone and CCUS company id are blanked before they reach the
                // header map.
                firstKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuName = "全事業所";
                ownKyosaiKeiyakuCodeTree = string.Empty;

                firstKyosaiKeiyakuCodeForm2 = string.Empty;
                // mapTree's first code is blanked as well, after the tree and CCUS queries have
                // already used it.
                mapTree.Put("first_kyosai_keiyaku_code", string.Empty);

                ownCompanyPostCode = string.Empty;
                ownCompanyPrefecture = string.Empty;
                ownCompanyAddress1 = string.Empty;
                ownCompanyAddress2 = string.Empty;
                ownCompanyAddress3 = string.Empty;
                ownCompanyTel = string.Empty;

                ccusCompanyId = string.Empty;

                // With status Y the recipient name becomes 建退共 and its code is cleared. Without Y
                // the recipient stays as read from the tree row.
                if (appliStatY)
                {
                    upperKyosaiKeiyakuName = "建退共";
                    upperKyosaiKeiyakuCodeForm = string.Empty;
                }
            }

            // Each entry is the closing day of one cutoff period that ends on or after the report
            // start date, in ascending order, so periods are handled oldest first.
            List<DateTime> reportingList
                = GetReportingListWithSelectedSpan(_cutoffDate, _reportStart, _reportEnd);

            // Counts only the periods whose working table had rows. If none did, the run ends with
            // 90000 even though no export failed.
            int generateCount = 0;

            foreach (var reportStartDay in reportingList)
            {
                string workingYm1, workingYm2 = string.Empty;
                // Example: closing day 2023/04/30 with cutoff "99" gives workingYm1 "202304" and
                // an empty workingYm2. Closing day 2023/05/20 with cutoff "20" gives "202304" and
                // "202305", because such a period spans two calendar months.
                if (_cutoffDate == "99")
                {
                    // cutoff_date = 99は該当の年月に工事対象日を紐付ける
                    workingYm1 = reportStartDay.ToString("yyyyMM");
                }
                else
                {
                    // cutoff_date != 99は該当の年月の先月の日付から該当年月の工事対象日を検索する
                    var wkDay = reportStartDay.AddMonths(-1);
                    workingYm1 = wkDay.ToString("yyyyMM");
                    workingYm2 = reportStartDay.ToString("yyyyMM");
                }

                // CutoffDateYmd carries the closing day as yyyy/MM/dd. CreateTemporaryReportData
                // parses it to lay out the day columns, so it must be put before that call.
                string reportStartDayYmd = reportStartDay.ToString("yyyy/MM/dd");
                map.Put("CutoffDateYmd", reportStartDayYmd);
                map.Put("report_type", map.Get("report_type"));

                // 報告対象年月
                map.Put("WorkingYearMonth1", workingYm1);
                map.Put("WorkingYearMonth2", workingYm2);

                // 一次下職長会社名
                map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);

                // 報告先（自社の上位）会社名
                map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);

                // 開始日の算出
                var wkDate = reportStartDay.AddDays(1);
                // The default start is the day after the closing day, moved back one month.
                // Example: closing day 2023/05/20 gives 2023/05/21 and then 2023/04/21. With
                // cutoff "99" and closing day 2023/04/30 it gives 2023/05/01 and then 2023/04/01.
                DateTime startDt = wkDate.AddMonths(-1);

                // 17日締めなどの場合は開始日の算出は17日の翌日
                string cutoffYmd = map.Get("cutoff_date");
                // int.Parse needs a numeric cutoff_date. The raw map value is used here, so "5"
                // and "05" both parse to 5, and "99" parses to 99 but is excluded by the check
                // below.
                int intCutoffDate = int.Parse(cutoffYmd);
                // The correction applies only when month clamping in AddMonths left startDt on or
                // before the cutoff day. Example: cutoff 30 with closing day 2023/03/30 gives
                // startDt 2023/02/28, which the else branch below corrects to 2023/03/01.
                if (cutoffYmd != "99" && startDt.Day <= intCutoffDate)
                {
                    // wkLastDt is the last day of the month before the closing day's month, for
                    // example 2023/01/31 for closing day 2023/02/28.
                    DateTime wkLastDt = Util.GetEndOfMonth(reportStartDay.AddMonths(-1));

                    // Example: closing day 2023/02/28 with cutoff 29 gives startDt 2023/02/01
                    // above. January ends on the 31st and 29 < 31, so startDt becomes 2023/01/30.
                    if (intCutoffDate < wkLastDt.Day)
                    {
                        // 31日締めではないかつ、開始日がシステム日付の1か月前の月のcutoff_dateを超えていない場合
                        startDt = new DateTime(wkLastDt.Year, wkLastDt.Month, intCutoffDate + 1);
                    }
                    else
                    {
                        // 該当月の末日と締日が同一の場合
                        wkDate = reportStartDay.AddMonths(-1);
                        // When the cutoff day is at or past the previous month's last day, the
                        // period starts one day after the same date a month earlier. Example:
                        // closing day 2023/03/30 with cutoff 30 gives 2023/02/28 plus one day,
                        // which is 2023/03/01.
                        startDt = wkDate.AddDays(1);
                    }
                }

                // 一時作業ワークテーブルにデータを作成
                int createResult = CreateTemporaryReportData(dbControl, map, out List<string> columnDisplayList, isSpecialFileSplit);
                // 90000 ends the whole run at once. A count below 1 only skips this period, so
                // later periods still get their forms.
                if (createResult == 90000)
                {
                    return createResult;
                }
                else if (createResult < 1)
                {
                    continue;
                }

                generateCount++;

                // In the split path the whole period is handled by
                // GenerateBusinessReportSubForSpecialFileSplit, and the continue below skips the
                // per-month code that follows.
                if (isSpecialFileSplit == true)
                {
                    {
                        // The backup has to be taken before the sub-method runs. Its first half
                        // deletes summary rows and zeroes days in place, and its second half
                        // restores the table from this copy.
                        BuckupToTwWorkingHistoryWk2(dbControl);

                        // 基本的に1か月集計でのExcel出力。ただし特殊ファイル分割フラグが引かれているときは前半月と後半月で集計する
                        procResult = GenerateBusinessReportSubForSpecialFileSplit(
                            dbControl, map, mapTree, firstKyosaiKeiyakuCodeForm, firstBranchCodeTree,
                            startDt, reportStartDay, upperKyosaiKeiyakuName, ownKyosaiKeiyakuName,
                            ownCompanyPostCode, ownCompanyPrefecture, ownCompanyAddress1, ownCompanyAddress2, ownCompanyAddress3,
                            ownCompanyTel, ownKyosaiKeiyakuCodeTree, constructionName, remarksToReceptor,
                            primeKyosaiKeiyakuCodeForm, kyosaiKeiyakuName, firstKyosaiKeiyakuCodeForm2, firstKyosaiKeiyakuName,
                            ccusCompanyId, siteId,
                            outputFileType, formatNumber, columnDisplayList, outputDirPath, exportDirPath, appliStatY, upperKyosaiKeiyakuCodeForm);
                    }

                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    continue;
                }

                // 報告先（自社の上位）情報をマップに上書き
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                // 作業員および延べ数ｍのSELECT
                DataTable tableCountOfWorkersAndStamps = GetCountOfWorkersAndStamps(dbControl, map);
                int totalWorkers = 0;
                int totalStamps = 0;
                if (0 < tableCountOfWorkersAndStamps.Rows.Count)
                {
                    DataRow recordCount = tableCountOfWorkersAndStamps.Rows[0];
                    totalWorkers = Util.DbNullToZero(recordCount[0].ToString());
                    totalStamps = Util.DbNullToZero(recordCount[1].ToString());
                }

                // 各参照番号を取得
                DataTable monthlyReportTable =
                    GetMonthlyReport(dbControl, mapTree.Get(KeyName.KyosaiKeiyakuCode),
                    mapTree.Get(KeyName.BranchCode), mapTree.Get(KeyName.ConstructionCode),
                    firstKyosaiKeiyakuCodeForm, firstBranchCodeTree,
                    mapTree.Get("upper_kyosai_keiyaku_code"), mapTree.Get("upper_branch_code"),
                    mapTree.Get("own_kyosai_keiyaku_code"), mapTree.Get("own_branch_code"),
                    reportStartDay.ToString("yyyyMMdd"));

                // Reference numbers and reporting dates come from the monthly-report row for this
                // site, the adjusted first pair, the mapTree upper and own pairs and the closing
                // day as yyyyMMdd. With no row, all nine values stay empty strings.
                string referenceNumber01 = "";
                string referenceNumber02 = "";
                string referenceNumber03 = "";
                string referenceNumber04 = "";
                string additionalText01 = "";
                string reportingDate01 = "";
                string reportingDate02 = "";
                string reportingDate03 = "";
                string reportingDate04 = "";
                if (0 < monthlyReportTable.Rows.Count)
                {
                    DataRow recordCount = monthlyReportTable.Rows[0];
                    referenceNumber01 = recordCount["reference_number_01"].ToString();
                    referenceNumber02 = recordCount["reference_number_02"].ToString();
                    referenceNumber03 = recordCount["reference_number_03"].ToString();
                    referenceNumber04 = recordCount["reference_number_04"].ToString();
                    additionalText01 = recordCount["additional_text_01"].ToString();
                    reportingDate01 = recordCount["reporting_date_01"].ToString();
                    reportingDate02 = recordCount["reporting_date_02"].ToString();
                    reportingDate03 = recordCount["reporting_date_03"].ToString();
                    reportingDate04 = recordCount["reporting_date_04"].ToString();
                }

                // tableHashMap collects every value the header builder reads, so its key names
                // must match the ones CreateHeaderInfoForRport asks for.
                HashMap tableHashMap = new HashMap();
                // OutputFileType "3" here is independent of formatKbn, which is what carries the
                // screen's file-type choice to the exporter.
                tableHashMap.Put("OutputFileType", "3");
                tableHashMap.Put("ExportPath", map.Get("FOLDER_NAME"));
                tableHashMap.Put("reference_number_01", referenceNumber01);
                tableHashMap.Put("reference_number_02", referenceNumber02);
                tableHashMap.Put("reference_number_03", referenceNumber03);
                tableHashMap.Put("reference_number_04", referenceNumber04);
                tableHashMap.Put("additional_text_01", additionalText01);
                tableHashMap.Put("reporting_date_01", reportingDate01);
                tableHashMap.Put("reporting_date_02", reportingDate02);
                tableHashMap.Put("reporting_date_03", reportingDate03);
                tableHashMap.Put("reporting_date_04", reportingDate04);

                // FirstCompanyName holds the upper company's name. The Format4 and Format5 headers
                // print it under that key.
                tableHashMap.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                // The Now fields and, further down, the End fields are both the closing day here.
                // Month and day are not zero-padded, so 2023/05/08 gives "5" and "8".
                tableHashMap.Put("NowYear", reportStartDay.Year.ToString());
                tableHashMap.Put("NowMonth", reportStartDay.Month.ToString());
                tableHashMap.Put("NowDay", reportStartDay.Day.ToString());
                tableHashMap.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                // Address joins the post code, one full-width space, the prefecture and three
                // address lines, with no separator between the last four parts. In the bulk-filter
                // case every part is empty, which leaves only the space.
                tableHashMap.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture +
                    ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                tableHashMap.Put("tel", ownCompanyTel);
                tableHashMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCodeTree);
                tableHashMap.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                tableHashMap.Put("construction_name", constructionName);
                tableHashMap.Put("construction_code", mapTree.Get("construction_code"));
                tableHashMap.Put("remarks_to_receptor", remarksToReceptor);
                tableHashMap.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                tableHashMap.Put("PrimeCompanyName", kyosaiKeiyakuName);
                tableHashMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm2);
                tableHashMap.Put("FirstCompanyName2", firstKyosaiKeiyakuName);

                // The Start fields use the corrected startDt, so the printed period runs from
                // startDt to the closing day.
                tableHashMap.Put("StartYear", startDt.Year.ToString());
                tableHashMap.Put("StartMonth", startDt.Month.ToString());
                tableHashMap.Put("StartDay", startDt.Day.ToString());
                tableHashMap.Put("EndYear", reportStartDay.Year.ToString());
                tableHashMap.Put("EndMonth", reportStartDay.Month.ToString());
                tableHashMap.Put("EndDay", reportStartDay.Day.ToString());

                tableHashMap.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                tableHashMap.Put("CountOfTotalStamps", totalStamps.ToString());
                tableHashMap.Put("CountOfTotalWorkers", totalWorkers.ToString());
                tableHashMap.Put("OneDayTicket", "");
                tableHashMap.Put("first_branch_code", mapTree.Get("first_branch_code"));
                tableHashMap.Put("IsFilterFirstCompany", mapTree.Get("IsFilterFirstCompany"));
                tableHashMap.Put("electronic_application_status", mapTree.Get("electronic_application_status"));
                tableHashMap.Put("ccus_company_id", ccusCompanyId);
                tableHashMap.Put("site_id", siteId);
                // The unit price is looked up for the period start date and printed as the
                // returned value followed by 円.
                string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(startDt));
                tableHashMap.Put("UnitPrice", unitPrice);

                // Cutoff "99" is printed as 月末. Any other cutoff is printed as the raw screen
                // value, so "5" stays "5" without padding.
                if (cutoffYmd.Equals("99"))
                {
                    tableHashMap.Put("cutoff_date", "月末");
                }
                else
                {
                    tableHashMap.Put("cutoff_date", cutoffYmd);
                }

                tableHashMap.Put("year", reportStartDay.Year.ToString());
                tableHashMap.Put("month", reportStartDay.Month.ToString());

                // A fixed label that goes into every header through the trailing keys of
                // CreateHeaderInfoForRport.
                tableHashMap.Put("ForCompanyConfirmation", "会社別確認用");

                // When application_construction_code is non-empty it replaces the site code in the
                // header. Otherwise CreateHeaderInfoForRport falls back to the construction code
                // key.
                tableHashMap.Put("application_construction_code", map.Get("application_construction_code"));

                int formatKbn = 3;

                // "excel" gives 1, "pdf" gives 2, and every other value gives 3 for the exporter.
                switch (outputFileType)
                {
                    case "excel":
                        formatKbn = 1;
                        break;
                    case "pdf":
                        formatKbn = 2;
                        break;
                    default:
                        formatKbn = 3;
                        break;
                }

                int allowanceTable = 0;
                // Maps FormatNumber to one of the Format constants. For any other value
                // allowanceTable stays 0, which equals FormatAll and selects the all-forms branch
                // below.
                switch (formatNumber)
                {
                    case "2":
                        allowanceTable = Format2;
                        procResult = 0;
                        break;
                    case "4":
                        allowanceTable = Format4;
                        procResult = 0;
                        break;
                    case "5":
                        allowanceTable = Format5;
                        if (columnDisplayList.Count == 0)
                        {
                            // With form 5 and no day columns the period is skipped entirely.
                            // generateCount was already incremented, so the period still counts as
                            // generated although no file is written.
                            continue;
                        }

                        break;
                    case "6":
                        allowanceTable = Format6;
                        break;

                    default:
                        break;
                }

                // 帳票作成
                if (allowanceTable != 0)
                {
                    // Only this single-form branch passes columnDisplayList, and
                    // CreateHeaderInfoForRport reads it only for Format5.
                    Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(tableHashMap, allowanceTable, columnDisplayList);
                    // Each export gets a new model built from the screen's output folder and
                    // export path.
                    OutputDesignatedFileFormModel exportModel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // A non-zero export result is returned at once, and the later periods are not
                    // processed.
                    procResult = exportModel.ExportForExcelFile(dbControl, headerInfo, formatKbn, allowanceTable, null);

                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // Excel,PDF出力時の1つ目のファイルパスを返却
                    procResult = FileCopyToEnvTempFolder(exportModel.ResultPath);
                    if (procResult != 0)
                    {
                        return procResult;
                    }
                }
                else
                {
                    // 2次以降用
                    OutputDesignatedFileFormModel exportModel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(tableHashMap, Format2);
                    procResult = exportModel.ExportForExcelFile(dbControl, headerInfo, formatKbn, Format2);

                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // 1次下用
                    OutputDesignatedFileFormModel exportModel2 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo2 = CreateHeaderInfoForRport(tableHashMap, Format4);
                    procResult = exportModel2.ExportForExcelFile(dbControl, headerInfo2, formatKbn, Format4);
                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // 作業員用
                    if (columnDisplayList.Count != 0)
                    {
                        OutputDesignatedFileFormModel exportModel3 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        Dictionary<string, string> headerInfo3 = CreateHeaderInfoForRport(tableHashMap, Format5, columnDisplayList);
                        procResult = exportModel3.ExportForExcelFile(dbControl, headerInfo3, formatKbn, Format5);

                        if (procResult != 0)
                        {
                            return procResult;
                        }
                    }

                    // 自社上位用
                    OutputDesignatedFileFormModel exportModel4 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo4 = CreateHeaderInfoForRport(tableHashMap, Format6);
                    procResult = exportModel4.ExportForExcelFile(dbControl, headerInfo4, formatKbn, Format6);
                    if (procResult != 0)
                    {
                        return procResult;
                    }
                }
            }

            // A span in which no period had working rows returns 90000.
            if (generateCount == 0)
            {
                return 90000;
            }

            // Otherwise the most recent procResult is returned, which is 0 when every export and
            // copy passed.
            return procResult;
        }

        /// <summary>
        /// 業務報告帳票作成
        /// </summary>
        /// <param name="dbControl">各種データベース操作 </param>
        /// <param name="map">帳票出力画面から入力された各種項目を格納したマップ</param>
        /// <param name="mapTree">帳票出力画面から入力された各種項目を格納したマップ</param>
        /// <param name="firstKyosaiKeiyakuCodeTree">firstKyosaiKeiyakuCodeTree</param>
        /// <param name="firstBranchCodeTree">firstBranchCodeTree</param>
        /// <param name="startDt">開始日</param>
        /// <param name="cutoffDt">締日</param>
        /// <param name="upperKyosaiKeiyakuName">upperKyosaiKeiyakuName</param>
        /// <param name="ownKyosaiKeiyakuName">ownKyosaiKeiyakuName</param>
        /// <param name="ownCompanyPostCode">ownCompanyPostCode</param>
        /// <param name="ownCompanyPrefecture">ownCompanyPrefecture</param>
        /// <param name="ownCompanyAddress1">ownCompanyAddress1</param>
        /// <param name="ownCompanyAddress2">ownCompanyAddress2</param>
        /// <param name="ownCompanyAddress3">ownCompanyAddress3</param>
        /// <param name="ownCompanyTel">ownCompanyTel</param>
        /// <param name="ownKyosaiKeiyakuCode">ownKyosaiKeiyakuCode</param>
        /// <param name="constructionName">constructionName</param>
        /// <param name="remarksToReceptor">remarksToReceptor</param>
        /// <param name="primeKyosaiKeiyakuCodeForm">primeKyosaiKeiyakuCodeForm</param>
        /// <param name="kyosaiKeiyakuName">kyosaiKeiyakuName</param>
        /// <param name="firstKyosaiKeiyakuCodeForm">firstKyosaiKeiyakuCodeForm</param>
        /// <param name="firstKyosaiKeiyakuName">firstKyosaiKeiyakuName</param>
        /// <param name="ccusCompanyId">ccusCompanyId</param>
        /// <param name="siteId">siteId</param>
        /// <param name="outputFileType">outputFileType</param>
        /// <param name="formatNumber">formatNumber</param>
        /// <param name="columnDisplayList">作業日リストの完成版</param>
        /// <param name="outputDirPath">outputDirPath</param>
        /// <param name="exportDirPath">exportDirPath</param>
        /// <param name="appliStatY">appliStatY</param>
        /// <param name="upperKyosaiKeiyakuCodeForm">upperKyosaiKeiyakuCodeForm</param>
        /// <returns>Processing result</returns>

        private int GenerateBusinessReportSubForSpecialFileSplit(DbControl dbControl, HashMap map,
            HashMap mapTree,
            string firstKyosaiKeiyakuCodeTree,
            string firstBranchCodeTree,
            DateTime startDt, DateTime cutoffDt,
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
            // Produces two form sets for one period. The first covers startDt to the end of its
            // month and the second covers the next month's first day to cutoffDt, and both start
            // from the working table saved by BuckupToTwWorkingHistoryWk2.
            var procResult = 0;

            // dtStart is the period start. monthLast is the end of the month containing
            // dtStart, and monthMiddle is the day after it. The first half covers
            // dtStart..monthLast and the second half covers monthMiddle..cutoffDt.
            string dtStart = startDt.ToString("yyyy/MM/dd");
            DateTime? monthFirstDt = Util.FormatDateTimeFromString(dtStart);
            DateTime monthLastDt = Util.GetEndOfMonth((DateTime)monthFirstDt);
            // Example: startDt 2023/04/21 and cutoffDt 2023/05/20 give dtStart 2023/04/21,
            // monthLast 2023/04/30, monthMiddle 2023/05/01 and maxCutoffDay 2023/05/20.
            string monthLast = monthLastDt.ToString("yyyy/MM/dd");

            monthFirstDt = Util.FormatDateTimeFromString(monthLast);
            monthLastDt = (DateTime)monthFirstDt;
            monthLastDt = monthLastDt.AddDays(1);

            string monthMiddle = monthLastDt.ToString("yyyy/MM/dd");
            string maxCutoffDay = cutoffDt.ToString("yyyy/MM/dd");

            // t runs 0 (FirstHalf) and then 1. A half with no workers, or a form 5 with no day
            // columns, skips only that half, so the other half still runs.
            for (int t = 0; t < 2; t++)
            {
                #region 1. 前半後半の情報作成

                // clearDayList is rebuilt for each half. It is passed both to the zeroing
                // statement and to the export.
                List<int> clearDayList = new List<int>();

                // 1-1. 締日取得
                DateTime? frDay = Util.FormatDateTimeFromString(dtStart);
                int startDay = ((DateTime)frDay).Day;
                frDay = Util.FormatDateTimeFromString(monthLast);
                // daysOfMonth is the number of days in the first stretch. Example: start day 21 in
                // a 30-day month gives 30 - 21 + 1 = 10.
                int daysOfMonth = ((DateTime)frDay).Day - startDay + 1;

                // First half: summary rows are deleted and numbers daysOfMonth+1 through 31 (11 to
                // 31 in the example) are zeroed. These numbers come from daysOfMonth, not from
                // calendar days.
                if (t == FirstHalf)
                {
                    DeleteTwWorkingHistorySummaryRows(dbControl);
                    for (int z = daysOfMonth + 1; z <= 31; z++)
                    {
                        clearDayList.Add(z);
                    }

                    UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);
                }
                else
                {
                    // Second half: the working table is first restored from the backup, which
                    // undoes the first half's deletions and zeroing. Then numbers 1 through
                    // daysOfMonth (1 to 10 in the example) are zeroed.
                    RestoreFromTwWorkingHistoryWk2(dbControl);
                    for (int y = 1; y <= daysOfMonth; y++)
                    {
                        clearDayList.Add(y);
                    }

                    UpdateTwWorkingHistoryZeroStampsByDayList(dbControl, clearDayList);
                }

                // 作業員一致カウントを求める
                UpdateSummaryStampsTwWorkingHistory(dbControl, map, t == FirstHalf);

                #endregion

                // 報告先（自社の上位）情報をマップに上書き
                map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                map.Put("ReporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"));
                map.Put("ReporterBranchCode", map.Get("own_branch_code"));

                // 作業員および延べ数ｍのSELECT
                DataTable tableCountOfWorkersAndStamps = GetCountOfWorkersAndStamps(dbControl, map);
                int totalWorkers = 0;
                int totalStamps = 0;
                if (0 < tableCountOfWorkersAndStamps.Rows.Count)
                {
                    DataRow recordCount = tableCountOfWorkersAndStamps.Rows[0];
                    totalWorkers = Util.DbNullToZero(recordCount[0].ToString());
                    totalStamps = Util.DbNullToZero(recordCount[1].ToString());
                }

                // A half with no workers writes no file but adds an empty string to
                // ResultPathList, so that half still takes a slot in the list.
                if (totalWorkers == 0)
                {
                    ResultPathList.Add(string.Empty);
                    continue;
                }

                // 各参照番号を取得
                DataTable monthlyReportTable =
                    GetMonthlyReport(dbControl, mapTree.Get(KeyName.KyosaiKeiyakuCode),
                    mapTree.Get(KeyName.BranchCode), mapTree.Get(KeyName.ConstructionCode),
                    firstKyosaiKeiyakuCodeTree, firstBranchCodeTree,
                    mapTree.Get("upper_kyosai_keiyaku_code"), mapTree.Get("upper_branch_code"),
                    mapTree.Get("own_kyosai_keiyaku_code"), mapTree.Get("own_branch_code"),
                    cutoffDt.ToString("yyyyMMdd"));

                // The monthly-report lookup uses the period's closing day, so both halves read the
                // same reference numbers and reporting dates.
                string referenceNumber01 = "";
                string referenceNumber02 = "";
                string referenceNumber03 = "";
                string referenceNumber04 = "";
                string additionalText01 = "";
                string reportingDate01 = "";
                string reportingDate02 = "";
                string reportingDate03 = "";
                string reportingDate04 = "";
                if (0 < monthlyReportTable.Rows.Count)
                {
                    DataRow recordCount = monthlyReportTable.Rows[0];
                    referenceNumber01 = recordCount["reference_number_01"].ToString();
                    referenceNumber02 = recordCount["reference_number_02"].ToString();
                    referenceNumber03 = recordCount["reference_number_03"].ToString();
                    referenceNumber04 = recordCount["reference_number_04"].ToString();
                    additionalText01 = recordCount["additional_text_01"].ToString();
                    reportingDate01 = recordCount["reporting_date_01"].ToString();
                    reportingDate02 = recordCount["reporting_date_02"].ToString();
                    reportingDate03 = recordCount["reporting_date_03"].ToString();
                    reportingDate04 = recordCount["reporting_date_04"].ToString();
                }

                HashMap tableHashMap = new HashMap();
                tableHashMap.Put("OutputFileType", "3");
                tableHashMap.Put("ExportPath", map.Get("FOLDER_NAME"));
                tableHashMap.Put("reference_number_01", referenceNumber01);
                tableHashMap.Put("reference_number_02", referenceNumber02);
                tableHashMap.Put("reference_number_03", referenceNumber03);
                tableHashMap.Put("reference_number_04", referenceNumber04);
                tableHashMap.Put("additional_text_01", additionalText01);
                tableHashMap.Put("reporting_date_01", reportingDate01);
                tableHashMap.Put("reporting_date_02", reportingDate02);
                tableHashMap.Put("reporting_date_03", reportingDate03);
                tableHashMap.Put("reporting_date_04", reportingDate04);

                tableHashMap.Put("FirstCompanyName", upperKyosaiKeiyakuName);
                // The Now fields hold the period's closing day in both halves. Only the Start and
                // End fields differ between the halves.
                tableHashMap.Put("NowYear", cutoffDt.Year.ToString());
                tableHashMap.Put("NowMonth", cutoffDt.Month.ToString());
                tableHashMap.Put("NowDay", cutoffDt.Day.ToString());
                tableHashMap.Put("OwnCompanyName", ownKyosaiKeiyakuName);
                tableHashMap.Put("Address", ownCompanyPostCode + "　" + ownCompanyPrefecture +
                    ownCompanyAddress1 + ownCompanyAddress2 + ownCompanyAddress3);
                tableHashMap.Put("tel", ownCompanyTel);
                tableHashMap.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
                tableHashMap.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCodeForm);
                tableHashMap.Put("construction_name", constructionName);
                tableHashMap.Put("construction_code", mapTree.Get("construction_code"));
                tableHashMap.Put("remarks_to_receptor", remarksToReceptor);
                tableHashMap.Put("PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCodeForm);
                tableHashMap.Put("PrimeCompanyName", kyosaiKeiyakuName);
                tableHashMap.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCodeForm);
                tableHashMap.Put("FirstCompanyName2", firstKyosaiKeiyakuName);

                DateTime workStartMonthFristDt;
                // First half: startDt to its month end, which is 2023/04/21 to 2023/04/30 in the
                // example. Second half: the first day of cutoffDt's month to cutoffDt, which is
                // 2023/05/01 to 2023/05/20.
                if (t == FirstHalf)
                {
                    // 前半
                    workStartMonthFristDt = startDt;
                    tableHashMap.Put("StartYear", startDt.Year.ToString());
                    tableHashMap.Put("StartMonth", startDt.Month.ToString());
                    tableHashMap.Put("StartDay", startDt.Day.ToString());

                    DateTime wkMonthlastDt = Util.GetEndOfMonth(startDt);
                    tableHashMap.Put("EndYear", wkMonthlastDt.Year.ToString());
                    tableHashMap.Put("EndMonth", wkMonthlastDt.Month.ToString());
                    tableHashMap.Put("EndDay", wkMonthlastDt.Day.ToString());
                }
                else
                {
                    // 後半
                    workStartMonthFristDt = new DateTime(cutoffDt.Year, cutoffDt.Month, 1);
                    tableHashMap.Put("StartYear", workStartMonthFristDt.Year.ToString());
                    tableHashMap.Put("StartMonth", workStartMonthFristDt.Month.ToString());
                    tableHashMap.Put("StartDay", workStartMonthFristDt.Day.ToString());

                    tableHashMap.Put("EndYear", cutoffDt.Year.ToString());
                    tableHashMap.Put("EndMonth", cutoffDt.Month.ToString());
                    tableHashMap.Put("EndDay", cutoffDt.Day.ToString());
                }

                tableHashMap.Put("receiver_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
                tableHashMap.Put("CountOfTotalStamps", totalStamps.ToString());
                tableHashMap.Put("CountOfTotalWorkers", totalWorkers.ToString());
                tableHashMap.Put("OneDayTicket", "");
                tableHashMap.Put("first_branch_code", mapTree.Get("first_branch_code"));
                tableHashMap.Put("IsFilterFirstCompany", mapTree.Get("IsFilterFirstCompany"));
                tableHashMap.Put("electronic_application_status", mapTree.Get("electronic_application_status"));
                tableHashMap.Put("ccus_company_id", ccusCompanyId);
                tableHashMap.Put("site_id", siteId);
                // Each half looks up the unit price for its own start date, startDt or the first
                // of cutoffDt's month.
                string unitPrice = string.Format("{0}円", ApplicationCommon.GetUnitPrice(workStartMonthFristDt));
                tableHashMap.Put("UnitPrice", unitPrice);

                tableHashMap.Put("ForCompanyConfirmation", "会社別確認用");

                int formatKbn = 3;

                switch (outputFileType)
                {
                    case "excel":
                        formatKbn = 1;
                        break;
                    case "pdf":
                        formatKbn = 2;
                        break;
                    default:
                        formatKbn = 3;
                        break;
                }

                int allowanceTable = 0;
                // Same FormatNumber mapping as in the per-month path, but here continue skips only
                // the current half.
                switch (formatNumber)
                {
                    case "2":
                        allowanceTable = Format2;
                        procResult = 0;
                        break;
                    case "4":
                        allowanceTable = Format4;
                        procResult = 0;
                        break;
                    case "5":
                        allowanceTable = Format5;
                        if (columnDisplayList.Count == 0)
                        {
                            continue;
                        }

                        break;
                    case "6":
                        allowanceTable = Format6;
                        break;
                    default:
                        break;
                }

                // 帳票作成
                if (allowanceTable != 0)
                {
                    Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(tableHashMap, allowanceTable, columnDisplayList);
                    OutputDesignatedFileFormModel exportModel;

                    exportModel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);

                    // splitExcel5DaysList holds calendar day numbers for the whole period, not
                    // just this half. In the example that is 21 to 30 and then 1 to 20, 30 entries
                    // padded with empty strings up to 31. A list that already has 31 or more
                    // entries gets no padding.
                    List<string> splitExcel5DaysList = new List<string>();
                    DateTime dayOfList = Util.FormatDateTimeFromString(dtStart).Value;
                    // The do-while form adds the start day even when it already lies after the end
                    // date.
                    do
                    {
                        splitExcel5DaysList.Add(dayOfList.Day.ToString());
                        dayOfList = dayOfList.AddDays(1);
                    }
                    while (dayOfList <= Util.FormatDateTimeFromString(monthLast).Value);

                    dayOfList = Util.FormatDateTimeFromString(monthMiddle).Value;
                    do
                    {
                        splitExcel5DaysList.Add(dayOfList.Day.ToString());
                        dayOfList = dayOfList.AddDays(1);
                    }
                    while (dayOfList <= Util.FormatDateTimeFromString(maxCutoffDay).Value);

                    for (int i = splitExcel5DaysList.Count + 1; i <= 31; i++)
                    {
                        splitExcel5DaysList.Add(string.Empty);
                    }

                    // The export model gets the full day list plus this half's own start and end
                    // dates, and clearDayList is passed to ExportForExcelFile as well.
                    exportModel.SplitExcel5DaysList = splitExcel5DaysList;

                    if (t == FirstHalf)
                    {
                        exportModel.SplitExcel5ReportStartDay = Util.FormatDateTimeFromString(dtStart).Value.ToString("yyyy/MM/dd");
                        exportModel.SplitExcel5ReportEndDay = Util.FormatDateTimeFromString(monthLast).Value.ToString("yyyy/MM/dd");
                    }
                    else
                    {
                        exportModel.SplitExcel5ReportStartDay = Util.FormatDateTimeFromString(monthMiddle).Value.ToString("yyyy/MM/dd");
                        exportModel.SplitExcel5ReportEndDay = Util.FormatDateTimeFromString(maxCutoffDay).Value.ToString("yyyy/MM/dd");
                    }

                    procResult = exportModel.ExportForExcelFile(dbControl, headerInfo, formatKbn, allowanceTable, clearDayList);

                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // Only this single-form branch records the path in ResultPathList. The
                    // all-forms branch below records nothing.
                    ResultPathList.Add(exportModel.ResultPath);

                    // Excel,PDF出力時の1つ目のファイルパスを返却
                    procResult = FileCopyToEnvTempFolder(exportModel.ResultPath);
                    if (procResult != 0)
                    {
                        return procResult;
                    }
                }
                else
                {
                    // 2次以降用
                    OutputDesignatedFileFormModel exportModel = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo = CreateHeaderInfoForRport(tableHashMap, Format2);
                    procResult = exportModel.ExportForExcelFile(dbControl, headerInfo, formatKbn, Format2);

                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // 1次下用
                    OutputDesignatedFileFormModel exportModel2 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo2 = CreateHeaderInfoForRport(tableHashMap, Format4);
                    procResult = exportModel2.ExportForExcelFile(dbControl, headerInfo2, formatKbn, Format4);
                    if (procResult != 0)
                    {
                        return procResult;
                    }

                    // 作業員用
                    if (columnDisplayList.Count != 0)
                    {
                        OutputDesignatedFileFormModel exportModel3 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                        Dictionary<string, string> headerInfo3 = CreateHeaderInfoForRport(tableHashMap, Format5, columnDisplayList);
                        procResult = exportModel3.ExportForExcelFile(dbControl, headerInfo3, formatKbn, Format5);

                        if (procResult != 0)
                        {
                            return procResult;
                        }
                    }

                    // 自社上位用
                    OutputDesignatedFileFormModel exportModel4 = new OutputDesignatedFileFormModel(outputDirPath, exportDirPath);
                    Dictionary<string, string> headerInfo4 = CreateHeaderInfoForRport(tableHashMap, Format6);
                    procResult = exportModel4.ExportForExcelFile(dbControl, headerInfo4, formatKbn, Format6);
                    if (procResult != 0)
                    {
                        return procResult;
                    }
                }
            }

            return procResult;
        }

        /// <summary>
        /// 各参照番号を取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <returns>各参照番号</returns>
        private DataTable GetMonthlyReport(
            DbControl dbControl, string kyosaiKeiyakuCode, string branchCode,
            string constructionCode, string firstKyosaiKeiyakuCode, string firstBranchCode,
            string upperKyosaiKeiyakuCode, string upperBranchCode,
            string ownKyosaiKeiyakuCode, string ownBrandCode, string workingYearMonthCutoffDate)
        {
            // Binds ten named parameters. The SQL text comes from ConfirmReportFormSql, and
            // callers pass the closing day as yyyyMMdd in the last parameter.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>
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

            string sql = ConfirmReportFormSql.GetSqlSelectMonthlyReport();
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 一時作業ワークテーブルにデータを作成
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <param name="columnDisplayList">一時作業ワークテーブルの作成用列のリスト</param>
        /// <param name="isSpecialFileSplit">特殊ファイル分割フラグ</param>
        /// <returns>実行結果</returns>
        private int CreateTemporaryReportData(DbControl dbControl, HashMap map, out List<string> columnDisplayList, bool isSpecialFileSplit = false)
        {
            // 年月の区分別のカラムのリスト取得
            string cutoffDate = map.Get("cutoff_date");

            // CutoffDateYmd must already be in the map, because GenerateBusinessReport puts it
            // there for each period and the column builder parses it with DateTime.Parse.
            string cutoffDateYmd = map.Get("CutoffDateYmd");
            string reportType = map.Get("report_type");
            // Produces the 62-slot name list, two blocks of 31, for the table build, and the
            // compacted 31-slot display list for the caller. Both stay empty unless report_type is
            // "1".
            CreateColumnDisplayList(reportType, cutoffDate, cutoffDateYmd, out List<string> columnNameList, out columnDisplayList);

            // 一時作業ワークを作成
            HashMap conditionMap = MakeHashMapForCreateWorkingHistoryTemporary(map);

            // 「一時作業ワーク」の作成
            {
                NLog.Logger logger = LogManager.GetCurrentClassLogger();
                logger.Debug("CreateWorkingHistoryDataForDisplay START AT " + DateTime.Now.ToString());
                // The build empties the temporary working table first, so rows from a previous
                // period do not carry into this one.
                CreateWorkingHistoryDataForDisplay(dbControl, conditionMap, columnNameList);
                logger.Debug("CreateWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now.ToString());
            }

            // 指定した請負人の自社情報以外を一時作業ワークテーブルから削除
            DeleteExceptSourceUnitCompany(dbControl, map);
            // 指定した請負人の自社情報が一時作業ワークテーブルに含まれているかどうか
            if (SearchUnitCompany(dbControl).Rows.Count == 0)
            {
                // 90000 marks the missing source unit company. GenerateBusinessReport stops the
                // whole run when it gets this value.
                return 90000;
            }

            // In the split path the summary rows are added later, once per half, by
            // UpdateSummaryStampsTwWorkingHistory, so they are not built here.
            if (!isSpecialFileSplit)
            {
                NLog.Logger logger = LogManager.GetCurrentClassLogger();
                logger.Debug("UpdateWorkingHistoryDataForAddSummaryRecords START AT " + DateTime.Now.ToString());
                UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, conditionMap);
                logger.Debug("UpdateWorkingHistoryDataForAddSummaryRecords FINISH AT " + DateTime.Now.ToString());
            }

            // 一時作業ワークテーブルのレコード数取得
            {
                NLog.Logger logger = LogManager.GetCurrentClassLogger();
                logger.Debug("GetCountOfWorkingHistoryDataForDisplay START AT " + DateTime.Now.ToString());
                int recordCount = GetCountOfWorkingHistoryDataForDisplay(dbControl);
                logger.Debug("GetCountOfWorkingHistoryDataForDisplay FINISH AT " + DateTime.Now.ToString());
                // The caller uses this count to decide whether the period gets a form, and a count
                // below 1 skips it.
                return recordCount;
            }
        }

        /// <summary>
        /// 作成列のリスト
        /// </summary>
        /// <param name="reportType">報告書区分</param>
        /// <param name="cutoffDay">締日</param>
        /// <param name="cutoffDateYmd">締日</param>
        /// <param name="columNameList">列名リスト</param>
        /// <param name="columnDisplayList">列名リストの見た目部分</param>
        private void CreateColumnDisplayList(string reportType, string cutoffDay, string cutoffDateYmd,
            out List<string> columNameList, out List<string> columnDisplayList)
        {
            // Both lists start empty and only report type "1" fills them. Any other type yields
            // empty lists, which makes the Format5 forms skip.
            List<string> columnNameList = new List<string>();
            List<string> wkColumnDisplayList = new List<string>();

            if (reportType == "1")
            {
                // 建設新聞（月報）
                columnNameList = CreateColumnDisplayListWithCutoffDate(cutoffDay, cutoffDateYmd);
                wkColumnDisplayList = MoveToDisplayList(columnNameList);
            }

            columNameList = columnNameList;
            columnDisplayList = wkColumnDisplayList;
        }

        /// <summary>
        /// 作業年月で作成列のリストを取得
        /// </summary>
        /// <param name="cutoffDay">締日</param>
        /// <param name="cutoffDateYmd">締日</param>
        /// <returns>作業年月で作成列のリスト</returns>
        private List<string> CreateColumnDisplayListWithCutoffDate(string cutoffDay, string cutoffDateYmd)
        {
            // 該当する日付の期間が当月かつ、当月は31日以外の場合は、月末を基準にリストを作る(31日が棒線になる）
            DateTime cutoffDate = DateTime.Parse(cutoffDateYmd);
            int cutoffDayInt = int.Parse(cutoffDay);
            // The day columns are laid out from the two dates GetCutoffDate returns, cutoffDateMin
            // and cutoffDateMax.
            Util.GetCutoffDate(cutoffDate, cutoffDayInt, out DateTime cutoffDateMin, out DateTime cutoffDateMax);

            // 当月の開始日と終了日候補の生成
            int dayOfCutoffDateMin = cutoffDateMin.Day;
            DateTime wkDay = Util.GetEndOfMonth(cutoffDateMin);
            int dayOfMonthLast = wkDay.Day;
            int dayOfCutoffDateMax = 0;
            // Three layouts result. Cutoff "99" fills the first block from cutoffDateMin's day to
            // its month end and leaves the second block empty. A non-99 period inside one month
            // sets the bounds to 62, which leaves the first block empty, and fills days 1 to max
            // in the second. A period over two months fills min to month end in the first block
            // and 1 to max in the second.
            if (cutoffDay != "99" && cutoffDateMin.Month == cutoffDateMax.Month)
            {
                dayOfCutoffDateMin = 62;
                dayOfMonthLast = 62;
                dayOfCutoffDateMax = cutoffDateMax.Day;
            }
            else if (cutoffDay != "99" && cutoffDateMin.Month != cutoffDateMax.Month)
            {
                wkDay = Util.GetEndOfMonth(cutoffDateMin);
                dayOfMonthLast = wkDay.Day;
                dayOfCutoffDateMax = cutoffDateMax.Day;
            }

            // 列名リスト生成
            List<string> columNameList = new List<string>();
            // Example for 2023/04/21 to 2023/05/20: the first block holds "21" to "30" at indexes
            // 20 to 29 with blanks elsewhere, and the second block holds "01" to "20" at indexes 0
            // to 19, for 62 entries in all.
            for (int i = 0; i < 31; i++)
            {
                string columName = string.Empty;
                if (dayOfCutoffDateMin - 1 <= i && i < dayOfMonthLast)
                {
                    columName = string.Format("{0:D2}", i + 1);
                }

                columNameList.Add(columName);
            }

            for (int i = 0; i < 31; i++)
            {
                string columName = string.Empty;
                if (i < dayOfCutoffDateMax)
                {
                    columName = string.Format("{0:D2}", i + 1);
                }

                columNameList.Add(columName);
            }

            return columNameList;
        }

        /// <summary>
        /// 作成列のリストの変換リストを取得
        /// </summary>
        /// <param name="columnNameList">作成列のリスト</param>
        /// <returns>作成列のリストの変換リスト</returns>
        private List<string> MoveToDisplayList(List<string> columnNameList)
        {
            // Drops blanks while keeping order, then pads to 31. Example: the 62-slot list above
            // becomes "21" to "30", "01" to "20" and one blank. More than 31 non-blank names are
            // not trimmed, and the result always has at least 31 entries, which the header
            // builder's 31-step loop needs.
            List<string> columnDisplayList = new List<string>();
            foreach (string columnName in columnNameList)
            {
                if (columnName == string.Empty)
                {
                    continue;
                }

                columnDisplayList.Add(columnName);
            }

            int count = columnDisplayList.Count;
            for (int i = count; i < 31; i++)
            {
                columnDisplayList.Add(string.Empty);
            }

            return columnDisplayList;
        }

        /// <summary>
        /// 「一時作業ワーク」の作成用の情報
        /// </summary>
        /// <param name="conditionMap">conditionMap</param>
        /// <param name="detailFilterMap">detailFilterMap</param>
        /// <returns>Processing result</returns>
        private static HashMap MakeHashMapForCreateWorkingHistoryTemporary(HashMap conditionMap, HashMap detailFilterMap = null)
        {
            // Copies the screen keys into a new map so the working-table build sees only these
            // values. The receiver and reporter are derived here, not read from the input.
            string kyosaiKeiyakuCode = conditionMap.Get(KeyName.KyosaiKeiyakuCode);
            string branchCode = conditionMap.Get(KeyName.BranchCode);
            string constructionCode = conditionMap.Get(KeyName.ConstructionCode);
            string firstKyosaiKeiyakuCode = conditionMap.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = conditionMap.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = conditionMap.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = conditionMap.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = conditionMap.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = conditionMap.Get("own_branch_code");
            string receiverKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
            string receiverBranchCode = upperBranchCode;
            string reporterKyosaiKeiyakuCode = ownKyosaiKeiyakuCode;
            string reporterBranchCode = ownBranchCode;
            // CutoffDateYmd is passed through FormatDateTimeStringChanger with false before it
            // reaches the table build.
            string cutoffDateYmd = Util.FormatDateTimeStringChanger(conditionMap.Get("CutoffDateYmd"), false);
            string ymd1 = conditionMap.Get("WorkingYearMonth1");
            string ymd2 = conditionMap.Get("WorkingYearMonth2");
            string kyosaiKeiyakuName = conditionMap.Get("kyosai_keiyaku_name");
            string firstKyosaiKeiyakuName = conditionMap.Get("first_kyosai_keiyaku_name");
            string upperKyosaiKeiyakuName = conditionMap.Get("upper_kyosai_keiyaku_name");
            string ownKyosaiKeiyakuName = conditionMap.Get("own_kyosai_keiyaku_name");

            // Without a detail filter map the defaults are mode -1, an empty word and combo mode
            // 0. The only call in this class passes no filter map.
            int detailFilterWordMode = -1;
            string detailFilterWord = "";
            int detailFilterComboMode = 0;

            if (detailFilterMap != null)
            {
                detailFilterWordMode = detailFilterMap.GetInt(KeyName.DetailFilterWordMode);
                detailFilterWord = detailFilterMap.Get(KeyName.DetailFilterWord);
                detailFilterComboMode = detailFilterMap.GetInt(KeyName.DetailFilterComboMode);
            }

            string formatNumber = conditionMap.Get("FormatNumber");
            string isFirstCompany = conditionMap.Get("IsFilterFirstCompany");

            HashMap map = new HashMap();
            map.Put(KeyName.KyosaiKeiyakuCode, kyosaiKeiyakuCode);
            map.Put(KeyName.BranchCode, branchCode);
            map.Put(KeyName.ConstructionCode, constructionCode);
            map.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            map.Put("first_branch_code", firstBranchCode);
            map.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", upperBranchCode);
            map.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            map.Put("own_branch_code", ownBranchCode);
            map.Put("receiver_kyosai_keiyaku_code", receiverKyosaiKeiyakuCode);
            map.Put("receiver_branch_code", receiverBranchCode);
            map.Put("ReporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode);
            map.Put("ReporterBranchCode", reporterBranchCode);
            map.Put(KeyName.DetailFilterWordMode, detailFilterWordMode);
            map.Put(KeyName.DetailFilterWord, detailFilterWord);
            map.Put(KeyName.DetailFilterComboMode, detailFilterComboMode);

            // 締日
            map.Put("CutoffDateYmd", cutoffDateYmd);

            // 報告対象年月2つ
            map.Put("WorkingYearMonth1", ymd1);
            map.Put("WorkingYearMonth2", ymd2);

            // 会社名4種
            map.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
            map.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName);
            map.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName);
            map.Put("own_kyosai_keiyaku_name", ownKyosaiKeiyakuName);

            // 帳票レイアウト区分
            map.Put("FormatNumber", formatNumber);

            // フィルタの情報
            map.Put("IsFilterFirstCompany", isFirstCompany);

            return map;
        }

        /// <summary>
        /// 一時作業ワークテーブルを作成
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <param name="columnDisplayList">一時作業ワークテーブルの作成用列のリスト</param>
        /// <returns>レコード数</returns>
        private int CreateWorkingHistoryDataForDisplay(DbControl dbControl, HashMap map, List<string> columnDisplayList)
        {
            // Reads every key put by MakeHashMapForCreateWorkingHistoryTemporary. The temporary
            // table is emptied before the build, so each call starts from an empty table.
            string kyosaiKeiyakuCode = map.Get(KeyName.KyosaiKeiyakuCode);
            string branchCode = map.Get(KeyName.BranchCode);
            string constructionCode = map.Get(KeyName.ConstructionCode);
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");
            string cutoffDateYmd = map.Get("CutoffDateYmd");
            string ymd1 = map.Get("WorkingYearMonth1");
            string ymd2 = map.Get("WorkingYearMonth2");
            string kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            string firstKyosaiKeyakuName = map.Get("first_kyosai_keiyaku_name");
            string upperKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
            string ownKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            string formatNumber = map.Get("FormatNumber");
            string isFilterFirstCompany = map.Get("IsFilterFirstCompany");

            // 一時テーブル削除
            DeleteWorkingHistoryTemporary(dbControl);

            // パラメータ作成
            List<SQLiteParameter> parametersCreateWorkingHistory = new List<SQLiteParameter>
            {
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@cutoffDateYmd", cutoffDateYmd),
                new SQLiteParameter("@kyosaiKeiyakuName", kyosaiKeiyakuName),
                new SQLiteParameter("@firstKyosaiKeiyakuName", firstKyosaiKeyakuName),
                new SQLiteParameter("@upperKyosaiKeiyakuName", upperKyosaiKeiyakuName),
                new SQLiteParameter("@ownKyosaiKeiyakuName", ownKyosaiKeiyakuName),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@workingYearMonth1", ymd1),
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", firstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@upperBranchCode", upperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@workingYearMonth1", ymd1),
                new SQLiteParameter("@workingYearMonth2", ymd2),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", upperKyosaiKeiyakuCode),
                new SQLiteParameter("@receiverBranchCode", upperBranchCode),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", ownBranchCode)
            };

            NLog.Logger logger = LogManager.GetCurrentClassLogger();
            logger.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay START AT " + DateTime.Now.ToString());
            // The create statement is generated from the 62-slot column list together with the
            // company pairs, and the values are bound from the parameter list above.
            string sqlCreateWorkingHistory = WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay(columnDisplayList,
                kyosaiKeiyakuCode, branchCode, firstKyosaiKeiyakuCode, firstBranchCode,
                upperKyosaiKeiyakuCode, upperBranchCode, ownKyosaiKeiyakuCode, ownBranchCode);
            // ExecuteQuery's result is returned as the record count.
            int recordCount = dbControl.ExecuteQuery(sqlCreateWorkingHistory, parametersCreateWorkingHistory.ToArray());
            logger.Debug("WorkingHistorySql.GetSqlCreateWorkingHistoryForDisplay FINISH AT " + DateTime.Now.ToString());

            // フィルタのタグが「自社および一次下のみ」の場合は、一次下職長情報にフィルタをかけて消去
            if (isFilterFirstCompany == "True")
            {
                logger.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany START AT " + DateTime.Now.ToString());
                string sqlfliterworking = WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany();
                // Reuses the same parameter list as the create statement.
                dbControl.ExecuteQuery(sqlfliterworking, parametersCreateWorkingHistory.ToArray());
                logger.Debug("WorkingHistorySql.GetSqlFilterWorkingHistoryForFirstCompany FINISH AT " + DateTime.Now.ToString());
            }

            logger.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus START AT " + DateTime.Now.ToString());
            // The row error status update runs last, after any first-company filtering, and takes
            // no parameters.
            string sqlUpdateWorkingHistory = WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus();
            dbControl.ExecuteQuery(sqlUpdateWorkingHistory);
            logger.Debug("WorkingHistorySql.GetSqlUpdateWorkingHistoryForRowErrorStatus FINISH AT " + DateTime.Now.ToString());

            return recordCount;
        }

        /// <summary>
        /// 一時作業ワークテーブル削除
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        private void DeleteWorkingHistoryTemporary(DbControl dbControl)
        {
            // Used both before each table build and by RestoreFromTwWorkingHistoryWk2 to empty the
            // temporary table.
            string sqlDeleteWorkingHistory = WorkingHistorySql.GetSqlDeleteWorkingHistoryForTemporary();
            dbControl.ExecuteQuery(sqlDeleteWorkingHistory);
        }

        /// <summary>
        /// 指定した請負人の自社情報以外を一時作業ワークテーブルから削除
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        private void DeleteExceptSourceUnitCompany(DbControl dbControl, HashMap map)
        {
            // SourceUnitKyosaiKeiyakuCode and SourceUnitBranchCode are read from the screen map,
            // and nothing in this class sets them.
            List<SQLiteParameter> parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@sourceUnitKyosaiKeiyakuCode", map.Get("SourceUnitKyosaiKeiyakuCode")),
                new SQLiteParameter("@sourceUnitBranchCode", map.Get("SourceUnitBranchCode"))
            };

            string sql = ConfirmReportForm2207Sql.GetSqlDeleteExceptSourceUnitCompany();
            dbControl.ExecuteQuery(sql, parameters.ToArray());
        }

        /// <summary>
        /// 指定した請負人の自社情報が一時作業ワークテーブルに含まれているかどうか
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <returns>実行結果</returns>
        private DataTable SearchUnitCompany(DbControl dbControl)
        {
            // パラメータ不要
            string sql = ConfirmReportForm2207Sql.GetSqlSearchSourceUnitCompany();
            // The caller uses only the row count, and zero rows leads to 90000.
            return dbControl.QuerySelect(sql);
        }

        /// <summary>
        /// 一時作業ワークテーブルから集計表を作成
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        private void UpdateWorkingHistoryDataForAddSummaryRecords(DbControl dbControl, HashMap map)
        {
            // Sixteen statements run in list order through a single ExecuteQueries call. The
            // sequencer delete comes between Reports08 and Reports09, so the list order is the
            // execution order.
            List<string> sql = new List<string>();

            // 集計行
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports02());

            // 建退共向け
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports03());

            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04A());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04B());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04C());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04D());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04E());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports04F());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports05());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports06());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports07());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports08());
            sql.Add(WorkingHistorySql.GetSqlDeleteSequencer());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports09());
            sql.Add(WorkingHistorySql.GetSqlUpdateWorkingHistoryForReports10());

            dbControl.ExecuteQueries(sql);
        }

        /// <summary>
        /// 一時作業ワークテーブルのレコード数取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <returns>レコード数</returns>
        private int GetCountOfWorkingHistoryDataForDisplay(DbControl dbControl)
        {
            string sql = WorkingHistorySql.GetSqlCountOfWorkingHistoryDataForDisplay();
            DataTable dataTable = dbControl.QuerySelect(sql);

            // An empty result gives 0. Otherwise the first cell of the first row is parsed as an
            // integer.
            if (dataTable.Rows.Count < 1)
            {
                return 0;
            }

            return int.Parse(dataTable.Rows[0][0].ToString());
        }

        /// <summary>
        /// 半々用
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        private void BuckupToTwWorkingHistoryWk2(DbControl dbControl)
        {
            // The backup table is emptied before the copy, so afterwards it holds exactly the
            // current temporary table and nothing from an earlier period.
            string sql = WorkingHistorySql.GetDeleteTwWorkingHistoryWk2();
            dbControl.ExecuteQuery(sql);

            string insertSql = WorkingHistorySql.GetSqlInsertTwWorkingHistoryWk2FromOriginal();
            dbControl.ExecuteQuery(insertSql);
        }

        /// <summary>
        /// 延べ作業員数・延べ数を取得
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <returns>作業員数延べ数</returns>
        private DataTable GetCountOfWorkersAndStamps(DbControl dbControl, HashMap map)
        {
            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string branchCode = map.Get("branch_code");
            string constructionCode = map.Get("construction_code");
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            string receiverBranchCode = map.Get("receiver_branch_code");
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");
            // The detail filter modes are read from the screen map by key name, not from
            // conditionMap.
            int detailFilterComboMode = map.GetInt("DetailFilterComboMode");
            int detailFilterWordMode = map.GetInt("DetailFilterWordMode");
            string detailFilterWord = map.Get("DetailFilterWord");
            string ownKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string ownBranchCode = map.Get("own_branch_code");

            List<SQLiteParameter> parameters = new List<SQLiteParameter>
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
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
                new SQLiteParameter("@filterWord", detailFilterWord)
            };

            // The SQL text is generated from the company pairs and filter modes, while the values
            // are bound separately, and @filterWord carries the detail filter word.
            string sql = WorkingHistoryFormSql.GetSqlWorkingHistoryCountOfWorkersAndStamps(kyosaiKeiyakuCode, branchCode,
                firstKyosaiKeiyakuCode, firstBranchCode,
                reporterKyosaiKeiyakuCode, reporterBranchCode,
                detailFilterComboMode, detailFilterWordMode);
            return dbControl.QuerySelect(sql, parameters.ToArray());
        }

        /// <summary>
        /// 一時作業ワークテーブルの集計行を削除
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        private void DeleteTwWorkingHistorySummaryRows(DbControl dbControl)
        {
            string sql = WorkingHistorySql.GetSqlDeleteTwWorkingHistorySummaryRows();
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 日付指定でゼロクリア
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="clearDayList">gets the Clear Day</param>
        private void UpdateTwWorkingHistoryZeroStampsByDayList(DbControl dbControl, List<int> clearDayList)
        {
            // The day list goes into the generated SQL text itself and is not bound as a
            // parameter.
            string sql = WorkingHistorySql.GetSqlUpdateTwWorkingHistoryZeroStampsByDayList(clearDayList);
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 一時作業ワークテーブルから元に戻す
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        private void RestoreFromTwWorkingHistoryWk2(DbControl dbControl)
        {
            // Empties the temporary table and refills it from the backup. The backup itself is
            // left unchanged.
            DeleteWorkingHistoryTemporary(dbControl);
            string sqlInsertTwWorkingHistory = WorkingHistorySql.GetSqlInsertTwWorkingHistoryFromWk2();
            dbControl.ExecuteQuery(sqlInsertTwWorkingHistory);
        }

        /// <summary>
        /// 一時作業ワークテーブルのサマリー行を再計算
        /// </summary>
        /// <param name="dbControl">DBコントローラ</param>
        /// <param name="map">各種データ</param>
        /// <param name="isFirstHalf">前半フラグ</param>
        private void UpdateSummaryStampsTwWorkingHistory(DbControl dbControl, HashMap map, bool isFirstHalf)
        {
            // サマリー行再計算
            string sqlSummaryStamps = WorkingHistorySql.GetSqlUpdateTwWorkingHistorySummaryStamps();
            // Order: summary stamps are recomputed after the zeroing, then adjustment days are
            // cleared (first half) or applied (second half), and then the summary rows are rebuilt
            // with the same sixteen statements as in the per-month path.
            dbControl.ExecuteQuery(sqlSummaryStamps);

            // 特定の日だけデータを消したあとで再び特殊なフラグによって再計算
            if (isFirstHalf == true)
            {
                string sqlFirstHalfOrSecondHalf = WorkingHistorySql.GetUpdateTwWorkingHistoryClearAdjustmentDays();
                dbControl.ExecuteQuery(sqlFirstHalfOrSecondHalf);
            }
            else
            {
                string sqlFirstHalfOrSecondHalf = WorkingHistorySql.GetUpdateTwWorkingHistoryApplyAdjustmentDays();
                dbControl.ExecuteQuery(sqlFirstHalfOrSecondHalf);
            }

            // 再度時の集計行集計
            UpdateWorkingHistoryDataForAddSummaryRecords(dbControl, map);
        }

        /// <summary>
        /// 対象となる年月のnMonth間の作業対象月を列挙する
        /// </summary>
        /// <param name="cutoffDay">締日</param>
        /// <param name="reportStart">reportStartingDate</param>
        /// <param name="reportEnd">reportEndingDate</param>
        /// <returns>List｜DateTime</returns>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> reportingStartDayList = new List<DateTime>();
            // cutoffDay arrives as the padded _cutoffDate, so "05" parses to 5 and "99" parses to
            // 99.
            var cutoffInt = int.Parse(cutoffDay);
            var tmpDate = DateTime.Parse(reportStart);
            var nextDate = DateTime.Parse(reportEnd);
            DateTime cutoffDateMin, cutoffDateMax;

            // nextDateは締日までの実装であることからreportEndと同時にスタートはしない。reportEndの締日時点の
            // 対象報告書がまず最初のところに来る
            while (true)
            {
                // Each pass gets the period around nextDate, records its end and then moves
                // nextDate to the day before that period's start. This walks backward one period
                // at a time from reportEnd.
                Util.GetCutoffDate(nextDate, cutoffInt, out cutoffDateMin, out cutoffDateMax);
                // Stops at the first period that ends before reportStart. A period ending on or
                // after reportStart is kept even when it starts before reportStart.
                if (cutoffDateMax < tmpDate)
                {
                    break;
                }

                reportingStartDayList.Add(cutoffDateMax);
                nextDate = cutoffDateMin.AddDays(-1);
            }

            // The walk collects the periods newest first, and sorting puts them in ascending
            // order.
            reportingStartDayList.Sort();

            return reportingStartDayList;
        }

        /// <summary>
        /// 帳票出力で必要なMAPのKeyにより、連想配列の作成を行う
        /// </summary>
        /// <param name="map">各種データ</param>
        /// <param name="formatKind">帳票の出力判定</param>
        /// <param name="columnDisplayList">作業日リスト</param>
        /// <returns>帳票出力で必要なMAPのKeyに対する名前つき連想配列</returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(HashMap map, int formatKind, List<string> columnDisplayList = null)
        {
            // GetInstance supplies SelectedConstructionIcon. The header also reads
            // _isFilterFirstCompany and _lowerExists, which GenerateBusinessReport sets.
            CurrentCondition cur = CurrentCondition.GetInstance();
            // Dictionary.Add throws on a duplicate key, so each key below is added once per call.
            // The two Disp flags and their marks are added with defaults and later overwritten
            // through the indexer.
            Dictionary<string, string> headerInfo = new Dictionary<string, string>();

            // 共通フォーマット値
            headerInfo.Add("NowYear", map.Get("NowYear"));
            headerInfo.Add("NowMonth", map.Get("NowMonth"));
            headerInfo.Add("NowDay", map.Get("NowDay"));
            headerInfo.Add("OwnCompanyName", map.Get("OwnCompanyName"));
            headerInfo.Add("Address", map.Get("Address"));
            headerInfo.Add("Tel", map.Get("tel"));
            // OwnKyosaiKeiyakuName is filled with the hyphenated own contract code, not with a
            // name.
            headerInfo.Add("OwnKyosaiKeiyakuName", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("own_kyosai_keiyaku_code")));
            headerInfo.Add("ConstructionName", map.Get("construction_name"));

            // 申請書の時は確認申請書で入力された工事コード、月報の時は工事検索画面で入力された工事コードをセットする
            string constructionCode = map.Get("application_construction_code");
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = map.Get(KeyName.ConstructionCode);
            }

            headerInfo.Add("ConstructionCode", constructionCode);
            headerInfo.Add("StartYear", map.Get("StartYear"));
            headerInfo.Add("StartMonth", map.Get("StartMonth"));
            headerInfo.Add("StartDay", map.Get("StartDay"));

            headerInfo.Add("EndYear", map.Get("EndYear"));
            headerInfo.Add("EndMonth", map.Get("EndMonth"));
            headerInfo.Add("EndDay", map.Get("EndDay"));
            headerInfo.Add("DispConsignorAgreement", "False");
            headerInfo.Add("ConsignorAgreement", string.Empty);
            headerInfo.Add("DispTrusteeConfirmation", "False");
            headerInfo.Add("TrusteeConfirmation", string.Empty);

            // 委託者確認であるチェックがある場合は業者、一次下、二次下以下の場合
            if (map.Get("construction_code") != "00000000000000000000")
            {
                // The consignor mark is shown when the icon is "first" or "second" or the
                // first-company filter is on, and only when construction_code differs from the
                // twenty-zero literal.
                if (cur.SelectedConstructionIcon == "first" ||
                    cur.SelectedConstructionIcon == "second" ||
                    _isFilterFirstCompany == "True")
                {
                    // 委託者は下層のもの
                    headerInfo["DispConsignorAgreement"] = "True";
                    headerInfo["ConsignorAgreement"] = "○";
                }
            }

            // 作業員であると自身含めて所属する職長がいなければ出力対象外
            if (map.Get("construction_code") != "00000000000000000000" &&
                _lowerExists == true)
            {
                // The trustee mark needs the same construction_code check plus at least one
                // lower-tree row.
                headerInfo["DispTrusteeConfirmation"] = "True";
                headerInfo["TrusteeConfirmation"] = "○";
            }

            // These locals hold reporting_date_01 to 04, not reference numbers. Each is cut as
            // yyyyMMdd, so "20230520" gives "2023", "05" and "20", and a non-empty value must have
            // at least 8 characters for these Substring calls.
            string referenceNumber01 = map.Get("reporting_date_01");
            string referenceNumber02 = map.Get("reporting_date_02");
            string referenceNumber03 = map.Get("reporting_date_03");
            string referenceNumber04 = map.Get("reporting_date_04");

            // Format2 uses slot 01, Format4 slot 02, Format5 slot 03 and Format6 slot 04 of the
            // reference numbers and reporting dates.
            switch (formatKind)
            {
                case Format2:
                    // 元請負人用表を作成する
                    string year1 = Util.DbNullToStringEmpty(referenceNumber01) == string.Empty ? string.Empty : referenceNumber01.Substring(0, 4);
                    string month1 = Util.DbNullToStringEmpty(referenceNumber01) == string.Empty ? string.Empty : referenceNumber01.Substring(4, 2);
                    string day1 = Util.DbNullToStringEmpty(referenceNumber01) == string.Empty ? string.Empty : referenceNumber01.Substring(6, 2);
                    headerInfo.Add("ReferenceNumberFormat2", map.Get("reference_number_01"));
                    headerInfo.Add("NowYearFormat2", year1);
                    headerInfo.Add("NowMonthFormat2", month1);
                    headerInfo.Add("NowDayFormat2", day1);
                    headerInfo.Add("ReceiverCompanyName", map.Get("receiver_kyosai_keiyaku_name"));
                    headerInfo.Add("Workers", map.Get("CountOfTotalWorkers"));
                    headerInfo.Add("WorkingDays", map.Get("CountOfTotalStamps"));

                    // 2-2用
                    headerInfo.Add("ReferenceNumberFormat2_2", map.Get("reference_number_01"));
                    headerInfo.Add("ReceiverCompanyName2", map.Get("receiver_kyosai_keiyaku_name"));
                    headerInfo.Add("OwnKyosaiKeiyakuName2", map.Get("OwnCompanyName"));

                    // 2-3用
                    headerInfo.Add("OneDayTicket", string.Empty);
                    headerInfo.Add("NowYear2", string.Empty);
                    headerInfo.Add("NowMonth2", string.Empty);
                    headerInfo.Add("NowDay2", string.Empty);
                    break;
                case Format4:
                case Format6:

                    // 下請負人用と上位用を作成する
                    if (formatKind == 2)
                    {
                        // 下請負人用表を作成する
                        string year = Util.DbNullToStringEmpty(referenceNumber02) == string.Empty ? string.Empty : referenceNumber02.Substring(0, 4);
                        string month = Util.DbNullToStringEmpty(referenceNumber02) == string.Empty ? string.Empty : referenceNumber02.Substring(4, 2);
                        string day = Util.DbNullToStringEmpty(referenceNumber02) == string.Empty ? string.Empty : referenceNumber02.Substring(6, 2);
                        headerInfo.Add("NowYearFormat4", year);
                        headerInfo.Add("NowMonthFormat4", month);
                        headerInfo.Add("NowDayFormat4", day);
                        headerInfo.Add("ReferenceNumberFormat4", map.Get("reference_number_02"));
                        headerInfo.Add("FirstCompanyName", map.Get("FirstCompanyName")); // 1次下用
                    }
                    else
                    {
                        // 自社上位用表を作成する
                        string year = Util.DbNullToStringEmpty(referenceNumber04) == string.Empty ? string.Empty : referenceNumber04.Substring(0, 4);
                        string month = Util.DbNullToStringEmpty(referenceNumber04) == string.Empty ? string.Empty : referenceNumber04.Substring(4, 2);
                        string day = Util.DbNullToStringEmpty(referenceNumber04) == string.Empty ? string.Empty : referenceNumber04.Substring(6, 2);
                        headerInfo.Add("NowYearFormat6", year);
                        headerInfo.Add("NowMonthFormat6", month);
                        headerInfo.Add("NowDayFormat6", day);

                        headerInfo.Add("ReferenceNumberFormat6", map.Get("reference_number_04"));
                        headerInfo.Add("FirstCompanyName", string.Empty); // 1次下用
                    }

                    headerInfo.Add("Remarks", map.Get("remarks_to_receptor"));
                    headerInfo.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
                    headerInfo.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
                    headerInfo.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
                    headerInfo.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));

                    break;
                case Format5:

                    // 作業員用表を作成する
                    string year2 = Util.DbNullToStringEmpty(referenceNumber03) == string.Empty ? string.Empty : referenceNumber03.Substring(0, 4);
                    string month2 = Util.DbNullToStringEmpty(referenceNumber03) == string.Empty ? string.Empty : referenceNumber03.Substring(4, 2);
                    string day2 = Util.DbNullToStringEmpty(referenceNumber03) == string.Empty ? string.Empty : referenceNumber03.Substring(6, 2);
                    headerInfo.Add("NowYearFormat5", year2);
                    headerInfo.Add("NowMonthFormat5", month2);
                    headerInfo.Add("NowDayFormat5", day2);

                    headerInfo.Add("ReferenceNumberFormat5", map.Get("reference_number_03"));
                    headerInfo.Add("FirstCompanyName", map.Get("FirstCompanyName"));
                    headerInfo.Add("Remarks", map.Get("remarks_to_receptor"));
                    headerInfo.Add("PrimeKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("PrimeKyosaiKeiyakuCode")));
                    headerInfo.Add("PrimeCompanyName", map.Get("PrimeCompanyName"));
                    headerInfo.Add("FirstKyosaiKeiyakuCode", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("first_kyosai_keiyaku_code")));
                    headerInfo.Add("FirstCompanyName2", map.Get("FirstCompanyName2"));
                    headerInfo.Add("upper_kyosai_keiyaku_code", FormatKyosaiKeiyakuCodeWithHyphen(map.Get("upper_kyosai_keiyaku_code")));

                    // 作業日（1日～31日）
                    if (columnDisplayList != null)
                    {
                        // Adds WorkingDay01 to WorkingDay31 from the first 31 display entries, so
                        // "21" becomes "21日" and a blank stays blank. The list must have at least
                        // 31 entries.
                        for (int i = 0; i < 31; i++)
                        {
                            headerInfo.Add(string.Format("WorkingDay{0:D2}", i + 1), RemoveZeroPadding(columnDisplayList[i]));
                        }
                    }

                    break;
                default:
                    break;
            }

            // These trailing keys are added for every form kind, including the default case.
            headerInfo.Add("ccus_company_id", map.Get("ccus_company_id"));
            headerInfo.Add("site_id", map.Get("site_id"));
            headerInfo.Add("UnitPrice", map.Get("UnitPrice"));
            headerInfo.Add("cutoff_date", map.Get("cutoff_date"));
            headerInfo.Add("year", map.Get("year"));
            headerInfo.Add("month", map.Get("month"));
            headerInfo.Add("ForCompanyConfirmation", map.Get("ForCompanyConfirmation"));

            return headerInfo;
        }

        /// <summary>
        /// 共済契約者番号をハイフンに成形
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">kyosaiKeiyakuCode</param>
        /// <returns>ハイフン成形済み契約者番号</returns>
        private string FormatKyosaiKeiyakuCodeWithHyphen(string kyosaiKeiyakuCode)
        {
            // 先頭から3文字目にハイフン。ただし先頭が100の場合は先頭から4文字目にハイフン
            int applyHyphenNum = 2;
            // Codes shorter than 7 characters come back unchanged. The argument must not be null,
            // because Length is read first.
            if (kyosaiKeiyakuCode.Length < 7)
            {
                return kyosaiKeiyakuCode;
            }

            if (kyosaiKeiyakuCode.Substring(0, 3) == "100")
            {
                applyHyphenNum = 3;
            }

            // Example: "1234567" becomes "12-34567", and "1001234567" becomes "100-1234567"
            // because it starts with 100.
            return kyosaiKeiyakuCode.Substring(0, applyHyphenNum) + "-" + kyosaiKeiyakuCode.Substring(applyHyphenNum);
        }

        /// <summary>
        /// 作業日を先頭のゼロを除去して返却
        /// </summary>
        /// <param name="w">作業日</param>
        /// <returns>編集した作業日</returns>
        private string RemoveZeroPadding(string w)
        {
            // Any text that parses as an integer is normalized and given the 日 suffix, so "05"
            // becomes "5日". Empty or non-numeric text is returned as it came.
            if (int.TryParse(w, out int result))
            {
                // 先頭のゼロ除去
                return result.ToString() + "日";
            }

            return w;
        }

        /// <summary>
        /// 出力対象のファイルパスをダウンロード実行時に特定される場所にコピーする。
        /// ダウンロードフォルダに対象フォルダがないとコピー時にエラーが発生する。
        /// </summary>
        /// <param name="filePath">対象となる出力成果物のファイルパス</param>
        /// <returns>コピー処理の状態。成否</returns>
        private int FileCopyToEnvTempFolder(string filePath)
        {
            int result = 0;
            try
            {
                // ダウンロードフォルダパスを特定して、ファイルコピーする
                var downloadFolder = ApplicationCommon.GetEnvTemporaryFolderPath(false);
                if (!Directory.Exists(downloadFolder))
                {
                    Directory.CreateDirectory(downloadFolder);
                }

                var fileName = Path.GetFileName(filePath);
                // File.Copy without the overwrite flag throws when a file of the same name already
                // exists in that folder. That throw, like any other here, leads to 3007, and
                // ResultPath keeps its previous value.
                File.Copy(filePath, Path.Combine(downloadFolder, fileName));

                // パスを保存
                ResultPath = Path.Combine(downloadFolder, fileName);
            }
            catch (Exception)
            {
                // Every exception type is mapped to the single code 3007, and the exception
                // details are not kept.
                result = 3007;
            }

            return result;
        }
    }
}
