/*
 * Builds a zipped working-history report for one construction and reporting company, and also runs
 * the lookups that feed the caller's choices. GenerateFile copies map values into fields.
 * GenerateWorkingReport then fills a SummaryXmlForExport, creates the CSV writer, clears the
 * workspace and writes summary.xml. ExecuteOutputCsvFileToWorkingHistorySubcon next checks the
 * values, writes the CSV and a tamper-check file, zips in the temporary directory and copies the
 * zip to the output folder. The private steps read only instance fields, so GenerateFile has to
 * run first on the same object. Each step returns an integer code that is 0 when everything
 * passes.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

using SqliteController;
using ZipFileArchiver;
using TamperProof;
using RensaRix.Define;
using System.Collections.Generic;
using RensaRix.Common;
using BrisaTra;
using RensaRix.Model.Ver2010.Sql;
using System.Data.SQLite;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// One instance holds one report run in its fields; GenerateFile overwrites them all on each
    /// call, and the output objects are replaced as each run starts.
    /// </summary>
    internal class WorkingHistoryDeploymentFormModel : BaseModel
    {
        /// <summary>
        /// A new one is created in each GenerateWorkingReport call and is used later to write the
        /// CSV; it is null until then.
        /// </summary>
        private OutputWorkingHistoryInfoModel _objOutput = null;
        private SummaryXmlForExport _objSummary;
        /// <summary>
        /// These string fields start empty and are all set by GenerateFile from the map; the CSV
        /// step stops when required ones are still empty.
        /// </summary>
        private string _reportingCompanyKyosaiKeiyakuCode = "";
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
        /// <summary>
        /// The send-to company is taken from the upper_* map keys and is also written into the
        /// summary's Upper fields.
        /// </summary>
        private string _sendToCompanyCode = "";
        private string _sendToBranchCode = "";
        private string _sendToCompanyName = "";
        private string _reportStart = "";
        private string _reportEnd = "";
        /// <summary>
        /// After GenerateFile this holds a two-character day whenever the map gives one or two
        /// digits, because a single digit is left-padded.
        /// </summary>
        private string _cutoffDate = "";
        private string _reportType = "";
        private string _outputFolder = "";

        /// <summary>
        /// Full path of the zip copy in the output folder; it is set just before the final copy, so
        /// a run that stops at an earlier error leaves the previous value in place.
        /// </summary>
        public string _fileNmae = "";

        public WorkingHistoryDeploymentFormModel()
        {
        }

        /*-------------------------------------------------*/
        public DataTable GetFirstCompanyInformation(
                    DbControl dbControl,
                    string kyosaiKeiyakuCode,
                    string branchCode,
                    string constructionCode,
                    string ownKyosaiKeiyakuCode,
                    string ownBranchCode)
        {
            // The same five parameters are bound for both queries; only the filtered text uses
            // @ownKyosaiKeiyakuCode and @ownBranchCode.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode",kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode",branchCode),
                new SQLiteParameter("@constructionCode",constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode",ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode",ownBranchCode)
            };
            string sql = string.Empty;
            // When the given code and branch equal the own pair (for example A01/001 on both
            // sides), every first company in all trees of the construction is listed; otherwise
            // only trees owned by the own company are read.
            if (kyosaiKeiyakuCode == ownKyosaiKeiyakuCode && branchCode == ownBranchCode)
            {
                sql = WorkingHistoryDevelopmentFormSql.GetSqlAllFirstCompanyInformation();
            }
            else
            {
                sql = WorkingHistoryDevelopmentFormSql.GetSqlFirstCompanyInformation();
            }
            return dbControl.QuerySelect(sql, sqlParams.ToArray());
        }


        /*-------------------------------------------------*/
        public DataTable GetUpperCompanyInformation(
                    DbControl dbControl,
                    string kyosaiKeiyakuCode,
                    string branchCode,
                    string constructionCode,
                    string ownKyosaiKeiyakuCode,
                    string ownBranchCode)
        {
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosaiKeiyakuCode",kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode",branchCode),
                new SQLiteParameter("@constructionCode",constructionCode),
                new SQLiteParameter("@ownKyosaiKeiyakuCode",ownKyosaiKeiyakuCode),
                new SQLiteParameter("@ownBranchCode",ownBranchCode)
            };
            // Unlike the first-company lookup there is no all-trees case; upper companies always
            // come from trees owned by the given own company.
            string sql = WorkingHistoryDevelopmentFormSql.GetSqlUpperCompanyInformation();
            return dbControl.QuerySelect(sql, sqlParams.ToArray());
        }

        /*-------------------------------------------------*/
        public DataTable GetLastWorkingYearMonthCutoffDate(DbControl dbControl, HashMap map)
        {
            string receiver_kyosai_keiyaku_code = "";
            string receiver_branch_code = "";

            string sql = "";
            // Code and branch are joined with a comma so that each pair compares as one value; the
            // separator stops "AB"+"C" from matching "A"+"BC".
            string firstCompanyCode = map.Get("first_kyosai_keiyaku_code") + "," + map.Get("first_branch_code");
            string ownCompanyCode = map.Get("own_kyosai_keiyaku_code") + "," + map.Get("own_branch_code");
            // If the own company is itself the first company, the receiver becomes the prime
            // contractor pair and the reporter-filtered query runs; otherwise the receiver is the
            // upper company and the query filtered by first company runs.
            if (firstCompanyCode == ownCompanyCode)
            {
                receiver_kyosai_keiyaku_code = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
                receiver_branch_code = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
                sql = WorkingHistoryDevelopmentFormSql.GetSqlLastWorkingYearMonthCutoffDate();
            }
            else
            {
                receiver_kyosai_keiyaku_code = map.Get("upper_kyosai_keiyaku_code");
                receiver_branch_code = map.Get("upper_branch_code");
                sql = WorkingHistoryDevelopmentFormSql.GetSqlLastWorkingYearMonthCutoffDateForSubcon();
            }
            // All nine parameters are bound in both cases, and each query text uses seven of them;
            // the prime contractor pair is always bound as the construction's kyosai_keiyaku_code
            // and branch_code.
            var sqlParams = new List<SQLiteParameter>
            {
                new SQLiteParameter("@kyosai_keiyaku_code",map.Get("PRIME_CONTRACTOR_COMPANY_CODE")),
                new SQLiteParameter("@branch_code",map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE")),
                new SQLiteParameter("@construction_code",map.Get("construction_code")),
                new SQLiteParameter("@receiver_kyosai_keiyaku_code",receiver_kyosai_keiyaku_code),
                new SQLiteParameter("@receiver_branch_code",receiver_branch_code),
                new SQLiteParameter("@reporter_kyosai_keiyaku_code",map.Get("own_kyosai_keiyaku_code")),
                new SQLiteParameter("@reporter_branch_code",map.Get("own_branch_code")),
                new SQLiteParameter("@first_kyosai_keiyaku_code",map.Get("first_kyosai_keiyaku_code")),
                new SQLiteParameter("@first_branch_code",map.Get("first_branch_code"))
            };
            // The query always yields one row, whose cutoff column is NULL when no history
            // matches.
            return dbControl.QuerySelect(sql, sqlParams.ToArray());
        }

        /*-------------------------------------------------*/
        public Int32 GenerateFile(DbControl dbControl, HashMap map)
        {
            map.Get("OutputOperationType");

            // Every field is refreshed from the map on each call, so no value from an earlier run
            // carries into this report.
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
            // A one-character day is left-padded, so "5" becomes "05"; "15" stays as it is, and an
            // empty value stays empty and later fails the parameter check.
            string tmpCutoffDay = map.Get("cutoff_date");
            if (tmpCutoffDay.Length == 1)
            {
                tmpCutoffDay = "0" + tmpCutoffDay;
            }
            _cutoffDate = tmpCutoffDay;
            _reportType = map.Get("report_type");
            _outputFolder = map.Get("FOLDER_NAME");

            // The result is the code from the whole summary, CSV and zip chain.
            return GenerateWorkingReport(dbControl);
        }

        /*-------------------------------------------------*/
        private Int32 GenerateWorkingReport(DbControl dbControl)
        {
            // A new summary object is made for each run; the same instance is handed to the output
            // model and is filled further by GenerateSummaryFile.
            _objSummary = new SummaryXmlForExport();
            _objSummary.OperationType = "WorkingHistory";
            _objSummary.PrimaryKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;
            _objSummary.PrimaryBranchCode = _primeBranchCode;
            _objSummary.PrimaryKyosaiKeiyakuName = _primeKyosaiKeiyakuName;
            _objSummary.ConstructionCode = _constructionCode;
            _objSummary.ConstructionName = _constructionName;
            _objSummary.FirstKyosaiKeiyakuCode = _firstCompanyCode;
            _objSummary.FirstBranchCode = _firstBranchCode;
            _objSummary.FirstKyosaiKeiyakuName = _firstCompanyName;
            _objSummary.UpperKyosaiKeiyakuCode = _sendToCompanyCode;
            _objSummary.UpperBranchCode = _sendToBranchCode;
            _objSummary.UpperKyosaiKeiyakuName = _sendToCompanyName;
            _objSummary.ReportKyosaiKeiyakuCode = _reportingCompanyKyosaiKeiyakuCode;
            _objSummary.ReportBranchCode = _reportingCompanyBranchCode;
            _objSummary.ReportKyosaiKeiyakuName = _reportingCompanyKyosaiKeiyakuName;
            _objSummary.ConstructionStartingDate = _constructionStart;
            _objSummary.ConstructionCompletionDate = _constructionEnd;
            _objSummary.ReportStartDate = _reportStart;
            _objSummary.ReportEndDate = _reportEnd;
            _objSummary.CutoffDay = _cutoffDate;
            _objSummary.ReportType = _reportType;

            // The same encoding name is passed on to the tamper-check and zip steps, so every
            // output of one run uses it.
            string stOutputCharCode = "shift_jis";
            _objOutput = new OutputWorkingHistoryInfoModel(_objSummary, stOutputCharCode, true, false);
            _objOutput.TargetFolderPath = _outputFolder;
            _objOutput.TaskOwnerName = _reportingCompanyKyosaiKeiyakuName;
            _objOutput.PassWord = "";

            // This runs before summary.xml and the CSV are written; a false result ends the run
            // with the clear-workspace error code before any file is made.
            if (!ClearWorkSpace(CurrentCondition.GetInstance(), true))
            {
                return OutputWorkingHistoryInfoModel.iErrorFalseClearWorkSpace;
            }

            // サマリーファイルを作成する。
            Dictionary<string, string> outputCount = new Dictionary<string, string>();   //件数ﾃﾞｰﾀｺﾚｸｼｮﾝ
            // GenerateSummaryFile returns true on every path, so its result carries nothing to
            // check here.
            GenerateSummaryFile("workingReport", _objSummary, outputCount);

            return ExecuteOutputCsvFileToWorkingHistorySubcon(dbControl, stOutputCharCode);
        }


        /*-------------------------------------------------*/
        private bool GenerateSummaryFile(string outputType, SummaryXmlForExport xml,
        Dictionary<string, string> outputCount)
        {
            // summary.xml goes into the same temporary directory that the archiver and tamper
            // checker are later built over.
            string filePath = Path.Combine(CurrentCondition.GetInstance().TemporaryDirectoryPath
																																																	, "summary.xml");
            string operatorType = RensaRix.View.DataExportForm.OutputOperationTypeDefault[outputType];

            // The ten slots match the ten Information fields; only seven are filled below, so
            // summaryCount ends at 7 and the last three slots stay null.
            string[] summaryTitle = new string[10];
            string[] summaryContent = new string[10];

            int summaryCount = 0;
            summaryTitle[summaryCount] = "業務種別";
            // Each postfix increment stores into the current slot and then moves on, which keeps
            // titles and values aligned by index.
            summaryContent[summaryCount++] = string.Format("{0} {1}", operatorType, DateTime.Now.ToLongTimeString());
            summaryTitle[summaryCount] = "報告元";
            summaryContent[summaryCount++] = ApplicationCommon.GetCompanyCodeAndName(_reportingCompanyKyosaiKeiyakuCode, _reportingCompanyBranchCode, _reportingCompanyKyosaiKeiyakuName, "", false);
            summaryTitle[summaryCount] = "提出先";
            summaryContent[summaryCount++] = ApplicationCommon.GetCompanyCodeAndName(_sendToCompanyCode, _sendToBranchCode, _sendToCompanyName, "", false);
            summaryTitle[summaryCount] = "工事情報";
            summaryContent[summaryCount++] = string.Format("{0} {1}", _constructionCode, _constructionName);
            summaryTitle[summaryCount] = "元請会社 ";
            summaryContent[summaryCount++] = ApplicationCommon.GetCompanyCodeAndName(_primeKyosaiKeiyakuCode, _primeBranchCode, _primeKyosaiKeiyakuName, "", false);
            summaryTitle[summaryCount] = "一次会社";
            summaryContent[summaryCount++] = ApplicationCommon.GetCompanyCodeAndName(_firstCompanyCode, _firstBranchCode, _firstCompanyName, "", false);
            summaryTitle[summaryCount] = "対象年月日";
            // YmdStr2DateStr reformats each eight-digit end, so 12345678 becomes 1234/56/78; an
            // empty end date leaves that side of the range blank.
            summaryContent[summaryCount++] = string.Format("{0} ～ {1}", YmdStr2DateStr(_reportStart), YmdStr2DateStr(_reportEnd));

            // 業務種別により、出力の変更を行う。
            string operationType = "";
            operationType = "WorkingHistory";

            // This receives 7, the number of filled title and value pairs.
            xml.CountOfInformation = summaryCount;
            xml.Information01Title = summaryTitle[0];
            xml.Information01Value = summaryContent[0];
            xml.Information02Title = summaryTitle[1];
            xml.Information02Value = summaryContent[1];
            xml.Information03Title = summaryTitle[2];
            xml.Information03Value = summaryContent[2];
            xml.Information04Title = summaryTitle[3];
            xml.Information04Value = summaryContent[3];
            xml.Information05Title = summaryTitle[4];
            xml.Information05Value = summaryContent[4];
            xml.Information06Title = summaryTitle[5];
            xml.Information06Value = summaryContent[5];
            xml.Information07Title = summaryTitle[6];
            xml.Information07Value = summaryContent[6];
            xml.Information08Title = summaryTitle[7];
            xml.Information08Value = summaryContent[7];
            xml.Information09Title = summaryTitle[8];
            xml.Information09Value = summaryContent[8];
            xml.Information10Title = summaryTitle[9];
            xml.Information10Value = summaryContent[9];

            xml.OperationType = operationType;
            xml.PrimaryKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;
            xml.PrimaryBranchCode = _primeBranchCode;
            xml.PrimaryKyosaiKeiyakuName = _primeKyosaiKeiyakuName;
            xml.ConstructionCode = _constructionCode;
            xml.ConstructionName = _constructionName;
            xml.ConstructionStartingDate = _constructionStart;
            xml.ConstructionCompletionDate = _constructionEnd;
            xml.ReportType = _reportType;
            xml.CutoffDay = _cutoffDate;
            xml.FirstKyosaiKeiyakuCode = _firstCompanyCode;
            xml.FirstBranchCode = _firstBranchCode;
            xml.FirstKyosaiKeiyakuName = _firstCompanyName;
            xml.UpperKyosaiKeiyakuCode = _sendToCompanyCode;
            xml.UpperBranchCode = _sendToBranchCode;
            xml.UpperKyosaiKeiyakuName = _sendToCompanyName;
            xml.ReportKyosaiKeiyakuCode = _reportingCompanyKyosaiKeiyakuCode;
            xml.ReportBranchCode = _reportingCompanyBranchCode;
            xml.ReportKyosaiKeiyakuName = _reportingCompanyKyosaiKeiyakuName;
            xml.ReportStartDate = _reportStart;
            xml.ReportEndDate = _reportEnd;

            // This stamps when the XML is produced, as 14 digits from year to second.
            xml.CreateDate = DateTime.Now.ToString("yyyyMMddHHmmss");

            SummaryXmlForExportOperation.CreateXmlFile(filePath, xml);

            return true;
        }

        /*-------------------------------------------------*/
        private Int32 ExecuteOutputCsvFileToWorkingHistorySubcon(DbControl dbControl, String sCharCode)
        {
            int iRet = 0;

            // If any one of these ten values is empty, the run stops with 1001 before any CSV,
            // tamper-check file or zip is made; the first and upper company values are not
            // checked.
            if (_outputFolder == "" || _objSummary.PrimaryBranchCode == "" || _objSummary.CutoffDay == "" ||
                _objSummary.ConstructionCode == "" || _objSummary.ReportKyosaiKeiyakuCode == "" || _objSummary.ReportBranchCode == "" ||
                _objSummary.PrimaryKyosaiKeiyakuCode == "" || _objSummary.ReportStartDate == "" || _objSummary.ReportEndDate == "" ||
                _objSummary.ReportType == "")
            {
                iRet = iErrorParamAbnormal;
                return iRet;
            }

            CurrentCondition objCurCnd = CurrentCondition.GetInstance();
            ZipFileArchive objZip = new ZipFileArchive(objCurCnd.TemporaryDirectoryPath);
            TamperProofer objTam = new TamperProofer(objCurCnd.TemporaryDirectoryPath);

            // A returned value above 0 is passed back as the error code; zero or a negative value
            // lets the run continue.
            int iFileCount = _objOutput.CreateCsvFileToWorkingHistorySubcon(dbControl);
            if (iRet < iFileCount)
            {
                return iFileCount;
            }

            // This builds tamper-check data for SummaryFile.csv through the checker made over the
            // temporary directory, using the same rule that a positive return means an error.
            int iRetSmm = objTam.CreateTamperCheckFile(stSummaryFileName, sCharCode, "");
            if (iRet < iRetSmm)
            {
                return iRetSmm;
            }

            /*ZIP圧縮ファイル作成 開始*/
            // エクスポート時間
            string stExportHappeiTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The name joins the selected contractor code from CurrentCondition, then the
            // construction, upper and reporter codes, each stripped of characters not allowed in
            // paths, then the time; codes K1, C9, U2 and R3 give 報告_K1_C9_U2_R3_ followed by 14
            // time digits and .zip.
            string stExportZipFileName = stExportZipFileNameTop + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(objCurCnd.SelectedContractorKyosaiKeiyakuCode)
                            + "_" + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objSummary.ConstructionCode)
                            + "_" + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objSummary.UpperKyosaiKeiyakuCode)
                            + "_" + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objSummary.ReportKyosaiKeiyakuCode)
                            + "_" + stExportHappeiTime
                            + stExtensionZip;
            string stExportZipFilePath = Path.Combine(objCurCnd.TemporaryDirectoryPath, stExportZipFileName);
            // The zip is first written inside the temporary directory, and its code is checked the
            // same way as the steps above.
            int iRetZip = objZip.ExecuteCompress(stExportZipFilePath, "", sCharCode);
            if (iRet < iRetZip)
            {
                return iRetZip;
            }
            _fileNmae = Path.Combine(_outputFolder, stExportZipFileName);
            // The third argument lets the copy overwrite a file with the same name in the output
            // folder.
            File.Copy(stExportZipFilePath, _fileNmae, true);
            /*ZIP圧縮ファイル作成 終了*/

            return iRet;
        }

        /// <summary>
        /// 日付文字列(yyyyMMdd)を(yyyy/MM/dd)形式へ変換する。
        /// ymdStr 日付文字列(yyyyMMdd)
        /// return 日付文字列(yyyy/MM/dd)
        /// </summary>
        private static string YmdStr2DateStr(string ymdStr)
        {
            // Null or empty input returns an empty string without running the regex.
            if (!string.IsNullOrEmpty(ymdStr))
            {
                try
                {
                    // The \b anchors mean only a standalone run of exactly eight digits is
                    // rewritten; a nine-digit run, or text with no such run, comes back unchanged.
                    return Regex.Replace(ymdStr,
                        @"\b(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})\b",
                        @"${year}/${month}/${day}");

                }
                catch (Exception)
                {
                    // Any exception from the regex call gives an empty string instead of
                    // propagating.
                    return "";
                }
            }
            return "";
        }

        #region "定数"
        /// <summary>
        /// Name of the file the tamper-check step is pointed at.
        /// </summary>
        static string stSummaryFileName = "SummaryFile.csv";
        /// <summary>
        /// Prefix that starts every exported zip name, ahead of the underscore-joined codes.
        /// </summary>
        static string stExportZipFileNameTop = "報告_";
        static string stExtensionZip = ".zip";
        #endregion

        #region "仮識別情報"
        /// <summary>
        /// Returned by the CSV step when a required value is empty.
        /// </summary>
        static readonly int iErrorParamAbnormal = 1001;
        #endregion
    }
}
