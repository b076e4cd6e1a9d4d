/*
 * Imports a monthly work-record workbook for the office-association form. It exports a blank
 * template, checks that a chosen file carries the form title and at least one data row, then
 * validates header cells against the current selection and validates each data row, collecting
 * rows into a caller-supplied list. Every check clears the workspace, opens a workbook through
 * _objExcelCreator and marks bad cells yellow with a message, so the opened file becomes an error
 * report. Import rows then go through UpsertRecord, which splits a cutoff period over up to two
 * calendar months before updating or inserting monthly and daily rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel.Ver2201;
using NLog;
using SqliteController;
using BrisaTra;
using ConfirmWarningEnum = RensaRix.ViewModel.Ver2201.OfficeAssociationExcelImportFormViewModel.ConfirmWarningEnum;

namespace RensaRix.Model.Ver2201
{
    /// <summary>
    /// One instance keeps a single workbook handle in _objExcelBook and the parsed Year and Month,
    /// so each check replaces the handle left by the previous one and should not overlap another
    /// check on the same instance.
    /// </summary>
    public class OfficeAssociationExcelImportFormModel : BaseModel
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Current-selection object from GetInstance; the header checks compare sheet values with
        /// its selected contractor code, construction codes, cutoff day and construction dates, and
        /// its TemporaryDirectoryPath becomes the workspace.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// Workbook helper bound to the workspace in the constructor; every read and every error
        /// mark goes through it, each call returning RetOK on success, and it is disposed only in
        /// the finalizer.
        /// </summary>
        private readonly ExcelCreateTools.ExcelCreate _objExcelCreator;

        /// <summary>
        /// Handle set by the most recent StartTran; SetErrorToCell writes into whichever book this
        /// holds, so a check must open a book before any error is marked.
        /// </summary>
        object _objExcelBook;

        /// <summary>
        /// Text the cell at (0, 0) must equal for CheckFileInfo to accept a file; it is also passed
        /// to Initialize as the form name.
        /// </summary>
        private const string OfficeAssociationExcelName = "事務組合専用就労実績入力様式";

        // エクセルで指定した項目数
        private const int OfficeAssociationExcelKind = 31;

        /// <summary>
        /// Data row bounds; each row y is read at coordinate y - 1, so 11..3010 covers 3000 rows at
        /// coordinates 10..3009.
        /// </summary>
        private const int WorkingHistoryYStart = 11;
        private const int WorkingHistoryYEnd = 3010;

        public string WorkSpacePath { get; set; }
        public string TemplateFilePath { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        /// <summary>
        /// The workspace comes from the temporary directory, so the workbook helper, ExportTemplate
        /// and each ClearWorkSpace call all use the same folder.
        /// </summary>
        public OfficeAssociationExcelImportFormModel()
        {
            WorkSpacePath = _objCurrentCond.TemporaryDirectoryPath.ToString();
            _objExcelCreator = new ExcelCreateTools.ExcelCreate(WorkSpacePath);
        }

        /// <summary>
        /// The helper is released only when the garbage collector finalizes this model, not at a
        /// set point after a check.
        /// </summary>
        ~OfficeAssociationExcelImportFormModel()
        {
            _objExcelCreator.Dispose();
        }

        /// <summary>
        /// Clears the workspace, asks OutputDesignatedFileFormModel for form kind 31 with menu type
        /// 1 in that folder, and returns its result code unchanged.
        /// </summary>
        public int ExportTemplate(DbControl dbControl)
        {
            ClearWorkSpace(_objCurrentCond, true);

            string processPath = _objCurrentCond.TemporaryDirectoryPath;
            var menuTypeF = 1;//様式タイプ
            var ofm = new OutputDesignatedFileFormModel(processPath, string.Empty);
            var ret = ofm.ExportForExcelFile(dbControl, null, menuTypeF, OfficeAssociationExcelKind, null);
            // ResultPath is copied whatever ret is, so TemplateFilePath reflects ofm even when the
            // export reports a failure code.
            TemplateFilePath = ofm.ResultPath;

            return ret;
        }

        /// <summary>
        /// Decides whether a chosen file is this form and holds data: a failed helper call gives
        /// WarnOther, a wrong title gives WarnFileTypeDifferent, no non-empty row in 11..3010 gives
        /// WarnFileNoRecords, otherwise NoWarning. It only reads and writes no error marks.
        /// </summary>
        public ConfirmWarningEnum CheckFileInfo(string fileNameFullPath)
        {
            var rtn = ConfirmWarningEnum.NoWarning;

            ClearWorkSpace(_objCurrentCond, true);

            // Initialize runs after ClearWorkSpace so the helper starts from an empty workspace;
            // any code other than RetOK is logged and reported as WarnOther.
            var ret = _objExcelCreator.Initialize(OfficeAssociationExcelName, WorkSpacePath, OfficeAssociationExcelKind);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            // Opens the chosen file in single-sheet mode and keeps the handle in _objExcelBook for
            // every later read.
            ret = _objExcelCreator.StartTran((int)ExcelCreateTools.Define.TranKbn.tkSSheet, fileNameFullPath, out _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            try
            {
                string val;
                // Cell (0, 0) on sheet 0 holds the form title.
                ret = _objExcelCreator.GetDataInCellTr(0, 0, 0, out val, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    NLogger.Warn(ret);
                    return ConfirmWarningEnum.WarnOther;
                }

                // Exact string comparison, so extra spaces or altered title text make the file
                // count as a different type.
                if (val != OfficeAssociationExcelName)
                {
                    NLogger.Warn(ret);
                    return ConfirmWarningEnum.WarnFileTypeDifferent;
                }

                bool isExistRecord = false;

                int y;
                // The scan breaks at the first row whose OfficeAssociationRecordInfo is not empty,
                // so a file whose only data sits in row 3010 still passes, after every earlier row
                // has been read.
                for (y = WorkingHistoryYStart; y <= WorkingHistoryYEnd; y++)
                {
                    List<string> values;
                    // Reads the row at coordinate y - 1 from column 0 with 41 as the width
                    // argument, the same shape CheckWorkingHistoryRecords reads.
                    ret = _objExcelCreator.GetDataInCellHorisontalTr(0, 0, y - 1, out values, 41, _objExcelBook);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    var recordInfo = new OfficeAssociationRecordInfo(values);
                    if (!recordInfo.IsEmptyLine())
                    {
                        isExistRecord = true;
                        break;
                    }
                }
                // isExistRecord is still false here only when all 3000 rows were empty.
                if (!isExistRecord)
                {
                    return ConfirmWarningEnum.WarnFileNoRecords;
                }

                rtn = ConfirmWarningEnum.NoWarning;
            }
            catch (Exception e)
            {
                // Any exception while reading is logged with its stack trace and turned into
                // WarnOther instead of reaching the caller.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                rtn = ConfirmWarningEnum.WarnOther;
            }

            return rtn;
        }

        /// <summary>
        /// チェック実行
        /// </summary>
        /// <param name="errorFileNameFullPath">エラー出力ファイルパス</param>
        public ConfirmWarningEnum CheckHeaderInfo(string errorFileNameFullPath)
        {
            // The header checks run in a set order and stop at the first failure, marking the cell
            // and returning that check's warning: contractor code, construction code, year, month,
            // cutoff day, year-month inside the construction period, then a reporting period that
            // is not in the future. The finally block runs EndTran on every path after StartTran
            // succeeds, early returns included.
            var rtn = ConfirmWarningEnum.NoWarning;

            ClearWorkSpace(_objCurrentCond, true);

            var ret = _objExcelCreator.Initialize(OfficeAssociationExcelName, WorkSpacePath, OfficeAssociationExcelKind);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            // The error-output file is the one opened here, so marks written by SetErrorToCell go
            // into that file.
            ret = _objExcelCreator.StartTran((int)ExcelCreateTools.Define.TranKbn.tkSSheet, errorFileNameFullPath, out _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            try
            {
                // 共済契約者番号取得
                string kyosaiKeiyakuCode;
                // Contractor code from cell (1, 3); kyosaiKeiyakuCode is then reused to hold each
                // later header value read in this method.
                ret = _objExcelCreator.GetDataInCellTr(0, 1, 3, out kyosaiKeiyakuCode, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    NLogger.Warn(ret);
                    return ConfirmWarningEnum.WarnOther;
                }

                // Hyphens are stripped before comparing, so "123-4567" matches a selected code of
                // "1234567".
                kyosaiKeiyakuCode = kyosaiKeiyakuCode.Replace("-", "");
                if (kyosaiKeiyakuCode != _objCurrentCond.SelectedContractorKyosaiKeiyakuCode)
                {
                    // flgRequired is true, so an empty cell gets the 必須入力です text instead of the
                    // mismatch message.
                    ret = SetErrorToCell(1, 3, kyosaiKeiyakuCode,
                        string.Format("{0}は共済契約者情報と一致していません", kyosaiKeiyakuCode), true);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnNoMatchKyosaiKeiyakuCode;
                }

                // 工事コード取得
                ret = _objExcelCreator.GetDataInCellTr(0, 1, 4, out kyosaiKeiyakuCode, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    return ConfirmWarningEnum.WarnOther;
                }
                // The construction code from cell (1, 4) passes if it equals either the selected
                // construction code or the selected application construction code; no hyphens are
                // stripped here.
                if (kyosaiKeiyakuCode != _objCurrentCond.SelectedConstructionCode
                && kyosaiKeiyakuCode != _objCurrentCond.SelectedApplicationConstructionCode)
                {
                    ret = SetErrorToCell(1, 4, kyosaiKeiyakuCode,
                        string.Format("{0}は工事コードと一致していません", kyosaiKeiyakuCode), true);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnNoMatchConstructionCode;
                }

                // 年の整合性チェック
                ret = _objExcelCreator.GetDataInCellTr(0, 6, 3, out kyosaiKeiyakuCode, _objExcelBook);
                // The value from cell (6, 3) must parse as an integer from 2020 to 2030 inclusive;
                // "2031" or "abc" fails and is echoed in the message.
                int year;
                if (!int.TryParse(kyosaiKeiyakuCode, out year) || year < 2020 || 2030 < year)
                {
                    ret = SetErrorToCell(6, 3, kyosaiKeiyakuCode,
                        string.Format("{0}の年は正しくありません。2020～2030の間にしてください", kyosaiKeiyakuCode), true);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnIllegalYear;
                }
                // Year keeps the sheet text as read, not the parsed number, and is set only after
                // the year check passes.
                this.Year = kyosaiKeiyakuCode;

                // 月の整合性チェック
                ret = _objExcelCreator.GetDataInCellTr(0, 6, 4, out kyosaiKeiyakuCode, _objExcelBook);
                // The year variable is reused for the month from cell (6, 4), which must parse
                // within 1..12; "5" and "05" both pass and Month keeps the text as typed.
                if (!int.TryParse(kyosaiKeiyakuCode, out year) || year < 1 || 12 < year)
                {
                    ret = SetErrorToCell(6, 4, kyosaiKeiyakuCode,
                        string.Format("{0}の月は正しくありません。1～12の間にしてください", kyosaiKeiyakuCode), true);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnIllegalMonth;
                }
                this.Month = kyosaiKeiyakuCode;

                // 締日の整合性チェック
                ret = _objExcelCreator.GetDataInCellTr(0, 6, 5, out kyosaiKeiyakuCode, _objExcelBook);
                // 月末 in cell (6, 5) is turned into "99" so it equals a selected month-end cutoff
                // of "99"; other text is compared as-is, so "20" matches "20" but not "020".
                var cutoffDay = kyosaiKeiyakuCode == "月末" ? "99" : kyosaiKeiyakuCode;
                if (cutoffDay != _objCurrentCond.SelectedConstructionCutoffDay)
                {
                    // The expected cutoff is turned back into 月末 for the message when it is "99".
                    var cutoffDayText = _objCurrentCond.SelectedConstructionCutoffDay == "99" ? "月末" : _objCurrentCond.SelectedConstructionCutoffDay;

                    ret = SetErrorToCell(6, 5, kyosaiKeiyakuCode,
                        string.Format("{0}の締日は正しくありません。{1}にしてください", kyosaiKeiyakuCode, cutoffDayText), true);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnNoMatchCutoffDay;
                }

                // Year and Month passed TryParse above, so int.Parse succeeds here; the sheet
                // month and both construction dates are moved to the first of their month so only
                // months are compared.
                var yearMonth = new DateTime(int.Parse(Year), int.Parse(Month), 1);
                var constructionStartDate = new DateTime(
                    Util.FormatDateTimeFromString(_objCurrentCond.SelectedConstructionStartingDate).Value.Year,
                    Util.FormatDateTimeFromString(_objCurrentCond.SelectedConstructionStartingDate).Value.Month,
                    1);
                // A null completion date leaves no upper bound, so only the start month is
                // checked.
                var constructionEndDate =
                    Util.FormatDateTimeFromString(_objCurrentCond.SelectedConstructionCompletionDate);

                if (constructionEndDate != null)
                {
                    constructionEndDate = new DateTime(constructionEndDate.Value.Year, constructionEndDate.Value.Month,
                        1);
                }
                
                // Example: construction 2023/04/15 to 2024/03/10 becomes 2023/04/01 to 2024/03/01;
                // a sheet month of 2023/03 or 2024/04 fails, 2024/03 passes.
                if (yearMonth < constructionStartDate || (constructionEndDate != null && constructionEndDate.Value < yearMonth))
                {
                    var constructionStartDateText = constructionStartDate.ToString("yyyy/MM");
                    var constructionEndDateText = constructionEndDate != null ? constructionEndDate.Value.ToString("yyyy/MM") : "";

                    // Both the year cell and the month cell get the same range message;
                    // flgRequired is false, so the message is written whatever text the cell
                    // holds.
                    ret = SetErrorToCell(6, 3, kyosaiKeiyakuCode,
                        string.Format("年月が工事開始日～終了日の間ではありません。{0}～{1}の間にしてください", constructionStartDateText, constructionEndDateText), false);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }
                    ret = SetErrorToCell(6, 4, kyosaiKeiyakuCode,
                        string.Format("年月が工事開始日～終了日の間ではありません。{0}～{1}の間にしてください", constructionStartDateText, constructionEndDateText), false);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnIllegalConstructionPeriod;
                }

                // 将来報告期間設定チェック
                ret = _objExcelCreator.GetFormattedDataInCellTr(0, 18, 6, out kyosaiKeiyakuCode, _objExcelBook);

                // Cell (18, 6) is read as formatted text and cut by position: year is the first
                // four characters, month runs from index 5 up to 月, day from after 月 up to 日.
                // "2024年5月1日" gives "2024", "5" and "1". Text lacking 月 or 日 makes Substring
                // throw, which the catch turns into WarnOther.
                var yearText = kyosaiKeiyakuCode.Substring(0, 4);
                var monthText = kyosaiKeiyakuCode.Substring(5, kyosaiKeiyakuCode.IndexOf("月") - 5);
                var dayText = kyosaiKeiyakuCode.Substring(kyosaiKeiyakuCode.IndexOf("月") + 1, kyosaiKeiyakuCode.IndexOf("日") - kyosaiKeiyakuCode.IndexOf("月") - 1);
                // Single-digit month and day are zero-padded, so "5" and "1" join with the year
                // into "20240501".
                if (monthText.Length == 1)
                {
                    monthText = "0" + monthText;
                }
                if (dayText.Length == 1)
                {
                    dayText = "0" + dayText;
                }

                // The yyyyMMdd text goes through FormatDateTimeStringChanger and
                // FormatDateTimeFromString to become a date; the .Value below requires that
                // conversion to produce one.
                var firstStampDate = Util.FormatDateTimeFromString(Util.FormatDateTimeStringChanger(yearText + monthText + dayText, true));

                string reportedPeriodStartDate;
                string reportedPeriodEndDate;

                // Finds the reporting period containing this date from the selected cutoff day and
                // the construction start and completion dates; only the period start is used
                // afterwards.
                ApplicationCommon.GetMonthInCutoffDateWithPeriodOfConstruction(firstStampDate.Value,
                    _objCurrentCond.SelectedConstructionCutoffDay,
                    _objCurrentCond.SelectedConstructionStartingDate,
                    _objCurrentCond.SelectedConstructionCompletionDate,
                    out reportedPeriodStartDate,
                    out reportedPeriodEndDate);

                var reportedStartDate = Util.FormatDateTimeFromString(reportedPeriodStartDate, false);

                // DateTime.Today is midnight, so a period starting today passes and only a start
                // after today fails; a null reportedStartDate compares false and also passes.
                var todayDelimiterDate = DateTime.Today;

                if (reportedStartDate > todayDelimiterDate)
                {
                    // The future-period message is written to cell (7, 7), not to the cell (18, 6)
                    // that was read.
                    ret = SetErrorToCell(7, 7, kyosaiKeiyakuCode,
                        "未来の報告期間が設定されています", false);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }

                    return ConfirmWarningEnum.WarnFutureReportingPeriod;
                }

                rtn = ConfirmWarningEnum.NoWarning;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                rtn = ConfirmWarningEnum.WarnOther;
            }
            finally
            {
                // EndTran runs after success, every early return in the try and any exception; its
                // result overwrites ret and is not reported.
                ret = _objExcelCreator.EndTran(_objExcelBook);
            }

            return rtn;
        }

        /// <summary>
        /// Validates every data row of the error-output workbook and, unlike the header check,
        /// keeps going after errors: allDoneFlg records that any cell was marked, which yields
        /// WarnIllegalWorkingHistory at the end. Each non-empty row, valid or not, is appended to
        /// officeAssociationWorkingRecordList with its contractor and worker codes de-hyphenated. A
        /// failed helper call or an exception returns WarnOther at once.
        /// </summary>
        public ConfirmWarningEnum CheckWorkingHistoryRecords(string errorFileNameFullPath, List<OfficeAssociationRecordInfo> officeAssociationWorkingRecordList, DbControl dbControl, HashMap map)
        {
            // Start time for the minimum display wait in the finally block.
            var startTime = DateTime.Now;

            ClearWorkSpace(_objCurrentCond, true);

            var ret = _objExcelCreator.Initialize(OfficeAssociationExcelName, WorkSpacePath, OfficeAssociationExcelKind);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            ret = _objExcelCreator.StartTran((int)ExcelCreateTools.Define.TranKbn.tkSSheet, errorFileNameFullPath, out _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ConfirmWarningEnum.WarnOther;
            }

            try
            {
                // 事前取得：会社テーブル
                var sqlCompany = Sql.OfficeAssociationExcelImportFormSql.GetSqlSearchCompanyAll();
                // All company rows are loaded once before the loop, so each row's contractor and
                // branch pair is checked in memory rather than by a query per row.
                var dtCompany = dbControl.QuerySelect(sqlCompany).AsEnumerable().Select(x => new
                {
                    KyosaiKeiyakuCode = x.Field<string>("kyosai_keiyaku_code"),
                    BranchCode = x.Field<string>("branch_code")
                }).ToList();

                var recordLine = new List<string>();
                
                // Coordinate 7 is read once as the reference row; its day cells set where day
                // input stops being valid in the cutoff check below.
                ret = _objExcelCreator.GetDataInCellHorisontalTr(0, 0, 7, out recordLine, 41, _objExcelBook);
                var recordInfo = new OfficeAssociationRecordInfo(recordLine);

                List<string> values;

                // Set by any marked error; checking continues afterwards so every problem in the
                // sheet is marked in one pass.
                var allDoneFlg = false;

                var count = 0;
                for (var y = WorkingHistoryYStart; y <= WorkingHistoryYEnd; y++)
                {
                    count++;
                    // Every 30th row shows progress against 2999 on the wait dialog, about 1% at
                    // count 30 and 50% at count 1500, then sleeps 10 ms.
                    if (count % 30 == 0)
                    {
                        var result = (float)count / 2999;

                        var messageData = "データを確認しています...";
                        var message = $"{messageData}({result:P0})";

                        BrisaTra.CommonTools.SetMessageOnWaitDialog(message);

                        System.Threading.Thread.Sleep(10);
                    }

                    // A failed row read ends the whole check with WarnOther even if earlier rows
                    // were already marked.
                    ret = _objExcelCreator.GetDataInCellHorisontalTr(0, 0, y - 1, out values, 41, _objExcelBook);
                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                    {
                        NLogger.Warn(ret);
                        return ConfirmWarningEnum.WarnOther;
                    }
                    var recordInfoTemp = new OfficeAssociationRecordInfo(values);
                    // Empty rows get no checks and are not added to the list, so blank rows
                    // between data rows are allowed.
                    if (!recordInfoTemp.IsEmptyLine())
                    {
                        bool isIllegalOwnKyosaiKeiyakuCode = false;

                        // The contractor code must be exactly seven half-width digits once hyphens
                        // are removed: "123-4567" passes, "12345678" fails, and an empty cell gets
                        // 必須入力です because flgRequired is true.
                        var stringReplaced = recordInfoTemp.OwnKyosaiKeiyakuCode.Replace("-", "");
                        if (!Regex.IsMatch(stringReplaced, @"^[0-9]{7}$"))
                        {
                            allDoneFlg = true;
                            isIllegalOwnKyosaiKeiyakuCode = true;
                            ret = SetErrorToCell(1, y - 1, recordInfoTemp.OwnKyosaiKeiyakuCode,
                                string.Format("{0}:半角数字7桁で入力してください", recordInfoTemp.OwnKyosaiKeiyakuCode),
                                true);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        var isIllegalOwnBranchCode = false;
                        // The branch code must be exactly three digits with no hyphen stripping; a
                        // blank branch code is marked 必須入力です.
                        if (recordInfoTemp.OwnBranchCode.Length != 3 ||
                            !Regex.IsMatch(recordInfoTemp.OwnBranchCode, @"^[0-9]+$"))
                        {
                            allDoneFlg = true;
                            isIllegalOwnBranchCode = true;
                            ret = SetErrorToCell(2, y - 1, recordInfoTemp.OwnBranchCode,
                                string.Format("{0}:半角数字3桁で入力してください", recordInfoTemp.OwnBranchCode), true);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        // The company lookup runs only when both codes are well-formed, so one bad
                        // code yields a single mark rather than also a no-company mark.
                        if (!isIllegalOwnKyosaiKeiyakuCode && !isIllegalOwnBranchCode)
                        {
                            // Matches the de-hyphenated contractor code and the branch code
                            // against the preloaded company rows; the mark goes on the contractor
                            // column with flgRequired false, so the message is written
                            // unconditionally.
                            if (!dtCompany.Any(x => x.KyosaiKeiyakuCode == stringReplaced && x.BranchCode == recordInfoTemp.OwnBranchCode))
                            {
                                allDoneFlg = true;
                                ret = SetErrorToCell(1, y - 1, recordInfoTemp.OwnKyosaiKeiyakuCode + recordInfoTemp.OwnBranchCode,
                                    string.Format("{0} {1}の共済契約者番号と支店コードの組み合わせに該当する会社情報がありません", recordInfoTemp.OwnKyosaiKeiyakuCode, recordInfoTemp.OwnBranchCode),
                                    false);
                                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                {
                                    NLogger.Warn(ret);
                                    return ConfirmWarningEnum.WarnOther;
                                }
                            }
                        }

                        // NCCとのバリデーションとしては技能者番号 = ブランクでも問題ないため。
                        if (!string.IsNullOrEmpty(recordInfoTemp.TechnicianId) && !Regex.IsMatch(recordInfoTemp.TechnicianId, @"^[0-9]{14}$"))
                        {
                            // A technician ID may be blank; when present it must be exactly 14
                            // digits.
                            allDoneFlg = true;
                            ret = SetErrorToCell(3, y - 1, "",
                                string.Format("{0}:ブランクまたは半角数字14桁で入力してください", recordInfoTemp.TechnicianId),
                                false);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        var isIllegalKyosaiWorkerCode = false;
                        // Worker code: hyphens removed, then 9 or 10 digits are accepted, so
                        // "12-3456789" becomes "123456789".
                        var stringReplaced2 = recordInfoTemp.KyosaiWorkerCode.Replace("-", "");

                        if (!Regex.IsMatch(stringReplaced2, @"^[0-9]{9}$")
                            && !Regex.IsMatch(stringReplaced2, @"^[0-9]{10}$"))
                        {
                            allDoneFlg = true;
                            isIllegalKyosaiWorkerCode = true;
                            ret = SetErrorToCell(4, y - 1, recordInfoTemp.KyosaiWorkerCode,
                                string.Format("{0}:半角数字9桁または10桁で入力してください", recordInfoTemp.KyosaiWorkerCode),
                                true);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);

                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        // Only well-formed codes reach CheckWorkerCode: 9 digits call it with
                        // false, 10 digits call it with true only when the third character is "1";
                        // a 10-digit code with another third character leaves flag false and is
                        // marked.
                        if (!isIllegalKyosaiWorkerCode)
                        {
                            var flag = false;
                            if (stringReplaced2.Length == 9)
                            {
                                flag = ApplicationCommon.CheckWorkerCode(stringReplaced2, false);
                            }
                            else if (stringReplaced2.Length == 10 && stringReplaced2.Substring(2, 1).Equals("1"))
                            {
                                flag = ApplicationCommon.CheckWorkerCode(stringReplaced2, true);
                            }
                            if (!flag)
                            {
                                allDoneFlg = true;
                                isIllegalKyosaiWorkerCode = true;
                                ret = SetErrorToCell(4, y - 1, "",
                                string.Format("{0}:被共済者番号が間違っていないか確認してください", recordInfoTemp.KyosaiWorkerCode),
                                false);
                                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                {
                                    NLogger.Warn(ret);

                                    return ConfirmWarningEnum.WarnOther;
                                }
                            }
                        }
                        
                        // A row is a duplicate when any entry already in the list, including
                        // entries present before the call, has the same de-hyphenated contractor
                        // code, branch code and worker code; rows are stored normalized below,
                        // which lets this comparison match.
                        if (officeAssociationWorkingRecordList.Any(x => x.OwnKyosaiKeiyakuCode == stringReplaced &&
                                                                        x.OwnBranchCode == recordInfoTemp.OwnBranchCode && x.KyosaiWorkerCode == stringReplaced2))
                        {
                            allDoneFlg = true;
                            ret = SetErrorToCell(4, y - 1, "",
                                string.Format("{0}:被共済者番号に重複があります", recordInfoTemp.KyosaiWorkerCode),
                                false);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        // Names must be 1 to 15 characters from the full-width katakana range ァ..ー
                        // plus ．, full-width space, ゛ and ゜; half-width kana, Latin letters or a
                        // 16th character fail, and an empty name gets 必須入力です.
                        if (!Regex.IsMatch(recordInfoTemp.LastName, @"^[ァ-ー．　゛゜]{1,15}$"))
                        {
                            allDoneFlg = true;
                            ret = SetErrorToCell(5, y - 1, recordInfoTemp.LastName,
                                string.Format("{0}:全角カタカナ15文字以下で入力してください", recordInfoTemp.LastName), true);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        // Same rule and marking for the first name in column 6.
                        if (!Regex.IsMatch(recordInfoTemp.FirstName, @"^[ァ-ー．　゛゜]{1,15}$"))
                        {
                            allDoneFlg = true;
                            ret = SetErrorToCell(6, y - 1, recordInfoTemp.FirstName,
                                string.Format("{0}:全角カタカナ15文字以下で入力してください", recordInfoTemp.FirstName), true);
                            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                            {
                                NLogger.Warn(ret);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }

                        // IndexOf finds the first blank day cell in the reference row. If it is
                        // 20, indexes 20..30 (columns 27..37) must be empty in every data row; 0
                        // (first day blank) or -1 (no blank) skips the check.
                        var indexNoCutoffColumnFromIndex = recordInfo.Days.IndexOf("");

                        if (0 < indexNoCutoffColumnFromIndex)
                        {
                            for (var i = indexNoCutoffColumnFromIndex; i <= 30; i++)
                            {
                                if (!string.IsNullOrEmpty(recordInfoTemp.Days[i]))
                                {
                                    allDoneFlg = true;
                                    ret = SetErrorToCell(i + 7, y - 1, "",
                                        string.Format("{0}:締日以降の入力は無効です", recordInfoTemp.Days[i]), false);
                                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                    {
                                        NLogger.Warn(ret);
                                        return ConfirmWarningEnum.WarnOther;
                                    }
                                }
                            }
                        }

                        // Columns 7..37 map to Days[0..30]; each may be blank or an integer 0..3,
                        // so "4", "-1" and "1.5" are marked.
                        for (var i = 7; i <= 37; i++)
                        {
                            var index = i - 7;

                            int outValue;
                            var result = int.TryParse(recordInfoTemp.Days[index], out outValue);

                            if (recordInfoTemp.Days[index] != string.Empty)
                            {
                                if (!result || (outValue < 0 || 3 < outValue))
                                {
                                    allDoneFlg = true;
                                    ret = SetErrorToCell(i, y - 1, "",
                                        string.Format("{0}:ブランクまたは0～3を入力してください", recordInfoTemp.Days[index]), false);
                                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                    {
                                        NLogger.Warn(ret);
                                        return ConfirmWarningEnum.WarnOther;
                                    }
                                }
                            }
                        }

                        {
                            int outValue;
                            // Adjustment days in column 38 may be blank or an integer from -93 to
                            // 312 inclusive.
                            var result = int.TryParse(recordInfoTemp.AdjustmentDays, out outValue);

                            if (recordInfoTemp.AdjustmentDays != string.Empty)
                            {
                                if (!result || (outValue < -93 || 312 < outValue))
                                {
                                    allDoneFlg = true;
                                    ret = SetErrorToCell(38, y - 1, "",
                                        string.Format("{0}:ブランクまたは {1}～{2}を入力してください",
                                            recordInfoTemp.AdjustmentDays, -93, 312), false);
                                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                    {
                                        NLogger.Warn(ret);
                                        return ConfirmWarningEnum.WarnOther;
                                    }
                                }
                            }
                        }

                        {
                            int outValue;
                            // Total stamps in column 39 may be blank or an integer 0..312; the
                            // message shows the range but not the entered value.
                            var result = int.TryParse(recordInfoTemp.TotalStamps, out outValue);

                            if (recordInfoTemp.TotalStamps != string.Empty)
                            {
                                if (!result || (outValue < 0 || 312 < outValue))
                                {
                                    allDoneFlg = true;
                                    ret = SetErrorToCell(39, y - 1, "",
                                        string.Format("合計日数が{0}～{1}以外です",
                                            0, 312), false);
                                    if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                                    {
                                        NLogger.Warn(ret);
                                        return ConfirmWarningEnum.WarnOther;
                                    }
                                }
                            }
                        }

                        // Codes are stored without hyphens before the row is added, keeping the
                        // duplicate check above and the values passed on in one form.
                        recordInfoTemp.OwnKyosaiKeiyakuCode = stringReplaced;
                        recordInfoTemp.KyosaiWorkerCode = stringReplaced2;

                        officeAssociationWorkingRecordList.Add(recordInfoTemp);
                    }
                }

                // Errors are reported only after all 3000 rows have been checked and marked.
                if (allDoneFlg)
                {
                    return ConfirmWarningEnum.WarnIllegalWorkingHistory;
                }

                return ConfirmWarningEnum.NoWarning;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);

                return ConfirmWarningEnum.WarnOther;
            }
            finally
            {
                // EndTran runs on every path after StartTran, including early WarnOther returns
                // and exceptions.
                ret = _objExcelCreator.EndTran(_objExcelBook);

                // 最低表示時間を確保する
                var minimumMilliseconds = 1000;
                var elapsed = DateTime.Now.Subtract(startTime);
                // Keeps the wait dialog up for at least one second: a run that took 300 ms sleeps
                // 700 ms, one over 1000 ms does not sleep.
                var waitMilliseconds = minimumMilliseconds - (int)elapsed.TotalMilliseconds;
                if (0 < waitMilliseconds)
                {
                    System.Threading.Thread.Sleep(waitMilliseconds);
                }
            }
        }


        /// <summary>
        /// 工事ツリー取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public DataTable GetDtConstructionTree(DbControl dbControl, HashMap map)
        {
            // Construction tree lookup keyed by the contractor, branch and construction codes
            // taken from map.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode",map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode",map.Get("branch_code")),
                new SQLiteParameter("@constructionCode",map.Get("construction_code")),
            };

            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlSearchConstructionTree();
            var dtConstructionTree = dbControl.QuerySelect(sql, sqlParams.ToArray());
            return dtConstructionTree;
        }

        /// <summary>
        /// ツリー挿入
        /// </summary>
        public void InsertTree(DbControl dbControl, HashMap map)
        {
            // Company names come from the keys first_company_name, upper_company_name and
            // own_company_name, and the creator codes from the upper-case keys
            // CREATED_KYOSAI_KEIYAKU_CODE and CREATED_BRANCH_CODE.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code",map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branch_code",map.Get("branch_code")),
                new SQLiteParameter("@construction_code",map.Get("construction_code")),
                new SQLiteParameter("@first_kyosai_keiyaku_code",map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@first_branch_code",map.Get("first_branch_code")),
                new SQLiteParameter("@upper_kyosai_keiyaku_code",map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upper_branch_code",map.Get("upper_branch_code")),
                new SQLiteParameter("@own_kyosai_keiyaku_code",map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@own_branch_code",map.Get("own_branch_code")),
                new SQLiteParameter("@first_kyosai_keiyaku_name",map.Get("first_company_name")),
                new SQLiteParameter("@upper_kyosai_keiyaku_name",map.Get("upper_company_name")),
                new SQLiteParameter("@own_kyosai_keiyaku_name",map.Get("own_company_name")),
                new SQLiteParameter("@created_kyosai_keiyaku_code",map.Get("CREATED_KYOSAI_KEIYAKU_CODE")),
                new SQLiteParameter("@created_branch_code",map.Get("CREATED_BRANCH_CODE")),
                new SQLiteParameter("@registered_user",map.Get("registered_user")),
                new SQLiteParameter("@updated_user",map.Get("updated_user")),
            };

            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlInsertConstructionTree();
            dbControl.ExecuteQuery(sql, sqlParams.ToArray());
        }

        /// <summary>
        /// 就労実績の存在有無
        /// </summary>
        public bool HasWorkingHistory(DbControl dbControl, HashMap map,
            List<KeyValuePair<string, string>> ownKyosaiList, string year, string month)
        {
            // workingYearMonth is year and month joined as given, so "2024" and "05" give "202405"
            // while "2024" and "5" give "20245".
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@workingYearMonth", year + month),
            };
            // The count SQL is generated from ownKyosaiList in addition to the four bound
            // parameters.
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlCountWorkingHistory(ownKyosaiList);
            var dt = dbControl.QuerySelect(sql, sqlParams.ToArray());

            var wHCount = 0;

            // No result row or a DBNull first cell counts as zero; any positive count means
            // history already exists.
            if (0 < dt.Rows.Count)
            {
                wHCount = Util.DbNullToZero(dt.Rows[0][0]);
            }

            return 0 < wHCount;
        }

        /// <summary>
        /// 取込データ削除
        /// </summary>
        public void DeleteTwInputStyleWorkingHistory(DbControl dbControl)
        {
            // Runs without parameters, so what it removes is set by the SQL alone.
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlDeleteTwInputStyleWorkingHistory();
            dbControl.ExecuteQuery(sql);
        }

        /// <summary>
        /// 取込データ登録
        /// </summary>
        public void InsertTwInputStyleWorkingHistory(DbControl dbControl, HashMap map, OfficeAssociationRecordInfo record)
        {
            // Contractor, tree, receiver, reporter and cutoff values come from map, worker fields
            // from the record; the reporter keys are the mixed-case ReporterKyosaiKeiyakuCode and
            // ReporterBranchCode, and newlines in the memo become spaces.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode",map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode",map.Get("branch_code")),
                new SQLiteParameter("@constructionCode",map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode",map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode",map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode",map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode",map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode",map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode",map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode",map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode",map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode",map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode",map.Get("ReporterBranchCode")),
                new SQLiteParameter("@cutoffDate",map.Get("cutoff_date")),
                new SQLiteParameter("@kyosaiWorkerCode",record.KyosaiWorkerCode),
                new SQLiteParameter("@technicianId",record.TechnicianId),
                new SQLiteParameter("@lastName",record.LastName),
                new SQLiteParameter("@firstName",record.FirstName),
                new SQLiteParameter("@adjustmentDays",record.AdjustmentDays),
                new SQLiteParameter("@summaryStamps",record.TotalStamps),
                new SQLiteParameter("@memo",record.Memo.Replace("\n"," ")),
            };

            // One parameter per day: i = 1 gives @date01stamps from Days[0], up to @date31stamps
            // from Days[30], so Days needs at least 31 entries.
            for (var i = 1; i <= OfficeAssociationExcelKind; i++)
            {
                sqlParams.Add(new SQLiteParameter(string.Format("@date{0:D2}stamps", i), record.Days[i - 1]));
            }

            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlInsertTwInputStyleWorkingHistory();
            dbControl.ExecuteQuery(sql, sqlParams.ToArray());
        }

        /// <summary>
        /// 取込データ取得
        /// </summary>
        public DataTable GetDtTwInputStyleWorkingHistory(DbControl dbControl)
        {
            // No parameters: returns every row the select statement yields.
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlSelectInputStyleWorkingHistory();
            var dt = dbControl.QuerySelect(sql);

            return dt;
        }

        /// <summary>
        /// MERGE文相当の実装（SQLiteがMERGE文を解さないため、問題を踏まえDELETE->INSERT方式をとる）
        /// </summary>
        public int UpsertRecord(DbControl dbControl, DataRow row, DateTime cutoffDateYmd, HashMap map)
        {
            // The cutoff day from map is parsed as an integer ("99" meaning month end) and, with
            // cutoffDateYmd, GetCutoffDate gives the period's first and last days. The period is
            // then split by calendar month into at most two column lists mapping sheet day indexes
            // to day-of-month columns.
            var cutoffDate = map.Get("cutoff_date");
            var cutoffDateToInt = int.Parse(cutoffDate);

            DateTime monthStartingDay;
            DateTime monthEndingDay;
            Util.GetCutoffDate(cutoffDateYmd, cutoffDateToInt, out monthStartingDay, out monthEndingDay);

            // yyyyMM keys of the months holding the period's first and last day.
            var ymMonth1 = monthStartingDay.ToString("yyyyMM");
            var ymMonth2 = monthEndingDay.ToString("yyyyMM");

            var dayMonth1StartingDay = monthStartingDay.Day;
            var dayMonth1EndingDay = monthEndingDay.Day;

            // The defaults cover a one-month period with a month-end cutoff: month 1 spans
            // start.Day..end.Day and no month 2 is written.
            var positionMonth2 = 0;
            var dayMonth2EndingDay = 0;
            var updateMonth2 = false; // Update文として実行する場合はtrue
            var insertMonth2 = false; // Insert文として実行する場合はtrue

            // 締日設定が存在する＋本日が締日を超えている状態。
            if (monthStartingDay.Month != monthEndingDay.Month)
            {
                // The period crosses a month boundary: month 1 runs from the start day to the end
                // of its month, month 2 from day 1 to the end day; 2024/04/21..2024/05/20 gives
                // days 21..30 and 1..20.
                dayMonth1StartingDay = monthStartingDay.Day;
                dayMonth1EndingDay = Util.GetEndOfMonth(monthStartingDay).Day;
                positionMonth2 = 1;
                dayMonth2EndingDay = monthEndingDay.Day;
                updateMonth2 = true;
            }
            else if (cutoffDate != "99" && monthStartingDay.Month == monthEndingDay.Month)
            {
                // 締日設定が存在するが本日は締日超えていない状態。
                // 今月，来月は同じ扱いとする。
                ymMonth1 = "";
                // A one-month period with a day cutoff: blanking ymMonth1 skips month 1, its days
                // are written as month 2 from day 1 to end.Day, and insertMonth2 lets a new
                // monthly row be inserted.
                dayMonth1StartingDay = 0;
                dayMonth1EndingDay = 0;
                positionMonth2 = 1;
                dayMonth2EndingDay = monthEndingDay.Day;
                updateMonth2 = true;
                insertMonth2 = true;
            }

            // Both months use the period's end date, such as "20240520", as their cutoff date key.
            var workingYearMonthCutoffDate = monthEndingDay.ToString("yyyyMMdd");

            int nextRowNumberToMonth1;
            // Month 1 starts at sheet index 0 and its length is passed on, so month 2 starts where
            // month 1 stops: for 21..30, indexes 0..9 hold 21..30 and month 2 fills indexes 10..29
            // with 1..20.
            var columnListForMonth1 = CreateColumnList(0, dayMonth1StartingDay, dayMonth1EndingDay, out nextRowNumberToMonth1);

            int nextRowNumberToMonth2;
            // When month 1 is 0..0 its length comes back as 0, so month 2 starts at index 0 and
            // sheet index 0 is day 1.
            var columnListForMonth2 = CreateColumnList(nextRowNumberToMonth1, positionMonth2, dayMonth2EndingDay, out nextRowNumberToMonth2);

            // 締日１月分
            if (ymMonth1 != "")
            {
                // Month 1 runs with isUpdateMonth2 false, so a monthly row is inserted when none
                // was updated.
                UpsertRecordAtMonth(dbControl, row, columnListForMonth1, ymMonth1, workingYearMonthCutoffDate, false, map);
            }

            // 締日２月分
            if (updateMonth2)
            {
                // Month 2 gets a new monthly row only when insertMonth2 is set, which happens only
                // in the one-month day-cutoff case.
                UpsertRecordAtMonth(dbControl, row, columnListForMonth2, ymMonth2, workingYearMonthCutoffDate, true, map, insertMonth2);
            }

            // 1 is returned whenever the method finishes without an exception.
            return 1;
        }

        #region 本クラス内でのみ利用するメソッド

        /// <summary>
        /// Marks one cell at (x, y) on sheet 0: yellow background, a message, then
        /// SetLeftInCellHorisontalTr with 1. When flgRequired is true and strValue is null or empty
        /// the message is 必須入力です, otherwise errMsg; strValue is used only for that test. Returns
        /// the first code that is not RetOK, or the last call's code when all succeed.
        /// </summary>
        private int SetErrorToCell(int x, int y, string strValue, string errMsg, bool flgRequired)
        {
            var ret = 0;
            if (flgRequired && string.IsNullOrEmpty(strValue))
            {
                ret = _objExcelCreator.SetBackColorInCellHorisontalTr(0, x, y,
                    new List<Color> { Color.Yellow }, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    NLogger.Warn(ret);
                    return ret;
                }
                ret = _objExcelCreator.SetDataInCellHorisontalTr(0, x, y, new List<string> { "必須入力です" }, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    NLogger.Warn(ret);
                    return ret;
                }

                ret = _objExcelCreator.SetLeftInCellHorisontalTr(0, x, y, 1, _objExcelBook);
                if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
                {
                    NLogger.Warn(ret);
                    return ret;
                }

                return ret;
            }

            // Reached when strValue is present or flgRequired is false; the same three calls run
            // with errMsg as the text.
            ret = _objExcelCreator.SetBackColorInCellHorisontalTr(0, x, y,
                new List<Color> { Color.Yellow }, _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ret;
            }
            ret = _objExcelCreator.SetDataInCellHorisontalTr(0, x, y, new List<string> { errMsg }, _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ret;
            }
            ret = _objExcelCreator.SetLeftInCellHorisontalTr(0, x, y, 1, _objExcelBook);
            if (ret != (int)ExcelCreateTools.Define.EXCEL_RESULT.RetOK)
            {
                NLogger.Warn(ret);
                return ret;
            }

            return ret;
        }

        /// <summary>
        /// Builds a 31-entry list from sheet day index to day-of-month column: indexes
        /// startPosition up to startPosition + count - 1 get monthStartDay, monthStartDay + 1 and
        /// so on, all others 0, which callers skip. count is monthEndDay - monthStartDay + 1 and
        /// comes back as nextPosition. (10, 1, 20) gives 0 at indexes 0..9 and 30, 1..20 at 10..29,
        /// and nextPosition 20.
        /// </summary>
        private static List<int> CreateColumnList(int startPosition, int monthStartDay, int monthEndDay, out int nextPosition)
        {
            var rtn = new List<int>();

            var addedColNo = monthStartDay;

            nextPosition = monthEndDay - monthStartDay + 1;
            for (var j = 0; j < OfficeAssociationExcelKind; j++)
            {
                var columnNo = 0;
                if (startPosition <= j && j < startPosition + nextPosition)
                {
                    columnNo = addedColNo;
                    addedColNo++;
                }
                rtn.Add(columnNo);
            }
            // For the empty range 0..0 the count above is 1, but the one entry it covers is still
            // 0; resetting nextPosition to 0 lets the next list start at index 0.
            if (monthStartDay == 0 && monthEndDay == 0)
            {
                nextPosition = 0;
            }

            return rtn;
        }

        /// <summary>
        /// Writes one import row for one month: UPDATE the matching monthly and daily rows first,
        /// then INSERT whichever was not found, using new row numbers. Zero entries in
        /// columnListForUpdateByDate are skipped, so only this month's days get parameters.
        /// </summary>
        private void UpsertRecordAtMonth(
            DbControl dbControl, DataRow row,
            List<int> columnListForUpdateByDate,
            string workingYearMonth, string workingYearMonthCutoffDate,
            bool isUpdateMonth2, HashMap map, bool isInsertMonth2 = false)
        {
            var receiverKyosaiKeiyakuCode = map.Get("receiver_kyosai_keiyaku_code");
            var receiverBranchCode = map.Get("receiver_branch_code");
            var reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
            var reporterBranchCode = map.Get("ReporterBranchCode");

            // positionCode is sent empty for the update statements, while the insert below takes
            // position_code from the row.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()),
                new SQLiteParameter("@technicianId", row["technician_id"].ToString()),
                new SQLiteParameter("@lastName", row["last_name"].ToString()),
                new SQLiteParameter("@firstName", row["first_name"].ToString()),
                new SQLiteParameter("@positionCode", ""),
            };

            // An empty or DBNull adjustment_days becomes "0".
            var strAdjustmentDays = row["adjustment_days"].ToString();
            if (string.IsNullOrEmpty(strAdjustmentDays))
            {
                strAdjustmentDays = "0";
            }
            sqlParams.Add(new SQLiteParameter("@adjustmentDays", strAdjustmentDays));

            var inputTypeMaxCount = columnListForUpdateByDate.Count;

            for (var i = 0; i < inputTypeMaxCount; i++)
            {
                var position = columnListForUpdateByDate[i];
                if (position == 0)
                {
                    continue;
                }

                // Parameter names use the day-of-month column and the source column uses the sheet
                // index: i = 10 with position 1 reads date_11_stamps into @date01 and
                // @date01InputType.
                var keyInputType = $"@date{position:D2}InputType";
                var keyStamps = $"@date{position:D2}";
                var columnNameRow = $"date_{i + 1:D2}_stamps";

                // Input type is "6" for a day with a value other than empty or "0", otherwise
                // empty; DbNullToZero turns a DBNull stamp value into 0.
                sqlParams.Add(new SQLiteParameter(keyInputType, (!string.IsNullOrEmpty(row[columnNameRow].ToString()) && row[columnNameRow].ToString() != "0") ? "6" : ""));
                sqlParams.Add(new SQLiteParameter(keyStamps, Util.DbNullToZero(row[columnNameRow])));
            }

            sqlParams.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode));
            sqlParams.Add(new SQLiteParameter("@receiverBranchCode", receiverBranchCode));
            sqlParams.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode));
            sqlParams.Add(new SQLiteParameter("@reporterBranchCode", reporterBranchCode));
            sqlParams.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));
            sqlParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            sqlParams.Add(new SQLiteParameter("@inputType", "6"));
            sqlParams.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            sqlParams.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            sqlParams.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            sqlParams.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            sqlParams.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));
            sqlParams.Add(new SQLiteParameter("@memo", row["memo"]));

            // If the monthly row already holds a technician ID different from the imported row's,
            // the update SQL variant for a changed technician ID is chosen.
            var isChangedTechnicianId = false;
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlSelectTechnicianIdFromWorkingHistoryMonthly();
            var dt = dbControl.QuerySelect(sql, sqlParams.ToArray());
            if (0 < dt.Rows.Count && dt.Rows[0][0].ToString() != row["technician_id"].ToString())
            {
                isChangedTechnicianId = true;
            }

            var sql1 = Sql.OfficeAssociationExcelImportFormSql.GetSqlUpdateWorkingHistoryMonthly(isChangedTechnicianId);
            var intReturn1 = dbControl.ExecuteQuery(sql1, sqlParams.ToArray());

            // Any affected row means the monthly record exists; this decides both the follow-up
            // update below and whether the monthly insert later runs.
            var isExistRecordMonthly = 0 < intReturn1;

            if (isExistRecordMonthly)
            {
                // 月次テーブル
                var sqlGetRowNumber = Sql.OfficeAssociationExcelImportFormSql.GetSqlRowNumberOnMonthly();
                // The first result cell, or "0" when there is no row, is the row number passed to
                // UpdateTrWorkingHistoryMonthly.
                var dtRowNumber = dbControl.QuerySelect(sqlGetRowNumber, sqlParams.ToArray());
                var maxRowNoMonthly = "0";
                if (0 < dtRowNumber.Rows.Count)
                {
                    maxRowNoMonthly = dtRowNumber.Rows[0][0].ToString();
                }

                // 月次テーブルの出力区分（MERGE文UPDATE句相当）
                map.Put("working_year_month_cutoff_date", workingYearMonthCutoffDate);
                // working_year_month_cutoff_date was just put into the caller's map for this call
                // and stays there afterwards.
                UpdateTrWorkingHistoryMonthly(dbControl, row, map, maxRowNoMonthly);
            }

            //　更新系UPDATESQL
            var sql2 = Sql.OfficeAssociationExcelImportFormSql.GetSqlUpdateWorkingHistory(columnListForUpdateByDate);

            // The daily UPDATE is generated from this month's column list; zero affected rows
            // means no daily row matched and the INSERT below runs.
            var intReturn2 = dbControl.ExecuteQuery(sql2, sqlParams.ToArray());
            var isExistRecord = 0 < intReturn2;

            // 該当する日付のレコードが存在しなかったらInsert文
            sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@branchCode", row["branch_code"].ToString()),
                new SQLiteParameter("@constructionCode", row["construction_code"].ToString()),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", receiverKyosaiKeiyakuCode),
                new SQLiteParameter("@receiverBranchCode", receiverBranchCode),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", reporterKyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", reporterBranchCode),
                new SQLiteParameter("@workingYearMonth", workingYearMonth),
            };

            // 日毎管理テーブルの行№ = 日毎管理テーブルの同一キー含む最大№ ＋ １
            // 日毎管理テーブルの同一キー含む最大№
            var MaxRowNoDaily = GetNextRowNumberOnDaily(dbControl, sqlParams.ToArray()) + 1;

            // 月次管理テーブルの行№ = 月次管理テーブルの同一キー含む最大№ ＋ １
            // 月次管理テーブルの同一キー含む最大№
            var MaxRowNoMonthly = GetNextRowNumberOnMonthly(dbControl, sqlParams.ToArray()) + 1;

            // Both maximum queries used the key-only list; row numbers are the maximum for the
            // same keys plus one, so no existing row gives 1 and a maximum of 3 gives 4. The
            // remaining fields are then added to that list for the inserts.
            sqlParams.Add(new SQLiteParameter("@rowNumber", MaxRowNoDaily));
            sqlParams.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            sqlParams.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            sqlParams.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            sqlParams.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));
            sqlParams.Add(new SQLiteParameter("@positionCode", row["position_code"].ToString()));

            strAdjustmentDays = row["adjustment_days"].ToString();
            if (string.IsNullOrEmpty(strAdjustmentDays))
            {
                strAdjustmentDays = "0";
            }
            sqlParams.Add(new SQLiteParameter("@adjustmentDays", strAdjustmentDays));
            sqlParams.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            sqlParams.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            sqlParams.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            sqlParams.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));

            // The day parameters are built again, the same way as for the update, because the
            // parameter list was replaced.
            inputTypeMaxCount = columnListForUpdateByDate.Count;
            for (var i = 0; i < inputTypeMaxCount; i++)
            {
                var position = columnListForUpdateByDate[i];
                if (position == 0)
                {
                    continue;
                }

                var keyInputType = $"@date{position:D2}InputType";
                var keyStamps = $"@date{position:D2}";
                var columnNameRow = $"date_{i + 1:D2}_stamps";

                sqlParams.Add(new SQLiteParameter(keyInputType, (!string.IsNullOrEmpty(row[columnNameRow].ToString()) && row[columnNameRow].ToString() != "0") ? "6" : ""));
                sqlParams.Add(new SQLiteParameter(keyStamps, Util.DbNullToZero(row[columnNameRow])));
            }

            sqlParams.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            sqlParams.Add(new SQLiteParameter("@inputType", "6"));
            sqlParams.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            sqlParams.Add(new SQLiteParameter("@rowNumberMonthly", MaxRowNoMonthly));
            sqlParams.Add(new SQLiteParameter("@memo", row["memo"]));
            // 以下のINSERT文をWorkingHistoryMonthlyに入れて良い条件
            // （Upsert対象の行が来月分のレコードではない）upsert対象の行が存在しなかった場合
            if (!isExistRecordMonthly && (!isUpdateMonth2 || isInsertMonth2))
            {
                // The monthly insert runs only when no monthly row was updated and this is month 1
                // or the one-month day-cutoff case.
                var sql5 = Sql.OfficeAssociationExcelImportFormSql.GetSqlInsertWorkingHistoryMonthly();
                dbControl.ExecuteQuery(sql5, sqlParams.ToArray());
            }

            // 日毎管理テーブルに該当するデータが存在しなかった場合
            if (!isExistRecord)
            {
                // The daily insert uses the same column list, so only this month's day columns are
                // filled.
                var sql6 = Sql.OfficeAssociationExcelImportFormSql.GetSqlInsertWorkingHistory(columnListForUpdateByDate);
                dbControl.ExecuteQuery(sql6, sqlParams.ToArray());
            }
        }

        /// <summary>
        /// 日毎管理テーブルの行№取得
        /// </summary>
        private int GetNextRowNumberOnDaily(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Returns the current maximum row_number for the key parameters, or 0 when the query
            // yields no row or DBNull; callers add 1.
            var rtn = 0;
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlMaxRowNumberOnDaily();
            var dt = dbControl.QuerySelect(sql, parameters);
            if (dt.Rows.Count == 0)
            {
                return rtn;
            }

            rtn = Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return rtn;
        }

        /// <summary>
        /// 月次管理テーブルの行№取得
        /// </summary>
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters)
        {
            // Same as the daily lookup but against the monthly maximum.
            var rtn = 0;
            var sql = Sql.OfficeAssociationExcelImportFormSql.GetSqlMaxRowNumberOnMonthly();
            var dt = dbControl.QuerySelect(sql, parameters);
            if (dt.Rows.Count == 0)
            {
                return rtn;
            }

            rtn = Util.DbNullToZero(dt.Rows[0]["row_number"]);
            return rtn;
        }

        /// <summary>
        /// Builds a fresh map from the row's key columns plus the receiver, reporter and cutoff
        /// values in hashMap and the given monthly row number, so hashMap itself is not changed
        /// here.
        /// </summary>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, HashMap hashMap, string rowNumber)
        {
            var map = new HashMap();
            map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            map.Put("branch_code", row["branch_code"].ToString());
            map.Put("construction_code", row["construction_code"].ToString());
            map.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            map.Put("first_branch_code", row["first_branch_code"].ToString());
            map.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            map.Put("upper_branch_code", row["upper_branch_code"].ToString());
            map.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            map.Put("own_branch_code", row["own_branch_code"].ToString());
            map.Put("receiver_kyosai_keiyaku_code", hashMap.Get("receiver_kyosai_keiyaku_code"));
            map.Put("receiver_branch_code", hashMap.Get("receiver_branch_code"));
            map.Put("ReporterKyosaiKeiyakuCode", hashMap.Get("ReporterKyosaiKeiyakuCode"));
            map.Put("ReporterBranchCode", hashMap.Get("ReporterBranchCode"));
            map.Put("working_year_month_cutoff_date", hashMap.Get("working_year_month_cutoff_date"));
            // 月次管理テーブルの行№
            map.Put("row_number", rowNumber);
            // updated_user comes from the USER_NAME key, while the statements built elsewhere in
            // this file read updated_user.
            map.Put("updated_user", hashMap.Get("USER_NAME"));
            map.Put("updated_at", hashMap.Get("updated_at"));

            // Passes the assembled keys to UpdateTrWorkingHistoryMonthlyInputType.
            UpdateTrWorkingHistoryMonthlyInputType(dbControl, map);
        }
        #endregion
    }
}
