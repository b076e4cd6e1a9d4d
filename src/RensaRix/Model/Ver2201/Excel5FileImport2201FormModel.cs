/*
 * Imports one Form 5 work-record workbook into SQLite. ImportForForm5 works on an Error__ copy of
 * the file, reads header cells at the positions set by SetDataMappingInfo, checks them against
 * company, construction and site data and the tool's current selection, then reads detail rows ten
 * per page. Each failed check keeps an error code and writes a yellow-marked message into the
 * copy; with no failures the copy is deleted and the rows are staged in a work table. UpsertRecord
 * later writes one staged row into per-month daily records and the monthly summary, using flags
 * such as _convertToExcel5Flg set during the read.
 */
using System;
using System.Management;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Common;
using RensaRix.Model.Ver2201.Sql;
using System.Diagnostics;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// 就労実績報告ファイル(様式第５号) 取込クラス
    /// </summary>
    public class Excel5FileImport2201FormModel : BaseModel
    {

        /*変数・定数定義部************/
        readonly string _stTemplateNameForm5 = "Excel5号様式"; //編集用テンプレート(拡張子なし)

        /// <summary>
        /// Used for debug traces of each daily insert or update in UpsertRecordAtMonth and for
        /// warnings when the file-level hash of a converted workbook does not match.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Row stride between pages of detail rows. GetExcel5FileData puts the first detail row of
        /// page n at 25 + 36 * (n - 1), so page 2 starts at row 61 and page 3 at row 97.
        /// </summary>
        private static readonly int iTopPageAdjustForm5 = 36;
        /// <summary>
        /// Number of detail rows read on each page before GetExcel5FileData jumps by the page
        /// stride to the next page.
        /// </summary>
        private static readonly int iTopPageSetCountForm5 = 10;
        /// <summary>
        /// 報告対象期間ブロックの開始列位置
        /// </summary>
        private static readonly int iTotalStartPosForm5 = 8;
        /// <summary>
        /// Last column of the period block that starts at iTotalStartPosForm5. The block is 40 - 8
        /// + 1 = 33 cells wide in WriteErrorInReportingDate, a detail row is read as 40 + 7 = 47
        /// cells, and 40 + 2 = 42 is both the width painted on an error row and the column where
        /// extra row messages begin.
        /// </summary>
        private static readonly int iMaxColumnPosForm5 = 40;

        /// <summary>
        /// Shared singleton that supplies the temporary directory, the selected construction and
        /// application construction codes, the construction cutoff day and period, and the tool's
        /// reporting company code used by the checks below.
        /// </summary>
        RensaRix.Common.CurrentCondition _objCurrentCond = RensaRix.Common.CurrentCondition.GetInstance();
        /// <summary>
        /// Excel helper created in the constructor for the workspace path. Every read and write
        /// passes _objExcelBook, which only exists after StartTran in ImportForForm5, so no cell
        /// access works before that call.
        /// </summary>
        readonly ExcelCreateTools.ExcelCreate _objExcelCreator;

        /// <summary>
        /// 就労実績csvオブジェクト
        /// </summary>
        List<ManipulateCSV.DataMapper.WorkingHistoryCsv> _objWorkingHistory;

        /// <summary>
        /// ヘッダ部読み込み設定
        /// </summary>
        private List<string>[] _lstSetTopHeaderDataMappingForm5 = new List<string>[]{};

        //仕様単位取込データ対象
        List<HashMap> _lstInputStyleWorkingHistory;

        /// <summary>
        /// excel5用 ヘッダ日付表示
        /// </summary>
        private List<string> _lstReportingDate = new List<string>();

        /// <summary>
        /// 取り出したExcelObj
        /// </summary>
        private object _objExcelBook;

        /// <summary>
        /// 報告元会社と共済契約者の紐付けフラグ
        /// </summary>
        private bool _reporterMatchFlg;

        /// <summary>
        /// 報告元会社が元請会社と一致するフラグフラグ
        /// </summary>
        private bool _reporterIsPrime;

        /// <summary>
        /// 報告元会社が一次会社と一致するフラグフラグ
        /// </summary>
        private bool _reporterIsFirst;

        /// <summary>
        /// 元請会社
        /// </summary>
        private string _primeKyosaiKeiyakuCode = string.Empty;

        /// <summary>
        /// ファイル名
        /// </summary>
        private string _fileName = "";

        /// <summary>
        /// 表示工事コード
        /// </summary>
        private string _excelConstructionCode = string.Empty;

        /// <summary>
        /// Excel5号変換で出力したファイルかのフラグ
        /// </summary>
        private bool _convertToExcel5Flg;

        /*定数定義部(異常)************/
        /// <summary>
        /// 取込対象データなし
        /// </summary>
        public const int iErrorNothingRecord = 8004;
        /// <summary>
        /// テーブル削除失敗
        /// </summary>
        public const int iErrorFalseCreateTable = 8006;
        /// <summary>
        /// 登録失敗
        /// </summary>
        public const int iErrorRegistTempTable = 8008;
        /// <summary>
        /// ファイル保存失敗
        /// </summary>
        public const int ErrorFileSaveError = 9001;

        public const int iRetSummaryRow = -1;
        /// <summary>
        /// Returned by GetRowDataFromExcel5 when a row's worker-code cell is empty;
        /// GetExcel5FileData stops scanning on it. It is negative so it never overlaps the positive
        /// error codes that callers test with 0 &lt; status.
        /// </summary>
        public const int iRetNoData = -2;

        /// <summary>
        /// Validation codes from here to 3116 are added to an error list as checks fail;
        /// ImportForForm5 returns only the first one collected, so when several checks fail the
        /// caller sees the earliest in check order while every failure is still written into the
        /// Error__ copy.
        /// </summary>
        public static readonly int ErrorNoConstructionCodeFound = 3081;
        public static readonly int ErrorConstructionCodeEquality = 3082;
        public static readonly int ErrorNoOwnKyosaiKeiyakuCodeFound = 3083;
        public static readonly int ErrorNoPrimeKyosaiKeiyakuCodeFound = 3084;
        public static readonly int ErrorNoFirstKyosaiKeiyakuCodeFound = 3085;
        public static readonly int ErrorNoConsructionTreeFoundPF = 3086;
        public static readonly int ErrorNoConsructionTreeFoundFO = 3087;
        public static readonly int ErrorOwnKyosaiKeiyakuCodeEquality = 3088;
        public static readonly int ErrorKyosaiWorkerCodeEquality = 3089;
        public static readonly int ErrorCutoffDayReportingDateEquality = 3090;
        public static readonly int ErrorDateStampIsNotNumeric = 3091;
        public static readonly int ErrorDateStampIsInvalid = 3092;
        public static readonly int ErrorDateStampsSumEquality = 3093;
        public static readonly int ErrorConsignorNotAgreed = 3094;
        public static readonly int ErrorNoConstructionAndWorkerFound = 3095;
        public static readonly int ErrorReportingDateIsInvalid = 3096;
        public static readonly int ErrorReportingDateIsFuture = 3097;
        public static readonly int ErrorReportingDayExcessOrDeficien = 3099;
        public static readonly int ErrorDifferenceSiteId = 3098;
        public static readonly int ErrorKyosaiWorkerCodeIllegal = 3100;
        public static readonly int ErrorNoUpperKyosaiKeiyakuCodeFound = 3101;
        public static readonly int ErrorAdjustmentDaysIsInvalid = 3102;
        public static readonly int ErrorDateStampsSumIsInvalid = 3103;
        public static readonly int ErrorPrimeWorkingHistoryNotReporter = 3104;
        public static readonly int ErrorNotEmptyFirstKyosaiKeiyakuCode = 3105;
        public static readonly int ErrorNoJimuFisrtKyosaiKeiyakuCodeFound = 3106;
        public static readonly int ErrorCanNotSetUpperIsPrime = 3107;
        public static readonly int ErrorCanNotSetSameUpperAndReporter = 3108;
        public static readonly int ErrorLastNameIsInvalid = 3109;
        public static readonly int ErrorFirstNameIsInvalid = 3110;
        public static readonly int ErrorFirstOrUpperIsCorporation = 3111;
        public static readonly int ErrorPrimeIsCorporation = 3112;
        public static readonly int ErrorOwnIsCorporation = 3113;
        public static readonly int ErrorHashUnmatch = 3114;
        public static readonly int ErrorTechnicianIdIsInvalid = 3115;
        public static readonly int ErrorReportingCompanyNotPrimeAndFirst = 3116;

        /// <summary>
        /// Key that ImportForForm5 puts into returnMap with the value "N" before any check runs.
        /// </summary>
        public const string CorporateNumberExistence = "CorporateNumberExistence";


        /* プロパティ定義部*********/
        public string WorkSpacePath { get; set; }
        /// <summary>
        /// Start and end dates of the reporting period, set only when the period on the sheet
        /// passes every format check. GetRowDataFromExcel5 builds the date_NN_ymd values from the
        /// start and cutoff_date from the end, and leaves them empty while these stay empty.
        /// </summary>
        public string WorkingYearMonth1 { get; set; }
        public string WorkingYearMonth2 { get; set; }
        /// <summary>
        /// Filled with the raw sheet text, then stripped of hyphens and joined with its branch code
        /// and name only when SearchCompany finds the company; otherwise the raw text remains for
        /// later comparisons.
        /// </summary>
        public string OwnKyosaiKeiyakuCode { get; set; }
        public string OwnBranchCode { get; set; }
        public string OwnKyosaiKeiyakuName { get; set; }
        public string PrimeKyosaiKeiyakuCode { get; set; }
        public string PrimeBranchCode { get; set; }
        public string PrimeKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// Holds the first-tier code read from the sheet; it is stripped of hyphens only on the
        /// path where the company is found, and stays as typed when it is the non-member text or
        /// not registered.
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }
        public string FirstBranchCode { get; set; }
        public string FirstKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// First holds the sheet value; after a successful lookup it is replaced with
        /// construction_code from the database row, while _excelConstructionCode keeps the sheet
        /// text for the row and file hash checks.
        /// </summary>
        public string ConstructionCode { get; set; }
        public string ConstructionName { get; set; }
        /// <summary>
        /// Submission-destination company read from the "upper_kyosai_keiyaku_code" header cell;
        /// its branch code and name come from the database only when the lookup succeeds.
        /// </summary>
        public string UpperKyosaiKeiyakuCode { get; set; }
        public string UpperBranchCode { get; set; }
        public string UpperKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// Set once per InitializeProperties as yyyyMMddHHmmss, so every row staged by one import
        /// carries the same registered_at value.
        /// </summary>
        public string RegisteredAt { get; set; }
        public string ElectronicApplicationStatus { get; set; }
        /// <summary>
        /// Site ID read from the sheet; compared with the site_id of the matched construction row.
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// Database rows found for the reporter, first-tier and destination codes, one HashMap per
        /// row. InitializeProperties recreates these lists and ImportForForm5 only appends, so
        /// repeated imports without ImportInitialize add to the same lists.
        /// </summary>
        public List<HashMap> ReporterList { get; set; }
        public List<HashMap> FirstList { get; set; }
        public List<HashMap> UpperList { get; set; }

        /* 定数定義部*************/
        private const int iInitRetStatus = 0;


        public Excel5FileImport2201FormModel()
        {
            // The workspace must be set before the Excel helper is created, because the helper
            // receives it as its working directory and ImportForForm5 later passes it to
            // Initialize.
            WorkSpacePath = _objCurrentCond.TemporaryDirectoryPath.ToString();
            _objExcelCreator = new ExcelCreateTools.ExcelCreate(WorkSpacePath);
            // The header mapping table has to be filled here; ImportForForm5 builds its
            // name-to-cell lookup from it and would find no cells without it.
            SetDataMappingInfo();
            InitializeProperties();
        }

        /// <summary>
        /// Excel5号取込処理
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="map">HashMap</param>
        /// <param name="returnMap">HashMap</param>
        /// <param name="corporationFlg">corporationFlg</param>
        /// <returns></returns> 
        public int ImportForForm5(ref SqliteController.DbControl dbControl, HashMap map, out HashMap returnMap,out bool reporterIsPrime,out bool reporterIsFirst, out bool corporationFlg)
        {
            // Zero is the threshold for every Excel status below: any value greater than retStatus
            // aborts the import with that status instead of adding to the error list.
            var retStatus = iInitRetStatus;
            returnMap = new HashMap();
            // The corporate-number flag always starts as "N" in the returned map.
            returnMap.Put(CorporateNumberExistence, "N");
            // The out flags start from the fields, which InitializeProperties sets to false; they
            // are reassigned below only when the prime or first-tier code equals the caller's
            // reporter code.
            reporterIsPrime = _reporterIsPrime;
            reporterIsFirst = _reporterIsFirst;
            corporationFlg = false;


            // Reporter code and branch supplied by the caller; they decide reporterIsPrime and
            // reporterIsFirst and whether a prime-company file may be imported at all.
            string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string reporterBranchCode = map.Get("ReporterBranchCode");

            // Validation failures are collected rather than returned at once, so every header
            // problem gets annotated in one pass; only Excel access failures return immediately.
            List<int> errResults = new List<int>();

            // ファイル名取得
            string stTargetFileName = map.Get("FILE_NAME");
            // Only the bare file name is kept, for the warning log written when a converted file's
            // hash does not match.
            _fileName = Path.GetFileName(stTargetFileName);

            //テンプレートファイルから編集作業用ファイルを生成する
            int iStatus = _objExcelCreator.Initialize(_stTemplateNameForm5, this.WorkSpacePath, 3);




            if (retStatus < iStatus) return iStatus;

            // エラーが発生した場合に保存する実行ファイルのコピーを生成
            string outputFileName;
            // The copy is made before any cell is read, so every read and every error annotation
            // happens on Error__<name> beside the original and the input file itself is not
            // changed.
            if (!CreateErrFile(stTargetFileName, out outputFileName)) return ErrorFileSaveError;


            //保存用excelを開始(errorフラグを作る)
            iStatus = _objExcelCreator.StartTran(0, outputFileName, out _objExcelBook);
            // StartTran opened the Error__ copy; on failure its status is returned and the copy is
            // left on disk.
            if (retStatus < iStatus) return iStatus;









            //ヘッダ部用位置設定一時格納
            HashMap valueInfo = new HashMap();
            // Turns each mapping entry into name -> [column, row]; for example the entry
            // ConstructionCode, 3, 14 becomes valueInfo["ConstructionCode"] = [3, 14]. int.Parse
            // throws on a non-numeric position, so every mapping entry must hold numbers.
            int i = 0;
            foreach (List<string> arrLst in _lstSetTopHeaderDataMappingForm5)
            {
                HashMap rc = valueInfo;
                string re = arrLst[0].ToString();
                List<int> rs = new List<int>();
                rs.Add(int.Parse(arrLst[1]));
                rs.Add(int.Parse(arrLst[2]));
                rc.Put(re, rs);
                i++;

            }



            int iTmpRet = 0;
            string stExcelValue = string.Empty;
            string stMapStr = string.Empty;

            /////工事コードを取得
            stMapStr = "ConstructionCode";
            // The name must exist in the mapping table; the cast expects the two-element list
            // built above, with the column first and the row second.
            var valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            // A positive read status ends the import here, before any collected validation errors
            // are returned.
            if (0 < iTmpRet) return iTmpRet;
            ConstructionCode = stExcelValue;
            _excelConstructionCode = stExcelValue;
            // The lookup uses the sheet value unchanged, without the hyphen stripping applied to
            // company and worker codes.
            DataTable dtb = SearchConstructionCode(dbControl, ConstructionCode);
            // When the construction is not found, ConstructionName, ElectronicApplicationStatus
            // and SiteId are not set and the site check is skipped; the error is written into the
            // construction-code cell.
            if (dtb.Rows.Count == 0)
            {
                errResults.Add(ErrorNoConstructionCodeFound);
                string strErrMes = ConstructionCode + "の工事情報は登録されていません";
                int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                if (0 < ret) return ret;
            }
            else
            {
                // Name and electronic application status come from the first matching row.
                ConstructionName = dtb.Rows[0]["construction_name"].ToString();
                ElectronicApplicationStatus = dtb.Rows[0]["electronic_application_status"].ToString();

                ///選択中の工事と一致するか確認
                if (_objCurrentCond.SelectedConstructionCode != ConstructionCode && _objCurrentCond.SelectedApplicationConstructionCode != ConstructionCode)
                {
                    // The file passes if its code equals either the selected construction or the
                    // selected application construction; only when it matches neither is this
                    // error recorded.
                    errResults.Add(ErrorConstructionCodeEquality);
                    string strErrMes = ConstructionCode + "は工事情報と一致していません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }

                // 工事の工事コードを使用する
                ConstructionCode = dtb.Rows[0]["construction_code"].ToString();

                /////現場IDを取得
                stMapStr = "site_id";
                // The site cell is compared as text with the database site_id, where DBNull counts
                // as empty, so an empty cell matches a construction without a site ID.
                valMap = (List<int>)valueInfo.GetObject(stMapStr);
                iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
                if (0 < iTmpRet) return iTmpRet;
                SiteId = stExcelValue;
                if (!SiteId.Equals(Util.DbNullToStringEmpty(dtb.Rows[0]["site_id"])))
                {
                    errResults.Add(ErrorDifferenceSiteId);
                    string strErrMes = SiteId + "は工事情報と一致していません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
            }

            //// 報告元会社の情報をExcelから取得
            stMapStr = "OwnCompanyName";
            // The company name is read first, then the code; valMap is left on the code cell so a
            // failed lookup annotates the code rather than the name.
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            OwnKyosaiKeiyakuName = stExcelValue;
            stMapStr = "OwnKyosaiKeiyakuName";
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            OwnKyosaiKeiyakuCode = stExcelValue;

            // 報告元会社の情報をDBから検索して再セットしておく
            dtb = SearchCompany(dbControl, OwnKyosaiKeiyakuCode);
            // SearchCompany strips hyphens before querying. The exact text 未加入 after trimming gets
            // its own error because a reporter cannot be a non-member; any other unknown code gets
            // the not-registered error.
            if (dtb.Rows.Count == 0)
            {
                if (OwnKyosaiKeiyakuCode.Trim().Equals("未加入"))
                {
                    errResults.Add(ErrorOwnIsCorporation);
                    string strErrMes = OwnKyosaiKeiyakuCode + " 報告元には「未加入」を指定できません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;

                }
                else
                {
                    errResults.Add(ErrorNoOwnKyosaiKeiyakuCodeFound);
                    string strErrMes = OwnKyosaiKeiyakuCode + "の共済契約者情報は登録されていません"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
            }
            else
            {
                // Hyphens are removed only here on the found path; the branch code and official
                // name come from the first database row and replace the name read from the sheet.
                OwnKyosaiKeiyakuCode = OwnKyosaiKeiyakuCode.Replace("-", string.Empty);
                OwnBranchCode = dtb.Rows[0]["branch_code"].ToString();
                OwnKyosaiKeiyakuName = dtb.Rows[0]["kyosai_keiyaku_name"].ToString();
                //報告元情報の共済契約者のクイック紐付けチェック
                if (_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode != OwnKyosaiKeiyakuCode.Replace("-", string.Empty))
                {
                    // _reporterMatchFlg records whether the tool's reporting company is the
                    // reporter in the file. It gates the construction-tree checks below, the
                    // worker database checks in GetRowDataFromExcel5 and whether own_branch_code
                    // is staged.
                    _reporterMatchFlg = false;
                }
                else
                {
                    _reporterMatchFlg = true;
                }


                // Every matching company row is kept for the caller, not just the first one whose
                // branch code was used above.
                foreach (DataRow row in dtb.Rows)
                {
                    HashMap item = new HashMap();
                    item.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                    item.Put("branch_code", row["branch_code"].ToString());
                    item.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                    item.Put("company_name_alias", row["company_name_alias"].ToString());
                    item.Put("corporate_number", row["corporate_number"].ToString());
                    ReporterList.Add(item);

                }

            }


            //// 元請会社の情報をExcelから取得
            stMapStr = "PrimeCompanyName";
            // The prime company is read into _primeKyosaiKeiyakuCode, not into the
            // PrimeKyosaiKeiyakuCode property; later checks and the construction-tree lookups use
            // this field.
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            PrimeKyosaiKeiyakuName = stExcelValue;
            stMapStr = "PrimeKyosaiKeiyakuCode";
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            _primeKyosaiKeiyakuCode = stExcelValue;
            // 元請会社の情報をDBから検索
            if (SearchCompany(dbControl, _primeKyosaiKeiyakuCode).Rows.Count == 0)
            {
                // Same split as for the reporter: the trimmed text 未加入 gives the
                // prime-is-non-member error, any other unknown code the not-registered error.
                if (_primeKyosaiKeiyakuCode.Trim().Equals("未加入"))
                {
                    errResults.Add(ErrorPrimeIsCorporation);
                    string strErrMes = _primeKyosaiKeiyakuCode + " 元請には「未加入」を指定できません"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
                else
                {
                    errResults.Add(ErrorNoPrimeKyosaiKeiyakuCodeFound);
                    string strErrMes = _primeKyosaiKeiyakuCode + "の共済契約者情報は登録されていません"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
            }
            else
            {
                // From here the prime code is hyphen-free, so the equality checks below compare it
                // with the reporter and caller codes in the same form.
                _primeKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode.Replace("-", string.Empty);

                // When the file's reporter is the prime company, only a caller whose reporter code
                // is that prime may import it; the message is written into the reporter code cell,
                // not the prime cell.
                if (OwnKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode) && !reporterKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode))
                {
                    errResults.Add(ErrorPrimeWorkingHistoryNotReporter);
                    stMapStr = "OwnKyosaiKeiyakuName";
                    valMap = (List<int>)valueInfo.GetObject(stMapStr);
                    string strErrMes = _primeKyosaiKeiyakuCode + " 元請会社の就労実績は元請会社以外では取込できません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
                // Marks the caller's reporter as the prime company and passes that out at once
                // through reporterIsPrime.
                if (reporterKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode))
                {
                    _reporterIsPrime = true;
                    reporterIsPrime = _reporterIsPrime;
                }
            }




            //// 一次の会社の情報をExcelから取得
            stMapStr = "FirstCompanyName2";
            // The first-tier company uses the name cell mapped as FirstCompanyName2 at column 19,
            // row 20 and the code cell at column 19, row 19.
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            FirstKyosaiKeiyakuName = stExcelValue;
            stMapStr = "FirstKyosaiKeiyakuCode";
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            FirstKyosaiKeiyakuCode = stExcelValue;
            // 一次の会社の情報をDBから検索
            if (FirstKyosaiKeiyakuCode.Trim().Equals("未加入"))
            {
                // A first-tier code of 未加入 sets corporationFlg and skips the database lookup; the
                // destination check below then requires the destination to be 未加入 as well.
                corporationFlg = true;
            }
            else
            {
                // An unknown first-tier code is reported on the first-tier code cell; valMap still
                // points there from the read above.
                DataTable dtbFirst = SearchCompany(dbControl, FirstKyosaiKeiyakuCode);
                if (dtbFirst.Rows.Count == 0)
                {
                    //エラー
                    errResults.Add(ErrorNoFirstKyosaiKeiyakuCodeFound);
                    string strErrMes = FirstKyosaiKeiyakuCode + "の共済契約者情報は登録されていません"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
                else
                {
                    // The construction-tree pair checks run only when the tool's reporting company
                    // is the file's reporter, since they use that company's tree data.
                    if (_reporterMatchFlg)
                    {
                        //工事工程表で確認、なければエラー


                        if (SearchConstructionTree(dbControl, ConstructionCode, string.Empty, _primeKyosaiKeiyakuCode, FirstKyosaiKeiyakuCode).Rows.Count == 0)
                        {
                            //エラー
                            errResults.Add(ErrorNoConsructionTreeFoundPF);
                            // No tree row joins the prime and first-tier codes on this
                            // construction; the message goes into the first-tier code cell.
                            string strErrMes = FirstKyosaiKeiyakuCode + "の一次事業者と元請事業者の組合せに誤りがあります"; // 見つかりません
                            int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                            if (0 < ret) return ret;
                        }
                        // Second pair check: the reporter and the first-tier company must appear
                        // together in the tree for this construction.
                        if (SearchConstructionTree(dbControl, ConstructionCode, OwnKyosaiKeiyakuCode, string.Empty, FirstKyosaiKeiyakuCode).Rows.Count == 0)
                        {
                            //エラー
                            errResults.Add(ErrorNoConsructionTreeFoundFO);
                            string strErrMes = FirstKyosaiKeiyakuCode + "の報告事業者と一次事業者の組合せに誤りがあります"; // 見つかりません
                            int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                            if (0 < ret) return ret;
                        }
                    }

                    // The first-tier code is normalized only after the tree checks, which strip
                    // hyphens themselves through SearchConstructionTree.
                    FirstKyosaiKeiyakuCode = FirstKyosaiKeiyakuCode.Replace("-", string.Empty);
                    FirstBranchCode = dtbFirst.Rows[0]["branch_code"].ToString();
                    FirstKyosaiKeiyakuName = dtbFirst.Rows[0]["kyosai_keiyaku_name"].ToString();

                    // These keys give the caller the first-tier company; they are overwritten with
                    // the destination code and branch if the destination lookup succeeds below.
                    returnMap.Put("first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode);
                    returnMap.Put("first_branch_code", FirstBranchCode);

                    foreach (DataRow row in dtbFirst.Rows)
                    {
                        HashMap item = new HashMap();
                        item.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                        item.Put("branch_code", row["branch_code"].ToString());
                        item.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                        item.Put("company_name_alias", row["company_name_alias"].ToString());
                        item.Put("corporate_number", row["corporate_number"].ToString());
                        FirstList.Add(item);

                    }

                    // Uses the hyphen-free first-tier code, so the caller's reporter code must
                    // also be hyphen-free to match.
                    if (reporterKyosaiKeiyakuCode.Equals(FirstKyosaiKeiyakuCode))
                    {
                        _reporterIsFirst = true;
                        reporterIsFirst = _reporterIsFirst;
                    }
                }
            }


            //// 提出先の会社の情報をExcelから取得
            stMapStr = "FirstCompanyName";
            // The destination name comes from the cell mapped as FirstCompanyName at column 1, row
            // 5, and its code from column 4, row 4.
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            UpperKyosaiKeiyakuName = stExcelValue;
            stMapStr = "upper_kyosai_keiyaku_code";
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            UpperKyosaiKeiyakuCode = stExcelValue;
            // 提出先の会社の情報をDBから検索
            if (UpperKyosaiKeiyakuCode.Trim().Equals("未加入"))
            {
                // Both first-tier and destination are 未加入: accepted with no lookup, so the
                // destination branch code and lists stay empty.
                if (corporationFlg)
                {
                }
                else
                {
                    // Only the destination is 未加入: the error is written into both the destination
                    // code cell and the first-tier code cell.
                    errResults.Add(ErrorFirstOrUpperIsCorporation);
                    string strErrMes = UpperKyosaiKeiyakuCode + " 一次または提出先のどちらか片方のみが「未加入」となっています"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;

                    valMap = (List<int>)valueInfo.GetObject("FirstKyosaiKeiyakuCode");
                    strErrMes = FirstKyosaiKeiyakuCode + " 一次または提出先のどちらか片方のみが「未加入」となっています"; // 見つかりません
                    int ret2 = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret2) return ret2;
                }

            }
            else
            {
                // Only the first-tier is 未加入 while the destination is a real code: the same pair
                // error is written into both code cells.
                if (corporationFlg)
                {
                    errResults.Add(ErrorFirstOrUpperIsCorporation);

                    string strErrMes = UpperKyosaiKeiyakuCode + " 一次または提出先のどちらか片方のみが「未加入」となっています"; // 見つかりません
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;

                    valMap = (List<int>)valueInfo.GetObject("FirstKyosaiKeiyakuCode");
                    strErrMes = FirstKyosaiKeiyakuCode + " 一次または提出先のどちらか片方のみが「未加入」となっています"; // 見つかりません
                    int ret2 = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret2) return ret2;

                }
                else
                {
                    // Both codes are real: the destination must exist as a registered company.
                    DataTable dtbUpper = SearchCompany(dbControl, UpperKyosaiKeiyakuCode);
                    if (dtbUpper.Rows.Count == 0)
                    {
                        //エラー
                        errResults.Add(ErrorNoUpperKyosaiKeiyakuCodeFound);
                        string strErrMes = UpperKyosaiKeiyakuCode + "の共済契約者情報は登録されていません"; // 見つかりません
                        int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                        if (0 < ret) return ret;
                    }
                    else
                    {
                        // On success the destination code is normalized and its branch code and
                        // official name replace the sheet values.
                        UpperKyosaiKeiyakuCode = UpperKyosaiKeiyakuCode.Replace("-", string.Empty);
                        UpperBranchCode = dtbUpper.Rows[0]["branch_code"].ToString();
                        UpperKyosaiKeiyakuName = dtbUpper.Rows[0]["kyosai_keiyaku_name"].ToString();

                        foreach (DataRow row in dtbUpper.Rows)
                        {
                            HashMap item = new HashMap();
                            item.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                            item.Put("branch_code", row["branch_code"].ToString());
                            item.Put("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                            item.Put("company_name_alias", row["company_name_alias"].ToString());
                            item.Put("corporate_number", row["corporate_number"].ToString());
                            UpperList.Add(item);

                        }

                        // The caller reads the destination here under the first_* keys, replacing
                        // the first-tier values put earlier.
                        returnMap.Put("first_kyosai_keiyaku_code", UpperKyosaiKeiyakuCode);
                        returnMap.Put("first_branch_code", UpperBranchCode);
                    }
                }
            }

            // 提出先のcheckは常にする
            if (!OwnKyosaiKeiyakuCode.Equals("未加入") && !_primeKyosaiKeiyakuCode.Equals("未加入"))
            {
                // Applies only when neither the reporter nor the prime code is exactly 未加入.
                // Example: reporter B, prime A, first C and destination A gives 3107, because a
                // company that is neither prime nor first-tier may not submit to the prime.
                // Reporter B with destination B gives 3108 unless B is the prime.
                if (!OwnKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode) && !OwnKyosaiKeiyakuCode.Equals(FirstKyosaiKeiyakuCode) && UpperKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode))
                {
                    errResults.Add(ErrorCanNotSetUpperIsPrime); //提出先判定
                    stMapStr = "upper_kyosai_keiyaku_code";
                    valMap = (List<int>)valueInfo.GetObject(stMapStr);
                    string strErrMes = UpperKyosaiKeiyakuCode + " 元請または一次会社以外が提出先に元請を選択することはできません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
                else if (!OwnKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode) && OwnKyosaiKeiyakuCode.Equals(UpperKyosaiKeiyakuCode))
                {
                    errResults.Add(ErrorCanNotSetSameUpperAndReporter);
                    stMapStr = "upper_kyosai_keiyaku_code";
                    valMap = (List<int>)valueInfo.GetObject(stMapStr);
                    string strErrMes = UpperKyosaiKeiyakuCode + " 報告元会社が元請会社ではない場合は、報告元と提出先を同じ会社にすることはできません";
                    int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                    if (0 < ret) return ret;
                }
            }






            // The tool's reporting company must be the file's prime or first-tier company; this is
            // skipped when the first-tier is 未加入. Both the prime and first-tier code cells are
            // annotated.
            if (!_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode.Equals(_primeKyosaiKeiyakuCode) && !_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode.Equals(FirstKyosaiKeiyakuCode) && !corporationFlg)
            {
                errResults.Add(ErrorReportingCompanyNotPrimeAndFirst);
                stMapStr = "PrimeKyosaiKeiyakuCode";
                valMap = (List<int>)valueInfo.GetObject(stMapStr);
                string strErrMes = _primeKyosaiKeiyakuCode + " ツールの報告元会社がファイルの元請または一次会社ではありません";
                int ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                if (0 < ret) return ret;

                stMapStr = "FirstKyosaiKeiyakuCode";
                valMap = (List<int>)valueInfo.GetObject(stMapStr);
                strErrMes = FirstKyosaiKeiyakuCode + " ツールの報告元会社がファイルの元請または一次会社ではありません";
                ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes);
                if (0 < ret) return ret;

            }

            // 就労年月を取得
            stMapStr = "StartDate";
            // The period is read as formatted text, the way the cell displays it, because the
            // parsing below works on the 月 and 日 markers in that text.
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            string stStartDate;
            iTmpRet = _objExcelCreator.GetFormattedDataInCellTr(0, valMap[0], valMap[1], out stStartDate, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;
            stMapStr = "EndDate";
            valMap = (List<int>)valueInfo.GetObject(stMapStr);
            string stEndDate;
            iTmpRet = _objExcelCreator.GetFormattedDataInCellTr(0, valMap[0], valMap[1], out stEndDate, _objExcelBook);
            if (0 < iTmpRet) return iTmpRet;



            // Rejects the period when either cell is empty, the 月 marker is before index 5 (four
            // year characters plus one separator come first), or 日 is missing or comes before 月.
            if (string.IsNullOrEmpty(stStartDate) || string.IsNullOrEmpty(stEndDate)
                || stStartDate.IndexOf("月") < 5 || stStartDate.IndexOf("日") < stStartDate.IndexOf("月")
                || stEndDate.IndexOf("月") < 5 || stEndDate.IndexOf("日") < stEndDate.IndexOf("月"))
            {
                errResults.Add(ErrorReportingDateIsInvalid);
                string strErrMes = "報告期間の日付が正しくありません";
                int ret = WriteErrorInReportingDate(strErrMes);
                if (0 < ret) return ret;
            }
            else
            {


                // Splits by position: the year is the first four characters, the month runs from
                // index 5 to 月 and the day from after 月 to 日. For 2023年4月21日 this gives 2023, 4
                // and 21.
                string yyyyFromLastSendDate = stStartDate.Substring(0, 4);
                string MMFromLastSendDate = stStartDate.Substring(5, stStartDate.IndexOf("月") - 5);
                string ddFromLastSendDate = stStartDate.Substring(stStartDate.IndexOf("月") + 1, stStartDate.IndexOf("日") - stStartDate.IndexOf("月") -1 );

                string yyyyToLastSendDate = stEndDate.Substring(0, 4);
                string MMToLastSendDate = stEndDate.Substring(5, stEndDate.IndexOf("月") - 5);
                string ddToLastSendDate = stEndDate.Substring(stEndDate.IndexOf("月") + 1, stEndDate.IndexOf("日") - stEndDate.IndexOf("月") - 1);

                // Single-digit parts are zero-padded so the joined value is always eight digits,
                // e.g. 2023 + 04 + 21 = 20230421.
                if (MMFromLastSendDate.Length == 1) MMFromLastSendDate = "0" + MMFromLastSendDate;
                if (ddFromLastSendDate.Length == 1) ddFromLastSendDate = "0" + ddFromLastSendDate;
                if (MMToLastSendDate.Length == 1) MMToLastSendDate = "0" + MMToLastSendDate;
                if (ddToLastSendDate.Length == 1) ddToLastSendDate = "0" + ddToLastSendDate;




                // Both dates go through the Util conversion helpers; a null result marks a date
                // that could not be formed and gives the invalid-period error.
                DateTime? dtmStartDate = Util.FormatDateTimeFromString(Util.FormatDateTimeStringChanger(yyyyFromLastSendDate + MMFromLastSendDate + ddFromLastSendDate, true));
                DateTime? dtmEndDate = Util.FormatDateTimeFromString(Util.FormatDateTimeStringChanger(yyyyToLastSendDate + MMToLastSendDate + ddToLastSendDate, true));
                if (!dtmStartDate.HasValue || !dtmEndDate.HasValue)
                {
                    errResults.Add(ErrorReportingDateIsInvalid);
                    string strErrMes = "報告期間の日付が正しくありません";
                    int ret = WriteErrorInReportingDate(strErrMes);
                    if (0 < ret) return ret;
                }
                else
                {


                    string d1;
                    string d2;
                    // Computes the expected period start d1 and end d2 for the start date from the
                    // selected construction's cutoff day and its start and completion dates.
                    RensaRix.Common.ApplicationCommon.GetMonthInCutoffDateWithPeriodOfConstruction(dtmStartDate.Value, _objCurrentCond.SelectedConstructionCutoffDay
                        , _objCurrentCond.SelectedConstructionStartingDate
                        , _objCurrentCond.SelectedConstructionCompletionDate, out d1, out d2);

                    // The file's period must equal the computed period exactly at both ends; any
                    // other range is reported as not matching the construction's cutoff day.
                    if (!Util.FormatDateTimeFromString(d2, false).Equals(dtmEndDate.Value) || !Util.FormatDateTimeFromString(d1, false).Equals(dtmStartDate.Value))
                    {
                        errResults.Add(ErrorCutoffDayReportingDateEquality);
                        string strErrMes = "工事の締日と異なる報告期間が設定されています";
                        int ret = WriteErrorInReportingDate(strErrMes);
                        if (0 < ret) return ret;
                    }


                    // A computed period start after today is reported as a future period; this
                    // check runs even if the cutoff check above failed.
                    if (Util.FormatDateTimeFromString(d1, false) > DateTime.Today)
                    {
                        errResults.Add(ErrorReportingDateIsFuture);
                        string strErrMes = "未来の報告期間が設定されています";
                        int ret = WriteErrorInReportingDate(strErrMes);
                        if (0 < ret) return ret;
                    }


                    // The period dates are stored even when the cutoff or future check failed, so
                    // detail rows still get dates; the import is rejected later by the collected
                    // errors.
                    WorkingYearMonth1 = Util.FormatDateTimeFromDateTime(dtmStartDate);
                    WorkingYearMonth2 = Util.FormatDateTimeFromDateTime(dtmEndDate);

                }
            }

            ///事務委託の同意を確認
            if (!_primeKyosaiKeiyakuCode.Equals(OwnKyosaiKeiyakuCode))
            {
                // Consignment agreement is checked only when the reporter is not the prime
                // company.
                stMapStr = "ConsignorAgreement";
                valMap = (List<int>)valueInfo.GetObject(stMapStr);
                iTmpRet = _objExcelCreator.GetDataInCellTr(0, valMap[0], valMap[1], out stExcelValue, _objExcelBook);
                if (retStatus < iTmpRet) return iTmpRet;



                // The cell must hold exactly ○; any other text, including an empty cell, is an
                // error.
                if (stExcelValue.Length == 0 || !stExcelValue.Equals("○"))
                {
                    errResults.Add(ErrorConsignorNotAgreed);
                    string strErrMes = "事務委託の同意欄が未入力です";
                    // The first write clears the cell and paints it yellow; the second writes the
                    // message without repainting, so the cell ends up yellow with the message.
                    int ret =  WriteErrorInCell(0, valMap[0], valMap[1], string.Empty);
                    ret = WriteErrorInCell(0, valMap[0], valMap[1], strErrMes, false);
                    if (0 < ret) return ret;
                }
            }

            //ヘッダ部の日付を取得
            iTmpRet = _objExcelCreator.GetDataInCellHorisontalTr(0, iTotalStartPosForm5, 24, out _lstReportingDate, 31, _objExcelBook);
            // Reads the 31 day labels of row 24 from column 8. GetRowDataFromExcel5 indexes this
            // list 0 to 30 for its messages and for deciding which dates exist, so it must be
            // filled before the detail rows are read.
            if (0 < iTmpRet) return iTmpRet;

            //実データを取得
            _convertToExcel5Flg = false;
            // _convertToExcel5Flg was just reset, and only the first detail row can set it again,
            // so it reflects the current file only.
            int iReadExcelRet = GetExcel5FileData(dbControl);
            // The first row error is added after all header errors, so a header error is the one
            // returned when both exist.
            if (retStatus < iReadExcelRet) errResults.Add(iReadExcelRet);

            // A sheet with no accepted rows is rejected with 8004 even if no other check failed.
            if (_lstInputStyleWorkingHistory.Count() == 0) errResults.Add(iErrorNothingRecord);


            //保存用excelを終了
            var iTmpEndTran = _objExcelCreator.EndTran(_objExcelBook);
            // The transaction on the Error__ copy is ended before the outcome is decided, so it
            // runs whether or not validation failed.
            if (0 < iTmpEndTran) return iTmpEndTran;

            // With any error the first code is returned and the annotated Error__ copy is left for
            // the user.
            if (errResults.Count > 0) return errResults[0];

            //エラーが発生しなかったとき生成されたコピーファイルを削除。
            File.Delete(outputFileName);

            //対象ワークテーブルを削除
            string stSql = Sql.Excel5FileImport2201FormSql.ClearTwInputStyleWorkingHistory();

            // The work table is cleared first so rows staged by an earlier import do not mix with
            // this file's rows.
            if (!ExecuteSqlFromSqlite(dbControl, stSql))
            {
                retStatus = iErrorFalseCreateTable;
                return retStatus;
            }

            //作業テーブルに登録する
            if (!RegistTempInputStyleWorkingHistory(dbControl, stTargetFileName))
            {
                // Staging failures return 8008; the Error__ copy has already been deleted at this
                // point.
                retStatus = iErrorRegistTempTable;
                return retStatus;
            }

            // Reaching here means zero: all checks passed and the rows are staged.
            return retStatus;
        }


        /// <summary>
        /// 就労実績情報登録/更新処理
        /// </summary>
        /// <param name="row">就労実績テンポラリデータ（1月分）</param>
        /// <param name="map">跨って登録に必要な情報</param>
        /// <returns></returns>
        public int UpsertRecord(ref SqliteController.DbControl dbControl, DataRow row, HashMap map)
        {
            // Writes one staged row. Its period runs from date_01_ymd to cutoff_date;
            // CreateColumnList splits those days by month and UpsertRecordAtMonth writes each
            // month's part, starting at the month of the first day. The returned status is always
            // zero.
            var status = iInitRetStatus;

            // Both cutoff_date and date_01_ymd must parse; Value on a null result throws
            // InvalidOperationException.
            DateTime? iCutoffDate = Util.FormatDateTimeFromString(row["cutoff_date"].ToString(), false);
            DateTime dtmCutoffDate = iCutoffDate.Value;

            iCutoffDate = Util.FormatDateTimeFromString(row["date_01_ymd"].ToString(), false);
            DateTime dtmStartDate = iCutoffDate.Value;
            string stRepotingMonth = dtmStartDate.ToString("yyyyMM");


            string endMonth = dtmCutoffDate.ToString("yyyyMM");
            List<int>[] columnList;
            // Example: start 2023-03-21 and cutoff 2023-04-20 give days 21 to 31 for March and 1
            // to 20 for April, written under 202303 and then 202304.
            CreateColumnList(dtmStartDate, dtmCutoffDate, out columnList);
            UpsertRecordAtMonth(dbControl, row, columnList, stRepotingMonth, map);

            return status;
        }


        #region SQLite 未読込追加

        /// <summary>
        /// 就労実績テンポラリテーブルを検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchTempInputStyleWorkingHistory(SqliteController.DbControl dbControl)
        {
            // Returns the rows staged by RegistTempInputStyleWorkingHistory, which the caller
            // passes one at a time to UpsertRecord.
            string strSql = Sql.Excel5FileImport2201FormSql.SearchTwInputStyleWorkingHistory();
            return dbControl.QuerySelect(strSql);
        }

        /// <summary>
        /// 紐付き共済者を検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchCompany(SqliteController.DbControl dbControl, string KyosaiKeiyakuCode, string branchCode = "")
        {
            // Hyphens are stripped before binding, so 12-34 and 1234 find the same company.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode.Replace("-", string.Empty))
                    };
            // The branch parameter is bound only when a branch code is given, and the SQL text is
            // chosen by the same value so the two stay in step.
            if (!string.IsNullOrEmpty(branchCode))
            {
                lstParam.Add(new SQLiteParameter("@branch_code", branchCode));
            }

            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchCompany(branchCode);
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 工事コードを検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchConstructionCode(SqliteController.DbControl dbControl, string ConstructionCode)
        {
            // The construction code is bound as given, without removing hyphens.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@constructionCode", ConstructionCode)
                    };
            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchConstructionCode();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 被共済者を検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchWorkerCode(SqliteController.DbControl dbControl, string KyosaiWorkerCode)
        {
            // Worker codes are compared without hyphens, matching the form stored in staged rows.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@KyosaiWorkerCode", KyosaiWorkerCode.Replace("-", string.Empty))
                    };
            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchWorkerCode();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 工事工程情報を検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchConstructionTree(SqliteController.DbControl dbControl, HashMap map)
        {
            // Binds the tree key from a map; the reporter comes from the ReporterKyosaiKeiyakuCode
            // and ReporterBranchCode keys, not from own_kyosai_keiyaku_code.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                ,new SQLiteParameter("@branchCode", map.Get("branch_code"))
                ,new SQLiteParameter("@constructionCode", map.Get("construction_code"))
                ,new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                ,new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))
                ,new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code"))
                ,new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code"))
                ,new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode"))
                ,new SQLiteParameter("@ownBranchCode", map.Get("ReporterBranchCode"))
            };

            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchConstructionTree();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }




        /// <summary>
        /// 年月集計情報を検索する
        /// </summary>
        /// <returns></returns>
        public DataTable SearchWorkingHistoryMonthly(SqliteController.DbControl dbControl, HashMap map)
        {
            // The receiver is the company in kyosai_keiyaku_code and branch_code, while the
            // reporter parameters come from own_kyosai_keiyaku_code and own_branch_code, and the
            // month is keyed by working_year_month_cutoff_date.
            string receiverKyosaiKeiyakuCode = string.Empty;
            string receiverBranchCode = string.Empty;
            receiverKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            receiverBranchCode = map.Get("branch_code");

            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                    ,new SQLiteParameter("@branchCode", map.Get("branch_code"))
                    ,new SQLiteParameter("@constructionCode", map.Get("construction_code"))
                    ,new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                    ,new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))
                    ,new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code"))
                    ,new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code"))
                    ,new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode"))
                    ,new SQLiteParameter("@ownBranchCode", map.Get("ReporterBranchCode"))
                    ,new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@receiverBranchCode", receiverBranchCode)
                    ,new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"))
                    ,new SQLiteParameter("@reporterBranchCode", map.Get("own_branch_code"))
                    ,new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date"))
                };

            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchWorkingHistoryMonthly();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 工事工程情報を登録する
        /// </summary>
        public void InsertConstructionTree(SqliteController.DbControl dbControl, HashMap map)
        {
            // Inserts a tree row for the map's construction; the created-by company comes from
            // own_kyosai_keiyaku_code while the tree's own company comes from
            // ReporterKyosaiKeiyakuCode.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@branchCode", map.Get("branch_code"))
                        ,new SQLiteParameter("@constructionCode", map.Get("construction_code"))

                        ,new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))

                        ,new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code"))

                        ,new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode"))
                        ,new SQLiteParameter("@ownBranchCode", map.Get("ReporterBranchCode"))

                        ,new SQLiteParameter("@firstKyosaiKeiyakuName", map.Get("first_kyosai_keiyaku_name"))
                        ,new SQLiteParameter("@upperKyosaiKeiyakuName", map.Get("upper_kyosai_keiyaku_name"))
                        ,new SQLiteParameter("@ownKyosaiKeiyakuName", map.Get("reporter_kyosai_keiyaku_name"))

                        ,new SQLiteParameter("@createdKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@createdBranchCode", map.Get("own_branch_code"))
                        
                        ,new SQLiteParameter("@registeredUser", map.Get("USER_NAME"))
                        ,new SQLiteParameter("@registeredUser", map.Get("USER_NAME"))
                    };
            // Runs the insert without checking the affected count; exceptions from ExecuteQuery
            // reach the caller.
            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlInsertConstructionTree();
            dbControl.ExecuteQuery(strSql, lstParam.ToArray());
        }


        /// <summary>
        /// 工事工程情報を検索する(1次は2次をコピー)
        /// </summary>
        /// <returns></returns>
        public DataTable SearchConstructionTreeOfFirst(SqliteController.DbControl dbControl, HashMap map)
        {
            // Looks up the tree row in which the first-tier company reports directly to the prime:
            // upper is bound to kyosai_keiyaku_code and own to the first-tier code.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                ,new SQLiteParameter("@branchCode", map.Get("branch_code"))
                ,new SQLiteParameter("@constructionCode", map.Get("construction_code"))
                ,new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                ,new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))
                ,new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                ,new SQLiteParameter("@upperBranchCode", map.Get("branch_code"))
                ,new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                ,new SQLiteParameter("@ownBranchCode", map.Get("first_branch_code"))
            };

            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchConstructionTree();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 工事工程情報を登録する（1次は2次をコピー）
        /// </summary>
        public void InsertConstructionTreeOfFirst(SqliteController.DbControl dbControl, HashMap map)
        {
            // Inserts the row in which the first-tier company reports to the prime, with the
            // first-tier name as its own name and kyosai_keiyaku_name as the upper name.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                        new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@branchCode", map.Get("branch_code"))
                        ,new SQLiteParameter("@constructionCode", map.Get("construction_code"))

                        ,new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code"))

                        ,new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@upperBranchCode", map.Get("branch_code"))

                        ,new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@ownBranchCode", map.Get("first_branch_code"))

                        ,new SQLiteParameter("@firstKyosaiKeiyakuName", map.Get("first_kyosai_keiyaku_name"))
                        ,new SQLiteParameter("@upperKyosaiKeiyakuName", map.Get("kyosai_keiyaku_name"))
                        ,new SQLiteParameter("@ownKyosaiKeiyakuName", map.Get("first_kyosai_keiyaku_name"))

                        ,new SQLiteParameter("@createdKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code"))
                        ,new SQLiteParameter("@createdBranchCode", map.Get("own_branch_code"))
                        
                        ,new SQLiteParameter("@registeredUser", map.Get("USER_NAME"))
                        ,new SQLiteParameter("@registeredUser", map.Get("USER_NAME"))
                    };
            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlInsertConstructionTree();
            dbControl.ExecuteQuery(strSql, lstParam.ToArray());
        }


        #region 取込対象判別テーブル検索処理

        /// <summary>
        /// 公共Excel5号用
        /// </summary>
        /// <returns></returns>
        public DataTable SearchCorporationCompany(SqliteController.DbControl dbControl)
        {
            // The query takes no parameters; an empty parameter array is passed.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                    {
                    };

            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchCorporationCompany();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }
        #endregion 取込対象判別テーブル検索処理




        /// <summary>
        /// Resets the per-import properties, lists and reporter flags so a new file does not
        /// inherit values from the previous import.
        /// </summary>
        public void ImportInitialize()
        {
            InitializeProperties();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// ヘッダ部読み込み位置設定
        /// </summary>
        private void SetDataMappingInfo()
        {
                // Fills all 53 slots; each entry is name, column, row. ImportForForm5 reads every
                // slot, so adding an entry means enlarging the array as well, and an unfilled slot
                // would fail when its name is read.
                _lstSetTopHeaderDataMappingForm5 = new List<string>[53];
                int k = 0;
                List<string> l = new List<string>();
                l.Add("ReferenceNumberFormat5");
                l.Add("33");
                l.Add("2");
                _lstSetTopHeaderDataMappingForm5[k] = l;

                k = 1;
                List<string> l1 = new List<string>();
                // Destination company code cell at column 4, row 4.
                l1.Add("upper_kyosai_keiyaku_code");
                l1.Add("4");
                l1.Add("4");
                _lstSetTopHeaderDataMappingForm5[k] = l1;

                k = 2;
                List<string> l2 = new List<string>();
                // Despite its name, ImportForForm5 reads this cell at column 1, row 5 as the
                // destination company name.
                l2.Add("FirstCompanyName");
                l2.Add("1");
                l2.Add("5");
                _lstSetTopHeaderDataMappingForm5[k] = l2;


                k = 3;
                List<string> l3 = new List<string>();
                l3.Add("NowYearFormat5");
                l3.Add("33");
                l3.Add("5");
                _lstSetTopHeaderDataMappingForm5[k] = l3;

                k = 4;
                List<string> l4 = new List<string>();
                l4.Add("NowMonthFormat5");
                l4.Add("36");
                l4.Add("5");
                _lstSetTopHeaderDataMappingForm5[k] = l4;

                k = 5;
                List<string> l5 = new List<string>();
                l5.Add("NowDayFormat5");
                l5.Add("39");
                l5.Add("5");
                _lstSetTopHeaderDataMappingForm5[k] = l5;

                k = 6;
                List<string> l6 = new List<string>();
                l6.Add("OwnCompanyName");
                l6.Add("3");
                l6.Add("7");
                _lstSetTopHeaderDataMappingForm5[k] = l6;

                k = 7;
                List<string> l7 = new List<string>();
                l7.Add("Address");
                l7.Add("3");
                l7.Add("8");
                _lstSetTopHeaderDataMappingForm5[k] = l7;

                k = 8;
                List<string> l8 = new List<string>();
                l8.Add("Tel");
                l8.Add("3");
                l8.Add("9");
                _lstSetTopHeaderDataMappingForm5[k] = l8;

                k = 9;
                List<string> l9 = new List<string>();
                l9.Add("OwnKyosaiKeiyakuName");
                l9.Add("3");
                l9.Add("10");
                _lstSetTopHeaderDataMappingForm5[k] = l9;

                k = 10;
                List<string> l10 = new List<string>();
                l10.Add("ccus_company_id");
                l10.Add("3");
                l10.Add("11");
                _lstSetTopHeaderDataMappingForm5[k] = l10;

                k = 11;
                List<string> l11 = new List<string>();
                l11.Add("ConstructionName");
                l11.Add("3");
                l11.Add("13");
                _lstSetTopHeaderDataMappingForm5[k] = l11;

                k = 12;
                List<string> l12 = new List<string>();
                l12.Add("ConstructionCode");
                l12.Add("3");
                l12.Add("14");
                _lstSetTopHeaderDataMappingForm5[k] = l12;

                k = 13;
                List<string> l13 = new List<string>();
                l13.Add("site_id");
                l13.Add("3");
                l13.Add("15");
                _lstSetTopHeaderDataMappingForm5[k] = l13;

                k = 14;
                List<string> l14 = new List<string>();
                l14.Add("Remarks");
                l14.Add("3");
                l14.Add("17");
                _lstSetTopHeaderDataMappingForm5[k] = l14;

                k = 15;
                List<string> l15 = new List<string>();
                l15.Add("PrimeKyosaiKeiyakuCode");
                l15.Add("3");
                l15.Add("19");
                _lstSetTopHeaderDataMappingForm5[k] = l15;

                k = 16;
                List<string> l16 = new List<string>();
                l16.Add("PrimeCompanyName");
                l16.Add("3");
                l16.Add("20");
                _lstSetTopHeaderDataMappingForm5[k] = l16;

                k = 17;
                List<string> l17 = new List<string>();
                l17.Add("FirstKyosaiKeiyakuCode");
                l17.Add("19");
                l17.Add("19");
                _lstSetTopHeaderDataMappingForm5[k] = l17;

                k = 18;
                List<string> l18 = new List<string>();
                // The cell ImportForForm5 reads as the first-tier company name, at column 19, row
                // 20.
                l18.Add("FirstCompanyName2");
                l18.Add("19");
                l18.Add("20");
                _lstSetTopHeaderDataMappingForm5[k] = l18;

                k = 19;
                List<string> l19 = new List<string>();
                // Period start at column 19 and period end at column 27, both on row 23, the row
                // that WriteErrorInReportingDate clears and annotates.
                l19.Add("StartDate");
                l19.Add("19");
                l19.Add("23");
                _lstSetTopHeaderDataMappingForm5[k] = l19;

                k = 20;
                List<string> l20 = new List<string>();
                l20.Add("EndDate");
                l20.Add("27");
                l20.Add("23");
                _lstSetTopHeaderDataMappingForm5[k] = l20;

                //詳細2行目
                k = 21;
                List<string> l21 = new List<string>();
                // The 31 day labels sit in columns 8 to 38 of row 24, the same cells
                // ImportForForm5 reads in one call into _lstReportingDate.
                l21.Add("WorkingDay01");
                l21.Add("8");
                l21.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l21;

                k = 22;
                List<string> l22 = new List<string>();
                l22.Add("WorkingDay02");
                l22.Add("9");
                l22.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l22;

                k = 23;
                List<string> l23 = new List<string>();
                l23.Add("WorkingDay03");
                l23.Add("10");
                l23.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l23;

                k = 24;
                List<string> l24 = new List<string>();
                l24.Add("WorkingDay04");
                l24.Add("11");
                l24.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l24;

                k = 25;
                List<string> l25 = new List<string>();
                l25.Add("WorkingDay05");
                l25.Add("12");
                l25.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l25;

                k = 26;
                List<string> l26 = new List<string>();
                l26.Add("WorkingDay06");
                l26.Add("13");
                l26.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l26;

                k = 27;
                List<string> l27 = new List<string>();
                l27.Add("WorkingDay07");
                l27.Add("14");
                l27.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l27;

                k = 28;
                List<string> l28 = new List<string>();
                l28.Add("WorkingDay08");
                l28.Add("15");
                l28.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l28;

                k = 29;
                List<string> l29 = new List<string>();
                l29.Add("WorkingDay09");
                l29.Add("16");
                l29.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l29;

                k = 30;
                List<string> l30 = new List<string>();
                l30.Add("WorkingDay10");
                l30.Add("17");
                l30.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l30;

                k = 31;
                List<string> l31 = new List<string>();
                l31.Add("WorkingDay11");
                l31.Add("18");
                l31.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l31;

                k = 32;
                List<string> l32 = new List<string>();
                l32.Add("WorkingDay12");
                l32.Add("19");
                l32.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l32;

                k = 33;
                List<string> l33 = new List<string>();
                l33.Add("WorkingDay13");
                l33.Add("20");
                l33.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l33;

                k = 34;
                List<string> l34 = new List<string>();
                l34.Add("WorkingDay14");
                l34.Add("21");
                l34.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l34;

                k = 35;
                List<string> l35 = new List<string>();
                l35.Add("WorkingDay15");
                l35.Add("22");
                l35.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l35;

                k = 36;
                List<string> l36 = new List<string>();
                l36.Add("WorkingDay16");
                l36.Add("23");
                l36.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l36;

                k = 37;
                List<string> l37 = new List<string>();
                l37.Add("WorkingDay17");
                l37.Add("24");
                l37.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l37;

                k = 38;
                List<string> l38 = new List<string>();
                l38.Add("WorkingDay18");
                l38.Add("25");
                l38.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l38;

                k = 39;
                List<string> l39 = new List<string>();
                l39.Add("WorkingDay19");
                l39.Add("26");
                l39.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l39;

                k = 40;
                List<string> l40 = new List<string>();
                l40.Add("WorkingDay20");
                l40.Add("27");
                l40.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l40;

                k = 41;
                List<string> l41 = new List<string>();
                l41.Add("WorkingDay21");
                l41.Add("28");
                l41.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l41;

                k = 42;
                List<string> l42 = new List<string>();
                l42.Add("WorkingDay22");
                l42.Add("29");
                l42.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l42;

                k = 43;
                List<string> l43 = new List<string>();
                l43.Add("WorkingDay23");
                l43.Add("30");
                l43.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l43;

                k = 44;
                List<string> l44 = new List<string>();
                l44.Add("WorkingDay24");
                l44.Add("31");
                l44.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l44;

                k = 45;
                List<string> l45 = new List<string>();
                l45.Add("WorkingDay25");
                l45.Add("32");
                l45.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l45;

                k = 46;
                List<string> l46 = new List<string>();
                l46.Add("WorkingDay26");
                l46.Add("33");
                l46.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l46;

                k = 47;
                List<string> l47 = new List<string>();
                l47.Add("WorkingDay27");
                l47.Add("34");
                l47.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l47;

                k = 48;
                List<string> l48 = new List<string>();
                l48.Add("WorkingDay28");
                l48.Add("35");
                l48.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l48;

                k = 49;
                List<string> l49 = new List<string>();
                l49.Add("WorkingDay29");
                l49.Add("36");
                l49.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l49;

                k = 50;
                List<string> l50 = new List<string>();
                l50.Add("WorkingDay30");
                l50.Add("37");
                l50.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l50;

                k = 51;
                List<string> l51 = new List<string>();
                l51.Add("WorkingDay31");
                l51.Add("38");
                l51.Add("24");
                _lstSetTopHeaderDataMappingForm5[k] = l51;

                k = 52;
                List<string> l52 = new List<string>();
                // Consignment agreement cell at column 33, row 8, checked only when the reporter
                // is not the prime.
                l52.Add("ConsignorAgreement");
                l52.Add("33");
                l52.Add("8");
                _lstSetTopHeaderDataMappingForm5[k] = l52;
        }


        /// <summary>
        /// 就労実績による変数初期化
        /// </summary>
        private void InitializeProperties()
        {
            // Clears the company, construction and period values that ImportForForm5 fills while
            // reading a file.
            OwnKyosaiKeiyakuCode = string.Empty;
            OwnBranchCode = string.Empty;
            OwnKyosaiKeiyakuName = string.Empty;
            PrimeKyosaiKeiyakuCode = string.Empty;
            PrimeBranchCode = string.Empty;
            PrimeKyosaiKeiyakuName = string.Empty;
            FirstKyosaiKeiyakuCode = string.Empty;
            FirstBranchCode = string.Empty;
            FirstKyosaiKeiyakuName = string.Empty;
            ConstructionCode = string.Empty;
            UpperBranchCode = string.Empty; 
            UpperKyosaiKeiyakuCode = string.Empty;
            UpperKyosaiKeiyakuName = string.Empty;
            // One timestamp per initialization, shared by every row staged in the next import.
            RegisteredAt = DateTime.Now.ToString("yyyyMMddHHmmss");
            WorkingYearMonth1 = string.Empty;
            WorkingYearMonth2 = string.Empty;

            // New lists are created here because ImportForForm5 only appends to them.
            ReporterList = new List<HashMap>();
            FirstList = new List<HashMap>();
            UpperList = new List<HashMap>();

            //ヘッダ部情報(名称兼)
            _reporterIsPrime = false;
            // Reporter flags start false; ImportForForm5 sets them only when the caller's reporter
            // equals the prime or first-tier code.
            _reporterIsFirst = false;
            _excelConstructionCode = string.Empty;
        }





        /// <summary>
        /// ExecuteQueryを実行する（parametersあり）
        /// </summary>
        /// <param name="stSql">SQL</param>
        /// <param name="lstSqlParam">パラメータ</param>
        /// <returns>true:成功/false:失敗</returns>
        private bool ExecuteSqlFromSqlite(SqliteController.DbControl dbControl, string stSql, List<SQLiteParameter[]> lstSqlParam)
        {
            // Runs one statement with a list of parameter sets; any exception becomes false and
            // its details are not kept.
            var bRet = true;
            try
            {
                dbControl.ExecuteQuery(stSql, lstSqlParam);
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// ExecuteQueryを実行する（parametersなし）
        /// </summary>
        /// <param name="stSql">SQL</param>
        /// <returns>true:成功/false:失敗</returns>
        private bool ExecuteSqlFromSqlite(SqliteController.DbControl dbControl, string stSql)
        {
            // Runs a statement without parameters; any exception becomes false.
            var bRet = true;
            try
            {
                dbControl.ExecuteQuery(stSql);
            }
            catch (Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        private static void CreateColumnList(DateTime startDate, DateTime cutOffDate, out List<int>[] columnList)
        {
            // Walks day by day from startDate and expects it on or before cutOffDate. Days before
            // the cutoff's month go to the first list, the rest up to the cutoff to the second;
            // when both fall in one month the first list is empty.
            DateTime checkDate = startDate;

            List<int> beforeCutOffDate = new List<int>();

            // Months are compared as yyyyMM text, so the loop ends on the first day of the
            // cutoff's month.
            while (checkDate.ToString("yyyyMM") != cutOffDate.ToString("yyyyMM"))
            {
                beforeCutOffDate.Add(checkDate.Day);
                checkDate = checkDate.AddDays(1);
            }

            List<int> afterCutOffDate = new List<int>();
            while (checkDate <= cutOffDate)
            {
                afterCutOffDate.Add(checkDate.Day);
                checkDate = checkDate.AddDays(1);
            }

            // The order matters: UpsertRecordAtMonth gives the first list the start month and the
            // second the following month.
            columnList = new List<int>[] { beforeCutOffDate, afterCutOffDate };
        }



        /// <summary>
        /// 工事工程表を取得
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="ownKyosaiKeiyakuCode">報告者共済契約者コード</param>
        /// <param name="primeKyosaiKeiyakuCode">元請共済コード</param>
        /// <param name="firstKyosaiKeiyakuCode">一次共済コード</param>
        /// <returns>工事工程表</returns>
        private DataTable SearchConstructionTree(SqliteController.DbControl dbControl
            , string constructionCode, string ownKyosaiKeiyakuCode = "", string primeKyosaiKeiyakuCode = "", string firstKyosaiKeiyakuCode = ""
            )
        {
            // All four parameters are always bound with hyphens removed; the flags below decide
            // which of them the SQL text uses, so an empty code leaves its condition out.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@constructionCode", constructionCode)
                    ,new SQLiteParameter("@OwnKyosaiKeiyakuCode", ownKyosaiKeiyakuCode.Replace("-",string.Empty))
                    ,new SQLiteParameter("@PrimeKyosaiKeiyakuCode", primeKyosaiKeiyakuCode.Replace("-",string.Empty))
                    ,new SQLiteParameter("@FirstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode.Replace("-",string.Empty))
                };


            // Each flag is true when its code is non-empty, e.g. ("", prime, first) asks for the
            // prime and first-tier conditions only.
            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchConstructionTree(!ownKyosaiKeiyakuCode.Equals(string.Empty), !primeKyosaiKeiyakuCode.Equals(string.Empty), !firstKyosaiKeiyakuCode.Equals(string.Empty));
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 工事工程表を取得
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="constructionCode">工事コード</param>
        /// <param name="kyosaiWorkerCode">被共済者番号</param>
        /// <returns>工事工程表</returns>
        private DataTable SearchConstructionAndWorker(SqliteController.DbControl dbControl
            , string constructionCode, string kyosaiWorkerCode)
        {
            // Checks that the worker belongs to the construction, with hyphens removed from the
            // worker code.
            List<SQLiteParameter> lstParam = new List<SQLiteParameter>
                {
                    new SQLiteParameter("@constructionCode", constructionCode)
                    ,new SQLiteParameter("@KyosaiWorkerCode", kyosaiWorkerCode.Replace("-",string.Empty))
                };


            string strSql = Sql.Excel5FileImport2201FormSql.GetSqlSearchConstructionAndWorker();
            return dbControl.QuerySelect(strSql, lstParam.ToArray());
        }

        /// <summary>
        /// 就労実績を月毎に登録/更新する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="row">就労実績テンポラリデータ</param>
        /// <param name="columnListForUpdateByDate">月毎の対象日リスト</param>
        /// <param name="workingYearMonth">就労年月</param>
        /// <param name="map">登録に必要な情報</param>
        private void UpsertRecordAtMonth(SqliteController.DbControl dbControl, DataRow row
            , List<int>[] columnListForUpdateByDate, string workingYearMonth, HashMap map)
        {
            // Tree and reporter keys come from the caller's map, while the receiver company is
            // taken from the staged row itself.
            string firstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string firstBranchCode = map.Get("first_branch_code");
            string upperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string upperBranchCode = map.Get("upper_branch_code");
            string ownKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            string ownBranchCode = map.Get("ReporterBranchCode");

            string receiverKyosaiKeiyakuCode = row["kyosai_keiyaku_code"].ToString();
            string receiverBranchCode = row["branch_code"].ToString();
            // The reporter parameters come from own_* keys and the own parameters from the
            // Reporter* keys; the two key sets are bound to different columns.
            string reporterKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            string reporterBranchCode = map.Get("own_branch_code");

            string registeredUser = map.Get("USER_NAME");
            string updatedUser = map.Get("USER_NAME");


            // Shared parameters for both the daily writes and the monthly summary; the monthly
            // part adds more to this same list afterwards.
            List<SQLiteParameter> commonParams = new List<SQLiteParameter>
            {
                    new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString())
                    ,new SQLiteParameter("@technicianId", row["technician_id"].ToString())
                    ,new SQLiteParameter("@lastName", row["last_name"].ToString())
                    ,new SQLiteParameter("@firstName", row["first_name"].ToString())
                    ,new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString())
                    ,new SQLiteParameter("@branchCode", row["branch_code"].ToString())
                    ,new SQLiteParameter("@constructionCode", row["construction_code"].ToString())
                    ,new SQLiteParameter("@firstKyosaiKeiyakuCode", firstKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@firstBranchCode", firstBranchCode)
                    ,new SQLiteParameter("@upperKyosaiKeiyakuCode", upperKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@upperBranchCode", upperBranchCode)
                    ,new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@ownBranchCode", ownBranchCode)
                    
                    ,new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@receiverBranchCode", receiverBranchCode)
                    ,new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode)
                    ,new SQLiteParameter("@reporterBranchCode", reporterBranchCode)

                    ,new SQLiteParameter("@registeredUser", registeredUser)
                    ,new SQLiteParameter("@updatedUser", updatedUser)
                    ,new SQLiteParameter("@registeredAt", map.Get("registered_at"))
                    ,new SQLiteParameter("@updatedAt", map.Get("updated_at"))
            };

            // Starts at the month of the row's first day and moves one month after each non-empty
            // day list.
            string targetDateStr = workingYearMonth;
            int n = 1;

            List<string> stringList = new List<string>();

            List<string> stringList2 = new List<string>();

            // 変更前の年月、その月の仕様単位の置き換え用の値。更新時の変更前後の差分検知に使用する
            List<string> WorkingDayInputTypeListBefore = stringList;
            // The before list collects old values read from existing daily rows and the after list
            // the imported stamps; both grow across all months and are compared once for the
            // monthly flag update.
            List<string> WorkingDayInputTypeListAfter = stringList2;

            // At most two day lists arrive from CreateColumnList, one per month.
            foreach (List<int> columnListPerMonth in columnListForUpdateByDate)
            {
                int columnListPerMonthCount = columnListPerMonth.Count;
                // An empty list is skipped before the month advances, so when the whole period
                // lies in one month the second list still uses the start month.
                if (columnListPerMonthCount == 0) continue;

                // Both statements are built for this month's day numbers only; which one runs
                // depends on whether a row already exists.
                string exitstsSql = Sql.Excel5FileImport2201FormSql.GetSqlUpdateWorkingHistory(columnListPerMonth);
                string notExitstsSql = Sql.Excel5FileImport2201FormSql.GetSqlInsertWorkingHistory(columnListPerMonth);

                #region 取込データバインド
                // Each month gets a fresh parameter list seeded from the shared ones, so day
                // parameters of one month do not leak into the next.
                List<SQLiteParameter> parameters = new List<SQLiteParameter> { };
                parameters.AddRange(commonParams);
                parameters.Add(new SQLiteParameter("@workingYearMonth", targetDateStr));
                parameters.Add(new SQLiteParameter("@registereduser", registeredUser));
                parameters.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
                parameters.Add(new SQLiteParameter("@updateduser", updatedUser));
                parameters.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));

                // n counts staged columns across both months. Example: with days 21 to 31 of March
                // first, n = 1 maps date_01_stamps to @date21 and n = 12 maps the next month's day
                // 1 to @date01.
                for (int i = 0; i < columnListPerMonthCount; i++)
                {
                    int dayNumber = columnListPerMonth[i];
                    // A zero day would be skipped without advancing n.
                    if (dayNumber == 0) continue;
                    // Day 5 gives @date05InputType and @date05, matching column names built by the
                    // SQL helpers for the same list.
                    string strInputTypeKey = string.Format("@date{0:D2}InputType", dayNumber);
                    string strDateStampsKey = string.Format("@date{0:D2}", dayNumber);
                    string strInputTypeArrayKey = "DATE_01_INPUT_TYPE".Replace("01", n.ToString("00"));
                    string strDateStampsArrayKey = "date_01_stamps".Replace("01", n.ToString("00"));

                    parameters.Add(new SQLiteParameter(strInputTypeKey, Util.DbNullToStringEmpty(row[strInputTypeArrayKey].ToString())));
                    parameters.Add(new SQLiteParameter(strDateStampsKey, Util.DbNullToZero(row[strDateStampsArrayKey])));

                    // 変更後の就労日数を保持
                    WorkingDayInputTypeListAfter.Add(Util.DbNullToZero(row[strDateStampsArrayKey]).ToString());

                    string strYmdKey = "date_01_ymd".Replace("01", n.ToString("00"));
                    var iCutoffDate = Util.DbNullToZero(row[strYmdKey]);
                    n++;
                }

                // With the worker filter, a positive row number identifies this worker's existing
                // row for the month, so that row is updated.
                int nextRowNumber = GetNextRowNumberOnDaily(dbControl, parameters.ToArray(), true);
                if (0 < nextRowNumber)
                {

                    // 更新

                    parameters.Add(new SQLiteParameter("@rowNumber", nextRowNumber));
                    string sql = Sql.Excel5FileImport2201FormSql.GetSqlSelectWorkingHistory(columnListPerMonth);
                    // Reads the stored values before updating them; a row is expected because the
                    // row number above was positive.
                    object[] oldData = dbControl.QuerySelect(sql, parameters.ToArray()).Rows[0].ItemArray;

                    foreach (var item in oldData)
                    {
                        WorkingDayInputTypeListBefore.Add(item.ToString());
                    }

                    NLogger.Debug("******** update tr_working_history ********");
                    NLogger.Debug("@kyosaiKeiyakuCode      = " + row["kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@branchCode             = " + row["branch_code"].ToString());
                    NLogger.Debug("@constructionCode       = " + row["construction_code"].ToString());
                    NLogger.Debug("@firstKyosaiKeiyakuCode = " + firstKyosaiKeiyakuCode);
                    NLogger.Debug("@firstBranchCode        = " + firstBranchCode);
                    NLogger.Debug("@upperKyosaiKeiyakuCode = " + upperKyosaiKeiyakuCode);
                    NLogger.Debug("@upperBranchCode        = " + upperBranchCode);
                    NLogger.Debug("@ownKyosaiKeiyakuCode   = " + ownKyosaiKeiyakuCode);
                    NLogger.Debug("@ownBranchCode          = " + ownBranchCode);
                    NLogger.Debug("@workingYearMonth       = " + workingYearMonth);
                    NLogger.Debug("@rowNumber              = " + nextRowNumber.ToString());
                    NLogger.Debug("@kyosaiWorkerCode       = " + row["kyosai_worker_code"].ToString());

                    // The update uses the SQL built from this month's day list together with the
                    // found row number.
                    int affectedRows1 = dbControl.ExecuteQuery(exitstsSql, parameters.ToArray());
                    NLogger.Debug("affectedRows1           = " + affectedRows1.ToString());
                }
                else
                {
                    // 登録
                    nextRowNumber = GetNextRowNumberOnDaily(dbControl, commonParams.ToArray(), false);
                    // Without the worker filter the query yields the highest row number in use,
                    // and the new row takes the next one, e.g. 7 gives 8.
                    nextRowNumber = nextRowNumber + 1;
                    parameters.Add(new SQLiteParameter("@rowNumber", nextRowNumber));
                    NLogger.Debug("******** insert tr_working_history ********");
                    NLogger.Debug("@kyosaiKeiyakuCode      = " + row["kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@branchCode             = " + row["branch_code"].ToString());
                    NLogger.Debug("@constructionCode       = " + row["construction_code"].ToString());
                    NLogger.Debug("@firstKyosaiKeiyakuCode = " + firstKyosaiKeiyakuCode);
                    NLogger.Debug("@firstBranchCode        = " + firstBranchCode);
                    NLogger.Debug("@upperKyosaiKeiyakuCode = " + upperKyosaiKeiyakuCode);
                    NLogger.Debug("@upperBranchCode        = " + upperBranchCode);
                    NLogger.Debug("@ownKyosaiKeiyakuCode   = " + ownKyosaiKeiyakuCode);
                    NLogger.Debug("@ownBranchCode          = " + ownBranchCode);
                    NLogger.Debug("@workingYearMonth       = " + workingYearMonth);
                    NLogger.Debug("@rowNumber              = " + nextRowNumber.ToString());
                    NLogger.Debug("@kyosaiWorkerCode       = " + row["kyosai_worker_code"].ToString());
                    int affectedRows1 = dbControl.ExecuteQuery(notExitstsSql, parameters.ToArray());
                    NLogger.Debug("affectedRows1           = " + affectedRows1.ToString());
                }
                #endregion
                // Moves to the following month, e.g. 202312 becomes 202401, for the next day list.
                var iTmpCutoffDate = Util.FormatDateTimeFromString(targetDateStr + "01", false);
                DateTime dtmCutoffDate = iTmpCutoffDate.Value;
                dtmCutoffDate = dtmCutoffDate.AddMonths(1);
                targetDateStr = dtmCutoffDate.ToString("yyyyMM");
            }

            #region tr_working_history_monthly更新

            // 履歴登録条件を設定
            commonParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["cutoff_date"].ToString()));
            // Monthly summary values come straight from the staged row: cutoff date, monthly input
            // type, position, adjustment, total and memo.
            commonParams.Add(new SQLiteParameter("@inputType", row["input_type_monthly"]));
            commonParams.Add(new SQLiteParameter("@positionCode", row["position_code"]));
            commonParams.Add(new SQLiteParameter("@adjustmentDays", row["adjustment_days"]));
            commonParams.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            commonParams.Add(new SQLiteParameter("@memo", row["memo"]));

            string strSql = RensaRix.Model.Sql.WorkingHistoryAnalysisFormSql.GetSqlWorkingHistoryOneWithWorkerCode();

            ///レコードがあれば更新
            string selectsql = Sql.Excel5FileImport2201FormSql.GetSqlInsertWorkingHistoryMonthly();
            // Same pattern as the daily rows: a positive number with the worker filter means an
            // existing monthly row to update.
            int rowNumberMonthlyTemp = GetNextRowNumberOnMonthly(dbControl, commonParams.ToArray(), true);
            if (0 < rowNumberMonthlyTemp)
            {
                // update
                commonParams.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthlyTemp));

                //技能者IDの差分確認
                bool updateCcusWorkingHistoryImportFlg = true;
                // For a workbook not produced by the Form 5 conversion, the update flag is set
                // only when the stored technician ID differs from the imported one; a converted
                // workbook always passes true.
                if (!_convertToExcel5Flg)
                {
                    updateCcusWorkingHistoryImportFlg = false; //一度変更をfalse
                    string hasTechnicianIdSql = Sql.Excel5FileImport2201FormSql.GetSqlSelectTechnicianIdFromWorkingHistoryMonthly();
                    DataTable hasTechnicianIdDataTable = dbControl.QuerySelect(hasTechnicianIdSql, commonParams.ToArray());
                    // When no monthly row comes back, the flag stays false.
                    if (0 < hasTechnicianIdDataTable.Rows.Count && hasTechnicianIdDataTable.Rows[0][0].ToString() != row["technician_id"].ToString())
                    {
                        updateCcusWorkingHistoryImportFlg = true;
                    }
                }
                // The update SQL text is chosen by the flag.
                var strSqlUpdateTrWorking = Sql.Excel5FileImport2201FormSql.GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode(updateCcusWorkingHistoryImportFlg);

                dbControl.ExecuteQuery(strSqlUpdateTrWorking, commonParams.ToArray());


                // Puts the same reporter and own values back and adds the receiver keys that
                // UpdateTrWorkingHistoryMonthly and UpdateCcusWorkingHistoryImportFlg read.
                map.Put("own_kyosai_keiyaku_code", reporterKyosaiKeiyakuCode);
                map.Put("own_branch_code", reporterBranchCode);
                map.Put("receiver_kyosai_keiyaku_code", receiverKyosaiKeiyakuCode);
                map.Put("receiver_branch_code", receiverBranchCode);
                map.Put("ReporterKyosaiKeiyakuCode", ownKyosaiKeiyakuCode);
                map.Put("ReporterBranchCode", ownBranchCode);

                if (!_convertToExcel5Flg)
                {
                    // For a non-converted workbook the import flag is refreshed only when
                    // HasDifferenceWorkingHistoryByEditBeforeAfter reports a difference between
                    // old values and imported stamps; the monthly input type is refreshed either
                    // way.
                    if (HasDifferenceWorkingHistoryByEditBeforeAfter(WorkingDayInputTypeListBefore, WorkingDayInputTypeListAfter))
                    {
                        // 変更有時
                        UpdateCcusWorkingHistoryImportFlg(dbControl, row, map);
                    }
                    UpdateTrWorkingHistoryMonthly(dbControl, row, rowNumberMonthlyTemp, map);
                }
                else
                {
                    // A converted workbook sets the flag value 1A on the existing monthly row
                    // instead.
                    string sql = Sql.Excel5FileImport2201FormSql.GetSqlUpdateWorkingHistoryMonthlyCcusWorkingHistoryImportFlg();
                    commonParams.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "1A"));
                    dbControl.ExecuteQuery(sql, commonParams.ToArray());
                }
            }
            else
            {
                // insert
                rowNumberMonthlyTemp = GetNextRowNumberOnMonthly(dbControl, commonParams.ToArray(), false);
                // A new monthly row takes the highest row number in use plus one, found without
                // the worker filter.
                rowNumberMonthlyTemp = rowNumberMonthlyTemp + 1;
                commonParams.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthlyTemp));
                // New monthly rows get flag 1A for a converted workbook and 0 otherwise.
                if (_convertToExcel5Flg)
                {
                    commonParams.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "1A"));
                }
                else
                {
                    commonParams.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));
                }
                dbControl.ExecuteQuery(selectsql, commonParams.ToArray());
            }



            #endregion tr_working_history_monthly更新


        }

        /// <summary>
        /// 当日登録件数を取得する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="parameters">SQLiteParameter</param>
        /// <param name="filterWorker">被共済者で絞るか（True：被共済者絞込、False：被共済者絞込無し）</param>
        /// <returns>登録件数</returns>
        private int GetNextRowNumberOnDaily(SqliteController.DbControl dbControl, SQLiteParameter[] parameters, bool filterWorker)
        {
            // Returns row_number from the first result row, with DBNull read as zero, and zero
            // when the query returns no rows; callers treat zero as no existing row.
            int days = 0;
            var stSql = Sql.Excel5FileImport2201FormSql.GetSqlMaxRowNumberOnDaily(filterWorker);
            DataTable dataRes = dbControl.QuerySelect(stSql, parameters);
            if (dataRes.Rows.Count == 0) return days;

            days = BrisaTra.Util.DbNullToZero(dataRes.Rows[0]["row_number"]);
            return days;
        }

        /// <summary>
        /// 当月登録件数を取得する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="parameters">SQLiteParameter</param>
        /// <param name="filterWorker">被共済者で絞るか（True：被共済者絞込、False：被共済者絞込無し）</param>
        /// <returns>登録件数</returns>
        private int GetNextRowNumberOnMonthly(SqliteController.DbControl dbControl, SQLiteParameter[] parameters, bool filterWorker)
        {
            // Same as the daily version, for the monthly summary table.
            int days = 0;
            var stSql = Sql.Excel5FileImport2201FormSql.GetSqlMaxRowNumberOnMonthly(filterWorker);
            DataTable dataRes = dbControl.QuerySelect(stSql, parameters);
            if (dataRes.Rows.Count == 0) return days;

            days = BrisaTra.Util.DbNullToZero(dataRes.Rows[0]["row_number"]);
            return days;
        }


        /// <summary>
        /// 就労実績データを作業テーブルに登録する
        /// </summary>
        /// <returns></returns>
        private bool RegistTempInputStyleWorkingHistory(SqliteController.DbControl dbControl, string stTargetFileName)
        {
            // 成否
            var bSuccessRegistRecord = true;

            // One parameter set per accepted row; all sets are run with a single statement.
            List<SQLiteParameter[]> lstSqlParam = new List<SQLiteParameter[]>();

            var dtCurrDate = DateTime.Now;
            var stCurrDate = dtCurrDate.ToString("yyyy/MM/dd");

            var dtLastWRITE = System.IO.File.GetLastWriteTime(stTargetFileName);

            var stRegistDate = dtCurrDate.ToString("yyyyMMddHHmmss");

            // Keys read here must match those put by GetRowDataFromExcel5, including the uppercase
            // DATE_NN_INPUT_TYPE keys and PrimeCompanyName, FirstCompanyName and OwnCompanyName.
            foreach (var item in _lstInputStyleWorkingHistory)
            {
                SQLiteParameter[] SqlParam = new[]{
                        new SQLiteParameter("@kyosai_keiyaku_code",item.Get("kyosai_keiyaku_code")),
                        new SQLiteParameter("@branch_code",item.Get("branch_code")),
                        new SQLiteParameter("@construction_code",item.Get("construction_code")),
                        new SQLiteParameter("@first_kyosai_keiyaku_code",item.Get("first_kyosai_keiyaku_code")),
                        new SQLiteParameter("@first_branch_code",item.Get("first_branch_code")),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code",item.Get("upper_kyosai_keiyaku_code")),
                        new SQLiteParameter("@upper_branch_code",item.Get("upper_branch_code")),
                        new SQLiteParameter("@own_kyosai_keiyaku_code",item.Get("own_kyosai_keiyaku_code")),
                        new SQLiteParameter("@own_branch_code",item.Get("own_branch_code")),
                        new SQLiteParameter("@cutoff_date",item.Get("cutoff_date")),
                        new SQLiteParameter("@row_number_monthly",item.Get("row_number_monthly")),
                        new SQLiteParameter("@row_number_1",item.Get("row_number_1")),
                        new SQLiteParameter("@row_number_2",item.Get("row_number_2")),
                        new SQLiteParameter("@display_order",item.Get("display_order")),
                        new SQLiteParameter("@display_row_number",item.Get("display_row_number")),
                        new SQLiteParameter("@row_type",item.Get("row_type")),
                        new SQLiteParameter("@row_error_status",item.Get("row_error_status")),
                        new SQLiteParameter("@row_edit_status",item.Get("row_edit_status")),
                        new SQLiteParameter("@kyosai_worker_code",item.Get("kyosai_worker_code")),
                        new SQLiteParameter("@technician_id",item.Get("technician_id")),
                        new SQLiteParameter("@last_name",item.Get("last_name")),
                        new SQLiteParameter("@first_name",item.Get("first_name")),
                        new SQLiteParameter("@position_code",item.Get("position_code")),
                        new SQLiteParameter("@construction_name",item.Get("construction_name")),
                        new SQLiteParameter("@prime_company_name",item.Get("PrimeCompanyName")),
                        new SQLiteParameter("@first_company_name",item.Get("FirstCompanyName")),
                        new SQLiteParameter("@upper_company_name",item.Get("upper_company_name")),
                        new SQLiteParameter("@own_company_name",item.Get("OwnCompanyName")),
                        new SQLiteParameter("@remarks",item.Get("remarks")),

                        new SQLiteParameter("@adjustment_days",item.Get("adjustment_days")),
                        new SQLiteParameter("@memo",item.Get("memo")),
                        new SQLiteParameter("@summary_stamps",item.Get("summary_stamps")),

                        new SQLiteParameter("@date_01_ymd",item.Get("date_01_ymd")),
                        new SQLiteParameter("@date_01_input_type",item.Get("DATE_01_INPUT_TYPE")),
                        new SQLiteParameter("@date_01_stamps",item.Get("date_01_stamps")),
                        new SQLiteParameter("@date_01_display",item.Get("date_01_display")),

                        new SQLiteParameter("@date_02_ymd",item.Get("date_02_ymd")),
                        new SQLiteParameter("@date_02_input_type",item.Get("DATE_02_INPUT_TYPE")),
                        new SQLiteParameter("@date_02_stamps",item.Get("date_02_stamps")),
                        new SQLiteParameter("@date_02_display",item.Get("date_02_display")),  
                        
                        new SQLiteParameter("@date_03_ymd",item.Get("date_03_ymd")),
                        new SQLiteParameter("@date_03_input_type",item.Get("DATE_03_INPUT_TYPE")),
                        new SQLiteParameter("@date_03_stamps",item.Get("date_03_stamps")),
                        new SQLiteParameter("@date_03_display",item.Get("date_03_display")),  
                        
                        new SQLiteParameter("@date_04_ymd",item.Get("date_04_ymd")),
                        new SQLiteParameter("@date_04_input_type",item.Get("DATE_04_INPUT_TYPE")),
                        new SQLiteParameter("@date_04_stamps",item.Get("date_04_stamps")),
                        new SQLiteParameter("@date_04_display",item.Get("date_04_display")),  
                        
                        new SQLiteParameter("@date_05_ymd",item.Get("date_05_ymd")),
                        new SQLiteParameter("@date_05_input_type",item.Get("DATE_05_INPUT_TYPE")),
                        new SQLiteParameter("@date_05_stamps",item.Get("date_05_stamps")),
                        new SQLiteParameter("@date_05_display",item.Get("date_05_display")),  
                        
                        new SQLiteParameter("@date_06_ymd",item.Get("date_06_ymd")),
                        new SQLiteParameter("@date_06_input_type",item.Get("DATE_06_INPUT_TYPE")),
                        new SQLiteParameter("@date_06_stamps",item.Get("date_06_stamps")),
                        new SQLiteParameter("@date_06_display",item.Get("date_06_display")),  
                        
                        new SQLiteParameter("@date_07_ymd",item.Get("date_07_ymd")),
                        new SQLiteParameter("@date_07_input_type",item.Get("DATE_07_INPUT_TYPE")),
                        new SQLiteParameter("@date_07_stamps",item.Get("date_07_stamps")),
                        new SQLiteParameter("@date_07_display",item.Get("date_07_display")),  
                        
                        new SQLiteParameter("@date_08_ymd",item.Get("date_08_ymd")),
                        new SQLiteParameter("@date_08_input_type",item.Get("DATE_08_INPUT_TYPE")),
                        new SQLiteParameter("@date_08_stamps",item.Get("date_08_stamps")),
                        new SQLiteParameter("@date_08_display",item.Get("date_08_display")),  
                        
                        new SQLiteParameter("@date_09_ymd",item.Get("date_09_ymd")),
                        new SQLiteParameter("@date_09_input_type",item.Get("DATE_09_INPUT_TYPE")),
                        new SQLiteParameter("@date_09_stamps",item.Get("date_09_stamps")),
                        new SQLiteParameter("@date_09_display",item.Get("date_09_display")),  
                        
                        new SQLiteParameter("@date_10_ymd",item.Get("date_10_ymd")),
                        new SQLiteParameter("@date_10_input_type",item.Get("DATE_10_INPUT_TYPE")),
                        new SQLiteParameter("@date_10_stamps",item.Get("date_10_stamps")),
                        new SQLiteParameter("@date_10_display",item.Get("date_10_display")),  
                        
                        new SQLiteParameter("@date_11_ymd",item.Get("date_11_ymd")),
                        new SQLiteParameter("@date_11_input_type",item.Get("DATE_11_INPUT_TYPE")),
                        new SQLiteParameter("@date_11_stamps",item.Get("date_11_stamps")),
                        new SQLiteParameter("@date_11_display",item.Get("date_11_display")),  
                        
                        new SQLiteParameter("@date_12_ymd",item.Get("date_12_ymd")),
                        new SQLiteParameter("@date_12_input_type",item.Get("DATE_12_INPUT_TYPE")),
                        new SQLiteParameter("@date_12_stamps",item.Get("date_12_stamps")),
                        new SQLiteParameter("@date_12_display",item.Get("date_12_display")),  
                        
                        new SQLiteParameter("@date_13_ymd",item.Get("date_13_ymd")),
                        new SQLiteParameter("@date_13_input_type",item.Get("DATE_13_INPUT_TYPE")),
                        new SQLiteParameter("@date_13_stamps",item.Get("date_13_stamps")),
                        new SQLiteParameter("@date_13_display",item.Get("date_13_display")),  
                        
                        new SQLiteParameter("@date_14_ymd",item.Get("date_14_ymd")),
                        new SQLiteParameter("@date_14_input_type",item.Get("DATE_14_INPUT_TYPE")),
                        new SQLiteParameter("@date_14_stamps",item.Get("date_14_stamps")),
                        new SQLiteParameter("@date_14_display",item.Get("date_14_display")),  
                        
                        new SQLiteParameter("@date_15_ymd",item.Get("date_15_ymd")),
                        new SQLiteParameter("@date_15_input_type",item.Get("DATE_15_INPUT_TYPE")),
                        new SQLiteParameter("@date_15_stamps",item.Get("date_15_stamps")),
                        new SQLiteParameter("@date_15_display",item.Get("date_15_display")),  
                        
                        new SQLiteParameter("@date_16_ymd",item.Get("date_16_ymd")),
                        new SQLiteParameter("@date_16_input_type",item.Get("DATE_16_INPUT_TYPE")),
                        new SQLiteParameter("@date_16_stamps",item.Get("date_16_stamps")),
                        new SQLiteParameter("@date_16_display",item.Get("date_16_display")),  
                        
                        new SQLiteParameter("@date_17_ymd",item.Get("date_17_ymd")),
                        new SQLiteParameter("@date_17_input_type",item.Get("DATE_17_INPUT_TYPE")),
                        new SQLiteParameter("@date_17_stamps",item.Get("date_17_stamps")),
                        new SQLiteParameter("@date_17_display",item.Get("date_17_display")),  
                        
                        new SQLiteParameter("@date_18_ymd",item.Get("date_18_ymd")),
                        new SQLiteParameter("@date_18_input_type",item.Get("DATE_18_INPUT_TYPE")),
                        new SQLiteParameter("@date_18_stamps",item.Get("date_18_stamps")),
                        new SQLiteParameter("@date_18_display",item.Get("date_18_display")),  
                        
                        new SQLiteParameter("@date_19_ymd",item.Get("date_19_ymd")),
                        new SQLiteParameter("@date_19_input_type",item.Get("DATE_19_INPUT_TYPE")),
                        new SQLiteParameter("@date_19_stamps",item.Get("date_19_stamps")),
                        new SQLiteParameter("@date_19_display",item.Get("date_19_display")),  
                        
                        new SQLiteParameter("@date_20_ymd",item.Get("date_20_ymd")),
                        new SQLiteParameter("@date_20_input_type",item.Get("DATE_20_INPUT_TYPE")),
                        new SQLiteParameter("@date_20_stamps",item.Get("date_20_stamps")),
                        new SQLiteParameter("@date_20_display",item.Get("date_20_display")),  
                        
                        new SQLiteParameter("@date_21_ymd",item.Get("date_21_ymd")),
                        new SQLiteParameter("@date_21_input_type",item.Get("DATE_21_INPUT_TYPE")),
                        new SQLiteParameter("@date_21_stamps",item.Get("date_21_stamps")),
                        new SQLiteParameter("@date_21_display",item.Get("date_21_display")),  
                        
                        new SQLiteParameter("@date_22_ymd",item.Get("date_22_ymd")),
                        new SQLiteParameter("@date_22_input_type",item.Get("DATE_22_INPUT_TYPE")),
                        new SQLiteParameter("@date_22_stamps",item.Get("date_22_stamps")),
                        new SQLiteParameter("@date_22_display",item.Get("date_22_display")),  
                        
                        new SQLiteParameter("@date_23_ymd",item.Get("date_23_ymd")),
                        new SQLiteParameter("@date_23_input_type",item.Get("DATE_23_INPUT_TYPE")),
                        new SQLiteParameter("@date_23_stamps",item.Get("date_23_stamps")),
                        new SQLiteParameter("@date_23_display",item.Get("date_23_display")),  
                        
                        new SQLiteParameter("@date_24_ymd",item.Get("date_24_ymd")),
                        new SQLiteParameter("@date_24_input_type",item.Get("DATE_24_INPUT_TYPE")),
                        new SQLiteParameter("@date_24_stamps",item.Get("date_24_stamps")),
                        new SQLiteParameter("@date_24_display",item.Get("date_24_display")),  
                        
                        new SQLiteParameter("@date_25_ymd",item.Get("date_25_ymd")),
                        new SQLiteParameter("@date_25_input_type",item.Get("DATE_25_INPUT_TYPE")),
                        new SQLiteParameter("@date_25_stamps",item.Get("date_25_stamps")),
                        new SQLiteParameter("@date_25_display",item.Get("date_25_display")),  
                        
                        new SQLiteParameter("@date_26_ymd",item.Get("date_26_ymd")),
                        new SQLiteParameter("@date_26_input_type",item.Get("DATE_26_INPUT_TYPE")),
                        new SQLiteParameter("@date_26_stamps",item.Get("date_26_stamps")),
                        new SQLiteParameter("@date_26_display",item.Get("date_26_display")),  
                        
                        new SQLiteParameter("@date_27_ymd",item.Get("date_27_ymd")),
                        new SQLiteParameter("@date_27_input_type",item.Get("DATE_27_INPUT_TYPE")),
                        new SQLiteParameter("@date_27_stamps",item.Get("date_27_stamps")),
                        new SQLiteParameter("@date_27_display",item.Get("date_27_display")),  
                        
                        new SQLiteParameter("@date_28_ymd",item.Get("date_28_ymd")),
                        new SQLiteParameter("@date_28_input_type",item.Get("DATE_28_INPUT_TYPE")),
                        new SQLiteParameter("@date_28_stamps",item.Get("date_28_stamps")),
                        new SQLiteParameter("@date_28_display",item.Get("date_28_display")),  
                        
                        new SQLiteParameter("@date_29_ymd",item.Get("date_29_ymd")),
                        new SQLiteParameter("@date_29_input_type",item.Get("DATE_29_INPUT_TYPE")),
                        new SQLiteParameter("@date_29_stamps",item.Get("date_29_stamps")),
                        new SQLiteParameter("@date_29_display",item.Get("date_29_display")),  
                        
                        new SQLiteParameter("@date_30_ymd",item.Get("date_30_ymd")),
                        new SQLiteParameter("@date_30_input_type",item.Get("DATE_30_INPUT_TYPE")),
                        new SQLiteParameter("@date_30_stamps",item.Get("date_30_stamps")),
                        new SQLiteParameter("@date_30_display",item.Get("date_30_display")),  
                        
                        new SQLiteParameter("@date_31_ymd",item.Get("date_31_ymd")),
                        new SQLiteParameter("@date_31_input_type",item.Get("DATE_31_INPUT_TYPE")),
                        new SQLiteParameter("@date_31_stamps",item.Get("date_31_stamps")),
                        new SQLiteParameter("@date_31_display",item.Get("date_31_display")),

                        new SQLiteParameter("@registered_at",RegisteredAt),
                        new SQLiteParameter("@difference_flg",item.Get("difference_flg")),

                        new SQLiteParameter("@input_type_monthly",item.Get("input_type")),

                };

                // The monthly input type is staged from the item's input_type key under
                // input_type_monthly.
                lstSqlParam.Add(SqlParam);
            }

            // Only the first statement of the list is run.
            List<string> lstSql = Sql.Excel5FileImport2201FormSql.RegistTwInputStyleWorkingHistory();

            //登録実行
            var bRetStatus = ExecuteSqlFromSqlite(dbControl, lstSql[0], lstSqlParam);
            // An exception during staging comes back as false and ImportForForm5 returns 8008.
            if (!bRetStatus)
                return bRetStatus;


            return bSuccessRegistRecord;
        }

        /// <summary>
        /// Execlの異常ファイルを生成する
        /// </summary>
        /// <param name="fileName">中身を保存したいファイルパス</param>
        /// <returns>true:成功/false:失敗</returns>
        private bool CreateErrFile(string fileName, out string outputFileName)
        {
            // Copies report.xlsx to Error__report.xlsx in the same folder, replacing any earlier
            // copy; any failure returns false and ImportForForm5 returns 9001.
            outputFileName = "";
            try
            {
                string OutputfileName = "Error__" + Path.GetFileName(fileName);
                string inputFileDirectory = Path.GetDirectoryName(fileName);
                outputFileName = Path.Combine(inputFileDirectory, OutputfileName);
                // Overwrite is on, so repeated imports of the same file reuse one Error__ copy.
                File.Copy(fileName, outputFileName, true); //上書きを求める
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// エラー時にセルにエラー内容を挿入する
        /// </summary>
        /// <param name="iTargetSheetNo">対象sheetNo</param>
        /// <param name="iTargetCellX">挿入するセルのx座標</param>
        /// <param name="iTargetCellY">挿入するセルのy座標</param>
        /// <param name="strAppendMes">内容</param>
        /// <returns></returns>
        private int WriteErrorInCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, string strAppendMes, bool drawing = true)
        {
            // Writes one message, calls SetLeftInCellHorisontalTr on the same cell and paints it
            // yellow unless drawing is false; it returns the status of the last Excel call made.
            var iExecute = 0;
            List<string> lstAddStrings = new List<string>();
            lstAddStrings.Add(strAppendMes);

            // セルに格納
            iExecute = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY , lstAddStrings, _objExcelBook);
            // Applied to one cell, the one just written.
            iExecute = _objExcelCreator.SetLeftInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, 1, _objExcelBook);

            // Callers pass false when the area has already been painted, or when only the text
            // should change.
            if (drawing)
            {
                // セルに色を付ける
                List<Color> lstColorInfo = new List<Color>();
                lstColorInfo.Add(Color.Yellow);
                iExecute = _objExcelCreator.SetBackColorInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, lstColorInfo, _objExcelBook);
            }

            return iExecute;
        }

        private int WriteErrorInCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<string> strAppendMes, bool drawing = true)
        {
            // List form: messages go into consecutive cells to the right of the start, and the
            // same number of cells is painted.
            var iExecute = 0;

            // セルに格納
            iExecute = _objExcelCreator.SetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes, _objExcelBook);
            iExecute = _objExcelCreator.SetLeftInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes.Count, _objExcelBook);

            if (drawing)
            {
                // セルに色を付ける
                iExecute = DrawColorInHorizontalCell(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes.Count);
            }

            return iExecute;
        }

        private int DrawColorInHorizontalCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int n = 1)
        {
            // Builds one yellow entry per cell, so n cells in a row starting at the given column
            // are painted.
            List<Color> lstColorInfo = new List<Color>();
            for (int i = 1; i <= n; i++)
            {
                lstColorInfo.Add(Color.Yellow);
            }
            return _objExcelCreator.SetBackColorInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, lstColorInfo, _objExcelBook);
        }
        private int WriteErrorInReportingDate(string strErrorMes)
        {
            // Clears and paints 33 cells of row 23 from column 8, then writes the message at
            // column 8 without repainting.
            int n = iMaxColumnPosForm5 - iTotalStartPosForm5 + 1;
            int iTargetCellY = 23;
            _objExcelCreator.SetClearInCellHorisontalTr(0, iTotalStartPosForm5, iTargetCellY, n, 1, _objExcelBook);
            DrawColorInHorizontalCell(0, iTotalStartPosForm5, iTargetCellY, n);
            return WriteErrorInCell(0, iTotalStartPosForm5, iTargetCellY, strErrorMes, false);
        }

        /// <summary>
        /// Excel5号の明細データを取得する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <returns>0:正常/それ以外:エラーコード</returns>
        private int GetExcel5FileData(SqliteController.DbControl dbControl)
        {
            // Reads detail rows until a row with an empty worker code. Rows are numbered from 1 in
            // order, including rows with errors, and that number becomes row_number_monthly.
            int retvalue = 0;
            int iTargetCellY = 0;
            int startCellY = 25;
            int iRowNumberMonthly = 1;
            int iPageNumber = 1;

            int iTopPageSetCount = 0;

            List<int> errResults = new List<int>();
            bool allcomp = false;
            _objWorkingHistory = new List<ManipulateCSV.DataMapper.WorkingHistoryCsv>();
            _lstInputStyleWorkingHistory = new List<HashMap>();
            while (!allcomp)
            {
                // Both branches give row 25 on page 1, since the stride term is zero there.
                if (iPageNumber == 1)
                {
                    iTargetCellY = startCellY;
                    iTopPageSetCount = iTopPageSetCountForm5;
                }
                else
                {
                    // Page 2 starts at 25 + 36 = 61, page 3 at 97.
                    iTargetCellY = startCellY + (iTopPageAdjustForm5 * (iPageNumber - 1));
                    iTopPageSetCount = iTopPageSetCountForm5;
                }

                for (int i = 0; i < iTopPageSetCount; i++)
                {
                    HashMap map;
                    // retvalue is still 0 here, so sheet 0 is read.
                    var recvalue = GetRowDataFromExcel5(dbControl, retvalue, iTargetCellY, iRowNumberMonthly, out map);
                    // The first empty worker-code cell ends the whole scan, also in the middle of
                    // a page.
                    if (recvalue == iRetNoData)
                    {
                        allcomp = true;
                        break;
                    }
                    // A row with errors adds its first code and the scan continues, so every bad
                    // row gets annotated.
                    if (0 < recvalue)
                    {
                        errResults.Add(recvalue);
                    }
                    else if (recvalue == 0 && !String.IsNullOrEmpty(map.Get("kyosai_worker_code")))
                    {
                        _lstInputStyleWorkingHistory.Add(map);
                    }

                    // Advances for every row read, so row numbers follow sheet positions.
                    iRowNumberMonthly++;
                    iTargetCellY++;
                }

                iPageNumber++;
            }

            // Only the first row error is returned; ImportForForm5 adds it after its header
            // errors.
            if (errResults.Count > 0) return errResults[0];

            return retvalue;
        }

        /// <summary>
        /// Excel5号の明細1行分を取得する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="iTargetSheetNo">対象sheetNo</param>
        /// <param name="iTargetCellY">表計算の行位置</param>
        /// <param name="iRowNumberMonthly">明細行番号</param>
        /// <param name="item">取得データ</param>
        /// <returns></returns>
        private int GetRowDataFromExcel5(SqliteController.DbControl dbControl, int iTargetSheetNo, int iTargetCellY, int iRowNumberMonthly, out HashMap item)
        {
            // Reads one detail row of 47 cells from column 1: index 0 order, 1 technician ID, 2
            // position, 3 worker code, 5 and 6 names, 7 to 37 daily stamps, 38 adjustment, 39
            // total, 45 memo, 46 row hash. All checks run so every problem is collected before the
            // row is marked.
            int retvalue = iInitRetStatus; //正常値
            int iTargetCellX = 1;
            // Every day of an imported row gets input type 6.
            string rowType = "6";
            List<string> listInputType = new List<string>();

            int errCount = 0;
            List<int> errResults = new List<int>();
            item = new HashMap();
            List<string> tmpsDateList = new List<string>();

            string rowErrorStatus = string.Empty;
            string rowEditStatus = "R";
            List<string> getDataInCellHorisontal;

            // A positive read status is returned at once, before any validation.
            int tmpRet = _objExcelCreator.GetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, out getDataInCellHorisontal, iMaxColumnPosForm5 + 7, _objExcelBook);
            if (iInitRetStatus < tmpRet) return tmpRet;

            ///次のデータがない、合計行が見つかったときループを抜ける（手動入力のワークシートの場合はNG）
            if (string.IsNullOrEmpty(getDataInCellHorisontal[3]))
            {
                // An empty worker-code cell marks the end of the data.
                retvalue = iRetNoData;
                return retvalue;
            }

            // The code is compared and stored without hyphens.
            var kyosaiWorkerCode = getDataInCellHorisontal[3].Replace("-", string.Empty);

            //合計行があったら抜ける
            if (kyosaiWorkerCode.Equals("9"))
            {
                // A worker code of exactly 9 after removing hyphens is treated as the summary row:
                // it returns zero with nothing put in the item, so GetExcel5FileData does not
                // stage it.
                return retvalue;
            }

            // With the tool's company as reporter, the worker must be registered and assigned to
            // this construction; otherwise only the format is checked.
            if (_reporterMatchFlg)
            {
                //被共済者確認
                if (SearchWorkerCode(dbControl, kyosaiWorkerCode).Rows.Count == 0)
                {
                    errResults.Add(ErrorKyosaiWorkerCodeEquality);
                    errCount++;
                    tmpsDateList.Add(getDataInCellHorisontal[3] + "の被共済者情報は登録されていません");
                }
                else if (SearchConstructionAndWorker(dbControl, ConstructionCode, kyosaiWorkerCode).Rows.Count == 0)
                {
                    //工事工程表で確認、なければエラー
                    errResults.Add(ErrorNoConstructionAndWorkerFound);
                    errCount++;
                    tmpsDateList.Add(getDataInCellHorisontal[3] + "の被共済者情報は工事に登録されていません");
                }
            }
            else
            {
                //被共済者確認
                if (!System.Text.RegularExpressions.Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{9}$") &&
                    !System.Text.RegularExpressions.Regex.IsMatch(kyosaiWorkerCode, "^[0-9]{10}$"))
                {
                    // Without the database checks the code must be 9 or 10 digits.
                    errResults.Add(ErrorKyosaiWorkerCodeIllegal);
                    errCount++;
                    tmpsDateList.Add(getDataInCellHorisontal[3] + " 被共済者番号が間違っていないか確認してください");
                }
            }




            ///就労日の情報を取得
            int actualWorkingDaysTotal = 0;
            // Cell 6 + i holds day i; an empty cell counts as 0, and text that is not a number or
            // a number outside 0 to 3 is an error labeled with that day's header text.
            for (int i = 1; i <= 31; i++)
            {
                int tmpStamp = 0;
                if (!int.TryParse(getDataInCellHorisontal[6 + i], out tmpStamp))
                {

                    if (getDataInCellHorisontal[6 + i].Length > 0)
                    {
                        errResults.Add(ErrorDateStampIsNotNumeric);
                        errCount++;
                        tmpsDateList.Add("就労日数（" + _lstReportingDate[i - 1] + "）に０～３の数字以外が設定されています");
                    }
                    else
                    {
                        tmpStamp = 0;
                    }
                }

                // A non-numeric cell leaves tmpStamp at zero, so it adds only the not-numeric
                // error here.
                if (tmpStamp > 3 || tmpStamp < 0)
                {
                    errResults.Add(ErrorDateStampIsInvalid);
                    errCount++;
                    tmpsDateList.Add("就労日数（" + _lstReportingDate[i - 1] + "）に０～３の数字以外が設定されています");
                }


                actualWorkingDaysTotal = actualWorkingDaysTotal + tmpStamp;
                // One input type per day, always 31 entries, matching DATE_01_INPUT_TYPE to
                // DATE_31_INPUT_TYPE below.
                listInputType.Add(rowType);
            }

            int adjustmentDays = 0;

            // The adjustment must be empty (read as 0) or an integer from -93 to 13 * 24 = 312.
            if (!int.TryParse(getDataInCellHorisontal[38], out adjustmentDays))
            {

                if (getDataInCellHorisontal[38].Length > 0)
                {
                    errResults.Add(ErrorAdjustmentDaysIsInvalid);
                    errCount++;
                    tmpsDateList.Add(string.Format("調整数に{0}～{1}の数字以外が設定されています", -93, 13 * 24));
                }
                else
                {
                    adjustmentDays = 0;
                }
            }

            // Range check on the parsed adjustment; a non-numeric cell already added an error and
            // counts as zero here.
            if (adjustmentDays > 13 * 24 || adjustmentDays < -93)
            {
                errResults.Add(ErrorAdjustmentDaysIsInvalid);
                errCount++;
                tmpsDateList.Add(string.Format("調整数に{0}～{1}の数字以外が設定されています", -93, 13 * 24));
            }


            // The expected total is the daily stamps plus the adjustment, e.g. 20 stamped days
            // with adjustment -2 must show a total of 18.
            actualWorkingDaysTotal = actualWorkingDaysTotal + adjustmentDays;


            //合計日数
            int summaryStamp = 0;

            // An empty or non-numeric total is an error and counts as zero in the comparison
            // below.
            if (!int.TryParse(getDataInCellHorisontal[39], out summaryStamp))
            {
                errResults.Add(ErrorDateStampsSumIsInvalid);
                errCount++;
                tmpsDateList.Add(string.Format("就労日数（合計日数）に{0}～{1}の数字以外が設定されています", 0, 13 * 24));
            }


            // The range 0 to 312 is checked only when the total matches the computed sum.
            if (actualWorkingDaysTotal != summaryStamp)
            {
                errResults.Add(ErrorDateStampsSumEquality);
                errCount++;
                tmpsDateList.Add("就労日数の内容と合計日数が一致していません");
            }
            else
            {
                //範囲を超えていないか
                if (summaryStamp > 13 * 24 || summaryStamp < 0)
                {
                    errResults.Add(ErrorDateStampsSumIsInvalid);
                    errCount++;
                    tmpsDateList.Add(string.Format("就労日数（合計日数）に{0}～{1}の数字以外が設定されています", 0, 13 * 24));
                }
            }

            ///姓、名
            string lastName = getDataInCellHorisontal[5];
            string firstName = getDataInCellHorisontal[6];

            // Each name must be 1 to 15 characters from the full-width katakana range and the few
            // marks in the pattern.
            if (!System.Text.RegularExpressions.Regex.IsMatch(lastName, @"\A[ァ-ー．　゜゛]{1,15}\z"))
            {
                errResults.Add(ErrorLastNameIsInvalid);
                errCount++;
                tmpsDateList.Add(lastName + "のセイが全角カタカナ15文字以内ではありません");
            }

            if (!System.Text.RegularExpressions.Regex.IsMatch(firstName, @"\A[ァ-ー．　゜゛]{1,15}\z"))
            {
                errResults.Add(ErrorFirstNameIsInvalid);
                errCount++;
                tmpsDateList.Add(firstName + "のメイが全角カタカナ15文字以内ではありません");
            }

            //TechnicianIdの確認(半角数字14文字か空白)
            string technicianId = getDataInCellHorisontal[1];
            // The technician ID is either empty or exactly 14 digits.
            if (!String.IsNullOrEmpty(technicianId) && !System.Text.RegularExpressions.Regex.IsMatch(technicianId, "^[0-9]{14}$")) 
            {
                errResults.Add(ErrorTechnicianIdIsInvalid);
                errCount++;
                tmpsDateList.Add(technicianId + " 技能者IDは空白または半角数字14桁で入力してください");
            }


            string TwInputTypeMonthly = string.Empty;


            
            ///ハッシュチェック
            string strHashMD5 = string.Empty;
            // A row without a stored hash is treated as typed by hand and gets monthly input type
            // 6.
            if (string.IsNullOrEmpty(getDataInCellHorisontal[46]))
            {
                TwInputTypeMonthly = "6";
            }
            else
            {
                // ハッシュチェック
                strHashMD5 = BrisaTra.Util.GetMd5(_excelConstructionCode + getDataInCellHorisontal[3] + getDataInCellHorisontal[5] + getDataInCellHorisontal[6] + getDataInCellHorisontal[1]);
                // The row hash is MD5 of the sheet's construction code, worker code as typed, last
                // name, first name and technician ID joined in that order; changing any of them
                // breaks the match.
                if (!strHashMD5.Equals(getDataInCellHorisontal[46]))
                {
                    errResults.Add(ErrorHashUnmatch);
                    errCount++;
                    tmpsDateList.Add("CCUS欄に○がついている被共済者の中で、ファイル作成時の内容から以下のいずれかが変更されているため、取込できません。対象項目をファイル作成時の状態に戻して、再度取込を実施してください。対象項目：工事コード、被共済者番号、セイ、メイ、技能者ID");
                }
                else
                {
                    // 作業日数に値があれば2
                    if (summaryStamp - adjustmentDays > 0)
                        TwInputTypeMonthly = "2";
                    else
                        TwInputTypeMonthly = "6";


                    // Excel5号変換で出力したファイルの特別な確認
                    if (iRowNumberMonthly == 1)
                    {
                        // ファイルのハッシュを取得する
                        List<string> fileHashCell;
                        // Only the first detail row checks the file hash, read from row index 0 at
                        // column 47 next to the row hashes.
                        tmpRet = _objExcelCreator.GetDataInCellHorisontalTr(iTargetSheetNo, iTargetCellX + 46, 0, out fileHashCell, 1, _objExcelBook);
                        // No file hash means the workbook is not treated as a converted one.
                        if (string.IsNullOrEmpty(fileHashCell[0]))
                        {
                            _convertToExcel5Flg = false;
                        }
                        else
                        {
                            // ファイルのハッシュチェックが合わないときは工事コードが書き換わっているのでエラー
                            if (!BrisaTra.Util.GetMd5(strHashMD5 + _excelConstructionCode).Equals(fileHashCell[0]))
                            {
                                // A file hash that does not match MD5 of this row hash plus the
                                // construction code ends the row at once with 3114, without
                                // marking the row.
                                errResults.Add(ErrorHashUnmatch);
                                errCount++;
                                NLogger.Warn("Excel5号変換で出力したファイルから改ざんされ、ハッシュが一致しないため取込不可");
                                NLogger.Warn($"ファイル名：{_fileName}");
                                return errResults[0];
                            }
                            // A matching file hash marks the import as converted and forces
                            // monthly input type 2 for this row.
                            _convertToExcel5Flg = true;
                            TwInputTypeMonthly = "2";
                        }
                    }
                }
            }






            //エラーがあったとき
            if (errCount > 0)
            {
                //色をつける
                DrawColorInHorizontalCell(0, 1, iTargetCellY, iMaxColumnPosForm5 + 2);
                // Paints 42 cells of the row and clears the 31 day cells from column 8, so
                // messages replace the stamps.
                _objExcelCreator.SetClearInCellHorisontalTr(0, iTotalStartPosForm5, iTargetCellY, 31, 1, _objExcelBook);

                //エラー内容を記述する
                WriteErrorInCell(0, iTotalStartPosForm5, iTargetCellY, "エラー件数：" + errCount.ToString(), false);
                // The error count goes at column 8 and the first message at column 13.
                WriteErrorInCell(0, iTotalStartPosForm5 + 5, iTargetCellY, tmpsDateList[0], false);

                // Further messages go one per cell from column 42 to the right.
                if (errCount > 1)
                {
                    List<string> tmps = new List<string>();
                    for (int listNum = 1; listNum < tmpsDateList.Count; listNum++)
                    {
                        tmps.Add(tmpsDateList[listNum]);
                    }

                    // Messages are written without repainting, as the row was painted above.
                    WriteErrorInCell(0, iMaxColumnPosForm5 + 2, iTargetCellY, tmps, false);
                }

                // Every error added one entry to errResults, so the first code is returned.
                if (errResults.Count > 0) return errResults[0];

                return retvalue;
            }
            else
            {

                List<string> arrWorkingHistoryByDate = new List<string>();

                // Dates are built only when the period passed its checks in ImportForForm5;
                // otherwise the date_NN_ymd keys are not put.
                if (!WorkingYearMonth1.Equals(string.Empty))
                {
                    //締日を取得
                    DateTime? dtmStartDate = Util.FormatDateTimeFromString(WorkingYearMonth1);
                    DateTime startDate = dtmStartDate.Value;
                    arrWorkingHistoryByDate.Add(startDate.ToString("yyyyMMdd"));

                    //締日以外の期間設定（次の月の期間が29/30/31日分来ても範囲で処理できる設計）

                    for (int d = 1; d < 31; d++)
                    {
                        // Day 1 is the period start; day d + 1 is start + d only when header label
                        // d is non-empty, so a 30-day period with a blank 31st label stages an
                        // empty date_31_ymd.
                        string dateStr = _lstReportingDate[d].Length <= 0 ?
                            string.Empty : startDate.AddDays(double.Parse(d.ToString())).ToString("yyyyMMdd");
                        arrWorkingHistoryByDate.Add(dateStr);
                    }
                }

                // Only the texts 職長 and 班長 map to position codes 10100 and 10200; anything else is
                // staged as null.
                string positionCode = getDataInCellHorisontal[2];
                string strPositionCode = null;
                if (positionCode.Equals("職長"))
                {
                    strPositionCode = "10100";
                }
                else if (positionCode.Equals("班長"))
                {
                    strPositionCode = "10200";
                }


                item.Put("kyosai_keiyaku_code", PrimeKyosaiKeiyakuCode);
                item.Put("branch_code", PrimeBranchCode);
                item.Put("construction_code", ConstructionCode);
                item.Put("first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode);
                item.Put("first_branch_code", string.Empty);
                item.Put("upper_kyosai_keiyaku_code", UpperKyosaiKeiyakuCode);
                item.Put("upper_branch_code", string.Empty);
                item.Put("own_kyosai_keiyaku_code", OwnKyosaiKeiyakuCode);
                // A branch code is staged only when the tool's company is the reporter; otherwise
                // it is empty. First-tier and destination branch codes are always staged empty.
                if(_reporterMatchFlg)
                {
                    item.Put("own_branch_code", OwnBranchCode);
                }
                else
                {
                    item.Put("own_branch_code", string.Empty);
                }
                // The cutoff date is the period end converted through FormatDateTimeStringChanger,
                // or empty when the period was invalid.
                item.Put("cutoff_date", !WorkingYearMonth2.Equals(string.Empty) ? Util.FormatDateTimeStringChanger(WorkingYearMonth2, false) : string.Empty);
                // Row numbers count from the first detail row, including rows with errors.
                item.Put("row_number_monthly", iRowNumberMonthly.ToString());
                item.Put("row_number_1", "0");
                item.Put("row_number_2", "0");
                item.Put("receiver_kyosai_keiyaku_code", string.Empty);
                item.Put("receiver_branch_code", string.Empty);
                item.Put("ReporterKyosaiKeiyakuCode", string.Empty);
                item.Put("ReporterBranchCode", string.Empty); 


                #region 明細情報
                //明細情報
                int displayOrder = 0;
                // A numeric order cell supplies both display order and display row number;
                // anything else leaves both empty.
                if (int.TryParse(getDataInCellHorisontal[0], out displayOrder))
                {
                    item.Put("display_order", displayOrder.ToString());
                    item.Put("display_row_number", displayOrder.ToString());
                }
                else
                {
                    item.Put("display_order", string.Empty);
                    item.Put("display_row_number", string.Empty);
                }

                // Every staged row is a normal row, with edit status R and an empty error status.
                item.Put("row_type", "N"); // 通常行固定

                item.Put("row_error_status", rowErrorStatus);
                item.Put("row_edit_status", rowEditStatus);
                // The worker code is staged without hyphens, while the row hash above used the
                // code as typed.
                item.Put("kyosai_worker_code", getDataInCellHorisontal[3].Replace("-", string.Empty));
                item.Put("technician_id", getDataInCellHorisontal[1]); 
                item.Put("last_name", lastName);
                item.Put("first_name", firstName);
                item.Put("position_code", strPositionCode);
                item.Put("construction_name", ConstructionName);
                item.Put("PrimeCompanyName", PrimeKyosaiKeiyakuName);
                item.Put("FirstCompanyName", FirstKyosaiKeiyakuName);
                item.Put("upper_company_name", UpperKyosaiKeiyakuName);
                item.Put("OwnCompanyName", OwnKyosaiKeiyakuName);
                item.Put("remarks", string.Empty);
                item.Put("adjustment_days", getDataInCellHorisontal[38]);
                item.Put("summary_stamps", getDataInCellHorisontal[39]);
                // Line breaks in the memo become spaces.
                item.Put("memo", getDataInCellHorisontal[45].Replace("\n"," "));
                item.Put("input_type", TwInputTypeMonthly);

                #region 日付け
                // Dates are put only when built above, and then all 31 keys from date_01_ymd to
                // date_31_ymd.
                if (arrWorkingHistoryByDate.Count != 0)
                {
                    item.Put("date_01_ymd", arrWorkingHistoryByDate[0]);
                    item.Put("date_02_ymd", arrWorkingHistoryByDate[1]);
                    item.Put("date_03_ymd", arrWorkingHistoryByDate[2]);
                    item.Put("date_04_ymd", arrWorkingHistoryByDate[3]);
                    item.Put("date_05_ymd", arrWorkingHistoryByDate[4]);
                    item.Put("date_06_ymd", arrWorkingHistoryByDate[5]);
                    item.Put("date_07_ymd", arrWorkingHistoryByDate[6]);
                    item.Put("date_08_ymd", arrWorkingHistoryByDate[7]);
                    item.Put("date_09_ymd", arrWorkingHistoryByDate[8]);
                    item.Put("date_10_ymd", arrWorkingHistoryByDate[9]);
                    item.Put("date_11_ymd", arrWorkingHistoryByDate[10]);
                    item.Put("date_12_ymd", arrWorkingHistoryByDate[11]);
                    item.Put("date_13_ymd", arrWorkingHistoryByDate[12]);
                    item.Put("date_14_ymd", arrWorkingHistoryByDate[13]);
                    item.Put("date_15_ymd", arrWorkingHistoryByDate[14]);
                    item.Put("date_16_ymd", arrWorkingHistoryByDate[15]);
                    item.Put("date_17_ymd", arrWorkingHistoryByDate[16]);
                    item.Put("date_18_ymd", arrWorkingHistoryByDate[17]);
                    item.Put("date_19_ymd", arrWorkingHistoryByDate[18]);
                    item.Put("date_20_ymd", arrWorkingHistoryByDate[19]);
                    item.Put("date_21_ymd", arrWorkingHistoryByDate[20]);
                    item.Put("date_22_ymd", arrWorkingHistoryByDate[21]);
                    item.Put("date_23_ymd", arrWorkingHistoryByDate[22]);
                    item.Put("date_24_ymd", arrWorkingHistoryByDate[23]);
                    item.Put("date_25_ymd", arrWorkingHistoryByDate[24]);
                    item.Put("date_26_ymd", arrWorkingHistoryByDate[25]);
                    item.Put("date_27_ymd", arrWorkingHistoryByDate[26]);
                    item.Put("date_28_ymd", arrWorkingHistoryByDate[27]);
                    item.Put("date_29_ymd", arrWorkingHistoryByDate[28]);
                    item.Put("date_30_ymd", arrWorkingHistoryByDate[29]);

                    item.Put("date_31_ymd", arrWorkingHistoryByDate[30]);
                }

                // All 31 input types are 6, the same value for every day.
                item.Put("DATE_01_INPUT_TYPE", listInputType[0]);
                item.Put("DATE_02_INPUT_TYPE", listInputType[1]);
                item.Put("DATE_03_INPUT_TYPE", listInputType[2]);
                item.Put("DATE_04_INPUT_TYPE", listInputType[3]);
                item.Put("DATE_05_INPUT_TYPE", listInputType[4]);
                item.Put("DATE_06_INPUT_TYPE", listInputType[5]);
                item.Put("DATE_07_INPUT_TYPE", listInputType[6]);
                item.Put("DATE_08_INPUT_TYPE", listInputType[7]);
                item.Put("DATE_09_INPUT_TYPE", listInputType[8]);
                item.Put("DATE_10_INPUT_TYPE", listInputType[9]);

                item.Put("DATE_11_INPUT_TYPE", listInputType[10]);
                item.Put("DATE_12_INPUT_TYPE", listInputType[11]);
                item.Put("DATE_13_INPUT_TYPE", listInputType[12]);
                item.Put("DATE_14_INPUT_TYPE", listInputType[13]);
                item.Put("DATE_15_INPUT_TYPE", listInputType[14]);
                item.Put("DATE_16_INPUT_TYPE", listInputType[15]);
                item.Put("DATE_17_INPUT_TYPE", listInputType[16]);
                item.Put("DATE_18_INPUT_TYPE", listInputType[17]);
                item.Put("DATE_19_INPUT_TYPE", listInputType[18]);
                item.Put("DATE_20_INPUT_TYPE", listInputType[19]);

                item.Put("DATE_21_INPUT_TYPE", listInputType[20]);
                item.Put("DATE_22_INPUT_TYPE", listInputType[21]);
                item.Put("DATE_23_INPUT_TYPE", listInputType[22]);
                item.Put("DATE_24_INPUT_TYPE", listInputType[23]);
                item.Put("DATE_25_INPUT_TYPE", listInputType[24]);
                item.Put("DATE_26_INPUT_TYPE", listInputType[25]);
                item.Put("DATE_27_INPUT_TYPE", listInputType[26]);
                item.Put("DATE_28_INPUT_TYPE", listInputType[27]);
                item.Put("DATE_29_INPUT_TYPE", listInputType[28]);
                item.Put("DATE_30_INPUT_TYPE", listInputType[29]);
                item.Put("DATE_31_INPUT_TYPE", listInputType[30]);



                // Each stamp cell goes through Util.DbNullToZero and is staged as text; cell 7 is
                // day 1 and cell 37 day 31.
                item.Put("date_01_stamps", Util.DbNullToZero(getDataInCellHorisontal[7]).ToString());
                item.Put("date_02_stamps", Util.DbNullToZero(getDataInCellHorisontal[8]).ToString());
                item.Put("date_03_stamps", Util.DbNullToZero(getDataInCellHorisontal[9]).ToString());
                item.Put("date_04_stamps", Util.DbNullToZero(getDataInCellHorisontal[10]).ToString());
                item.Put("date_05_stamps", Util.DbNullToZero(getDataInCellHorisontal[11]).ToString());
                item.Put("date_06_stamps", Util.DbNullToZero(getDataInCellHorisontal[12]).ToString());
                item.Put("date_07_stamps", Util.DbNullToZero(getDataInCellHorisontal[13]).ToString());
                item.Put("date_08_stamps", Util.DbNullToZero(getDataInCellHorisontal[14]).ToString());
                item.Put("date_09_stamps", Util.DbNullToZero(getDataInCellHorisontal[15]).ToString());
                item.Put("date_10_stamps", Util.DbNullToZero(getDataInCellHorisontal[16]).ToString());

                item.Put("date_11_stamps", Util.DbNullToZero(getDataInCellHorisontal[17]).ToString());
                item.Put("date_12_stamps", Util.DbNullToZero(getDataInCellHorisontal[18]).ToString());
                item.Put("date_13_stamps", Util.DbNullToZero(getDataInCellHorisontal[19]).ToString());
                item.Put("date_14_stamps", Util.DbNullToZero(getDataInCellHorisontal[20]).ToString());
                item.Put("date_15_stamps", Util.DbNullToZero(getDataInCellHorisontal[21]).ToString());
                item.Put("date_16_stamps", Util.DbNullToZero(getDataInCellHorisontal[22]).ToString());
                item.Put("date_17_stamps", Util.DbNullToZero(getDataInCellHorisontal[23]).ToString());
                item.Put("date_18_stamps", Util.DbNullToZero(getDataInCellHorisontal[24]).ToString());
                item.Put("date_19_stamps", Util.DbNullToZero(getDataInCellHorisontal[25]).ToString());
                item.Put("date_20_stamps", Util.DbNullToZero(getDataInCellHorisontal[26]).ToString());

                item.Put("date_21_stamps", Util.DbNullToZero(getDataInCellHorisontal[27]).ToString());
                item.Put("date_22_stamps", Util.DbNullToZero(getDataInCellHorisontal[28]).ToString());
                item.Put("date_23_stamps", Util.DbNullToZero(getDataInCellHorisontal[29]).ToString());
                item.Put("date_24_stamps", Util.DbNullToZero(getDataInCellHorisontal[30]).ToString());
                item.Put("date_25_stamps", Util.DbNullToZero(getDataInCellHorisontal[31]).ToString());
                item.Put("date_26_stamps", Util.DbNullToZero(getDataInCellHorisontal[32]).ToString());
                item.Put("date_27_stamps", Util.DbNullToZero(getDataInCellHorisontal[33]).ToString());
                item.Put("date_28_stamps", Util.DbNullToZero(getDataInCellHorisontal[34]).ToString());
                item.Put("date_29_stamps", Util.DbNullToZero(getDataInCellHorisontal[35]).ToString());
                item.Put("date_30_stamps", Util.DbNullToZero(getDataInCellHorisontal[36]).ToString());

                item.Put("date_31_stamps", Util.DbNullToZero(getDataInCellHorisontal[37]).ToString());

                //dis値
                item.Put("date_01_display", string.Empty);
                // Display values are staged empty for every day.
                item.Put("date_02_display", string.Empty);
                item.Put("date_03_display", string.Empty);
                item.Put("date_04_display", string.Empty);
                item.Put("date_05_display", string.Empty);
                item.Put("date_06_display", string.Empty);
                item.Put("date_07_display", string.Empty);
                item.Put("date_08_display", string.Empty);
                item.Put("date_09_display", string.Empty);
                item.Put("date_10_display", string.Empty);

                item.Put("date_11_display", string.Empty);
                item.Put("date_12_display", string.Empty);
                item.Put("date_13_display", string.Empty);
                item.Put("date_14_display", string.Empty);
                item.Put("date_15_display", string.Empty);
                item.Put("date_16_display", string.Empty);
                item.Put("date_17_display", string.Empty);
                item.Put("date_18_display", string.Empty);
                item.Put("date_19_display", string.Empty);
                item.Put("date_20_display", string.Empty);

                item.Put("date_21_display", string.Empty);
                item.Put("date_22_display", string.Empty);
                item.Put("date_23_display", string.Empty);
                item.Put("date_24_display", string.Empty);
                item.Put("date_25_display", string.Empty);
                item.Put("date_26_display", string.Empty);
                item.Put("date_27_display", string.Empty);
                item.Put("date_28_display", string.Empty);
                item.Put("date_29_display", string.Empty);
                item.Put("date_30_display", string.Empty);

                item.Put("date_31_display", string.Empty);




                #endregion

                // The same import timestamp from InitializeProperties is stored on each row.
                item.Put("registered_at", RegisteredAt);

                #endregion
            }

            return retvalue;
        }


        #region tr_working_history_monthly更新

        /// <summary>
        /// 年月情報登録（実績報告書サマリー情報）
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="row">処理対象データRow</param>
        /// <param name="rowNumber">処理対象工事工程表行No.</param>
        /// <param name="hashMap">情報格納用HashMap</param>
        private void UpdateTrWorkingHistoryMonthly(SqliteController.DbControl dbControl, DataRow row, int rowNumber, HashMap hashMap)
        {
            // キー
            HashMap map = new HashMap();

            // Builds the key for the monthly row: company and construction from the staged row,
            // the rest from the map, with the own and reporter keys crossed so own_* receives the
            // Reporter* values and the other way round.
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            map.Put("branch_code", row["branch_code"].ToString());
            map.Put("construction_code", row["construction_code"].ToString());
            map.Put("first_kyosai_keiyaku_code", hashMap.Get("first_kyosai_keiyaku_code"));
            map.Put("first_branch_code", hashMap.Get("first_branch_code"));
            map.Put("upper_kyosai_keiyaku_code", hashMap.Get("upper_kyosai_keiyaku_code"));
            map.Put("upper_branch_code", hashMap.Get("upper_branch_code"));
            map.Put("own_kyosai_keiyaku_code", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            map.Put("own_branch_code", hashMap.Get("ReporterBranchCode"));
            map.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            map.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            map.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("own_kyosai_keiyaku_code"));
            map.Put("ReporterBranchCode", hashMap.Get("own_branch_code"));
            map.Put("working_year_month_cutoff_date", row["cutoff_date"].ToString());

            // 締日毎の情報を保持するため代表の行に対して処理を行う
            map.Put("row_number", rowNumber.ToString());
            // Only the user and time are passed as update values; the target row is the monthly
            // row number given by the caller.
            map.Put("updated_user", hashMap.Get("USER_NAME"));
            map.Put("updated_at", hashMap.Get("updated_at"));

            // The update itself runs in UpdateTrWorkingHistoryMonthlyInputType with this key map.
            UpdateTrWorkingHistoryMonthlyInputType(dbControl, map);
        }

        /// <summary>
        /// CCUS取込状態を更新する
        /// </summary>
        /// <param name="dbControl">DBControl</param>
        /// <param name="row">処理対象データRow</param>
        /// <param name="hashMap">情報格納用HashMap</param>
        private void UpdateCcusWorkingHistoryImportFlg(SqliteController.DbControl dbControl, DataRow row, HashMap hashMap)
        {
            // キー
            HashMap map = new HashMap();
            // Builds the same crossed key as UpdateTrWorkingHistoryMonthly, adding the worker code
            // so only this worker's monthly record is targeted.
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            map.Put("branch_code", row["branch_code"].ToString());
            map.Put("construction_code", row["construction_code"].ToString());
            map.Put("first_kyosai_keiyaku_code", hashMap.Get("first_kyosai_keiyaku_code"));
            map.Put("first_branch_code", hashMap.Get("first_branch_code"));
            map.Put("upper_kyosai_keiyaku_code", hashMap.Get("upper_kyosai_keiyaku_code"));
            map.Put("upper_branch_code", hashMap.Get("upper_branch_code"));
            map.Put("own_kyosai_keiyaku_code", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            map.Put("own_branch_code", hashMap.Get("ReporterBranchCode"));
            map.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            map.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            map.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("own_kyosai_keiyaku_code"));
            map.Put("ReporterBranchCode", hashMap.Get("own_branch_code"));
            map.Put("working_year_month_cutoff_date", row["cutoff_date"].ToString());
            // Worker code from the staged row, already without hyphens.
            map.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
            map.Put("updated_user", hashMap.Get("USER_NAME"));
            map.Put("updated_at", hashMap.Get("updated_at"));

            // Excel5号取込からのみの呼び出し
            UpdateCcusWorkingHistoryImportFlg(dbControl, map, CcusWorkingHistoryImportFlgUpdateAction.Excel5Import);
        }





        #endregion
        #endregion

    }
}
