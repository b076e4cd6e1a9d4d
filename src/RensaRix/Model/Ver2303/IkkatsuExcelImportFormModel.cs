/*
 * Validates a bulk-entry Excel workbook of monthly working records and writes the accepted rows
 * into the working-history tables. Callers run CheckFileInfo first, then CheckHeaderInfo, which
 * fills the First*, Year and Month properties, then CheckWorkingHistoryRecords, which reads
 * FirstKyosaiKeiyakuCode and FirstBranchCode and collects the non-empty rows into the caller's
 * list. Each check clears the work space, reinitializes the shared ExcelCreate instance and
 * reopens a workbook into _excelBook. A bad value is painted yellow and given a message through
 * SetErrorToCell before a ConfirmWarningEnum is returned. Staged rows are later written by
 * UpsertRecord, which splits a cutoff period across calendar months and calls UpsertRecordAtMonth
 * once per month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using ExcelCreateTools;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel.Ver2303;
using NLog;
using SqliteController;
using RensaRix.Model.Ver2303.Sql;
using BrisaTra;
using System.Text.RegularExpressions;
using System.Threading;
using static RensaRix.ViewModel.Ver2303.IkkatsuExcelImportFormViewModel;

namespace RensaRix.Model.Ver2303
{
    /// <summary>
    /// 一括入力用Excelの取込処理
    /// </summary>
    public class IkkatsuExcelImportFormModel : BaseModel
    {
        #region *** 定数 ***

        /// <summary>
        /// 一括入力用のExcel帳票名
        /// </summary>
        private const string IkkatsuExcelName = "一括入力用Excel";

        /// <summary>
        /// 生成対象のExcelの種類
        /// </summary>
        private const int IkkatsuExcelKind = 32;

        /// <summary>
        /// 就労実績開始位置（Y座標）
        /// </summary>
        private const int WorkingHistoryYStart = 14;

        /// <summary>
        /// 就労実績終了位置（Y座標）
        /// </summary>
        private const int WorkingHistoryYEnd = 3014;

        #endregion

        #region  ***メンバー変数***

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// エクセルクリエイター
        /// </summary>
        private readonly ExcelCreate _excelCreator;

        /// <summary>
        /// エクセルブック
        /// </summary>
        private object _excelBook;

        #endregion

        #region ***プロパティ***
        /// <summary>
        /// Prime contractor code from header cell (1, 7), with hyphens removed. CheckHeaderInfo
        /// sets it only after that code and branch pair is found in the company list.
        /// CheckWorkingHistoryRecords compares it with the reporter in its map, so CheckHeaderInfo
        /// must run first for that rule to see a value.
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// Prime contractor branch code from header cell (1, 8), stored as entered with no hyphen
        /// stripping. It is set together with FirstKyosaiKeiyakuCode.
        /// </summary>
        public string FirstBranchCode { get; set; }

        /// <summary>
        /// Contract name taken from the first company row that matches the prime contractor pair in
        /// CheckHeaderInfo.
        /// </summary>
        public string FirstKyosaiKeiyakuName { get; set; }

        /// <summary>
        /// Company alias taken from the same matching company row as FirstKyosaiKeiyakuName.
        /// </summary>
        public string FirstCompanyNameAlias { get; set; }

        /// <summary>
        /// Text of year cell (6, 3) exactly as entered. It is stored only after it parses as an
        /// integer from 2020 to 2030. CheckHeaderInfo reparses it right away to build the first day
        /// of the report month.
        /// </summary>
        public string Year { get; set; }

        /// <summary>
        /// Text of month cell (6, 4) exactly as entered, stored only after it parses as 1 to 12.
        /// Because it is the raw text, a month may arrive as either 5 or 05.
        /// </summary>
        public string Month { get; set; }
        #endregion
        /***** フィールド *****/
        private CurrentCondition _currentCondition = CurrentCondition.GetInstance();
        /// <summary>
        /// Temporary directory from CurrentCondition. It is the Excel tool's work space, and each
        /// check clears it through ClearWorkSpace before opening a workbook.
        /// </summary>
        private string _workSpacePath = string.Empty;

        /***** コンストラクタ *****/
        public IkkatsuExcelImportFormModel() : base()
        {
            // The path must be read before the ExcelCreate instance below is built, because that
            // instance is given this work space for the lifetime of the model.
            this._workSpacePath = this._currentCondition.TemporaryDirectoryPath.ToString();
            this._excelCreator = new ExcelCreate(this._workSpacePath);
        }

        /// <summary>
        /// ファイル情報をチェックします
        /// </summary>
        public ConfirmWarningEnum CheckFileInfo(string fileNameFullPath)
        {
            // Stays NoWarning unless an early return below fires. Every Excel tool call treats 0
            // as success; any other status is logged and turned into WarnOther.
            ConfirmWarningEnum confirmWarningResult = ConfirmWarningEnum.NoWarning;
            // 作業ディレクトリ削除
            ClearWorkSpace(this._currentCondition, true);
            // Excel生成ツールの初期化
            int handleValue = this._excelCreator.Initialize(IkkatsuExcelName, this._workSpacePath, IkkatsuExcelKind);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }
            // Opens the chosen file into _excelBook. Every later cell read and SetErrorToCell call
            // goes through this same field.
            handleValue = this._excelCreator.StartTran(0, fileNameFullPath, out this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }

            string excelName;
            // Cell (0, 0) of sheet 0 holds the form title. It must equal IkkatsuExcelName exactly;
            // otherwise the file is reported as a different file type, not as an error.
            handleValue = this._excelCreator.GetDataInCellTr(0, 0, 0, out excelName, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }
            if (excelName != IkkatsuExcelName)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnFileTypeDifferent;
            }

            // Set only when at least one row in the range has content. Scanning stops at the first
            // non-empty row, so a file with data only near the bottom is still read row by row up
            // to that point.
            bool isExistWorkingHistoryRecord = false;
            // Rows 14 to 3014 inclusive are scanned, which is 3001 sheet rows, and these are the
            // same bounds CheckWorkingHistoryRecords uses.
            for (int y = WorkingHistoryYStart; y <= WorkingHistoryYEnd; y++)
            {
                List<string> excelWorkingRecord = new List<string>();
                // The row constants are one-based sheet rows while the call takes y - 1, so the
                // first pass reads index 13.
                handleValue = this._excelCreator.GetDataInCellHorisontalTr(0, 0, y - 1, out excelWorkingRecord, 41, this._excelBook);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    return ConfirmWarningEnum.WarnOther;
                }

                // The raw cell strings are wrapped in IkkatsuExcelRecordInfo so that emptiness is
                // judged by the same IsEmptyLine rule that CheckWorkingHistoryRecords applies.
                IkkatsuExcelRecordInfo record = new IkkatsuExcelRecordInfo(excelWorkingRecord);
                if (!record.IsEmptyLine())
                {
                    isExistWorkingHistoryRecord = true;
                    break;
                }
            }
            // Reached only when all 3001 rows are empty, and then the file is rejected as having
            // no records.
            if (!isExistWorkingHistoryRecord)
            {
                return ConfirmWarningEnum.WarnFileNoRecords;
            }

            return confirmWarningResult;
        }

        /// <summary>
        /// ヘッダー情報をチェックします
        /// </summary>
        public ConfirmWarningEnum CheckHeaderInfo(string errorFileNameFullPath, DbControl dbControl)
        {
            // The checks run in a fixed order and stop at the first failure: reporting company
            // code, then branch, then their registration, then construction code, then prime
            // contractor registration, then reporting-company role, then year, month, cutoff day,
            // construction period and future period. Each failure marks the offending cell in the
            // workbook opened from errorFileNameFullPath and ends the transaction, then returns
            // its own warning.
            ConfirmWarningEnum confirmWarningResult = ConfirmWarningEnum.NoWarning;
            // 作業ディレクトリ削除
            ClearWorkSpace(this._currentCondition, true);
            // Excel生成ツールの初期化
            int handleValue = this._excelCreator.Initialize(IkkatsuExcelName, this._workSpacePath, IkkatsuExcelKind);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }
            handleValue = this._excelCreator.StartTran(0, errorFileNameFullPath, out this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }

            // 法人一覧を取得
            string sqlStatementForSearchCompany = IkkatsuExcelImportFormSql.GetSqlSearchCompanyAll();
            // Loads the company list once so that every registration test below can match code and
            // branch pairs in memory. The name and alias columns supply the First* properties.
            var companyAll = dbControl.QuerySelect(sqlStatementForSearchCompany).AsEnumerable()
                .Select(x => new
                {
                    KyosaiKeiyakuCode = x.Field<string>("kyosai_keiyaku_code"),
                    BranchCode = x.Field<string>("branch_code"),
                    KyosaiKeiyakuName = x.Field<string>("kyosai_keiyaku_name"),
                    CompanyNameAlias = x.Field<string>("company_name_alias")
                })
                .ToList();
            string kyosaiKeiyakuCode = string.Empty;
            string branchCode = string.Empty;

            // セルの値（報告会社・共済契約者番号）
            string excelData;
            // Cell (1, 3) holds the reporting company's contract code. Hyphens are removed before
            // it is compared with the contractor code selected in CurrentCondition, so a
            // hyphenated entry still matches the plain stored code.
            handleValue = this._excelCreator.GetDataInCellTr(0, 1, 3, out excelData, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnOther;
            }
            excelData = excelData.Replace("-", "");
            // 共済契約者情報と一致しているか
            if (excelData != this._currentCondition.SelectedContractorKyosaiKeiyakuCode)
            {
                // flgRequired is true here, so an empty cell gets the generic required-input text
                // instead of this mismatch message.
                handleValue = this.SetErrorToCell(1, 3, excelData, $"{excelData}は共済契約者情報と一致していません", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchKyosaiKeiyakuCode;
            }
            // The code is kept in its hyphenless form for the pair registration check and for the
            // role check that comes later.
            kyosaiKeiyakuCode = excelData;

            // セルの値（報告会社・支店コード）
            handleValue = this._excelCreator.GetDataInCellTr(0, 1, 4, out excelData, this._excelBook);
            // Cell (1, 4), the reporting branch, is compared as entered. Unlike the contract code,
            // it gets no hyphen stripping.
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnOther;
            }
            // 共済契約者情報と一致しているか
            if (excelData != this._currentCondition.SelectedContractorBranchCode)
            {
                handleValue = this.SetErrorToCell(1, 4, excelData, $"{excelData}は共済契約者情報と一致していません", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchBranchCode;
            }
            // The registration check below needs the pair (code, branch) to exist in one company
            // row. Finding each value separately in different rows does not pass.
            branchCode = excelData;

            // カスタマイズ法人情報のチェック
            if (!companyAll.Any(x => x.KyosaiKeiyakuCode == kyosaiKeiyakuCode && x.BranchCode == branchCode))
            {
                // The error mark goes on the contract code cell (1, 3), even though it was the
                // pair that failed to match.
                handleValue = this.SetErrorToCell(1, 3, kyosaiKeiyakuCode, $"{kyosaiKeiyakuCode}の共済契約者情報は登録されていません", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchKyosaiKeiyakuCode;
            }

            // セルの値（工事コード）
            handleValue = this._excelCreator.GetDataInCellTr(0, 1, 5, out excelData, this._excelBook);
            if (handleValue != 0)
            {
                return ConfirmWarningEnum.WarnOther;
            }
            // The construction code cell (1, 5) passes when it equals either the selected
            // construction code or the selected application construction code.
            if (excelData != this._currentCondition.SelectedConstructionCode
                && excelData != this._currentCondition.SelectedApplicationConstructionCode)
            {
                handleValue = this.SetErrorToCell(1, 5, excelData, $"{excelData}は工事コードと一致していません", true);
                if (handleValue != 0)
                {
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchConstructionCode;
            }

            // Prime contractor cells (1, 7) and (1, 8) are read next. Only the code gets hyphen
            // stripping before the registration lookup.
            string firstKyosaiKeiyakuCode = string.Empty;
            string firstBranchCode = string.Empty;
            // セルの値（元請会社・共済契約者番号）
            handleValue = this._excelCreator.GetDataInCellTr(0, 1, 7, out excelData, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnOther;
            }
            excelData = excelData.Replace("-", "");
            firstKyosaiKeiyakuCode = excelData;

            // セルの値（元請会社・支店コード）
            handleValue = this._excelCreator.GetDataInCellTr(0, 1, 8, out excelData, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnOther;
            }
            firstBranchCode = excelData;

            // カスタマイズ法人情報のチェック
            if (!companyAll.Any(x => x.KyosaiKeiyakuCode == firstKyosaiKeiyakuCode && x.BranchCode == firstBranchCode))
            {
                handleValue = this.SetErrorToCell(1, 7, firstKyosaiKeiyakuCode, $"{firstKyosaiKeiyakuCode}の共済契約者情報は登録されていません", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchFirstKyosaiKeiyakuCode;
            }
            // The Any check just above guarantees at least one matching row, so element 0 exists.
            // If several rows share the pair, the first in query order supplies the name and
            // alias.
            var dataRowsFirstKyosai = companyAll.Where(x => x.KyosaiKeiyakuCode == firstKyosaiKeiyakuCode && x.BranchCode == firstBranchCode)
                .ToList();
            // These four properties are assigned before the remaining header checks run, so they
            // keep the prime contractor values even when a later check fails.
            this.FirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode;
            this.FirstBranchCode = firstBranchCode;
            this.FirstKyosaiKeiyakuName = dataRowsFirstKyosai[0].KyosaiKeiyakuName;
            this.FirstCompanyNameAlias = dataRowsFirstKyosai[0].CompanyNameAlias;

            // 就労実績入力元企業、またはその元請企業であるかの検査
            if (!this._currentCondition.ReportingCompanyKyosaiKeiyakuCode.Equals(kyosaiKeiyakuCode)
                || !this._currentCondition.ReportingCompanyBranchCode.Equals(branchCode))
            {
                // 一次請であるかの検査
                if (!this._currentCondition.ReportingCompanyKyosaiKeiyakuCode.Equals(firstKyosaiKeiyakuCode)
                        || !this._currentCondition.ReportingCompanyBranchCode.Equals(firstBranchCode))
                {
                    // Reached only when the tool's reporting company matches neither the file's
                    // reporting pair nor its prime contractor pair. Both contract code cells, (1,
                    // 3) and (1, 7), are marked before the method returns.
                    handleValue = this.SetErrorToCell(1, 3, kyosaiKeiyakuCode, $"{kyosaiKeiyakuCode} ツールの報告元会社がファイルの元請または一次会社ではありません", true);
                    if (handleValue != 0)
                    {
                        NLogger.Warn(handleValue);
                        this._excelCreator.EndTran(this._excelBook);
                        return ConfirmWarningEnum.WarnOther;
                    }
                    handleValue = this.SetErrorToCell(1, 7, firstKyosaiKeiyakuCode, $"{firstKyosaiKeiyakuCode} ツールの報告元会社がファイルの元請または一次会社ではありません", true);
                    if (handleValue != 0)
                    {
                        NLogger.Warn(handleValue);
                        this._excelCreator.EndTran(this._excelBook);
                        return ConfirmWarningEnum.WarnOther;
                    }
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnNoMatchReportingCompanyIsPrimeOrFirst;
                }
            }

            // セルの値（年）
            handleValue = this._excelCreator.GetDataInCellTr(0, 6, 3, out excelData, this._excelBook);
            // Year cell (6, 3) must parse as an integer from 2020 to 2030 inclusive. Text that
            // does not parse, or a value outside that range, is marked and rejected.
            int year;
            if (!int.TryParse(excelData, out year) || year < 2020 || 2030 < year)
            {
                handleValue = this.SetErrorToCell(6, 3, excelData, $"{excelData}の年は正しくありません。2020～2030の間にしてください", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnIllegalYear;
            }
            this.Year = excelData;

            // セルの値（月）
            handleValue = this._excelCreator.GetDataInCellTr(0, 6, 4, out excelData, this._excelBook);
            // Month cell (6, 4) must parse as an integer from 1 to 12 inclusive, and only then is
            // its raw text stored in Month.
            int month;
            if (!int.TryParse(excelData, out month) || month < 1 || 12 < month)
            {
                handleValue = this.SetErrorToCell(6, 4, excelData, $"{excelData}の月は正しくありません。1～12の間にしてください", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnIllegalMonth;
            }
            this.Month = excelData;

            // セルの値（締日）
            handleValue = this._excelCreator.GetDataInCellTr(0, 6, 5, out excelData, this._excelBook);
            // The sheet shows month-end as 月末, while CurrentCondition stores it as 99. The cell is
            // mapped to 99 before the comparison and the stored value is mapped back for the
            // message, so 月末 on the sheet matches a stored 99. Any other value must equal the
            // stored cutoff text exactly.
            string excelCutoffDay = excelData == "月末" ? "99" : excelData;
            if (excelCutoffDay != this._currentCondition.SelectedConstructionCutoffDay)
            {
                string selectedCutoffDay = this._currentCondition.SelectedConstructionCutoffDay == "99"
                    ? "月末" : this._currentCondition.SelectedConstructionCutoffDay;
                handleValue = this.SetErrorToCell(6, 5, excelData, $"{excelData}の締日は正しくありません。{selectedCutoffDay}にしてください", true);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnNoMatchCutoffDay;
            }

            // 工事期間の検査
            DateTime selectedYearMonth = new DateTime(int.Parse(this.Year), int.Parse(this.Month), 1);
            // Start and completion dates are both cut back to the first of their month, then
            // compared with the first of the report month. So any report month from the start
            // month through the completion month passes, whatever day the construction starts on.
            // The start date is dereferenced with .Value, so it must convert to a date.
            DateTime? constructionStartingDate = BrisaTra.Util.FormatDateTimeFromString(this._currentCondition.SelectedConstructionStartingDate);
            DateTime selectedConstructionStartingDate = constructionStartingDate.Value;
            selectedConstructionStartingDate = new DateTime(selectedConstructionStartingDate.Year, selectedConstructionStartingDate.Month, 1);
            DateTime? constructionCompletionDate = BrisaTra.Util.FormatDateTimeFromString(this._currentCondition.SelectedConstructionCompletionDate);
            // A null completion date leaves the period open-ended, and then only the lower bound
            // is tested.
            if (constructionCompletionDate != null)
            {
                constructionCompletionDate = new DateTime(constructionCompletionDate.Value.Year, constructionCompletionDate.Value.Month, 1);
            }
            if (selectedYearMonth < selectedConstructionStartingDate || (constructionCompletionDate != null && constructionCompletionDate.Value < selectedYearMonth))
            {
                // The yyyy/MM strings are used only in the message. With no completion date the
                // upper bound is shown as empty, and the same text is written to both the year and
                // month cells.
                string constructionStartingYearMonth = selectedConstructionStartingDate.ToString("yyyy/MM");
                string constructionCompletionYearMonth = constructionCompletionDate == null ? "" : ((DateTime)constructionCompletionDate).ToString("yyyy/MM");
                handleValue = this.SetErrorToCell(6, 3, excelData, $"年月が工事開始日～終了日の間ではありません。{constructionStartingYearMonth}～{constructionCompletionYearMonth}の間にしてください", false);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                handleValue = this.SetErrorToCell(6, 4, excelData, $"年月が工事開始日～終了日の間ではありません。{constructionStartingYearMonth}～{constructionCompletionYearMonth}の間にしてください", false);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnIllegalConstructionPeriod;
            }

            // 報告期間が未来でないかの検査
            handleValue = this._excelCreator.GetFormattedDataInCellTr(0, 18, 9, out excelData, this._excelBook);
            // The formatted text of cell (18, 9) is split as year 年 month 月 day 日. The year is the
            // first four characters, the month runs from index 5 up to 月, and the day sits between
            // 月 and 日. A single-digit month such as 5 comes out of Substring(5, 1) and is padded
            // to 05, so the digits form yyyyMMdd before conversion.
            string workingYear = excelData.Substring(0, 4);
            string workingMonth = excelData.Substring(5, excelData.IndexOf("月") - 5);
            string workingDate = excelData.Substring(excelData.IndexOf("月") + 1, excelData.IndexOf("日") - excelData.IndexOf("月") - 1);
            if (workingMonth.Length == 1)
            {
                workingMonth = "0" + workingMonth;
            }
            if (workingDate.Length == 1)
            {
                workingDate = "0" + workingDate;
            }
            // The padded digits pass through FormatDateTimeStringChanger and then
            // FormatDateTimeFromString. .Value requires that the second call returns a date.
            DateTime ymd = BrisaTra.Util.FormatDateTimeFromString(BrisaTra.Util.FormatDateTimeStringChanger(workingYear + workingMonth + workingDate, true)).Value;
            string date1;
            string date2;
            // The helper receives that day together with the construction cutoff day and its start
            // and completion dates. Its date1 output is the cutoff date tested below; date2 is not
            // used here.
            ApplicationCommon.GetMonthInCutoffDateWithPeriodOfConstruction(
                ymd,
                this._currentCondition.SelectedConstructionCutoffDay,
                this._currentCondition.SelectedConstructionStartingDate,
                this._currentCondition.SelectedConstructionCompletionDate,
                out date1,
                out date2);
            var workingYearMonthCutoffDateYmd = BrisaTra.Util.FormatDateTimeFromString(date1, false);
            // A cutoff date later than today means the report period has not closed yet, and the
            // message goes to cell (7, 10). A null conversion result skips this check entirely.
            if (workingYearMonthCutoffDateYmd != null && workingYearMonthCutoffDateYmd > DateTime.Today)
            {
                handleValue = this.SetErrorToCell(7, 10, excelData, "未来の報告期間が設定されています", false);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }
                this._excelCreator.EndTran(this._excelBook);
                return ConfirmWarningEnum.WarnFutureReportingPeriod;
            }

            // The success path also ends the workbook transaction, and the result is still
            // NoWarning here.
            this._excelCreator.EndTran(this._excelBook);
            return confirmWarningResult;
        }

        /// <summary>
        /// Validates every non-empty row from 14 to 3014 and keeps going after bad values, so one
        /// pass marks every faulty cell. Only a failing Excel call aborts, with WarnOther. Every
        /// non-empty row, valid or not, is added to ikkatsuExcelWorkingRecordList with hyphenless
        /// contract and worker codes, and that list is also the duplicate register for later rows.
        /// map must supply the reporter pair, kyosai_keiyaku_code, branch_code and
        /// construction_code.
        /// </summary>
        public ConfirmWarningEnum CheckWorkingHistoryRecords(string errorFileNameFullPath, List<IkkatsuExcelRecordInfo> ikkatsuExcelWorkingRecordList, DbControl dbControl, HashMap map)
        {
            // 作業ディレクトリ削除
            ClearWorkSpace(this._currentCondition, true);
            int handleValue;

            // Excel生成ツールの初期化
            handleValue = this._excelCreator.Initialize(IkkatsuExcelName, this._workSpacePath, IkkatsuExcelKind);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }
            handleValue = this._excelCreator.StartTran(0, errorFileNameFullPath, out this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return ConfirmWarningEnum.WarnOther;
            }

            // 法人一覧を取得
            string sqlStatementForSearchCompany = IkkatsuExcelImportFormSql.GetSqlSearchCompanyAll();
            // Only code and branch are projected, because the per-row test just checks whether the
            // pair is registered.
            var companyAll = dbControl.QuerySelect(sqlStatementForSearchCompany).AsEnumerable()
                .Select(x => new
                {
                    KyosaiKeiyakuCode = x.Field<string>("kyosai_keiyaku_code"),
                    BranchCode = x.Field<string>("branch_code")
                })
                .ToList();

            List<string> ikkatsuExcelHeader = new List<string>();
            // Sheet row index 10 is read as a header row. Its Days entries are used below to find
            // the first day column left blank after the cutoff day.
            handleValue = this._excelCreator.GetDataInCellHorisontalTr(0, 0, 10, out ikkatsuExcelHeader, 41, this._excelBook);
            IkkatsuExcelRecordInfo ikkatsuExcelHeaderInfo = new IkkatsuExcelRecordInfo(ikkatsuExcelHeader);

            bool hasErrorAtRecords = false;
            // cnt counts the rows visited. Every 30th row, the wait dialog shows cnt / 3000 as a
            // percentage and the thread sleeps 10 ms; for example, at count 1500 the dialog shows
            // 50%.
            int cnt = 0;
            for (int x0 = WorkingHistoryYStart; x0 <= WorkingHistoryYEnd; x0++)
            {
                cnt += 1;
                if (cnt % 30 == 0)
                {
                    // The float cast keeps the fraction. Integer division would show 0% until the
                    // counter reached 3000.
                    float val = (float)cnt / 3000;
                    CommonTools.SetMessageOnWaitDialog(string.Format($"{"データを確認しています..."}({val:P0})"));
                    Thread.Sleep(10);
                }
                List<string> excelWorkingRecord = new List<string>();
                // Same y - 1 offset as in CheckFileInfo: x0 is a one-based sheet row, and x0 - 1
                // is also the row given to SetErrorToCell.
                handleValue = this._excelCreator.GetDataInCellHorisontalTr(0, 0, x0 - 1, out excelWorkingRecord, 41, this._excelBook);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    this._excelCreator.EndTran(this._excelBook);
                    return ConfirmWarningEnum.WarnOther;
                }

                IkkatsuExcelRecordInfo record = new IkkatsuExcelRecordInfo(excelWorkingRecord);
                if (!record.IsEmptyLine())
                {
                    bool hasErrorAtRecord = false;

                    //共済契約者番号の指定桁数チェック
                    string ownKyosaiKeiyakuCodeWithoutHyphen = record.OwnKyosaiKeiyakuCode.Replace("-", "");
                    // The contract code must be exactly seven ASCII digits once hyphens are
                    // removed. The mark shows the original text, hyphens included.
                    if (!Regex.IsMatch(ownKyosaiKeiyakuCodeWithoutHyphen, "^[0-9]{7}$"))
                    {
                        hasErrorAtRecords = true;
                        hasErrorAtRecord = true;
                        handleValue = this.SetErrorToCell(1, x0 - 1, record.OwnKyosaiKeiyakuCode, $"{record.OwnKyosaiKeiyakuCode}:半角数字7桁で入力してください", true);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    //支店コードの指定桁数チェック
                    if (record.OwnBranchCode.Length != 3 || !Regex.IsMatch(record.OwnBranchCode, "^[0-9]+$"))
                    {
                        // The branch code must be exactly three characters, all of them digits,
                        // and it gets no hyphen stripping.
                        hasErrorAtRecords = true;
                        hasErrorAtRecord = true;
                        handleValue = this.SetErrorToCell(2, x0 - 1, record.OwnBranchCode, $"{record.OwnBranchCode}:半角数字3桁で入力してください", true);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    // 報告先会社（元請会社）情報のチェック
                    string reporterKyosaiKeiyakuCode = map.Get("ReporterKyosaiKeiyakuCode");
                    // The reporter pair is read from map for every row. It drives the
                    // prime-contractor rule below and decides which rows get database worker
                    // lookups.
                    string reporterBranchCode = map.Get("ReporterBranchCode");
                    // カスタマイズ法人情報のチェック
                    if (!hasErrorAtRecord)
                    {
                        // Runs only when both code formats passed for this row. hasErrorAtRecord
                        // is not set by this check, so the rules after it still run.
                        if (!companyAll.Any(x => x.KyosaiKeiyakuCode == ownKyosaiKeiyakuCodeWithoutHyphen && x.BranchCode == record.OwnBranchCode))
                        {
                            hasErrorAtRecords = true;
                            handleValue = this.SetErrorToCell(1, x0 - 1, record.OwnKyosaiKeiyakuCode + record.OwnBranchCode, $"{record.OwnKyosaiKeiyakuCode} {record.OwnBranchCode}の共済契約者番号と支店コードの組み合わせに該当する会社情報がありません", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                        //ツール起動会社（報告先会社＝元請）の入力の場合、二次の被共済者の就労実績登録不可
                        string firstKyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
                        // Applies when the header's prime contractor equals the reporter in map
                        // but map's kyosai_keiyaku_code and branch_code differ from it. In that
                        // case a row whose own company equals that map pair is marked and
                        // rejected.
                        string firstBranchCode = map.Get("branch_code");
                        if (this.FirstKyosaiKeiyakuCode == reporterKyosaiKeiyakuCode
                            && this.FirstBranchCode == reporterBranchCode)
                        {
                            if (firstKyosaiKeiyakuCode != this.FirstKyosaiKeiyakuCode
                                || firstBranchCode != this.FirstBranchCode)
                            {
                                if (firstKyosaiKeiyakuCode == ownKyosaiKeiyakuCodeWithoutHyphen
                                    && firstBranchCode == record.OwnBranchCode)
                                {
                                    hasErrorAtRecords = true;
                                    handleValue = this.SetErrorToCell(1, x0 - 1, record.OwnKyosaiKeiyakuCode + record.OwnBranchCode, $"{record.OwnKyosaiKeiyakuCode} {record.OwnBranchCode}の元請会社の被共済者の就労実績が入力されています。一次会社では登録できません。", false);
                                    if (handleValue != 0)
                                    {
                                        NLogger.Warn(handleValue);
                                        this._excelCreator.EndTran(this._excelBook);
                                        return ConfirmWarningEnum.WarnOther;
                                    }
                                }
                            }
                        }
                    }

                    // 技術者ID
                    if (!string.IsNullOrEmpty(record.TechnicianId) && !Regex.IsMatch(record.TechnicianId, "^[0-9]{14}$"))
                    {
                        // The technician ID may be blank; when it is present it must be exactly 14
                        // digits. An empty value is passed with flgRequired false, so the specific
                        // message is written instead of the required-input text.
                        hasErrorAtRecords = true;
                        handleValue = this.SetErrorToCell(3, x0 - 1, "", $"{record.TechnicianId}:ブランクまたは半角数字14桁で入力してください", false);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    // 被共済者番号
                    string kyosaiWorkerCodeWithoutHyphen = record.KyosaiWorkerCode.Replace("-", "");
                    //被共済者番号の指定桁数チェック(半角数字9桁 もしくは半角数字10桁)
                    bool isError = false;
                    // After hyphen removal the worker code must be 9 or 10 digits. isError records
                    // a format failure so that the CheckWorkerCode validation below is skipped for
                    // that row.
                    if (!Regex.IsMatch(kyosaiWorkerCodeWithoutHyphen, "^[0-9]{9}$") && !Regex.IsMatch(kyosaiWorkerCodeWithoutHyphen, "^[0-9]{10}$"))
                    {
                        hasErrorAtRecords = true;
                        isError = true;
                        handleValue = this.SetErrorToCell(4, x0 - 1, record.KyosaiWorkerCode, $"{record.KyosaiWorkerCode}:半角数字9桁または10桁で入力してください", true);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    //被共済者番号の妥当性チェック
                    if (!isError)
                    {
                        // A 9-digit code is checked with the flag false. A 10-digit code is
                        // checked with the flag true only when its third character is 1; any other
                        // 10-digit code leaves result false and is marked as a wrong number.
                        bool result = false;
                        if (kyosaiWorkerCodeWithoutHyphen.Length == 9)
                        {
                            result = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCodeWithoutHyphen, false);
                        }
                        else if (kyosaiWorkerCodeWithoutHyphen.Length == 10)
                        {
                            if (kyosaiWorkerCodeWithoutHyphen.Substring(2, 1).Equals("1"))
                            {
                                result = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCodeWithoutHyphen, true);
                            }
                        }
                        if (!result)
                        {
                            hasErrorAtRecords = true;
                            isError = true;
                            handleValue = this.SetErrorToCell(4, x0 - 1, "", $"{record.KyosaiWorkerCode}:被共済者番号が間違っていないか確認してください", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                    }

                    //被共済者番号の重複チェック
                    if (ikkatsuExcelWorkingRecordList.Any(x => x.OwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCodeWithoutHyphen
                        && x.OwnBranchCode == record.OwnBranchCode && x.KyosaiWorkerCode == kyosaiWorkerCodeWithoutHyphen))
                    {
                        // Earlier rows were stored with hyphenless contract and worker codes, so a
                        // repeat of the same company, branch and worker is found even when the
                        // hyphens differ. The first occurrence passes and each later one is
                        // marked.
                        hasErrorAtRecords = true;
                        handleValue = this.SetErrorToCell(4, x0 - 1, "", $"{record.KyosaiWorkerCode}:被共済者番号に重複があります", false);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    //被共済者情報のチェック
                    //ツール起動会社（報告先会社＝元請）の入力の場合、作業者情報にレコードが存在するかをチェック
                    //ツール起動会社（報告先会社＝元請）の入力の場合、工事に被共済者が登録されているかをチェック
                    if (reporterKyosaiKeiyakuCode == ownKyosaiKeiyakuCodeWithoutHyphen && reporterBranchCode == record.OwnBranchCode)
                    {
                        // Only rows whose own company is the reporter pair are looked up in the
                        // database. A missing worker is marked and the construction lookup is
                        // skipped; otherwise the worker must also be registered on the
                        // construction.
                        if (!SearchWorker(dbControl, map, kyosaiWorkerCodeWithoutHyphen))
                        {
                            //エラーを出力し、工事の登録チェックは行わない
                            hasErrorAtRecords = true;
                            handleValue = this.SetErrorToCell(4, x0 - 1, "", $"{record.KyosaiWorkerCode}:該当する被共済者情報がありません", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                        else if (!SearchConstructionAndWorker(dbControl, map, kyosaiWorkerCodeWithoutHyphen))
                        {
                            hasErrorAtRecords = true;
                            handleValue = this.SetErrorToCell(4, x0 - 1, "", $"{record.KyosaiWorkerCode}:該当する被共済者が工事に登録されていません", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                    }

                    // 被共済者氏名（姓）
                    if (!Regex.IsMatch(record.LastName, "^[ァ-ー．　゛゜]{1,15}$"))
                    {
                        // The last name must be 1 to 15 characters from the full-width katakana
                        // range ァ to ー, plus ．, the full-width space, ゛ and ゜. An empty name gets
                        // the required-input text because flgRequired is true.
                        hasErrorAtRecords = true;
                        handleValue = this.SetErrorToCell(5, x0 - 1, record.LastName, $"{record.LastName}:全角カタカナ15文字以下で入力してください", true);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }
                    // 被共済者氏名（名）
                    if (!Regex.IsMatch(record.FirstName, "^[ァ-ー．　゛゜]{1,15}$"))
                    {
                        hasErrorAtRecords = true;
                        // The first name follows the same katakana rule and empty-value handling
                        // as the last name, and its mark goes to column 6.
                        handleValue = this.SetErrorToCell(6, x0 - 1, record.FirstName, $"{record.FirstName}:全角カタカナ15文字以下で入力してください", true);
                        if (handleValue != 0)
                        {
                            NLogger.Warn(handleValue);
                            this._excelCreator.EndTran(this._excelBook);
                            return ConfirmWarningEnum.WarnOther;
                        }
                    }

                    //締日以降の入力はエラーとする
                    int posIndex = ikkatsuExcelHeaderInfo.Days.IndexOf("");
                    // The first blank day in the header row is the day after the cutoff, and every
                    // Days index from there to 30 must be blank in the data row. For example, if
                    // the header fills days 1 to 20, posIndex is 20 and any entries at indexes 20
                    // to 30 are marked at sheet column index + 7. A blank at index 0, or no blank
                    // at all (-1), skips this rule.
                    if (posIndex > 0)
                    {
                        for (int cutoffDayIndex = posIndex; cutoffDayIndex <= 30; cutoffDayIndex++)
                        {
                            if (!string.IsNullOrEmpty(record.Days[cutoffDayIndex]))
                            {
                                hasErrorAtRecords = true;
                                handleValue = this.SetErrorToCell(cutoffDayIndex + 7, x0 - 1, "", $"{record.Days[cutoffDayIndex]}:締日以降の入力は無効です", false);
                                if (handleValue != 0)
                                {
                                    NLogger.Warn(handleValue);
                                    this._excelCreator.EndTran(this._excelBook);
                                    return ConfirmWarningEnum.WarnOther;
                                }
                            }
                        }
                    }

                    // 日毎の入力チェック X座標 7 ～ 37
                    int dayValue;
                    // Day columns 7 to 37 map to Days indexes 0 to 30. A non-blank entry must
                    // parse as an integer from 0 to 3. Here isError holds whether parsing
                    // succeeded, not whether there was an error.
                    for (int x1 = 7; x1 <= 37; x1++)
                    {
                        int recordIndex = x1 - 7;
                        isError = int.TryParse(record.Days[recordIndex], out dayValue);
                        if (record.Days[recordIndex] != string.Empty)
                        {
                            if (!isError || dayValue < 0 || 3 < dayValue)
                            {
                                hasErrorAtRecords = true;
                                handleValue = this.SetErrorToCell(x1, x0 - 1, "", $"{record.Days[recordIndex]}:ブランクまたは0～3を入力してください", false);
                                if (handleValue != 0)
                                {
                                    NLogger.Warn(handleValue);
                                    this._excelCreator.EndTran(this._excelBook);
                                    return ConfirmWarningEnum.WarnOther;
                                }
                            }
                        }
                    }

                    // 調整日数の入力チェック X座標 38
                    isError = int.TryParse(record.AdjustmentDays, out dayValue);
                    // Adjustment days, in column 38, may be blank or an integer from -93 to 312.
                    if (record.AdjustmentDays != string.Empty)
                    {
                        if (!isError || dayValue < -93 || 312 < dayValue)
                        {
                            hasErrorAtRecords = true;
                            handleValue = this.SetErrorToCell(38, x0 - 1, "", $"{record.AdjustmentDays}:ブランクまたは {-93}～{312}を入力してください", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                    }

                    // 合計日数の入力チェック X座標 39
                    isError = int.TryParse(record.TotalStamps, out dayValue);
                    // Total stamps, in column 39, may be blank or an integer from 0 to 312. The
                    // message shows the allowed range, not the value that was entered.
                    if (record.TotalStamps != string.Empty)
                    {
                        if (!isError || dayValue < 0 || 312 < dayValue)
                        {
                            hasErrorAtRecords = true;
                            handleValue = this.SetErrorToCell(39, x0 - 1, "", $"合計日数が{0}～{312}以外です", false);
                            if (handleValue != 0)
                            {
                                NLogger.Warn(handleValue);
                                this._excelCreator.EndTran(this._excelBook);
                                return ConfirmWarningEnum.WarnOther;
                            }
                        }
                    }
                    // Codes are stored without hyphens so that later duplicate checks and inserts
                    // use the normalized form. The row is added even when it had errors.
                    record.OwnKyosaiKeiyakuCode = ownKyosaiKeiyakuCodeWithoutHyphen;
                    record.KyosaiWorkerCode = kyosaiWorkerCodeWithoutHyphen;
                    ikkatsuExcelWorkingRecordList.Add(record);
                }
            }
            // The transaction is ended once after the loop, and its status does not affect the
            // result.
            handleValue = this._excelCreator.EndTran(this._excelBook);

            // A single marked row anywhere turns the whole result into WarnIllegalWorkingHistory.
            if (hasErrorAtRecords)
            {
                return ConfirmWarningEnum.WarnIllegalWorkingHistory;
            }

            return ConfirmWarningEnum.NoWarning;
        }

        /// <summary>
        /// Counts existing working history for the construction keys in map. The month key is year
        /// and month concatenated exactly as given, so a month of 5 and 05 produce different keys.
        /// The SQL text is built from ownKyosaiList. The count is the first cell of the first row
        /// after DbNullToZero, and no rows counts as zero.
        /// </summary>
        public bool HasWorkingHistory(DbControl dbControl, HashMap map, List<KeyValuePair<string, string>> ownKyosaiList, string year, string month)
        {
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@workingYearMonth", year + month)
            };
            string sqlStatementForCountWorkingHistory = IkkatsuExcelImportFormSql.GetSqlCountWorkingHistory(ownKyosaiList);
            var workingHistoryRecordSetAll = dbControl.QuerySelect(sqlStatementForCountWorkingHistory, parameters.ToArray());

            int recordCount = 0;
            if (workingHistoryRecordSetAll.Rows.Count > 0)
            {
                recordCount = BrisaTra.Util.DbNullToZero(workingHistoryRecordSetAll.Rows[0][0]);
            }

            return 0 < recordCount;
        }

        /// <summary>
        /// 一括入力の一時保存テーブルのレコードを全て削除します
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteTwInputStyleWorkingHistory(DbControl dbControl)
        {
            // The staging-table delete runs with no parameters.
            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlDeleteTwInputStyleWorkingHistory();
            dbControl.ExecuteQuery(sqlStatement);
        }

        /// <summary>
        /// 一括入力の一時保存テーブルにレコードを挿入します
        /// </summary>
        public void InsertTwInputStyleWorkingHistory(DbControl dbControl, HashMap map, IkkatsuExcelRecordInfo record)
        {
            // Header keys come from map and row values come from record, including the reporter
            // pair stored under ReporterKyosaiKeiyakuCode and ReporterBranchCode. Line feeds in
            // the memo become spaces, so the stored text stays on one line.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")),
                new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@reporterBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@cutoffDate", map.Get("cutoff_date")),
                new SQLiteParameter("@kyosaiWorkerCode", record.KyosaiWorkerCode),
                new SQLiteParameter("@technicianId", record.TechnicianId),
                new SQLiteParameter("@lastName", record.LastName),
                new SQLiteParameter("@firstName", record.FirstName),
                new SQLiteParameter("@adjustmentDays", record.AdjustmentDays),
                new SQLiteParameter("@summaryStamps", record.TotalStamps),
                new SQLiteParameter("@memo", record.Memo.Replace("\n", " "))
            };
            // Days[0] to Days[30] become @date01stamps to @date31stamps, so record.Days must hold
            // at least 31 entries.
            for (int day = 1; day <= 31; day++)
            {
                parameters.Add(new SQLiteParameter($"@date{day:D2}stamps", record.Days[(day - 1)]));
            }
            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlInsertTwInputStyleWorkingHistory();
            dbControl.ExecuteQuery(sqlStatement, parameters.ToArray());
        }

        public DataTable GetDtConstructionTree(DbControl dbControl, HashMap map)
        {
            // Matches only on the three construction keys from map, with no contractor pairs.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlSearchConstructionTree();
            return dbControl.QuerySelect(sqlStatement, parameters.ToArray());
        }

        public DataTable CheckExistsTree(DbControl dbControl, HashMap map)
        {
            // Matches on the construction keys plus the prime, upper and own contractor pairs from
            // map. Callers read the returned table to see whether that chain is already stored.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code"))
            };

            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlCheckExistsConstructionTree();
            return dbControl.QuerySelect(sqlStatement, parameters.ToArray());
        }

        public void InsertTree(DbControl dbControl, HashMap map)
        {
            // The names come from the *_company_name keys, and the creator pair comes from the
            // upper-case CREATED_* keys. map must carry those exact key spellings or null values
            // are bound.
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")),
                new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")),
                new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")),
                new SQLiteParameter("@firstKyosaiKeiyakuName", map.Get("first_company_name")),
                new SQLiteParameter("@upperKyosaiKeiyakuName", map.Get("upper_company_name")),
                new SQLiteParameter("@ownKyosaiKeiyakuName", map.Get("own_company_name")),
                new SQLiteParameter("@createdKyosaiKeiyakuCode", map.Get("CREATED_KYOSAI_KEIYAKU_CODE")),
                new SQLiteParameter("@createdBranchCode", map.Get("CREATED_BRANCH_CODE")),
                new SQLiteParameter("@registeredUser", map.Get("registered_user")),
                new SQLiteParameter("@updatedUser", map.Get("updated_user"))
            };

            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlInsertConstructionTree();
            dbControl.ExecuteQuery(sqlStatement, parameters.ToArray());
        }

        /// <summary>
        /// 一括入力の一時保存データをすべて取得します
        /// </summary>
        public DataTable GetDtTwInputStyleWorkingHistory(DbControl dbControl)
        {
            // No parameters, so the result depends only on the staging table's contents.
            string sqlStatement = IkkatsuExcelImportFormSql.GetSqlSelectInputStyleWorkingHistory();
            return dbControl.QuerySelect(sqlStatement);
        }

        /// <summary>
        /// 一括Excel の就労実績レコードを登録します
        /// </summary>
        /// <param name="map"></param>
        /// <param name="row"></param>
        /// <param name="dbControl"></param>
        /// <param name="cutoffDateYmd">画面から渡された対象締日</param>
        /// <returns></returns>
        public int UpsertRecord(DbControl dbControl, DataRow row, DateTime cutoffDateYmd, HashMap map)
        {
            // cutoff_date must be an integer string, because int.Parse throws otherwise; 99 is the
            // month-end value. GetCutoffDate turns cutoffDateYmd and that day into the first and
            // last dates of the period.
            string cutoffDateHashValue = map.Get("cutoff_date");
            DateTime startCutoffDate;
            DateTime endCutoffDate;
            int cutoffDateValue = int.Parse(cutoffDateHashValue);
            BrisaTra.Util.GetCutoffDate(cutoffDateYmd, cutoffDateValue, out startCutoffDate, out endCutoffDate);

            string year1 = startCutoffDate.ToString("yyyyMM");
            string year2 = endCutoffDate.ToString("yyyyMM");
            // update 1
            int startIndexColumnMonth1 = startCutoffDate.Day;
            int endIndexColumnMonth1 = endCutoffDate.Day;
            // update 2
            int startIndexColumnMonth2 = 0;
            int endIndexColumnMonth2 = 0;
            bool isUpdateMonth2 = false;
            bool isInsertMonth2Flg = false;

            // Three cases decide what is written. If the period spans two months, month 1 covers
            // the start day through month end and month 2 covers day 1 through the end day. If it
            // lies within one month with a day cutoff, year1 is cleared so only the end month is
            // written, from day 1 through the end day, with its monthly insert allowed. With
            // cutoff 99 inside one month, only month 1 is written.
            if (startCutoffDate.Month != endCutoffDate.Month)
            {
                startIndexColumnMonth1 = startCutoffDate.Day;
                endIndexColumnMonth1 = BrisaTra.Util.GetEndOfMonth(startCutoffDate).Day;
                startIndexColumnMonth2 = 1;
                endIndexColumnMonth2 = endCutoffDate.Day;
                isUpdateMonth2 = true;
            }
            else if (cutoffDateHashValue != "99" && startCutoffDate.Month == endCutoffDate.Month)
            {
                year1 = "";
                startIndexColumnMonth1 = 0;
                endIndexColumnMonth1 = 0;
                startIndexColumnMonth2 = 1;
                endIndexColumnMonth2 = endCutoffDate.Day;
                isUpdateMonth2 = true;
                isInsertMonth2Flg = true;
            }

            // Both month writes use the period's end date as the cutoff date key, in yyyyMMdd
            // form.
            string year2WorkingYearMonthCutoffDate = endCutoffDate.ToString("yyyyMMdd");

            int startPosition1;
            // The second list starts where the first one ended, so the Excel day slots continue
            // across the month boundary. CreateColumnList shows a worked example.
            List<int> columnListForUpdateByDate1 = CreateColumnList(0, startIndexColumnMonth1, endIndexColumnMonth1, out startPosition1);
            int startPosition2;
            List<int> columnListForUpdateByDate2 = CreateColumnList(startPosition1, startIndexColumnMonth2, endIndexColumnMonth2, out startPosition2);
            if (year1 != string.Empty)
            {
                // Month 1 passes isUpdateMonth2 false, which lets its monthly row be inserted when
                // no update touched one.
                UpsertRecordAtMonth(dbControl, row, columnListForUpdateByDate1, year1, year2WorkingYearMonthCutoffDate, false, map);
            }
            if (isUpdateMonth2)
            {
                // Month 2 passes true and the insert flag. Its monthly row is inserted only in the
                // single-month day-cutoff case.
                UpsertRecordAtMonth(dbControl, row, columnListForUpdateByDate2, year2, year2WorkingYearMonthCutoffDate, true, map, isInsertMonth2Flg);
            }
            // The method returns 1 on every path that completes without an exception.
            return 1;
        }

        /// <summary>
        /// x is the column and y the zero-based row on sheet 0. With flgRequired true and an empty
        /// value, the cell gets the fixed required-input text; otherwise it gets errMsg. Both paths
        /// paint the cell yellow, write the text over the cell's value and left-align it. The first
        /// nonzero status is returned, or 0.
        /// </summary>
        private int SetErrorToCell(int x, int y, string strValue, string errMsg, bool flgRequired)
        {
            int handleValue = 0;
            // 値が無い場合↓
            if (flgRequired && string.IsNullOrEmpty(strValue))
            {
                // セルを黄色にする
                handleValue = this._excelCreator.SetBackColorInCellHorisontalTr(0, x, y, new List<Color> { Color.Yellow }, this._excelBook);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    return handleValue;
                }
                // エラーメッセージ挿入
                handleValue = this._excelCreator.SetDataInCellHorisontalTr(0, x, y, new List<string> { "必須入力です" }, this._excelBook);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    return handleValue;
                }
                // セルの文字を左寄せにする
                handleValue = this._excelCreator.SetLeftInCellHorisontalTr(0, x, y, 1, this._excelBook);
                if (handleValue != 0)
                {
                    NLogger.Warn(handleValue);
                    return handleValue;
                }
                return handleValue;
            }
            // 値が正しくない場合↓
            // セルを黄色にする
            handleValue = this._excelCreator.SetBackColorInCellHorisontalTr(0, x, y, new List<Color> { Color.Yellow }, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return handleValue;
            }

            // エラーメッセージ挿入
            handleValue = this._excelCreator.SetDataInCellHorisontalTr(0, x, y, new List<string> { errMsg }, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return handleValue;
            }
            // セルの文字を左寄せにする
            handleValue = this._excelCreator.SetLeftInCellHorisontalTr(0, x, y, 1, this._excelBook);
            if (handleValue != 0)
            {
                NLogger.Warn(handleValue);
                return handleValue;
            }
            return handleValue;
        }

        /// <summary>
        /// The worker lookup uses only the reporter's contract code from map, not its branch. Any
        /// returned row counts as found.
        /// </summary>
        private bool SearchWorker(DbControl dbControl, HashMap map, string kyosaiWorkerCode)
        {
            bool result = false;
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@KyosaiWorkerCode", kyosaiWorkerCode)
            };
            string sqlStatementForSearchWorker = IkkatsuExcelImportFormSql.GetSqlSearchWorker();
            var resultWorkerRecordSetAll = dbControl.QuerySelect(sqlStatementForSearchWorker, parameters.ToArray());
            if (resultWorkerRecordSetAll.Rows.Count == 0)
            {
                return result;
            }
            result = true;
            return result;
        }

        /// <summary>
        /// Needs the worker on the construction from map, with the reporter pair bound as the own
        /// company. An empty result means the worker is not registered there.
        /// </summary>
        private bool SearchConstructionAndWorker(DbControl dbControl, HashMap map, string kyosaiWorkerCode)
        {
            bool result = false;
            var parameters = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new SQLiteParameter("@branchCode", map.Get("branch_code")),
                new SQLiteParameter("@constructionCode", map.Get("construction_code")),
                new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("ReporterKyosaiKeiyakuCode")),
                new SQLiteParameter("@ownBranchCode", map.Get("ReporterBranchCode")),
                new SQLiteParameter("@KyosaiWorkerCode", kyosaiWorkerCode)
            };
            string sqlStatementForSearchConstructionAndWorker = IkkatsuExcelImportFormSql.GetSqlSearchConstructionAndWorker();
            var resultConstructionRecordSetAll = dbControl.QuerySelect(sqlStatementForSearchConstructionAndWorker, parameters.ToArray());
            if (resultConstructionRecordSetAll.Rows.Count == 0)
            {
                return result;
            }

            result = true;
            return result;
        }

        /// <summary>
        /// Y軸座標の配列を作成します
        /// </summary>
        /// <param name="startPosition">Y初期座標</param>
        /// <param name="monthStartDay">月の開始日</param>
        /// <param name="monthEndDay">月の終了日</param>
        /// <param name="nextPosition">次の初期座標</param>
        /// <returns>Y座標配列</returns>
        private static List<int> CreateColumnList(int startPosition, int monthStartDay, int monthEndDay, out int nextPosition)
        {
            // Builds 31 slots, one per Excel day column. The slots from startPosition onward,
            // nextPosition of them, get consecutive calendar days starting at monthStartDay, and
            // every other slot gets 0, which means no write. For a period from the 21st to the
            // 20th across a 31-day month end, the call (0, 21, 31) fills slots 0 to 10 with 21 to
            // 31 and returns 11, then (11, 1, 20) fills slots 11 to 30 with 1 to 20.
            List<int> columnList = new List<int>();
            int monthDay = monthStartDay;
            // The day count is returned, not startPosition plus the count. This only works because
            // the first call in UpsertRecord starts at slot 0, so the count equals the next free
            // slot.
            nextPosition = monthEndDay - monthStartDay + 1;

            for (int day = 0; day < 31; day++)
            {
                int column = 0;
                if (startPosition <= day && day < (startPosition + nextPosition))
                {
                    column = monthDay++;
                }
                columnList.Add(column);
            }
            // With both days 0, the count above is 1 and the one slot in range gets day 0, so the
            // list is all zeros. Resetting nextPosition to 0 makes the next list start at slot 0.
            if (monthStartDay == 0 && monthEndDay == 0)
            {
                nextPosition = 0;
            }
            return columnList;
        }

        /// <summary>
        /// 就労実績, ccus_working_history, tr_working_history_monthly, twinputstyle_working_historyの登録処理を実行します
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="row"></param>
        /// <param name="columnListForUpdateByDate"></param>
        /// <param name="workingYearMonth"></param>
        /// <param name="workingYearMonthCutoffDate"></param>
        /// <param name="isUpdateMonth2"></param>
        /// <param name="isInsertMonth2Flg"></param>
        private void UpsertRecordAtMonth(DbControl dbControl, DataRow row, List<int> columnListForUpdateByDate, string workingYearMonth, string workingYearMonthCutoffDate, bool isUpdateMonth2, HashMap map, bool isInsertMonth2Flg = false)
        {
            // Updates the monthly row and then the daily row, and inserts each one that no update
            // touched. This first parameter set serves the monthly lookup, the monthly update and
            // the daily update. A second set built afterwards serves the inserts, with new row
            // numbers. @positionCode is empty here, while the insert set uses the row's
            // position_code.
            var parameters = new List<SQLiteParameter>
            {
                // 就労実績
                new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()),
                new SQLiteParameter("@technicianId", row["technician_id"].ToString()),
                new SQLiteParameter("@lastName", row["last_name"].ToString()),
                new SQLiteParameter("@firstName", row["first_name"].ToString()),
                new SQLiteParameter("@positionCode", ""),
            };
            // 調整日数が半角スペースのケース
            string adjustmentDays = row["adjustment_days"].ToString();
            // A blank or null adjustment becomes 0 before it is bound.
            if (string.IsNullOrEmpty(adjustmentDays))
            {
                adjustmentDays = "0";
            }
            parameters.Add(new SQLiteParameter("@adjustmentDays", adjustmentDays));

            // 就労実績テーブルが保持しているデータの取得用配列。更新直前の値
            List<string> workingHistoryCurrentValue = new List<string>();

            // 動的SQL
            int columnListCount = columnListForUpdateByDate.Count;
            // For each slot i holding calendar day d, the staging column date_{i+1}_stamps is
            // bound as @date{d}, and its input type is bound as @date{d}InputType. The input type
            // is 6 when the value is present and not 0, and empty otherwise. For example, slot 11
            // holding day 1 reads date_12_stamps into @date01.
            for (int i = 0; i < columnListCount; ++i)
            {
                int dayValue = columnListForUpdateByDate[i];
                if (dayValue != 0)
                {
                    string parameterName = string.Format("@date{0:D2}InputType", dayValue);
                    string stampsParameterName = string.Format("@date{0:D2}", dayValue);
                    string rrwColumnName = string.Format("date_{0:D2}_stamps", i + 1);
                    parameters.Add(new SQLiteParameter(parameterName, string.IsNullOrEmpty(row[rrwColumnName].ToString()) || row[rrwColumnName].ToString() == "0" ? "" : "6"));
                    parameters.Add(new SQLiteParameter(stampsParameterName, BrisaTra.Util.DbNullToZero(row[rrwColumnName])));
                    // The same values are kept in slot order so they can be compared with the
                    // stored values once the monthly update succeeds.
                    workingHistoryCurrentValue.Add(BrisaTra.Util.DbNullToZero(row[rrwColumnName]).ToString());
                }
            }

            parameters.Add(new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@branchCode", row["branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@constructionCode", row["construction_code"].ToString()));
            parameters.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@firstBranchCode", row["first_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", row["upper_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@upperBranchCode", row["upper_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@ownBranchCode", row["own_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["receiver_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@receiverBranchCode", row["receiver_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString()));
            parameters.Add(new SQLiteParameter("@reporterBranchCode", row["reporter_branch_code"].ToString()));
            parameters.Add(new SQLiteParameter("@workingYearMonth", workingYearMonth));
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            parameters.Add(new SQLiteParameter("@inputType", "6"));
            parameters.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            parameters.Add(new SQLiteParameter("@memo", row["memo"]));
            parameters.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            parameters.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            parameters.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            parameters.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));

            // 技術者ID 更新かを識別(ccus_working_history，tr_working_history_monthly共通)
            bool isUpdateTechnicianId = false;
            // The technician ID is rewritten only when a monthly row exists and its stored value
            // differs from the row's value. The flag picks which update statement is used.
            string sqlStatementForSearchTechnicianId = IkkatsuExcelImportFormSql.GetSqlSelectTechnicianIdFromWorkingHistoryMonthly();
            DataTable resultIncomeAndExpenditureSet = dbControl.QuerySelect(sqlStatementForSearchTechnicianId, parameters.ToArray());
            if (0 < resultIncomeAndExpenditureSet.Rows.Count && resultIncomeAndExpenditureSet.Rows[0][0].ToString() != row["technician_id"].ToString())
            {
                isUpdateTechnicianId = true;
            }
            // tr_working_history_monthly を更新（技術者IDは変更がある場合のみ）
            string sqlStatementForUpdateIncomeAndExpenditure = IkkatsuExcelImportFormSql.GetSqlUpdateWorkingHistoryMonthly(isUpdateTechnicianId);
            int resultIncomeAndExpenditure = dbControl.ExecuteQuery(sqlStatementForUpdateIncomeAndExpenditure, parameters.ToArray());
            // A positive affected-row count means a monthly row exists. That count suppresses the
            // monthly insert later and enables the follow-up steps below.
            bool hasUpdateIncomeAndExpenditure = 0 < resultIncomeAndExpenditure;

            //更新を実施した場合
            if (hasUpdateIncomeAndExpenditure)
            {
                //更新対象レコードの行番号特定
                string sqlStatementForSelectRowNumber = IkkatsuExcelImportFormSql.GetSqlRowNumberOnMonthly();
                DataTable dtRowNumberOnMonthly = dbControl.QuerySelect(sqlStatementForSelectRowNumber, parameters.ToArray());
                // Row number of the updated monthly row, or 0 when the lookup finds none. It is
                // passed on to the input-type update.
                string rowNumber = "0";
                if (0 < dtRowNumberOnMonthly.Rows.Count)
                {
                    rowNumber = dtRowNumberOnMonthly.Rows[0][0].ToString();
                }

                // 更新処理での変更箇所の取得
                map.Put("working_year_month_cutoff_date", workingYearMonthCutoffDate);
                
                // working_year_month_cutoff_date was put into map just above because both helper
                // methods copy it from there.
                List<string> workingHistoryBeforeValue = new List<string>();
                // Tr就労実績 更新直前の値を取得
                string sqlStatementForSelectWorkingDate = IkkatsuExcelImportFormSql.GetSqlSelectWorkingHistory(columnListForUpdateByDate);
                // Reads the stored day values for the same column list. This read must stay before
                // the tr_working_history update below; otherwise it would see the new values. Only
                // a difference from the values just bound triggers
                // UpdateCcusWorkingHistoryImportFlg.
                DataTable dtWorkingDateBeforeValue = dbControl.QuerySelect(sqlStatementForSelectWorkingDate, parameters.ToArray());
                if (dtWorkingDateBeforeValue.Rows.Count > 0)
                {
                    foreach (var feld in dtWorkingDateBeforeValue.Rows[0].ItemArray)
                    {
                        workingHistoryBeforeValue.Add(feld.ToString());
                    }

                    // 更新前後で差分がある場合はフラグ更新へ
                    if (HasDifferenceWorkingHistoryByEditBeforeAfter(workingHistoryBeforeValue, workingHistoryCurrentValue))
                    {
                        // ccus_working_history の更新クエリを実行
                        UpdateCcusWorkingHistoryImportFlg(dbControl, row, map);
                    }
                }

                // tr_working_history_monthly_input_type の更新クエリを実行
                UpdateTrWorkingHistoryMonthly(dbControl, row, map, rowNumber);
            }
            // tr_working_history の更新クエリを実行
            string sqlStatementForUpdateWorkingHistory = IkkatsuExcelImportFormSql.GetSqlUpdateWorkingHistory(columnListForUpdateByDate);
            // The daily update runs for every month. Zero affected rows leads to an insert further
            // down.
            int resultWorkingHistory = dbControl.ExecuteQuery(sqlStatementForUpdateWorkingHistory, parameters.ToArray());
            bool hasUpdateWorkingHistory = 0 < resultWorkingHistory;

            // parameters 各テーブル共通
            parameters = new List<SQLiteParameter>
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
                new SQLiteParameter("@receiverKyosaiKeiyakuCode", row["receiver_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@receiverBranchCode", row["receiver_branch_code"].ToString()),
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString()),
                new SQLiteParameter("@reporterBranchCode", row["reporter_branch_code"].ToString()),
                new SQLiteParameter("@workingYearMonth", workingYearMonth)
            };
            // Each next row number is the table's current maximum plus one. They are found with
            // only the key parameters set just above, before the insert values are added.
            int nextRowNumberOnDaily = GetNextRowNumberOnDaily(dbControl, parameters.ToArray()) + 1;
            int nextRowNumberOnMonthly = GetNextRowNumberOnMonthly(dbControl, parameters.ToArray()) + 1;
            // insert処理で使用するもの
            parameters.Add(new SQLiteParameter("@rowNumber", nextRowNumberOnDaily));
            parameters.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"].ToString()));
            parameters.Add(new SQLiteParameter("@technicianId", row["technician_id"].ToString()));
            parameters.Add(new SQLiteParameter("@lastName", row["last_name"].ToString()));
            parameters.Add(new SQLiteParameter("@firstName", row["first_name"].ToString()));
            parameters.Add(new SQLiteParameter("@positionCode", row["position_code"].ToString()));
            // 調整日数が半角スペースのケース
            adjustmentDays = row["adjustment_days"].ToString();
            if (string.IsNullOrEmpty(adjustmentDays))
            {
                adjustmentDays = "0";
            }
            parameters.Add(new SQLiteParameter("@adjustmentDays", adjustmentDays));
            // insertは共通処理で使用するので先に登録しておく
            parameters.Add(new SQLiteParameter("@registereduser", map.Get("registered_user")));
            parameters.Add(new SQLiteParameter("@registeredAt", map.Get("registered_at")));
            parameters.Add(new SQLiteParameter("@updateduser", map.Get("updated_user")));
            parameters.Add(new SQLiteParameter("@updatedAt", map.Get("updated_at")));

            // 動的SQLの情報を格納
            columnListCount = columnListForUpdateByDate.Count;
            for (int i = 0; i < columnListCount; ++i)
            {
                int dayValue = columnListForUpdateByDate[i];
                if (dayValue != 0)
                {
                    string parameterName = string.Format("@date{0:D2}InputType", dayValue);
                    string stampsParameterName = string.Format("@date{0:D2}", dayValue);
                    string rrwColumnName = string.Format("date_{0:D2}_stamps", i + 1);
                    parameters.Add(new SQLiteParameter(parameterName, string.IsNullOrEmpty(row[rrwColumnName].ToString()) || row[rrwColumnName].ToString() == "0" ? "" : "6"));
                    parameters.Add(new SQLiteParameter(stampsParameterName, BrisaTra.Util.DbNullToZero(row[rrwColumnName])));
                }
            }
            parameters.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutoffDate));
            parameters.Add(new SQLiteParameter("@inputType", "6"));
            parameters.Add(new SQLiteParameter("@totalStamps", row["summary_stamps"]));
            parameters.Add(new SQLiteParameter("@rowNumberMonthly", nextRowNumberOnMonthly));
            parameters.Add(new SQLiteParameter("@memo", row["memo"]));

            // Inserted rows start with the CCUS import flag set to 0.
            parameters.Add(new SQLiteParameter("@ccusWorkingHistoryImportFlg", "0"));
            //月次の更新が無く、当月更新 もしくは 次月の新規登録の場合 insert
            if (!hasUpdateIncomeAndExpenditure && (!isUpdateMonth2 || isInsertMonth2Flg))
            {
                string sqlStatementForInsIncomeAndExpenditure = IkkatsuExcelImportFormSql.GetSqlInsertWorkingHistoryMonthly();
                dbControl.ExecuteQuery(sqlStatementForInsIncomeAndExpenditure, parameters.ToArray());
            }

            // tr_working_history のinsert
            if (!hasUpdateWorkingHistory)
            {
                // The daily insert runs for either month whenever the daily update touched no row,
                // and it uses the same column list as the update.
                string sqlStatementForInsTwInputStyleWorkingHistory = IkkatsuExcelImportFormSql.GetSqlInsertWorkingHistory(columnListForUpdateByDate);
                dbControl.ExecuteQuery(sqlStatementForInsTwInputStyleWorkingHistory, parameters.ToArray());
            }
        }

        /// <summary>
        /// Returns the row_number column of the first result row after DbNullToZero, or 0 when
        /// there are no rows. The caller adds 1.
        /// </summary>
        private int GetNextRowNumberOnDaily(DbControl dbControl, SQLiteParameter[] parameters)
        {
            int rowNumber = 0;
            string sqlStatementForCountWorkingHistory = IkkatsuExcelImportFormSql.GetSqlMaxRowNumberOnDaily();
            DataTable workingHistoryRecordSetAll = dbControl.QuerySelect(sqlStatementForCountWorkingHistory, parameters);
            if (workingHistoryRecordSetAll.Rows.Count == 0)
            {
                return rowNumber;
            }

            rowNumber = BrisaTra.Util.DbNullToZero(workingHistoryRecordSetAll.Rows[0]["row_number"]);
            return rowNumber;
        }

        /// <summary>
        /// Same as GetNextRowNumberOnDaily, but it reads the monthly table's maximum row number.
        /// </summary>
        private int GetNextRowNumberOnMonthly(DbControl dbControl, SQLiteParameter[] parameters)
        {
            int rowNumber = 0;
            string sqlStatementForCountWorkingHistory = IkkatsuExcelImportFormSql.GetSqlMaxRowNumberOnMonthly();
            DataTable workingHistoryRecordSetAll = dbControl.QuerySelect(sqlStatementForCountWorkingHistory, parameters);
            if (workingHistoryRecordSetAll.Rows.Count == 0)
            {
                return rowNumber;
            }

            rowNumber = BrisaTra.Util.DbNullToZero(workingHistoryRecordSetAll.Rows[0]["row_number"]);
            return rowNumber;
        }

        /// <summary>
        /// Copies the row's key columns into a fresh map under the key names the base update
        /// expects. The reporter pair goes under ReporterKyosaiKeiyakuCode and ReporterBranchCode,
        /// and updated_user is taken from USER_NAME in the caller's map.
        /// </summary>
        private void UpdateCcusWorkingHistoryImportFlg(DbControl dbControl, DataRow row, HashMap hashMap)
        {
            var tmpHashMap = new HashMap();
            tmpHashMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("branch_code", row["branch_code"].ToString());
            tmpHashMap.Put("construction_code", row["construction_code"].ToString());
            tmpHashMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("first_branch_code", row["first_branch_code"].ToString());
            tmpHashMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
            tmpHashMap.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("own_branch_code", row["own_branch_code"].ToString());
            tmpHashMap.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("receiver_branch_code", row["receiver_branch_code"].ToString());
            tmpHashMap.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
            tmpHashMap.Put("working_year_month_cutoff_date", hashMap.Get("working_year_month_cutoff_date"));
            tmpHashMap.Put("kyosai_worker_code", row["kyosai_worker_code"].ToString());
            tmpHashMap.Put("updated_user", hashMap.Get("USER_NAME"));
            tmpHashMap.Put("updated_at", hashMap.Get("updated_at"));
            // パラメーターの設定OK
            UpdateCcusWorkingHistoryImportFlg(dbControl, tmpHashMap, BaseModel.CcusWorkingHistoryImportFlgUpdateAction.IkkatsuExcelImport);
        }

        /// <summary>
        /// Tr就労実績一括一覧の入力方式を更新します
        /// </summary>
        /// <param name="dbControl">Dbコントロール</param>
        /// <param name="row">一括EXCELからの更新情報</param>
        /// <param name="hashMap">ハッシュマップ</param>
        private void UpdateTrWorkingHistoryMonthly(DbControl dbControl, DataRow row, HashMap hashMap, string rowNumber)
        {
            // Same key copy as UpdateCcusWorkingHistoryImportFlg, but with row_number instead of
            // kyosai_worker_code, so the input-type update targets the monthly row found after the
            // update.
            var tmpHashMap = new HashMap();
            tmpHashMap.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("branch_code", row["branch_code"].ToString());
            tmpHashMap.Put("construction_code", row["construction_code"].ToString());
            tmpHashMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("first_branch_code", row["first_branch_code"].ToString());
            tmpHashMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
            tmpHashMap.Put("own_kyosai_keiyaku_code", row["own_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("own_branch_code", row["own_branch_code"].ToString());
            tmpHashMap.Put("receiver_kyosai_keiyaku_code", row["receiver_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("receiver_branch_code", row["receiver_branch_code"].ToString());
            tmpHashMap.Put("ReporterKyosaiKeiyakuCode", row["reporter_kyosai_keiyaku_code"].ToString());
            tmpHashMap.Put("ReporterBranchCode", row["reporter_branch_code"].ToString());
            tmpHashMap.Put("working_year_month_cutoff_date", hashMap.Get("working_year_month_cutoff_date"));
            tmpHashMap.Put("row_number", rowNumber);
            tmpHashMap.Put("updated_user", hashMap.Get("USER_NAME"));
            tmpHashMap.Put("updated_at", hashMap.Get("updated_at"));
            // パラメーターの設定OK
            UpdateTrWorkingHistoryMonthlyInputType(dbControl, tmpHashMap);
        }
    }
}
