/*
 * Imports a filled-in form-5 workbook of daily stamp counts per worker, validates it, and stages
 * the accepted rows in a temporary SQLite table. ImportForForm5 copies the source workbook to an
 * "Error__" file and opens that copy. It reads header cells at the fixed positions listed by
 * SetDataMappingInfo and checks them against database lookups and the selection held in
 * CurrentCondition, writing messages and yellow highlights into the copy as it goes.
 * GetExcel5FileData and GetRowDataFromExcel5 then walk the worker rows page by page, reading the
 * codes, names and period left in instance state by the header step. If any check failed, the
 * first error code is returned and the annotated copy is kept; otherwise the copy is deleted and
 * the rows go to the temporary table. UpsertRecord later writes one staged row into the daily and
 * monthly working-history tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010.Sql;
using RensaRix.Model.Sql;
using ManipulateCSV.DataMapper;
using NLog;
using SqliteController;
using BrisaTra;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// Excel帳票取込画面クラス
    /// </summary>
    public class Excel5FileImportFormModel : BaseModel
    {
        /// <summary>取込との対象が見つからないエラーのコード</summary>
        public const int iErrorNothingRecord = 8004;
        /// <summary>一時テーブルクリア失敗エラーのコード</summary>
        public const int iErrorFalseCreateTable = 8006;
        /// <summary>一時テーブル登録失敗エラーのコード</summary>
        public const int iErrorRegistTempTable = 8008;

        /// <summary>工事コード指定エラー</summary>
        public static readonly int ErrorNoConstructionCodeFound = 3081;
        /// <summary>工事コード照合エラー</summary>
        public static readonly int ErrorConstructionCodeEquality = 3082;
        /// <summary>報告事業者エラー</summary>
        public static readonly int ErrorNoOwnKyosaiKeiyakuCodeFound = 3083;
        /// <summary>元請事業者エラー</summary>
        public static readonly int ErrorNoPrimeKyosaiKeiyakuCodeFound = 3084;
        /// <summary>一次事業者エラー</summary>
        public static readonly int ErrorNoFirstKyosaiKeiyakuCodeFound = 3085;
        /// <summary>工事情報照合エラー（元請・一次）</summary>
        public static readonly int ErrorNoConsructionTreeFoundPF = 3086;
        /// <summary>工事情報照合エラー（報告・一次）</summary>
        public static readonly int ErrorNoConsructionTreeFoundFO = 3087;
        /// <summary>報告事業者の照合エラー</summary>
        public static readonly int ErrorOwnKyosaiKeiyakuCodeEquality = 3088;
        /// <summary>被共済者エラー</summary>
        public static readonly int ErrorKyosaiWorkerCodeEquality = 3089;
        /// <summary>報告期間照合エラー</summary>
        public static readonly int ErrorCutoffDayReportingDateEquality = 3090;
        /// <summary>就労印紙枚数の数字でない文字入力エラー</summary>
        public static readonly int ErrorDateStampIsNotNumeric = 3091;
        /// <summary>就労印紙枚数の値エラー</summary>
        public static readonly int ErrorDateStampIsInvalid = 3092;
        /// <summary>就労印紙印紙合計エラー</summary>
        public static readonly int ErrorDateStampsSumEquality = 3093;
        /// <summary>事務委託エラー</summary>
        public static readonly int ErrorConsignorNotAgreed = 3094;
        /// <summary>工事とワーカーの照合エラー</summary>
        public static readonly int ErrorNoConstructionAndWorkerFound = 3095;
        /// <summary>報告期間が無効エラー</summary>
        public static readonly int ErrorReportingDateIsInvalid = 3096;
        /// <summary>報告期間が未来の日付エラー</summary>
        public static readonly int ErrorReportingDateIsFuture = 3097;
        /// <summary>工事細目にない報告期間の日付エラー</summary>
        public static readonly int ErrorReportingDayExcessOrDeficien = 3099;
        /// <summary>
        /// Returned when the sheet's site_id cell differs from the site_id column of the
        /// construction record found for the sheet's construction code.
        /// </summary>
        public static readonly int ErrorDifferenceSiteId = 3098;

        /// <summary>エラー帳票の保存失敗エラーのコード</summary>
        public const int ErrorFileSaveError = 9001;

        /// <summary>総合計行の場所を取る識別コード</summary>
        public const int iRetSummaryRow = -1;
        /// <summary>次のページが存在しない場合のコード</summary>
        public const int iRetNoData = -2;
        /// <summary>
        /// Key that ImportForForm5 always puts into its returnMap. The value starts as "N" and
        /// becomes "Y" only when the first-tier contractor code cell reads 未加入.
        /// </summary>
        public const string CorporateNumberExistence = "CorporateNumberExistence";

        /// <summary>初期値用定数</summary>
        private const int iInitRetStatus = 000;

        /// <summary>logger</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>新仕様様式５号利用のExcelクラス</summary>
        private readonly ExcelCreate _objExcelCreator;

        /// <summary>工事作業履歴データ保持用</summary>
        private List<WorkingHistoryCsv> _objWorkingHistory;

        /// <summary>取込対象データ保持用</summary>
        private List<HashMap> _lstInputStyleWorkingHistory;

        /// <summary>処理中のExcelブック</summary>
        private object _objExcelBook;

        /// <summary>
        /// Template name that ImportForForm5 passes to ExcelCreate.Initialize; it is assigned once
        /// in the constructor.
        /// </summary>
        private readonly string _stTemplateNameForm5;

        /// <summary>PageAdjust定数保持（５号１ページ目の行加算分）</summary>
        private static readonly int iTopPageAdjustForm5 = 34;
        /// <summary>ページセット数定数保持（５号１ページに登録可能な就業者数）</summary>
        private static readonly int iTopPageSetCountForm5 = 10;
        /// <summary>トータルスタート位置定数保持（５号の日別総数行の始まり）</summary>
        private static readonly int iTotalStartPosForm5 = 4;
        /// <summary>ColumnPos定数保持（５号の就業日数右端位置）</summary>
        private static readonly int iMaxColumnPosForm5 = 35;

        /// <summary>現在の状態保持オブジェクト</summary>
        private CurrentCondition _objCurrentCond;

        /// <summary>ヘッダマッピング用状態保持格納用配列</summary>
        private List<String>[] _lstSetTopHeaderDataMappingForm5;
        /// <summary>報告期間</summary>
        private List<String> _lstReportingDate;

        /// <summary>
        /// These five result fields are copied from the Prime, First and Construction properties
        /// only at the very end of a successful ImportForForm5 run.
        /// </summary>
        private string _stResultKyosaiKeiyakuCode;
        private string _stResultBranchCode;
        private string _stResultConstructionCode;
        private string _stResultFirstKyosaiKeiyakuCode;
        private string _stResultFirstBranchCode;

        /// <summary>
        /// Set in the constructor from CurrentCondition's temporary directory before ExcelCreate is
        /// built with it. The template is initialized against this same path.
        /// </summary>
        public String WorkSpacePath { get; set; }
        /// <summary>
        /// Start and end of the reporting period, formatted by Util.FormatDateTimeFromDateTime.
        /// Both stay empty when the period cells do not parse, and GetRowDataFromExcel5 then builds
        /// no dates and leaves cutoff_date empty.
        /// </summary>
        public String WorkingYearMonth1 { get; set; }
        public String WorkingYearMonth2 { get; set; }
        /// <summary>
        /// The Own, Prime and First fields first hold the raw cell text. On a database hit the
        /// names and branch codes are replaced by stored values, and after the checks the codes
        /// have their hyphens removed.
        /// </summary>
        public String OwnKyosaiKeiyakuCode { get; set; }
        public String OwnBranchCode { get; set; }
        public String OwnKyosaiKeiyakuName { get; set; }
        public String PrimeKyosaiKeiyakuCode { get; set; }
        public String PrimeBranchCode { get; set; }
        public String PrimeKyosaiKeiyakuName { get; set; }
        public String FirstKyosaiKeiyakuCode { get; set; }
        public String FirstBranchCode { get; set; }
        public String FirstKyosaiKeiyakuName { get; set; }
        public String ConstructionCode { get; set; }
        public String ConstructionName { get; set; }
        /// <summary>
        /// The Upper fields come from the caller's map, not from the workbook.
        /// </summary>
        public String UpperKyosaiKeiyakuCode { get; set; }
        public String UpperBranchCode { get; set; }
        public String UpperKyosaiKeiyakuName { get; set; }
        /// <summary>
        /// A single timestamp taken when the instance is built, so every row staged by one instance
        /// carries the same registered_at value.
        /// </summary>
        public String RegisteredAt { get; set; }
        /// <summary>
        /// Taken from the construction record that matches the sheet's construction code; it stays
        /// null when no record is found.
        /// </summary>
        public String ElectronicApplicationStatus { get; set; }
        /// <summary>
        /// Raw text of the site_id header cell, compared against the construction record.
        /// </summary>
        public String SiteId { get; set; }

        /// <summary>
        /// WorkSpacePath must be assigned before ExcelCreate is constructed. SetDataMappingInfo
        /// replaces the empty mapping array, so ImportForForm5 depends on the constructor having
        /// run it. ConstructionName, ElectronicApplicationStatus and SiteId are not initialized
        /// here and stay null until an import assigns them.
        /// </summary>
        public Excel5FileImportFormModel()
        {
            _stTemplateNameForm5 = "事務受託様式５号";
            _objCurrentCond = CurrentCondition.GetInstance();  // 現在の状態を保持するクラスを取得
            _lstSetTopHeaderDataMappingForm5 = new List<string>[0];
            _lstReportingDate = new List<string>();
            _stResultKyosaiKeiyakuCode = "";
            _stResultBranchCode = "";
            _stResultConstructionCode = "";
            _stResultFirstKyosaiKeiyakuCode = "";
            _stResultFirstBranchCode = "";
            
            WorkSpacePath = _objCurrentCond.TemporaryDirectoryPath.ToString();
            _objExcelCreator = new ExcelCreate(WorkSpacePath);

            SetDataMappingInfo();

            OwnKyosaiKeiyakuCode = String.Empty;
            OwnBranchCode = String.Empty;
            OwnKyosaiKeiyakuName = String.Empty;
            PrimeKyosaiKeiyakuCode = String.Empty;
            PrimeBranchCode = String.Empty;
            PrimeKyosaiKeiyakuName = String.Empty;
            FirstKyosaiKeiyakuCode = String.Empty;
            FirstBranchCode = String.Empty;
            FirstKyosaiKeiyakuName = String.Empty;
            ConstructionCode = String.Empty;
            UpperBranchCode = String.Empty;
            UpperKyosaiKeiyakuCode = String.Empty;
            UpperKyosaiKeiyakuName = String.Empty;
            RegisteredAt = DateTime.Now.ToString("yyyyMMddHHmmss");
            WorkingYearMonth1 = String.Empty;
            WorkingYearMonth2 = String.Empty;
        }

        /// <summary>
        /// インスタンス開放時の処理
        /// </summary>
        ~Excel5FileImportFormModel()
        {
            // Releases the ExcelCreate instance when the model is finalized.
            _objExcelCreator.Dispose();
        }

        /// <summary>
        /// Runs in a fixed order: prepare the template, make and open the error copy, run the
        /// header checks, check the period and day headers, check consignor agreement, read the day
        /// labels, read the rows, save the copy, and then either report the first error or stage
        /// the rows. Validation failures are collected rather than returned, so every bad cell gets
        /// a message in one pass. A reader or writer failure, meaning any code greater than
        /// C_NO_ERROR, returns at once without saving the copy.
        /// </summary>
        public int ImportForForm5(ref DbControl dbControl, HashMap map, out HashMap returnMap)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;

            returnMap = new HashMap();
            // The default is "N"; the 未加入 branch below is the only place that changes it.
            returnMap.Put(CorporateNumberExistence, "N");

            // Path of the source workbook. The error copy is created in the same directory, and
            // the last-write time of this file is read when rows are staged.
            string stTargetFileName = map.Get("FILE_NAME");

            // Collects validation codes in the order they are found. Only the first one is
            // returned, so the order of the checks below decides which code the caller sees.
            List<Int32> iErrorTypeHolder = new List<Int32>();

            // Fails before any file is copied, so a template problem leaves nothing behind on
            // disk.
            int iRetCreateErrPan = _objExcelCreator.Initialize(_stTemplateNameForm5, WorkSpacePath, 3);
            if (ApplicationCommon.C_NO_ERROR < iRetCreateErrPan)
            {
                return iRetCreateErrPan;
            }

            String stCreateFilePath;
            // Copies the source to "Error__" plus its file name in the same folder, overwriting
            // any earlier copy; for example, a.xlsx becomes Error__a.xlsx. All later reads and
            // annotations use this copy, so the source is never changed.
            bool bRetTestCanSave = CreateErrFile(stTargetFileName, out stCreateFilePath);
            if (bRetTestCanSave == false)
            {
                return ErrorFileSaveError;
            }

            // Opens sheet 0 of the copy into _objExcelBook. Every read and write helper below uses
            // this book until EndTran saves it.
            int iRetOpenSheet = _objExcelCreator.StartTran(0, stCreateFilePath, out _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetOpenSheet)
            {
                return iRetOpenSheet;
            }

            // Builds a map from item name to a two-element list [column, row]. For example,
            // "ConstructionCode" maps to [3, 12].
            HashMap hmapSetTopHeaderDataMapping = new HashMap();
            int iSetTopHeaderDataMappingCounter = 0;
            foreach (List<String> lstSetTopHeaderDataMappingForm5 in _lstSetTopHeaderDataMappingForm5)
            {
                hmapSetTopHeaderDataMapping.Put(lstSetTopHeaderDataMappingForm5[0].ToString(), new List<int>() { int.Parse(lstSetTopHeaderDataMappingForm5[1]), int.Parse(lstSetTopHeaderDataMappingForm5[2]) });
                iSetTopHeaderDataMappingCounter += 1;
            }

            int iRetGetCellValue = ApplicationCommon.C_NO_ERROR;
            string stGetWhatKindOfValue = String.Empty;
            string stGetCellValue = String.Empty;

            // Each header read follows the same pattern: look up the position, read the cell from
            // sheet 0, and return at once on a reader error. _lstCellPos is left pointing at the
            // cell just read, so a message for that value is written over that same cell.
            stGetWhatKindOfValue = "ConstructionCode";
            List<int> _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            ConstructionCode = stGetCellValue;

            // 工事コードで工事情報を検索する
            DataTable _dtConstruction = SearchConstructionCode(dbControl, ConstructionCode);
            // When no construction matches, the code is recorded and the message replaces the cell
            // text. The site_id comparison below is then skipped, because it is guarded by
            // Rows.Count.
            if (_dtConstruction.Rows.Count == 0)
            {
                iErrorTypeHolder.Add(ErrorNoConstructionCodeFound);
                string stWriteErrorInCellText = ConstructionCode + "の工事情報は登録されていません";
                int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                {
                    return iRetErrorWriting;
                }
            }
            else
            {
                // Row 0 of the result is used; any further matching rows are ignored.
                ConstructionName = _dtConstruction.Rows[0]["construction_name"].ToString();
                ElectronicApplicationStatus = _dtConstruction.Rows[0]["electronic_application_status"].ToString();
                // The sheet's construction code must equal the construction currently selected in
                // CurrentCondition, compared as plain strings.
                if (_objCurrentCond.SelectedConstructionCode != ConstructionCode)
                {
                    iErrorTypeHolder.Add(ErrorConstructionCodeEquality);
                    string stWriteErrorInCellText = ConstructionCode + "は工事情報と一致していません";
                    int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                    if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                    {
                        return iRetErrorWriting;
                    }
                }
            }

            // Compared only when a construction record exists. A DB null becomes an empty string,
            // so a null site_id matches a blank cell.
            stGetWhatKindOfValue = "site_id";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            SiteId = stGetCellValue;
            if ((0 < _dtConstruction.Rows.Count) && (SiteId.Equals(Util.DbNullToStringEmpty(_dtConstruction.Rows[0]["site_id"])) == false))
            { 
                iErrorTypeHolder.Add(ErrorDifferenceSiteId);
                string stWriteErrorInCellText = SiteId + "は工事情報と一致していません";
                int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                {
                    return iRetErrorWriting;
                }
            }

            // The company name comes from the OwnCompanyName cell (column 3, row 5). The code is
            // then read from the cell mapped as OwnKyosaiKeiyakuName (column 3, row 8).
            stGetWhatKindOfValue = "OwnCompanyName";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            OwnKyosaiKeiyakuName = stGetCellValue;

            stGetWhatKindOfValue = "OwnKyosaiKeiyakuName";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            OwnKyosaiKeiyakuCode = stGetCellValue;

            // SearchCompany strips hyphens from the code before querying. _dtConstruction is
            // reused to hold this company result. On a miss, the message goes into the code cell
            // at column 3, row 8.
            _dtConstruction = SearchCompany(dbControl, OwnKyosaiKeiyakuCode, OwnKyosaiKeiyakuName);
            if (_dtConstruction.Rows.Count == 0)
            {
                iErrorTypeHolder.Add(ErrorNoOwnKyosaiKeiyakuCodeFound);
                string stWriteErrorInCellText = OwnKyosaiKeiyakuCode + "の共済契約者情報は登録されていません";
                int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                {
                    return iRetErrorWriting;
                }
            }
            else
            {
                // On a hit, the branch code and the name from the database replace the values read
                // from the sheet.
                OwnBranchCode = _dtConstruction.Rows[0]["branch_code"].ToString();
                OwnKyosaiKeiyakuName = _dtConstruction.Rows[0]["kyosai_keiyaku_name"].ToString();
                // The sheet code is compared with hyphens removed, because CurrentCondition's
                // reporting company code is compared without them.
                if (_objCurrentCond.ReportingCompanyKyosaiKeiyakuCode != OwnKyosaiKeiyakuCode.Replace("-", string.Empty))
                {
                    iErrorTypeHolder.Add(ErrorOwnKyosaiKeiyakuCodeEquality);
                    string stWriteErrorInCellText = OwnKyosaiKeiyakuCode + "は報告事業者と一致していません";
                    int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                    if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                    {
                        return iRetErrorWriting;
                    }
                }
            }

            // The prime contractor is only checked for existence. Unlike the reporting company, it
            // is not compared with CurrentCondition.
            stGetWhatKindOfValue = "PrimeCompanyName";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            PrimeKyosaiKeiyakuName = stGetCellValue;

            stGetWhatKindOfValue = "PrimeKyosaiKeiyakuCode";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            PrimeKyosaiKeiyakuCode = stGetCellValue;

            _dtConstruction = SearchCompany(dbControl, PrimeKyosaiKeiyakuCode, PrimeKyosaiKeiyakuName);
            if (_dtConstruction.Rows.Count == 0)
            {
                iErrorTypeHolder.Add(ErrorNoPrimeKyosaiKeiyakuCodeFound);
                string stWriteErrorInCellText = PrimeKyosaiKeiyakuCode + "の共済契約者情報は登録されていません";
                int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                {
                    return iRetErrorWriting;
                }
            }
            else
            {
                PrimeBranchCode = _dtConstruction.Rows[0]["branch_code"].ToString();
                PrimeKyosaiKeiyakuName = _dtConstruction.Rows[0]["kyosai_keiyaku_name"].ToString();
            }

            // The first-tier name is read from FirstCompanyName2 (column 21, row 18), not from
            // FirstCompanyName (column 1, row 3).
            stGetWhatKindOfValue = "FirstCompanyName2";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            FirstKyosaiKeiyakuName = stGetCellValue;

            stGetWhatKindOfValue = "FirstKyosaiKeiyakuCode";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }
            FirstKyosaiKeiyakuCode = stGetCellValue;

            // 一次事業者が"未加入"の場合、一次事業者の照合を行わない
            if(FirstKyosaiKeiyakuCode.Trim() == "未加入")
            {
                returnMap.Put(CorporateNumberExistence, "Y");
            }
            else
            {
                _dtConstruction = SearchCompany(dbControl, FirstKyosaiKeiyakuCode, FirstKyosaiKeiyakuName);
                if (_dtConstruction.Rows.Count == 0)
                {
                    iErrorTypeHolder.Add(ErrorNoFirstKyosaiKeiyakuCodeFound);
                    string stWriteErrorInCellText = FirstKyosaiKeiyakuCode + "の共済契約者情報は登録されていません";
                    int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                    if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                    {
                        return iRetErrorWriting;
                    }
                }
                else
                {
                    FirstBranchCode = _dtConstruction.Rows[0]["branch_code"].ToString();
                    FirstKyosaiKeiyakuName = _dtConstruction.Rows[0]["kyosai_keiyaku_name"].ToString();

                    // Passing an empty own code makes SearchConstructionTree leave that filter
                    // out, so this query checks only the prime and first-tier pair for the
                    // construction.
                    _dtConstruction = SearchConstructionTree(dbControl, ConstructionCode, string.Empty, PrimeKyosaiKeiyakuCode, FirstKyosaiKeiyakuCode);
                    if (_dtConstruction.Rows.Count == 0)
                    {
                        iErrorTypeHolder.Add(ErrorNoConsructionTreeFoundPF);
                        string stWriteErrorInCellText = FirstKyosaiKeiyakuCode + "の一次事業者と元請事業者の組合せに誤りがあります";
                        int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                        if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                        {
                            return iRetErrorWriting;
                        }
                    }

                    // The second tree check leaves out the prime code and checks the reporting
                    // company and first-tier pair. Both tree messages go to the same first-tier
                    // code cell, so the later message replaces the earlier one.
                    _dtConstruction = SearchConstructionTree(dbControl, ConstructionCode, OwnKyosaiKeiyakuCode, string.Empty, FirstKyosaiKeiyakuCode);
                    if (_dtConstruction.Rows.Count == 0)
                    {
                        iErrorTypeHolder.Add(ErrorNoConsructionTreeFoundFO);
                        string stWriteErrorInCellText = FirstKyosaiKeiyakuCode + "の報告事業者と一次事業者の組合せに誤りがあります";
                        int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, true);
                        if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                        {
                            return iRetErrorWriting;
                        }
                    }

                    // Gives the caller the hyphen-free first-tier code and its database branch
                    // code for later upserts.
                    returnMap.Put("first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode.Replace("-", string.Empty));
                    returnMap.Put("first_branch_code", FirstBranchCode);
                }
            }

            // From here on, codes are held without hyphens, and these are the values
            // GetRowDataFromExcel5 copies into each staged row.
            OwnKyosaiKeiyakuCode = OwnKyosaiKeiyakuCode.Replace("-", string.Empty);
            PrimeKyosaiKeiyakuCode = PrimeKyosaiKeiyakuCode.Replace("-", string.Empty);
            FirstKyosaiKeiyakuCode = FirstKyosaiKeiyakuCode.Replace("-", string.Empty);
            UpperBranchCode = map.Get("upper_branch_code");
            UpperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            UpperKyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");

            // Set by any period error. When set, the per-day header check on row 22 is skipped,
            // since it would only repeat the problem.
            bool bSkipReportingDateCheck = false;

            // 報告期間チェック
            string stEndDay = String.Empty;
            string stEndYear = String.Empty;
            string stEndMonth = String.Empty;
            string stStartDay = String.Empty;
            string stStartYear = String.Empty;
            string stStartMonth = String.Empty;

            stGetWhatKindOfValue = "EndDay";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stEndDay, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            stGetWhatKindOfValue = "EndYear";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stEndYear, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            stGetWhatKindOfValue = "EndMonth";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stEndMonth, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            stGetWhatKindOfValue = "StartDay";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stStartDay, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            stGetWhatKindOfValue = "StartYear";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stStartYear, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            stGetWhatKindOfValue = "StartMonth";
            _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
            iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stStartMonth, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            // 1 byteの場合、先頭に0追加
            if (stStartMonth.Length == 1)
            {
                //1 byteの場合
                stStartMonth = "0" + stStartMonth;
            }
            if (stStartDay.Length == 1)
            {
                //1 byteの場合
                stStartDay = "0" + stStartDay;
            }
            if (stEndMonth.Length == 1)
            {
                //1 byteの場合
                stEndMonth = "0" + stEndMonth;
            }
            if (stEndDay.Length == 1)
            {
                //1 byteの場合
                stEndDay = "0" + stEndDay;
            }

            // Either value is null when its joined text does not parse as a date.
            DateTime? dDateStart = Util.FormatDateTimeFromString(Util.FormatDateTimeStringChanger(stStartYear + stStartMonth + stStartDay, true));
            DateTime? dDateTo = Util.FormatDateTimeFromString(Util.FormatDateTimeStringChanger(stEndYear + stEndMonth + stEndDay, true));

            // An unparseable start or end is reported once over the whole period row.
            // WorkingYearMonth1 and WorkingYearMonth2 are then never set.
            if ((dDateStart == null) || (dDateTo == null))
            {
                iErrorTypeHolder.Add(ErrorReportingDateIsInvalid);
                string stWritingReportingDateErrorMes = "報告期間の日付が正しくありません";
                int iRetWriting = WriteErrorInReportingDate(stWritingReportingDateErrorMes);
                if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                {
                    return iRetWriting;
                }
                bSkipReportingDateCheck = true;
            }
            else
            {
                string stDateFrom = String.Empty;
                string stDateTo = String.Empty;
                // Computes the period expected for the start date from the selected construction's
                // cutoff day, start date and completion date. The sheet's start and end must both
                // equal it exactly.
                ApplicationCommon.GetMonthInCutoffDateWithPeriodOfConstruction(dDateStart.Value, _objCurrentCond.SelectedConstructionCutoffDay, _objCurrentCond.SelectedConstructionStartingDate, _objCurrentCond.SelectedConstructionCompletionDate, out stDateFrom, out stDateTo);
                DateTime? DateToWork = Util.FormatDateTimeFromString(stDateTo, false);
                DateTime? DateFromWork = Util.FormatDateTimeFromString(stDateFrom, false);

                if ((DateToWork.Equals(dDateTo.Value) == false) 
                    || (DateFromWork.Equals(dDateStart.Value) == false))
                {
                    iErrorTypeHolder.Add(ErrorCutoffDayReportingDateEquality);
                    string stWritingReportingDateErrorMes = "工事の締日と異なる報告期間が設定されています";
                    int iRetWriting = WriteErrorInReportingDate(stWritingReportingDateErrorMes);
                    if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                    {
                        return iRetWriting;
                    }
                    bSkipReportingDateCheck = true;
                }

                // 報告期間の未来チェック
                if ((Util.FormatDateTimeFromString(stDateFrom, false) > DateTime.Today))
                {
                    iErrorTypeHolder.Add(ErrorReportingDateIsFuture);
                    string stWritingReportingDateErrorMes = "未来の報告期間が設定されています";
                    int iRetWriting = WriteErrorInReportingDate(stWritingReportingDateErrorMes);
                    if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                    {
                        return iRetWriting;
                    }
                    bSkipReportingDateCheck = true;
                }

                if (bSkipReportingDateCheck == false)
                {
                    // Becomes true once a day cell equals the period's last day. After that, blank
                    // cells are accepted, because a short period leaves its trailing day cells
                    // empty.
                    bool bFlgLastReportingDate = false;
                    // Covers WorkingDay01 to WorkingDay30. Cell i must show the day number of
                    // start + (i - 1), with an optional trailing 日. For example, for a period
                    // starting on the 21st, WorkingDay01 must be 21 and WorkingDay11 must be 1
                    // once a 30-day month rolls over.
                    for (int i = 1; i < 31; i++)
                    {
                        string stGetWhatKindOfValue2 = "";
                        //日付列名の作成 - 02の部分作成
                        if (i < 10)
                        {
                            stGetWhatKindOfValue2 = "WorkingDay0" + i.ToString();
                        }
                        else
                        {
                            stGetWhatKindOfValue2 = "WorkingDay" + i.ToString();
                        }

                        _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue2);
                        // The read result is not checked here; only the cell text decides the
                        // outcome.
                        iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
                        if (stGetCellValue.Equals(string.Empty) == false)
                        {
                            int iReportingDate;
                            if (int.TryParse(stGetCellValue.Replace("日", ""), out iReportingDate) == false)
                            {
                                iErrorTypeHolder.Add(ErrorReportingDayExcessOrDeficien);
                                string stWritingReportingDateErrorMes = "日付が正しくありません。報告期間内に対応していない日付、または不足している日付があります。";
                                int iRetWriting = WriteErrorInReportingDateColumn(stWritingReportingDateErrorMes);
                                if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                                {
                                    return iRetWriting;
                                }
                                // The first bad day cell stops the loop, so row 22 gets at most
                                // one message.
                                break;
                            }
                            else
                            {
                                DateTime dtReportingDate = dDateStart.Value.AddDays(i - 1);
                                // Fails when the day number does not match the expected date, or
                                // when the expected date is already past the end of the period.
                                if ((int.Parse(dtReportingDate.Day.ToString()) != iReportingDate) 
                                    || (dDateTo < dtReportingDate))
                                {
                                    iErrorTypeHolder.Add(ErrorReportingDayExcessOrDeficien);
                                    string stWritingReportingDateErrorMes = "日付が正しくありません。報告期間内に対応していない日付、または不足している日付があります。";
                                    int iRetWriting = WriteErrorInReportingDateColumn(stWritingReportingDateErrorMes);
                                    if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                                    {
                                        return iRetWriting;
                                    }
                                    break;
                                }
                                else
                                {
                                    if (dDateTo.Value.Day == iReportingDate)
                                    {
                                        bFlgLastReportingDate = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 日付の入力ができていない場合
                            if (bFlgLastReportingDate == false)
                            {
                                iErrorTypeHolder.Add(ErrorReportingDayExcessOrDeficien);
                                string stWritingReportingDateErrorMes = "日付が正しくありません。報告期間内に対応していない日付、または不足している日付があります。";
                                int iRetWriting = WriteErrorInReportingDateColumn(stWritingReportingDateErrorMes);
                                if (ApplicationCommon.C_NO_ERROR < iRetWriting)
                                {
                                    return iRetWriting;
                                }
                                break;
                            }
                        }
                    }
                }

                // Set whenever both dates parsed, even if they failed the cutoff or future checks.
                // Rows then still get dates, but the import fails through the recorded code.
                WorkingYearMonth1 = Util.FormatDateTimeFromDateTime(dDateStart);
                WorkingYearMonth2 = Util.FormatDateTimeFromDateTime(dDateTo);
            }

            // 事務委託の同意を確認する
            if ((_objCurrentCond.SelectedContractorKyosaiKeiyakuCode != _objCurrentCond.ReportingCompanyKyosaiKeiyakuCode) 
                || (_objCurrentCond.SelectedContractorBranchCode != _objCurrentCond.ReportingCompanyBranchCode))
            {
                stGetWhatKindOfValue = "ConsignorAgreement";
                _lstCellPos = (List<int>)hmapSetTopHeaderDataMapping.GetObject(stGetWhatKindOfValue);
                iRetGetCellValue = _objExcelCreator.GetDataInCellTr(0, _lstCellPos[0], _lstCellPos[1], out stGetCellValue, _objExcelBook);
                if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
                {
                    return iRetGetCellValue;
                }

                // Only the exact text ○ counts as agreement; a blank cell or any other mark fails.
                if ((stGetCellValue.Length == 0) || (stGetCellValue.Equals("○") == false))
                {
                    iErrorTypeHolder.Add(ErrorConsignorNotAgreed);
                    string stWriteErrorInCellText = "事務委託の同意欄が未入力です";
                    // The first call blanks the cell and highlights it. The second writes the
                    // message without adding highlight, and only the second call's result is
                    // checked.
                    int iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], String.Empty);
                    iRetErrorWriting = WriteErrorInCell(0, _lstCellPos[0], _lstCellPos[1], stWriteErrorInCellText, false);
                    if (ApplicationCommon.C_NO_ERROR < iRetErrorWriting)
                    {
                        return iRetErrorWriting;
                    }
                }
            }

            // Reads 31 cells from column 4 of row 22. Row checks use them as day labels in
            // messages, and row building uses them to decide which days get a date.
            iRetGetCellValue = _objExcelCreator.GetDataInCellHorisontalTr(0, iTotalStartPosForm5, 22, out _lstReportingDate, 31, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetGetCellValue)
            {
                return iRetGetCellValue;
            }

            // Row errors are reported as the first row's code. Rows with errors, and non-worker
            // rows, are left out of _lstInputStyleWorkingHistory.
            int iRetGetDataFromExcel = GetExcel5FileData(dbControl);
            if (ApplicationCommon.C_NO_ERROR < iRetGetDataFromExcel)
            {
                iErrorTypeHolder.Add(iRetGetDataFromExcel);
            }

            // Adds 8004 when no worker row passed, whether the sheet has no rows or every row
            // failed. Because earlier codes come first, 8004 is returned only when nothing else
            // failed.
            if (_lstInputStyleWorkingHistory.Count() == 0)
            {
                iErrorTypeHolder.Add(iErrorNothingRecord);
            }

            //Bookの保存と終了
            int iRetEndTran = _objExcelCreator.EndTran(_objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < iRetEndTran)
            {
                return iRetEndTran;
            }

            // On failure the Error__ copy stays on disk and the temporary table is left untouched.
            if (0 < iErrorTypeHolder.Count)
            {
                return iErrorTypeHolder[0];
            }

            // On success the annotated copy is not needed, so it is deleted. The temporary table
            // is cleared before new rows are inserted, so rows from an earlier import do not mix
            // in.
            File.Delete(stCreateFilePath);
            string stDeleteTemporaryTable = Excel5FileImportFormSql.ClearTwInputStyleWorkingHistory();
            if (ExecuteSqlFromSqlite(dbControl, stDeleteTemporaryTable) == false)
            {
                iRet = iErrorFalseCreateTable;
                return iRet;
            }

            if (RegistTempInputStyleWorkingHistory(dbControl, map.Get("FILE_NAME")) == false)
            {
                iRet = iErrorRegistTempTable;
                return iRet;
            }

            // Result fields are updated only on a fully successful import.
            _stResultKyosaiKeiyakuCode = PrimeKyosaiKeiyakuCode;
            _stResultBranchCode = PrimeBranchCode;
            _stResultConstructionCode = ConstructionCode;
            _stResultFirstKyosaiKeiyakuCode = FirstKyosaiKeiyakuCode;
            _stResultFirstBranchCode = FirstBranchCode;
            
            return iRet;
        }

        /// <summary>
        /// 下請事業者情報を照会のデータを取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <param name="ownKyosaiKeiyakuCode"></param>
        /// <param name="ownBranchCode"></param>
        /// <returns></returns>
        public DataTable GetUpperCompanyInformation(SqliteController.DbControl dbControl, string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode", ownBranchCode),
            };
            //SQLの取得
            string sql = WorkingHistoryFormSql.GetSqlUpperCompanyInformation();
            //下請事業者情報を照会の検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// 就労履歴データにレコードを作成します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public int UpsertRecord(ref DbControl dbControl, DataRow row, HashMap map)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;
            DateTime cutOffDate = (Util.FormatDateTimeFromString(row["cutoff_date"].ToString(), false)).Value;
            DateTime startDate = (Util.FormatDateTimeFromString(row["date_01_ymd"].ToString(), false)).Value;

            //先月度に存在するか確認する(Yes:Update/No:Insert)
            string workingYearMonth1 = startDate.ToString("yyyyMM");
            string workingYearMonth2 = cutOffDate.ToString("yyyyMM");
            List<int>[] columnList = null;
            CreateColumnList(startDate, cutOffDate, out columnList);
            UpsertRecordAtMonth(dbControl, row, columnList, workingYearMonth1, map);

            return iRet;
        }

        /// <summary>
        /// 一時テーブルの一覧を取得
        /// </summary>
        /// <returns>一時テーブルのデータ</returns>
        public DataTable SearchTempInputStyleWorkingHistory(DbControl dbControl)
        {
            // Reads back the rows that RegistTempInputStyleWorkingHistory staged.
            string sql = Excel5FileImportFormSql.SearchTwInputStyleWorkingHistory();
            return dbControl.QuerySelect(sql);
        }

        public DataTable SearchCompany(SqliteController.DbControl dbControl, string KyosaiKeiyakuCode, string KyosaiKeiyakuName)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode.Replace("-", string.Empty)),
                new SQLiteParameter("@KyosaiKeiyakuName", KyosaiKeiyakuName),
            };
            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlSearchCompany();
            //共済契約者の検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// The code is bound unchanged, with no hyphen removal.
        /// </summary>
        public DataTable SearchConstructionCode(SqliteController.DbControl dbControl, string ConstructionCode)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@constructionCode", ConstructionCode),
            };
            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlSearchConstructionCode();
            //工事コードの検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// An empty code leaves its filter out: each flag passed to GetSqlSearchConstructionTree is
        /// true only for a non-empty argument. The test uses the argument as passed, before hyphen
        /// removal.
        /// </summary>
        public DataTable SearchConstructionTree(SqliteController.DbControl dbControl, string ConstructionCode, string OwnKyosaiKeiyakuCode = "", string PrimeKyosaiKeiyakuCode = "", string FirstKyosaiKeiyakuCode = "")
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@constructionCode", ConstructionCode),
                new SQLiteParameter("@OwnKyosaiKeiyakuCode", OwnKyosaiKeiyakuCode.Replace("-", string.Empty)),
                new SQLiteParameter("@PrimeKyosaiKeiyakuCode", PrimeKyosaiKeiyakuCode.Replace("-", string.Empty)),
                new SQLiteParameter("@FirstKyosaiKeiyakuCode", FirstKyosaiKeiyakuCode.Replace("-", string.Empty)),
            };
            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlSearchConstructionTree(!OwnKyosaiKeiyakuCode.Equals(string.Empty), !PrimeKyosaiKeiyakuCode.Equals(string.Empty), !FirstKyosaiKeiyakuCode.Equals(string.Empty));
            //被共済者の検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// The worker code has its hyphens removed before binding, matching the hyphen-free
        /// kyosai_worker_code that GetRowDataFromExcel5 stages.
        /// </summary>
        public DataTable SearchWorkerCode(SqliteController.DbControl dbControl, string KyosaiWorkerCode)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@KyosaiWorkerCode", KyosaiWorkerCode.Replace("-", string.Empty)),
            };
            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlSearchWorkerCode();
            //被共済者の検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// Matches a worker against a construction. GetRowDataFromExcel5 calls it only after
        /// SearchWorkerCode has found the worker.
        /// </summary>
        public DataTable SearchConstructionAndWorker(SqliteController.DbControl dbControl, string ConstructionCode, string KyosaiWorkerCode)
        {
            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@constructionCode", ConstructionCode),
                new SQLiteParameter("@KyosaiWorkerCode", KyosaiWorkerCode.Replace("-", string.Empty)),
            };
            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlSearchConstructionAndWorker();
            //被共済者の検索
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        /// <summary>
        /// DataMappingする予定の対象を設定
        /// パラメータの説明：1.項目名 2.列 3.行
        /// </summary>
        private void SetDataMappingInfo()
        {
            // Positions are {name, column, row}. The 31 WorkingDay entries cover columns 4 to 34
            // of row 22, the same span read as day labels, and worker rows begin on the next row,
            // 23. Entries not read by ImportForForm5, such as Address or Tel, only fill the map.
            _lstSetTopHeaderDataMappingForm5 = new List<String>[] {
                new List<String> { "ReferenceNumberFormat5", "29", "2" },
                new List<String> { "FirstCompanyName", "1", "3" },
                new List<String> { "NowYearFormat5", "29", "3" },
                new List<String> { "NowMonthFormat5", "32", "3" },
                new List<String> { "NowDayFormat5", "34", "3" },
                new List<String> { "OwnCompanyName", "3", "5" },
                new List<String> { "Address", "3", "6" },
                new List<String> { "Tel", "3", "7" },
                new List<String> { "OwnKyosaiKeiyakuName", "3", "8" },
                new List<String> { "ccus_company_id", "3", "9" },
                new List<String> { "ConstructionName", "3", "11" },
                new List<String> { "ConstructionCode", "3", "12" },
                new List<String> { "site_id", "3", "13" },
                new List<String> { "Remarks", "3", "15" },
                new List<String> { "PrimeKyosaiKeiyakuCode", "3", "17" },
                new List<String> { "PrimeCompanyName", "3", "18" },
                new List<String> { "FirstKyosaiKeiyakuCode", "21", "17" },
                new List<String> { "FirstCompanyName2", "21", "18" },
                new List<String> { "StartYear", "15", "21" },
                new List<String> { "StartMonth", "18", "21" },
                new List<String> { "StartDay", "20", "21" },
                new List<String> { "EndYear", "23", "21" },
                new List<String> { "EndMonth", "26", "21" },
                new List<String> { "EndDay", "28", "21" },
                new List<String> { "WorkingDay01", "4", "22" },
                new List<String> { "WorkingDay02", "5", "22" },
                new List<String> { "WorkingDay03", "6", "22" },
                new List<String> { "WorkingDay04", "7", "22" },
                new List<String> { "WorkingDay05", "8", "22" },
                new List<String> { "WorkingDay06", "9", "22" },
                new List<String> { "WorkingDay07", "10", "22" },
                new List<String> { "WorkingDay08", "11", "22" },
                new List<String> { "WorkingDay09", "12", "22" },
                new List<String> { "WorkingDay10", "13", "22" },
                new List<String> { "WorkingDay11", "14", "22" },
                new List<String> { "WorkingDay12", "15", "22" },
                new List<String> { "WorkingDay13", "16", "22" },
                new List<String> { "WorkingDay14", "17", "22" },
                new List<String> { "WorkingDay15", "18", "22" },
                new List<String> { "WorkingDay16", "19", "22" },
                new List<String> { "WorkingDay17", "20", "22" },
                new List<String> { "WorkingDay18", "21", "22" },
                new List<String> { "WorkingDay19", "22", "22" },
                new List<String> { "WorkingDay20", "23", "22" },
                new List<String> { "WorkingDay21", "24", "22" },
                new List<String> { "WorkingDay22", "25", "22" },
                new List<String> { "WorkingDay23", "26", "22" },
                new List<String> { "WorkingDay24", "27", "22" },
                new List<String> { "WorkingDay25", "28", "22" },
                new List<String> { "WorkingDay26", "29", "22" },
                new List<String> { "WorkingDay27", "30", "22" },
                new List<String> { "WorkingDay28", "31", "22" },
                new List<String> { "WorkingDay29", "32", "22" },
                new List<String> { "WorkingDay30", "33", "22" },
                new List<String> { "WorkingDay31", "34", "22" },
                new List<String> { "ConsignorAgreement", "32", "6" }
            };
        }

        /// <summary>
        /// SQLite Execute Method
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        /// <param name="lstSqlParam"></param>
        private bool ExecuteSqlFromSqlite(DbControl dbControl, string stSql, List<SQLiteParameter[]> lstSqlParam)
        {
            bool bRet = true;
            try
            {
                dbControl.ExecuteQuery(stSql, lstSqlParam);
            }
            catch (System.Exception)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// SQLite Execute Method
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        private bool ExecuteSqlFromSqlite(DbControl dbControl, string stSql)
        {
            // Same as the overload above but without parameters;
            // RegistTempInputStyleWorkingHistory's caller uses it to clear the temporary table.
            bool bRet = true;
            try
            {
                dbControl.ExecuteQuery(stSql);
            }
            catch (System.Exception)
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// セル列リストを作成
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="cutOffDate"></param>
        /// <param name="columnList"></param>
        private static void CreateColumnList(DateTime startDate, DateTime cutOffDate, out List<int>[] columnList)
        {
            DateTime workDate = startDate;
            List<int> list1 = new List<int>();
            while (workDate.ToString("yyyyMM") != cutOffDate.ToString("yyyyMM"))
            {
                list1.Add(workDate.Day);
                workDate = workDate.AddDays(1);
            }
            List<int> list2 = new List<int>();
            while (workDate <= cutOffDate)
            {
                list2.Add(workDate.Day);
                workDate = workDate.AddDays(1);
            }

            columnList = new List<int>[] { list1, list2 };
        }

        /// <summary>
        /// 就労履歴データにレコードを作成します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="columnListForUpdateByDate"></param>
        /// <param name="workingYearMonth"></param>
        private void UpsertRecordAtMonth(DbControl dbControl, DataRow row, List<int>[] columnListForUpdateByDate, string workingYearMonth, HashMap map)
        {
            //工事締日
            string cutoffDate = map.Get("cutoff_date");
            string dbFirstKyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
            string dbFirstBranchCode = map.Get("first_branch_code");
            string dbUpperKyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
            string dbUpperBranchCode = map.Get("upper_branch_code");
            string stUserName = map.Get("USER_NAME");

            List<SQLiteParameter> paramList = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()),
                new SQLiteParameter("@technicianId", row["technician_id"].ToString()),
                new SQLiteParameter("@lastName", row["last_name"].ToString()),
                new SQLiteParameter("@firstName", row["first_name"].ToString()),
                new SQLiteParameter("@updatedUser", "user"),
                new SQLiteParameter("@registeredUser", "user"),
                new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@branchCode", row["branch_code"].ToString()),
                new SQLiteParameter("@constructionCode", row["construction_code"].ToString()),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", dbFirstKyosaiKeiyakuCode),
                new SQLiteParameter("@firstBranchCode", dbFirstBranchCode),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", dbUpperKyosaiKeiyakuCode ),
                new SQLiteParameter("@upperBranchCode", dbUpperBranchCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@receiverBranchCode", row["upper_branch_code"].ToString()),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@reporterBranchCode", row["own_branch_code"].ToString()),
                new SQLiteParameter("@registeredUser", stUserName),
                new SQLiteParameter("@updatedUser", stUserName),
            };

            // Starts at the start month and moves forward only after a non-empty list is
            // processed. An empty list1 is skipped before the advance, so a single-month period is
            // written under the start month.
            string targetYearMonth = workingYearMonth;

            // Counts days across both lists, so temporary-row columns are read in order. For
            // example, with list1 = 21..30 and list2 = 1..20, date_01 feeds @date21, date_10 feeds
            // @date30, and date_11 feeds @date01 of the next month.
            int columnListMaxCount = 1;

            //「作業員の作業」が記載されたcolumnList分loop
            foreach (List<int> list in columnListForUpdateByDate)
            {
                if (list.Count == 0)
                {
                    continue;
                }
                
                //UpdateのSql取得
                string updateSql = WorkingHistoryFormSql.GetSqlUpdateWorkingHistory(list);
                //Insertのsql取得
                string insertSql = WorkingHistoryFormSql.GetSqlInsertWorkingHistory(list);
                //引数list設定
                List<SQLiteParameter> paramList2 = new List<SQLiteParameter>();
                paramList2.AddRange(paramList);
                paramList2.Add(new SQLiteParameter("@workingYearMonth", targetYearMonth));

                //「作業員の作業」が記載された１か月分loop
                int columnListCounter = list.Count;
                for (int p = 0; p < columnListCounter; p++)
                {
                    int columnNoDay = list[p];
                    // Day 0 never comes from CreateColumnList; such an entry would also not
                    // advance the row column counter.
                    if (columnNoDay == 0)
                    {
                        continue;
                    }

                    //画面DBの項目名取得
                    string parameterNameInputType = String.Format("@date{0:D2}InputType", columnNoDay);
                    string parameterNameStamps = String.Format("@date{0:D2}", columnNoDay);

                    //Excelの項目名取得
                    string columnNameInputType = "DATE_01_INPUT_TYPE";
                    columnNameInputType = columnNameInputType.Replace("01", columnListMaxCount.ToString("00"));

                    //Excelの項目名取得
                    string columnNameStamps = "date_01_stamps";
                    columnNameStamps = columnNameStamps.Replace("01", columnListMaxCount.ToString("00"));

                    paramList2.Add(new SQLiteParameter(parameterNameInputType, Util.DbNullToStringEmpty(row[columnNameInputType].ToString())));
                    paramList2.Add(new SQLiteParameter(parameterNameStamps, Util.DbNullToZero(row[columnNameStamps])));

                    //WORKING_DAY
                    string columnNameDate = "date_01_ymd";
                    columnNameDate = columnNameDate.Replace("01", columnListMaxCount.ToString("00"));
                    Util.DbNullToZero(row[columnNameDate]);

                    //日付は単純に加算する
                    columnListMaxCount += 1;
                }

                // With filterWorker true, the query looks for this worker's existing daily row in
                // the month. A positive row number means it exists and is updated in place.
                int rowNumber = GetNextRowNumberOnDaily(dbControl, paramList2.ToArray(), true);
                if (0 < rowNumber)
                {
                    //更新
                    paramList2.Add(new SQLiteParameter("@rowNumber", rowNumber));

                    NLogger.Debug("******** update tr_working_history ********");
                    NLogger.Debug("@kyosaiKeiyakuCode      = " + row["kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@branchCode             = " + row["branch_code"].ToString());
                    NLogger.Debug("@constructionCode       = " + row["construction_code"].ToString());
                    NLogger.Debug("@firstKyosaiKeiyakuCode = " + dbFirstKyosaiKeiyakuCode);
                    NLogger.Debug("@firstBranchCode        = " + dbFirstBranchCode);
                    NLogger.Debug("@upperKyosaiKeiyakuCode = " + dbUpperKyosaiKeiyakuCode);
                    NLogger.Debug("@upperBranchCode        = " + dbUpperBranchCode);
                    NLogger.Debug("@ownKyosaiKeiyakuCode   = " + row["own_kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@ownBranchCode          = " + row["own_branch_code"].ToString());
                    NLogger.Debug("@workingYearMonth       = " + workingYearMonth);
                    NLogger.Debug("@rowNumber              = " + rowNumber.ToString());
                    NLogger.Debug("@kyosaiWorkerCode       = " + row["kyosai_worker_code"].ToString());

                    int affectedRows = dbControl.ExecuteQuery(updateSql, paramList2.ToArray());
                    NLogger.Debug("affectedRows1           = " + affectedRows.ToString());
                }
                else
                {
                    //新規
                    rowNumber = GetNextRowNumberOnDaily(dbControl, paramList.ToArray(), false);
                    rowNumber = rowNumber + 1;
                    paramList2.Add(new SQLiteParameter("@rowNumber", rowNumber));

                    NLogger.Debug("******** insert tr_working_history ********");
                    NLogger.Debug("@kyosaiKeiyakuCode      = " + row["kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@branchCode             = " + row["branch_code"].ToString());
                    NLogger.Debug("@constructionCode       = " + row["construction_code"].ToString());
                    NLogger.Debug("@firstKyosaiKeiyakuCode = " + row["first_kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@firstBranchCode        = " + row["first_branch_code"].ToString());
                    NLogger.Debug("@upperKyosaiKeiyakuCode = " + row["upper_kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@upperBranchCode        = " + row["upper_branch_code"].ToString());
                    NLogger.Debug("@ownKyosaiKeiyakuCode   = " + row["own_kyosai_keiyaku_code"].ToString());
                    NLogger.Debug("@ownBranchCode          = " + row["own_branch_code"].ToString());
                    NLogger.Debug("@workingYearMonth       = " + workingYearMonth);
                    NLogger.Debug("@rowNumber              = " + rowNumber.ToString());
                    NLogger.Debug("@kyosaiWorkerCode       = " + row["kyosai_worker_code"].ToString());

                    int affectedRows = dbControl.ExecuteQuery(insertSql, paramList2.ToArray());
                    NLogger.Debug("affectedRows1           = " + affectedRows.ToString());
                }

                // Moves to the next month via its first day; for example, month 12 becomes month
                // 01 of the following year.
                DateTime? NextMonth = (Util.FormatDateTimeFromString(targetYearMonth + "01", false));
                NextMonth = NextMonth.Value.AddMonths(1);
                targetYearMonth = NextMonth.Value.ToString("yyyyMM");
            }

            // These extra parameters go into the base list and are used only by the monthly
            // select, update and insert that follow the daily loop.
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", row["cutoff_date"].ToString()));
            paramList.Add(new SQLiteParameter("@inputType", "1"));
            paramList.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            paramList.Add(new SQLiteParameter("@positionCode", row["position_code"].ToString()));
            paramList.Add(new SQLiteParameter("@adjustmentDays", Util.DbNullToZero(row["adjustment_days"])));
            paramList.Add(new SQLiteParameter("@memo", row["memo"].ToString()));
            paramList.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));

            //SQLの取得
            string selectSql = WorkingHistoryAnalysisFormSql.GetSqlWorkingHistoryOneWithWorkerCode();
            string updateSqlMonthly = Excel5FileImportFormSql.GetSqlUpdateWorkingHistoryMonthlyWithWorkerCode();
            string insertSqlMonthly = WorkingHistorySql.GetSqlInsertWorkingHistoryMonthly();

            // The monthly record is chosen the same way as the daily one: update when this worker
            // already has a row, otherwise insert at the highest row number plus 1.
            int rowNumberMonthly = GetNextRowNumberOnMonthly(dbControl, paramList.ToArray(), true);
            if (0 < rowNumberMonthly)
            {
                paramList.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthly));

                dbControl.ExecuteQuery(updateSqlMonthly, paramList.ToArray());

                // After the monthly update, the input-type columns of the same monthly row are
                // updated through a separate map.
                UpdateTrWorkingHistoryMonthly(dbControl, row, rowNumberMonthly, map);
            }
            else
            {
                rowNumberMonthly = GetNextRowNumberOnMonthly(dbControl, paramList.ToArray(), false);
                rowNumberMonthly = rowNumberMonthly + 1;
                paramList.Add(new SQLiteParameter("@rowNumberMonthly", rowNumberMonthly));

                dbControl.ExecuteQuery(insertSqlMonthly, paramList.ToArray());
            }
        }

        /// <summary>
        /// 就労履歴データの当日データ取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <param name="filterWorker"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnDaily(DbControl dbControl, SQLiteParameter[] parameters, bool filterWorker)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;
            int rowNumber = 0;

            string sql = Excel5FileImportFormSql.GetSqlMaxRowNumberOnDaily(filterWorker);
            DataTable dataTable = dbControl.QuerySelect(sql, parameters);

            if (dataTable.Rows.Count == 0)
            {
                return rowNumber;
            }

            rowNumber = Util.DbNullToZero(dataTable.Rows[0]["row_number"]);

            return rowNumber;
        }

        /// <summary>
        /// 就労月報登録データ取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="parameters"></param>
        /// <param name="filterWorker"></param>
        /// <returns></returns>
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters, bool filterWorker)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;
            int rowNumber = 0;

            //SQLの取得
            string sql = Excel5FileImportFormSql.GetSqlMaxRowNumberOnMonthly(filterWorker);
            DataTable dataTable = dbControl.QuerySelect(sql, parameters);

            if (dataTable.Rows.Count == 0)
            {
                return rowNumber;
            }

            rowNumber = Util.DbNullToZero(dataTable.Rows[0]["row_number"]);

            return rowNumber;
        }

        /// <summary>
        /// 就労履歴データ(下請け)作成
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stTargetFileName"></param>
        /// <returns></returns>
        private bool RegistTempInputStyleWorkingHistory(DbControl dbControl, string stTargetFileName)
        {
            bool bRet = true;
            List<SQLiteParameter[]> lstSqlParam = new List<SQLiteParameter[]>();
            DateTime dtCurrentDate = DateTime.Now;
            string stCurrentDateFormatDot = dtCurrentDate.ToString("yyyy/MM/dd");

            File.GetLastWriteTime(stTargetFileName);
            dtCurrentDate = File.GetLastWriteTime(stTargetFileName);
            string stCurrentDateFormatNoDot = dtCurrentDate.ToString("yyyyMMddHHmmss");

            foreach (HashMap map in _lstInputStyleWorkingHistory)
            {
                SQLiteParameter[] query = {
                    new SQLiteParameter("@kyosai_keiyaku_code",                 map.Get("kyosai_keiyaku_code")),
                    new SQLiteParameter("@branch_code",                         map.Get("branch_code")),
                    new SQLiteParameter("@construction_code",                   map.Get("construction_code")),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",           map.Get("first_kyosai_keiyaku_code")),
                    new SQLiteParameter("@first_branch_code",                   map.Get("first_branch_code")),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",           map.Get("upper_kyosai_keiyaku_code")),
                    new SQLiteParameter("@upper_branch_code",                   map.Get("upper_branch_code")),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",             map.Get("own_kyosai_keiyaku_code")),
                    new SQLiteParameter("@own_branch_code",                     map.Get("own_branch_code")),
                    new SQLiteParameter("@cutoff_date",                         map.Get("cutoff_date")),
                    new SQLiteParameter("@row_number_monthly",                  map.Get("row_number_monthly")),
                    new SQLiteParameter("@row_number_1",                        map.Get("row_number_1")),
                    new SQLiteParameter("@row_number_2",                        map.Get("row_number_2")),
                    new SQLiteParameter("@display_order",                       map.Get("display_order")),
                    new SQLiteParameter("@display_row_number",                  map.Get("display_row_number")),
                    new SQLiteParameter("@row_type",                            map.Get("row_type")),
                    new SQLiteParameter("@row_error_status",                    map.Get("row_error_status")),
                    new SQLiteParameter("@row_edit_status",                     map.Get("row_edit_status")),
                    new SQLiteParameter("@kyosai_worker_code",                  map.Get("kyosai_worker_code")),
                    new SQLiteParameter("@technician_id",                       map.Get("technician_id")),
                    new SQLiteParameter("@last_name",                           map.Get("last_name")),
                    new SQLiteParameter("@first_name",                          map.Get("first_name")),
                    new SQLiteParameter("@construction_name",                   map.Get("construction_name")),
                    new SQLiteParameter("@prime_company_name",                  map.Get("PrimeCompanyName")),
                    new SQLiteParameter("@first_company_name",                  map.Get("FirstCompanyName")),
                    new SQLiteParameter("@upper_company_name",                  map.Get("upper_company_name")),
                    new SQLiteParameter("@own_company_name",                    map.Get("OwnCompanyName")),
                    new SQLiteParameter("@remarks",                             map.Get("remarks")),
                    new SQLiteParameter("@summary_stamps",                      map.Get("summary_stamps")),
                    new SQLiteParameter("@date_01_ymd",                         map.Get("date_01_ymd")),
                    new SQLiteParameter("@date_01_input_type",                  map.Get("DATE_01_INPUT_TYPE")),
                    new SQLiteParameter("@date_01_stamps",                      map.Get("date_01_stamps")),
                    new SQLiteParameter("@date_01_display",                     map.Get("date_01_display")),
                    new SQLiteParameter("@date_02_ymd",                         map.Get("date_02_ymd")),
                    new SQLiteParameter("@date_02_input_type",                  map.Get("DATE_02_INPUT_TYPE")),
                    new SQLiteParameter("@date_02_stamps",                      map.Get("date_02_stamps")),
                    new SQLiteParameter("@date_02_display",                     map.Get("date_02_display")),
                    new SQLiteParameter("@date_03_ymd",                         map.Get("date_03_ymd")),
                    new SQLiteParameter("@date_03_input_type",                  map.Get("DATE_03_INPUT_TYPE")),
                    new SQLiteParameter("@date_03_stamps",                      map.Get("date_03_stamps")),
                    new SQLiteParameter("@date_03_display",                     map.Get("date_03_display")),
                    new SQLiteParameter("@date_04_ymd",                         map.Get("date_04_ymd")),
                    new SQLiteParameter("@date_04_input_type",                  map.Get("DATE_04_INPUT_TYPE")),
                    new SQLiteParameter("@date_04_stamps",                      map.Get("date_04_stamps")),
                    new SQLiteParameter("@date_04_display",                     map.Get("date_04_display")),
                    new SQLiteParameter("@date_05_ymd",                         map.Get("date_05_ymd")),
                    new SQLiteParameter("@date_05_input_type",                  map.Get("DATE_05_INPUT_TYPE")),
                    new SQLiteParameter("@date_05_stamps",                      map.Get("date_05_stamps")),
                    new SQLiteParameter("@date_05_display",                     map.Get("date_05_display")),
                    new SQLiteParameter("@date_06_ymd",                         map.Get("date_06_ymd")),
                    new SQLiteParameter("@date_06_input_type",                  map.Get("DATE_06_INPUT_TYPE")),
                    new SQLiteParameter("@date_06_stamps",                      map.Get("date_06_stamps")),
                    new SQLiteParameter("@date_06_display",                     map.Get("date_06_display")),
                    new SQLiteParameter("@date_07_ymd",                         map.Get("date_07_ymd")),
                    new SQLiteParameter("@date_07_input_type",                  map.Get("DATE_07_INPUT_TYPE")),
                    new SQLiteParameter("@date_07_stamps",                      map.Get("date_07_stamps")),
                    new SQLiteParameter("@date_07_display",                     map.Get("date_07_display")),
                    new SQLiteParameter("@date_08_ymd",                         map.Get("date_08_ymd")),
                    new SQLiteParameter("@date_08_input_type",                  map.Get("DATE_08_INPUT_TYPE")),
                    new SQLiteParameter("@date_08_stamps",                      map.Get("date_08_stamps")),
                    new SQLiteParameter("@date_08_display",                     map.Get("date_08_display")),
                    new SQLiteParameter("@date_09_ymd",                         map.Get("date_09_ymd")),
                    new SQLiteParameter("@date_09_input_type",                  map.Get("DATE_09_INPUT_TYPE")),
                    new SQLiteParameter("@date_09_stamps",                      map.Get("date_09_stamps")),
                    new SQLiteParameter("@date_09_display",                     map.Get("date_09_display")),
                    new SQLiteParameter("@date_10_ymd",                         map.Get("date_10_ymd")),
                    new SQLiteParameter("@date_10_input_type",                  map.Get("DATE_10_INPUT_TYPE")),
                    new SQLiteParameter("@date_10_stamps",                      map.Get("date_10_stamps")),
                    new SQLiteParameter("@date_10_display",                     map.Get("date_10_display")),
                    new SQLiteParameter("@date_11_ymd",                         map.Get("date_11_ymd")),
                    new SQLiteParameter("@date_11_input_type",                  map.Get("DATE_11_INPUT_TYPE")),
                    new SQLiteParameter("@date_11_stamps",                      map.Get("date_11_stamps")),
                    new SQLiteParameter("@date_11_display",                     map.Get("date_11_display")),
                    new SQLiteParameter("@date_12_ymd",                         map.Get("date_12_ymd")),
                    new SQLiteParameter("@date_12_input_type",                  map.Get("DATE_12_INPUT_TYPE")),
                    new SQLiteParameter("@date_12_stamps",                      map.Get("date_12_stamps")),
                    new SQLiteParameter("@date_12_display",                     map.Get("date_12_display")),
                    new SQLiteParameter("@date_13_ymd",                         map.Get("date_13_ymd")),
                    new SQLiteParameter("@date_13_input_type",                  map.Get("DATE_13_INPUT_TYPE")),
                    new SQLiteParameter("@date_13_stamps",                      map.Get("date_13_stamps")),
                    new SQLiteParameter("@date_13_display",                     map.Get("date_13_display")),
                    new SQLiteParameter("@date_14_ymd",                         map.Get("date_14_ymd")),
                    new SQLiteParameter("@date_14_input_type",                  map.Get("DATE_14_INPUT_TYPE")),
                    new SQLiteParameter("@date_14_stamps",                      map.Get("date_14_stamps")),
                    new SQLiteParameter("@date_14_display",                     map.Get("date_14_display")),
                    new SQLiteParameter("@date_15_ymd",                         map.Get("date_15_ymd")),
                    new SQLiteParameter("@date_15_input_type",                  map.Get("DATE_15_INPUT_TYPE")),
                    new SQLiteParameter("@date_15_stamps",                      map.Get("date_15_stamps")),
                    new SQLiteParameter("@date_15_display",                     map.Get("date_15_display")),
                    new SQLiteParameter("@date_16_ymd",                         map.Get("date_16_ymd")),
                    new SQLiteParameter("@date_16_input_type",                  map.Get("DATE_16_INPUT_TYPE")),
                    new SQLiteParameter("@date_16_stamps",                      map.Get("date_16_stamps")),
                    new SQLiteParameter("@date_16_display",                     map.Get("date_16_display")),
                    new SQLiteParameter("@date_17_ymd",                         map.Get("date_17_ymd")),
                    new SQLiteParameter("@date_17_input_type",                  map.Get("DATE_17_INPUT_TYPE")),
                    new SQLiteParameter("@date_17_stamps",                      map.Get("date_17_stamps")),
                    new SQLiteParameter("@date_17_display",                     map.Get("date_17_display")),
                    new SQLiteParameter("@date_18_ymd",                         map.Get("date_18_ymd")),
                    new SQLiteParameter("@date_18_input_type",                  map.Get("DATE_18_INPUT_TYPE")),
                    new SQLiteParameter("@date_18_stamps",                      map.Get("date_18_stamps")),
                    new SQLiteParameter("@date_18_display",                     map.Get("date_18_display")),
                    new SQLiteParameter("@date_19_ymd",                         map.Get("date_19_ymd")),
                    new SQLiteParameter("@date_19_input_type",                  map.Get("DATE_19_INPUT_TYPE")),
                    new SQLiteParameter("@date_19_stamps",                      map.Get("date_19_stamps")),
                    new SQLiteParameter("@date_19_display",                     map.Get("date_19_display")),
                    new SQLiteParameter("@date_20_ymd",                         map.Get("date_20_ymd")),
                    new SQLiteParameter("@date_20_input_type",                  map.Get("DATE_20_INPUT_TYPE")),
                    new SQLiteParameter("@date_20_stamps",                      map.Get("date_20_stamps")),
                    new SQLiteParameter("@date_20_display",                     map.Get("date_20_display")),
                    new SQLiteParameter("@date_21_ymd",                         map.Get("date_21_ymd")),
                    new SQLiteParameter("@date_21_input_type",                  map.Get("DATE_21_INPUT_TYPE")),
                    new SQLiteParameter("@date_21_stamps",                      map.Get("date_21_stamps")),
                    new SQLiteParameter("@date_21_display",                     map.Get("date_21_display")),
                    new SQLiteParameter("@date_22_ymd",                         map.Get("date_22_ymd")),
                    new SQLiteParameter("@date_22_input_type",                  map.Get("DATE_22_INPUT_TYPE")),
                    new SQLiteParameter("@date_22_stamps",                      map.Get("date_22_stamps")),
                    new SQLiteParameter("@date_22_display",                     map.Get("date_22_display")),
                    new SQLiteParameter("@date_23_ymd",                         map.Get("date_23_ymd")),
                    new SQLiteParameter("@date_23_input_type",                  map.Get("DATE_23_INPUT_TYPE")),
                    new SQLiteParameter("@date_23_stamps",                      map.Get("date_23_stamps")),
                    new SQLiteParameter("@date_23_display",                     map.Get("date_23_display")),
                    new SQLiteParameter("@date_24_ymd",                         map.Get("date_24_ymd")),
                    new SQLiteParameter("@date_24_input_type",                  map.Get("DATE_24_INPUT_TYPE")),
                    new SQLiteParameter("@date_24_stamps",                      map.Get("date_24_stamps")),
                    new SQLiteParameter("@date_24_display",                     map.Get("date_24_display")),
                    new SQLiteParameter("@date_25_ymd",                         map.Get("date_25_ymd")),
                    new SQLiteParameter("@date_25_input_type",                  map.Get("DATE_25_INPUT_TYPE")),
                    new SQLiteParameter("@date_25_stamps",                      map.Get("date_25_stamps")),
                    new SQLiteParameter("@date_25_display",                     map.Get("date_25_display")),
                    new SQLiteParameter("@date_26_ymd",                         map.Get("date_26_ymd")),
                    new SQLiteParameter("@date_26_input_type",                  map.Get("DATE_26_INPUT_TYPE")),
                    new SQLiteParameter("@date_26_stamps",                      map.Get("date_26_stamps")),
                    new SQLiteParameter("@date_26_display",                     map.Get("date_26_display")),
                    new SQLiteParameter("@date_27_ymd",                         map.Get("date_27_ymd")),
                    new SQLiteParameter("@date_27_input_type",                  map.Get("DATE_27_INPUT_TYPE")),
                    new SQLiteParameter("@date_27_stamps",                      map.Get("date_27_stamps")),
                    new SQLiteParameter("@date_27_display",                     map.Get("date_27_display")),
                    new SQLiteParameter("@date_28_ymd",                         map.Get("date_28_ymd")),
                    new SQLiteParameter("@date_28_input_type",                  map.Get("DATE_28_INPUT_TYPE")),
                    new SQLiteParameter("@date_28_stamps",                      map.Get("date_28_stamps")),
                    new SQLiteParameter("@date_28_display",                     map.Get("date_28_display")),
                    new SQLiteParameter("@date_29_ymd",                         map.Get("date_29_ymd")),
                    new SQLiteParameter("@date_29_input_type",                  map.Get("DATE_29_INPUT_TYPE")),
                    new SQLiteParameter("@date_29_stamps",                      map.Get("date_29_stamps")),
                    new SQLiteParameter("@date_29_display",                     map.Get("date_29_display")),
                    new SQLiteParameter("@date_30_ymd",                         map.Get("date_30_ymd")),
                    new SQLiteParameter("@date_30_input_type",                  map.Get("DATE_30_INPUT_TYPE")),
                    new SQLiteParameter("@date_30_stamps",                      map.Get("date_30_stamps")),
                    new SQLiteParameter("@date_30_display",                     map.Get("date_30_display")),
                    new SQLiteParameter("@date_31_ymd",                         map.Get("date_31_ymd")),
                    new SQLiteParameter("@date_31_input_type",                  map.Get("DATE_31_INPUT_TYPE")),
                    new SQLiteParameter("@date_31_stamps",                      map.Get("date_31_stamps")),
                    new SQLiteParameter("@date_31_display",                     map.Get("date_31_display")),
                    new SQLiteParameter("@registered_at",                       this.RegisteredAt),
                    new SQLiteParameter("@difference_flg",                      map.Get("difference_flg")),
                };
                // Every row carries the same registered_at value, taken from this instance.
                lstSqlParam.Add(query);
            }

            List<String> lstSql = Excel5FileImportFormSql.RegistTwInputStyleWorkingHistory();
            bRet = ExecuteSqlFromSqlite(dbControl, lstSql[0], lstSqlParam);
            if (bRet != true)
            {
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// エラー用ブック生成
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="outputFileName"></param>
        /// <returns></returns>
        private bool CreateErrFile(string fileName, out string outputFileName)
        {
            outputFileName = "";
            try
            {
                string stTargetFileName = "Error__" + System.IO.Path.GetFileName(fileName);
                string stPath = System.IO.Path.GetDirectoryName(fileName);
                outputFileName = System.IO.Path.Combine(stPath, stTargetFileName);
                System.IO.File.Copy(fileName, outputFileName, true);
            }
            catch (Exception e)
            {
                //ファイルをコピー時に例外が発生した場合
                Console.WriteLine(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定セルへのエラーメッセージ書き込み
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX">_lstCellPos[0]を入力</param>
        /// <param name="iTargetCellY">_lstCellPos[1]を入力</param>
        /// <param name="strAppendMes"></param>
        /// <returns></returns>
        private int WriteErrorInCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, String strAppendMes, bool drawing = true)
        {
            List<string> stAssemblyErrorMes = new List<string>();
            stAssemblyErrorMes.Add(strAppendMes);
            int iWriteCellRet = _objExcelCreator.SetDataInCellHorisontalTr<string>(iTargetSheetNo, iTargetCellX, iTargetCellY, stAssemblyErrorMes, _objExcelBook);
            iWriteCellRet = _objExcelCreator.SetLeftInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, 1, _objExcelBook);

            if (drawing)
            {
                var BackColor = new List<Color>();
            BackColor.Add(Color.Yellow);
            iWriteCellRet = _objExcelCreator.SetBackColorInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, BackColor, _objExcelBook);
            }

            return iWriteCellRet;
        }

        /// <summary>
        /// 指定セルへのエラーメッセージ書き込み
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX">_lstCellPos[0]を入力</param>
        /// <param name="iTargetCellY">_lstCellPos[1]を入力</param>
        /// <param name="strAppendMes"></param>
        /// <returns></returns>
        private int WriteErrorInCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, List<String> strAppendMes, bool drawing = true)
        {
            int iWriteCellRet = _objExcelCreator.SetDataInCellHorisontalTr<string>(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes, _objExcelBook);
            iWriteCellRet = _objExcelCreator.SetLeftInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes.Count, _objExcelBook);

            if (drawing)
            {
                iWriteCellRet = DrawColorInHorizontalCell(iTargetSheetNo, iTargetCellX, iTargetCellY, strAppendMes.Count);
            }

            return iWriteCellRet;
        }

        /// <summary>
        /// 横のセルに色付け
        /// </summary>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellX"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="n"></param>
        /// <returns></returns>
        private int DrawColorInHorizontalCell(int iTargetSheetNo, int iTargetCellX, int iTargetCellY, int n = 1)
        {
            var BackColor = new List<Color>();
            for (var i = 1; n >= i; ++i)
            {
            BackColor.Add(Color.Yellow);
            }

            return _objExcelCreator.SetBackColorInCellHorisontalTr(iTargetSheetNo, iTargetCellX, iTargetCellY, BackColor, _objExcelBook);
        }

        /// <summary>
        /// 指定セルへのエラーメッセージ書き込み
        /// </summary>
        /// <param name="strErrorMes"></param>
        /// <returns></returns>
        private int WriteErrorInReportingDate(string strErrorMes)
        {
            int iCell = iMaxColumnPosForm5 - iTotalStartPosForm5 + 1;
            int iRow = 21;
            _objExcelCreator.SetClearInCellHorisontalTr(0, iTotalStartPosForm5, iRow, iCell, 1, _objExcelBook);
            DrawColorInHorizontalCell(0, iTotalStartPosForm5, iRow, iCell);

            return WriteErrorInCell(0, iTotalStartPosForm5, iRow, strErrorMes, false);
        }

        /// <summary>
        /// 指定セルへのエラーメッセージ書き込み
        /// </summary>
        /// <param name="strErrorMes"></param>
        /// <returns></returns>
        private int WriteErrorInReportingDateColumn(string strErrorMes)
        {
            int iCell = iMaxColumnPosForm5 - iTotalStartPosForm5 + 1;
            int iRow = 22;
            _objExcelCreator.SetClearInCellHorisontalTr(0, iTotalStartPosForm5, iRow, iCell, 1, _objExcelBook);
            DrawColorInHorizontalCell(0, iTotalStartPosForm5, iRow, iCell);

            return WriteErrorInCell(0, iTotalStartPosForm5, iRow, strErrorMes, false);
        }

        /// <summary>
        /// 取込対象データを取得して返す
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        private int GetExcel5FileData(DbControl dbControl)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;
            int iTargetSheetNo = 0;
            int iTargetCellY = 0;
            int iRowNumberDaily = 1;
            int iCounter = 1;
            List<int> iErrorTypeHolder = new List<int>();

            bool bFlgEnd = false;
            _objWorkingHistory = new List<WorkingHistoryCsv>();
            // Both lists are replaced on each call, so rows from an earlier import are not kept.
            _lstInputStyleWorkingHistory = new List<HashMap>();

            while (!bFlgEnd)
            {
                int iTargetPageCounter;
                if (iCounter == 1)
                {
                    iTargetCellY = 23;
                    iTargetPageCounter = iTopPageSetCountForm5;
                }
                else
                {
                    iTargetCellY = 23 + (iTopPageAdjustForm5 * (iCounter - 1));
                    iTargetPageCounter = iTopPageSetCountForm5;
                }

                for (var i = 0; iTargetPageCounter > i; ++i)
                {
                    HashMap returnMap;
                    int iRetGetRow = GetRowDataFromExcel5(dbControl, iTargetSheetNo, iTargetCellY, iRowNumberDaily, out returnMap);
                    if (iRetGetRow == iRetNoData)
                    {
                        bFlgEnd = true;
                        break;
                    }
                    else if (0 < iRetGetRow)
                    {
                        iErrorTypeHolder.Add(iRetGetRow);
                    }
                    else if (0 == iRetGetRow)
                    {
                        _lstInputStyleWorkingHistory.Add(returnMap);
                    }

                    // The row counter and the sheet row both advance for every row, including
                    // failed and summary rows. row_number_monthly therefore reflects the row's
                    // position among all rows read.
                    ++iRowNumberDaily;
                    ++iTargetCellY;
                }

                ++iCounter;
            }

            if (0 < iErrorTypeHolder.Count)
            {
                return iErrorTypeHolder[0];
            }

            return iRet;
        }

        /// <summary>
        /// Excel5型式用Data Mapping構造
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="iTargetSheetNo"></param>
        /// <param name="iTargetCellY"></param>
        /// <param name="iRowNumberMonthly"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        private int GetRowDataFromExcel5(DbControl dbControl, int iTargetSheetNo, int iTargetCellY, int iRowNumberMonthly, out HashMap item)
        {
            int iRet = ApplicationCommon.C_NO_ERROR;
            // Although named for a row, this value is used as the column index; column 0 holds the
            // row number or summary label.
            int iCellPosRow = 0;
            int iDisplayRowNumber = 0;
            long _inputMode = 0;
            string stInputMode = "6";
            List<String> _lstAssemblyXlsInputMode = new List<String>();
            int iErrorCounter = 0;
            List<int> iErrorTypeHolder = new List<int>();

            //今共通で使う器
            item = new HashMap();

            //エラーメッセージ格納用
            List<string> lstRow = new List<string>();
            string stRowType = "N";
            //編集状態
            string stRowErrorStatus = string.Empty;
            string stRowEditStatus = "R";

            string stExcalV1;
            _objExcelCreator.GetDataInCellTr(iTargetSheetNo, iCellPosRow, iTargetCellY, out stExcalV1, _objExcelBook);
            int iGetCellValue;
            if (!int.TryParse(stExcalV1, out iGetCellValue))
            {
                if (stExcalV1.Length > 0)
                {
                    // 会社別集計行・総合計行かをチェックして判断する
                    if (stExcalV1.IndexOf("会社別") > -1)
                    {
                        stRowType = "S1";
                    }
                    else if (stExcalV1.IndexOf("総合計") > -1)
                    {
                        stRowType = "T";
                    }
                    else
                    {
                        stRowType = "S2";
                    }
                }
                else
                {
                    iRet = iRetNoData;
                }
            }

            if (iRet == iRetNoData)
            {
                return iRet;
            }

            List<string> _cellData;
            // Reads columns 0 to 35. The code uses index 0 as the display number, 1 as the worker
            // code, 3 as the full name, 4 to 34 as the stamps for days 1 to 31, and 35 as the row
            // total.
            _inputMode = _objExcelCreator.GetDataInCellHorisontalTr(iTargetSheetNo, iCellPosRow, iTargetCellY, out _cellData, iMaxColumnPosForm5 + 1, _objExcelBook);
            if (ApplicationCommon.C_NO_ERROR < _inputMode)
            {
                return (int)_inputMode;
            }

            // Only worker rows are matched against the database: first that the worker exists,
            // then that the worker belongs to the imported construction.
            if (stRowType.Equals("N"))
            {
                DataTable _dtWorker = SearchWorkerCode(dbControl, _cellData[1]);
                if (_dtWorker.Rows.Count == 0)
                {
                    iErrorTypeHolder.Add(ErrorKyosaiWorkerCodeEquality);
                    iErrorCounter += 1;
                    lstRow.Add(_cellData[1] + "の被共済者情報は登録されていません");
                }
                else
                {
                    DataTable _dtWorkerAndConstruction = SearchConstructionAndWorker(dbControl, ConstructionCode, _cellData[1]);
                    if (_dtWorkerAndConstruction.Rows.Count == 0)
                    {
                        iErrorTypeHolder.Add(ErrorNoConstructionAndWorkerFound);
                        iErrorCounter += 1;
                        lstRow.Add(_cellData[1] + "の被共済者情報は工事に登録されていません");
                    }
                }
            }

            // Worker and grand-total rows are stamp-checked. Both must have numeric day cells and
            // a total equal to the day sum, but only worker rows are limited to 0 through 3 per
            // day. For example, days 1, 1 and 0 with all others blank sum to 2, so the total cell
            // must read 2.
            if ((stRowType.Equals("N")) || (stRowType.Equals("T")))
            {
                int StampSum = 0;
                for (int i = 1; i <= 31; i++)
                {
                    int iStampNum;
                    // A failed TryParse leaves iStampNum at 0. A non-numeric cell is therefore
                    // reported once and adds nothing to the sum, and a blank cell counts as 0
                    // without error.
                    if (int.TryParse(_cellData[3 + i], out iStampNum) == false)
                    {
                        if (_cellData[3 + i].Length > 0)
                        {
                            iErrorTypeHolder.Add(ErrorDateStampIsNotNumeric);
                            iErrorCounter += 1;
                            lstRow.Add("就労日数（" + _lstReportingDate[i - 1] + "）に０～３の数字以外が設定されています");
                        }
                        else
                        {
                            iStampNum = 0;
                        }
                    }

                    if ((stRowType.Equals("N")) && ((iStampNum > 3) || (iStampNum < 0)))
                    {
                        iErrorTypeHolder.Add(ErrorDateStampIsInvalid);
                        iErrorCounter += 1;
                        lstRow.Add("就労日数（" + _lstReportingDate[i - 1] + "）に０～３の数字以外が設定されています");
                    }

                    StampSum += iStampNum;

                    // Every day of a worker or grand-total row gets input mode 6; other row types
                    // get empty modes.
                    _lstAssemblyXlsInputMode.Add(stInputMode);
                }

                int iStampSum;
                // A non-numeric total also leaves iStampSum at 0, so the sum check below reports a
                // second error unless the day stamps sum to 0.
                if (int.TryParse(_cellData[35], out iStampSum) == false)
                {
                    iErrorTypeHolder.Add(ErrorDateStampIsNotNumeric);
                    iErrorCounter += 1;
                    lstRow.Add("就労日数（合計日数）に数字以外が設定されています");
                }

                if (StampSum != iStampSum)
                {
                    iErrorTypeHolder.Add(ErrorDateStampsSumEquality);
                    iErrorCounter += 1;
                    lstRow.Add("就労日数の内容と合計日数が一致していません");
                }
            }
            else
            {
                for (int i = 1; i <= 31; i++)
                {
                    _lstAssemblyXlsInputMode.Add(String.Empty);
                }
            }

            // Every error added a message, so lstRow[0] always exists here. The row is highlighted
            // over columns 0 to 36 and its 31 day cells are cleared. The error count goes in
            // column 4, the first message in column 9, and any further messages one per cell from
            // column 37 on.
            if (0 < iErrorCounter)
            {
                DrawColorInHorizontalCell(0, 0, iTargetCellY, (iMaxColumnPosForm5 + 2));
                _objExcelCreator.SetClearInCellHorisontalTr(0, iTotalStartPosForm5, iTargetCellY, 31, 1, _objExcelBook);

                //総件数表示
                WriteErrorInCell(0, iTotalStartPosForm5, iTargetCellY, ("エラー件数：" + iErrorCounter.ToString()), false);

                //メッセージ分割方式
                WriteErrorInCell(0, (iTotalStartPosForm5 + 5), iTargetCellY, lstRow[0], false);

                if (1 < iErrorCounter)
                {
                    List<string> lstRow2 = new List<string>();
                    for (int i = 1; i < lstRow.Count; i++)
                    {
                        lstRow2.Add(lstRow[i]);
                    }

                    WriteErrorInCell(0, iMaxColumnPosForm5 + 2, iTargetCellY, lstRow2, false);
                }

                // Returns the first recorded code. The caller records it and does not stage the
                // row.
                if (0 < iErrorTypeHolder.Count)
                {
                    return iErrorTypeHolder[0];
                }
                else
                {
                    return iRet;
                }
            }

            //報告期間の分解
            List<string> lstDateLine = new List<string>();
            // Dates are built only when a period was parsed. Day 1 always gets the start date.
            // Each later day gets start + i only when its day cell from row 22 is not blank. For
            // example, with a 30-day period, day 31 stays empty.
            if (!WorkingYearMonth1.Equals(string.Empty))
            {
                DateTime? _fromDate;
                _fromDate = Util.FormatDateTimeFromString(WorkingYearMonth1);
                lstDateLine.Add(_fromDate.Value.ToString("yyyyMMdd"));
                for (int i = 1; i < 31; i++)
                {
                    lstDateLine.Add(_lstReportingDate[i].Length > 0 ? _fromDate.Value.AddDays(double.Parse(i.ToString())) .ToString("yyyyMMdd") : string.Empty);
                }
            }

            //氏名の分離
            string _lastName = string.Empty;
            string _firstName = string.Empty;
            // The name is split at spaces: text such as "A B" gives last name A and first name B.
            // Text without a space leaves both parts empty, and only the first two pieces are
            // kept.
            if ((stRowType.Equals("N") & !_cellData[3].Equals(string.Empty)))
            {
                if (_cellData[3].IndexOf(" ") > -1)
                {
                    _lastName = _cellData[3].Split(char.Parse(" "))[0];
                    _firstName = _cellData[3].Split(char.Parse(" "))[1];
                }
            }

            // Summary rows end here after their stamp checks and return -1, which matches
            // iRetSummaryRow, so they never reach the temporary table.
            if (!stRowType.Equals("N"))
            {
                return -1;
            }

            // The prime contractor's code and branch are staged as the row's kyosai_keiyaku_code
            // and branch_code.
            item.Put("kyosai_keiyaku_code", PrimeKyosaiKeiyakuCode);
            item.Put("branch_code", PrimeBranchCode);
            item.Put("construction_code", ConstructionCode);
            item.Put("first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode);
            item.Put("first_branch_code", FirstBranchCode);
            item.Put("upper_kyosai_keiyaku_code", UpperKyosaiKeiyakuCode);
            item.Put("upper_branch_code", UpperBranchCode);
            item.Put("own_kyosai_keiyaku_code", OwnKyosaiKeiyakuCode);
            item.Put("own_branch_code", OwnBranchCode);
            // cutoff_date is the period end converted with FormatDateTimeStringChanger(false). It
            // is empty when no period was parsed, and UpsertRecord needs it to parse.
            item.Put("cutoff_date", WorkingYearMonth2.Equals(string.Empty) ? string.Empty : Util.FormatDateTimeStringChanger(WorkingYearMonth2, false));
            item.Put("row_number_monthly", iRowNumberMonthly.ToString());
            item.Put("row_number_1", "0");
            item.Put("row_number_2", "0");
            item.Put("receiver_kyosai_keiyaku_code", string.Empty);
            item.Put("receiver_branch_code", string.Empty);
            item.Put("ReporterKyosaiKeiyakuCode", string.Empty);
            item.Put("ReporterBranchCode", string.Empty);
            // Both display fields take the raw text of column 0, the row number shown on the
            // sheet.
            item.Put("display_order", stRowType.Equals("N") ? _cellData[0] : string.Empty);
            item.Put("display_row_number", stRowType.Equals("N") ? _cellData[0] : string.Empty);
            item.Put("row_type", stRowType);
            item.Put("row_error_status", stRowErrorStatus);
            item.Put("row_edit_status", stRowEditStatus);
            // Hyphens are removed so the code matches what the worker lookups query.
            item.Put("kyosai_worker_code", _cellData[1].Replace("-", string.Empty));
            item.Put("technician_id", string.Empty);
            item.Put("last_name", _lastName);
            item.Put("first_name", _firstName);
            item.Put("construction_name", ConstructionName);
            item.Put("PrimeCompanyName", PrimeKyosaiKeiyakuName);
            item.Put("FirstCompanyName", FirstKyosaiKeiyakuName);
            item.Put("upper_company_name", UpperKyosaiKeiyakuName);
            item.Put("OwnCompanyName", OwnKyosaiKeiyakuName);
            item.Put("remarks", string.Empty);
            //tmp_input_style用追加項目
            item.Put("summary_stamps", _cellData[35]);
            // When the period did not parse, the date_NN_ymd keys are not put at all.
            if (0 < lstDateLine.Count)
            {
                item.Put("date_01_ymd", lstDateLine[0]);
                item.Put("date_02_ymd", lstDateLine[1]);
                item.Put("date_03_ymd", lstDateLine[2]);
                item.Put("date_04_ymd", lstDateLine[3]);
                item.Put("date_05_ymd", lstDateLine[4]);
                item.Put("date_06_ymd", lstDateLine[5]);
                item.Put("date_07_ymd", lstDateLine[6]);
                item.Put("date_08_ymd", lstDateLine[7]);
                item.Put("date_09_ymd", lstDateLine[8]);
                item.Put("date_10_ymd", lstDateLine[9]);
                item.Put("date_11_ymd", lstDateLine[10]);
                item.Put("date_12_ymd", lstDateLine[11]);
                item.Put("date_13_ymd", lstDateLine[12]);
                item.Put("date_14_ymd", lstDateLine[13]);
                item.Put("date_15_ymd", lstDateLine[14]);
                item.Put("date_16_ymd", lstDateLine[15]);
                item.Put("date_17_ymd", lstDateLine[16]);
                item.Put("date_18_ymd", lstDateLine[17]);
                item.Put("date_19_ymd", lstDateLine[18]);
                item.Put("date_20_ymd", lstDateLine[19]);
                item.Put("date_21_ymd", lstDateLine[20]);
                item.Put("date_22_ymd", lstDateLine[21]);
                item.Put("date_23_ymd", lstDateLine[22]);
                item.Put("date_24_ymd", lstDateLine[23]);
                item.Put("date_25_ymd", lstDateLine[24]);
                item.Put("date_26_ymd", lstDateLine[25]);
                item.Put("date_27_ymd", lstDateLine[26]);
                item.Put("date_28_ymd", lstDateLine[27]);
                item.Put("date_29_ymd", lstDateLine[28]);
                item.Put("date_30_ymd", lstDateLine[29]);
                item.Put("date_31_ymd", lstDateLine[30]);
            }

            item.Put("DATE_01_INPUT_TYPE", _lstAssemblyXlsInputMode[0]);
            item.Put("DATE_02_INPUT_TYPE", _lstAssemblyXlsInputMode[1]);
            item.Put("DATE_03_INPUT_TYPE", _lstAssemblyXlsInputMode[2]);
            item.Put("DATE_04_INPUT_TYPE", _lstAssemblyXlsInputMode[3]);
            item.Put("DATE_05_INPUT_TYPE", _lstAssemblyXlsInputMode[4]);
            item.Put("DATE_06_INPUT_TYPE", _lstAssemblyXlsInputMode[5]);
            item.Put("DATE_07_INPUT_TYPE", _lstAssemblyXlsInputMode[6]);
            item.Put("DATE_08_INPUT_TYPE", _lstAssemblyXlsInputMode[7]);
            item.Put("DATE_09_INPUT_TYPE", _lstAssemblyXlsInputMode[8]);
            item.Put("DATE_10_INPUT_TYPE", _lstAssemblyXlsInputMode[9]);
            item.Put("DATE_11_INPUT_TYPE", _lstAssemblyXlsInputMode[10]);
            item.Put("DATE_12_INPUT_TYPE", _lstAssemblyXlsInputMode[11]);
            item.Put("DATE_13_INPUT_TYPE", _lstAssemblyXlsInputMode[12]);
            item.Put("DATE_14_INPUT_TYPE", _lstAssemblyXlsInputMode[13]);
            item.Put("DATE_15_INPUT_TYPE", _lstAssemblyXlsInputMode[14]);
            item.Put("DATE_16_INPUT_TYPE", _lstAssemblyXlsInputMode[15]);
            item.Put("DATE_17_INPUT_TYPE", _lstAssemblyXlsInputMode[16]);
            item.Put("DATE_18_INPUT_TYPE", _lstAssemblyXlsInputMode[17]);
            item.Put("DATE_19_INPUT_TYPE", _lstAssemblyXlsInputMode[18]);
            item.Put("DATE_20_INPUT_TYPE", _lstAssemblyXlsInputMode[19]);
            item.Put("DATE_21_INPUT_TYPE", _lstAssemblyXlsInputMode[20]);
            item.Put("DATE_22_INPUT_TYPE", _lstAssemblyXlsInputMode[21]);
            item.Put("DATE_23_INPUT_TYPE", _lstAssemblyXlsInputMode[22]);
            item.Put("DATE_24_INPUT_TYPE", _lstAssemblyXlsInputMode[23]);
            item.Put("DATE_25_INPUT_TYPE", _lstAssemblyXlsInputMode[24]);
            item.Put("DATE_26_INPUT_TYPE", _lstAssemblyXlsInputMode[25]);
            item.Put("DATE_27_INPUT_TYPE", _lstAssemblyXlsInputMode[26]);
            item.Put("DATE_28_INPUT_TYPE", _lstAssemblyXlsInputMode[27]);
            item.Put("DATE_29_INPUT_TYPE", _lstAssemblyXlsInputMode[28]);
            item.Put("DATE_30_INPUT_TYPE", _lstAssemblyXlsInputMode[29]);
            item.Put("DATE_31_INPUT_TYPE", _lstAssemblyXlsInputMode[30]);
            // Day stamps are taken from columns 4 to 34 in order, each passed through
            // Util.DbNullToZero before being stored as text.
            item.Put("date_01_stamps", Util.DbNullToZero(_cellData[4]).ToString());
            item.Put("date_02_stamps", Util.DbNullToZero(_cellData[5]).ToString());
            item.Put("date_03_stamps", Util.DbNullToZero(_cellData[6]).ToString());
            item.Put("date_04_stamps", Util.DbNullToZero(_cellData[7]).ToString());
            item.Put("date_05_stamps", Util.DbNullToZero(_cellData[8]).ToString());
            item.Put("date_06_stamps", Util.DbNullToZero(_cellData[9]).ToString());
            item.Put("date_07_stamps", Util.DbNullToZero(_cellData[10]).ToString());
            item.Put("date_08_stamps", Util.DbNullToZero(_cellData[11]).ToString());
            item.Put("date_09_stamps", Util.DbNullToZero(_cellData[12]).ToString());
            item.Put("date_10_stamps", Util.DbNullToZero(_cellData[13]).ToString());
            item.Put("date_11_stamps", Util.DbNullToZero(_cellData[14]).ToString());
            item.Put("date_12_stamps", Util.DbNullToZero(_cellData[15]).ToString());
            item.Put("date_13_stamps", Util.DbNullToZero(_cellData[16]).ToString());
            item.Put("date_14_stamps", Util.DbNullToZero(_cellData[17]).ToString());
            item.Put("date_15_stamps", Util.DbNullToZero(_cellData[18]).ToString());
            item.Put("date_16_stamps", Util.DbNullToZero(_cellData[19]).ToString());
            item.Put("date_17_stamps", Util.DbNullToZero(_cellData[20]).ToString());
            item.Put("date_18_stamps", Util.DbNullToZero(_cellData[21]).ToString());
            item.Put("date_19_stamps", Util.DbNullToZero(_cellData[22]).ToString());
            item.Put("date_20_stamps", Util.DbNullToZero(_cellData[23]).ToString());
            item.Put("date_21_stamps", Util.DbNullToZero(_cellData[24]).ToString());
            item.Put("date_22_stamps", Util.DbNullToZero(_cellData[25]).ToString());
            item.Put("date_23_stamps", Util.DbNullToZero(_cellData[26]).ToString());
            item.Put("date_24_stamps", Util.DbNullToZero(_cellData[27]).ToString());
            item.Put("date_25_stamps", Util.DbNullToZero(_cellData[28]).ToString());
            item.Put("date_26_stamps", Util.DbNullToZero(_cellData[29]).ToString());
            item.Put("date_27_stamps", Util.DbNullToZero(_cellData[30]).ToString());
            item.Put("date_28_stamps", Util.DbNullToZero(_cellData[31]).ToString());
            item.Put("date_29_stamps", Util.DbNullToZero(_cellData[32]).ToString());
            item.Put("date_30_stamps", Util.DbNullToZero(_cellData[33]).ToString());
            item.Put("date_31_stamps", Util.DbNullToZero(_cellData[34]).ToString());
            item.Put("date_01_display", string.Empty);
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
            item.Put("registered_at", this.RegisteredAt);
            // iDisplayRowNumber is never changed from 0, so difference_flg is always staged as
            // "0".
            item.Put("difference_flg", iDisplayRowNumber.ToString());

            return iRet;
        }

        /// <summary>
        /// 就労月報テーブルを更新する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="rowNumber"></param>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, int rowNumber, HashMap hashMap)
        {
            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            map.Put("branch_code", row["branch_code"].ToString());
            map.Put("construction_code", row["construction_code"].ToString());
            map.Put("first_kyosai_keiyaku_code", hashMap.Get("first_kyosai_keiyaku_code"));
            map.Put("first_branch_code", hashMap.Get("first_branch_code"));
            map.Put("upper_kyosai_keiyaku_code", hashMap.Get("upper_kyosai_keiyaku_code"));
            map.Put("upper_branch_code", hashMap.Get("upper_branch_code"));
            map.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            map.Put("own_branch_code", row["own_branch_code"].ToString());
            map.Put("receiver_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            map.Put("receiver_branch_code", row["upper_branch_code"].ToString());
            map.Put("ReporterKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString());
            map.Put("ReporterBranchCode", row["own_branch_code"].ToString());
            map.Put("working_year_month_cutoff_date", row["cutoff_date"].ToString());
            map.Put("row_number", rowNumber.ToString());
            map.Put("updated_user", hashMap.Get("USER_NAME"));

            UpdateTrWorkingHistoryMonthlyInputType(dbControl, map);
        }
    }
}
