/*
 * Builds a password-protected zip of working-history CSV files from SQLite data, using the codes
 * held in a SummaryXmlForExport, and copies it to a target folder.
 * ExecuteOutputCsvFileToWorkingHistorySubcon checks the summary fields and stores the DbControl.
 * It then calls CreateCsvFileToWorkingHistorySubcon, which writes the construction-tree, company,
 * construction and working-history CSVs into the temporary directory through one shared
 * CsvManipulator. After that it writes the tamper-check file, builds the zip name, compresses,
 * copies the zip out and records the work zip path. Every step returns an int where 0 is success
 * and a positive code aborts the chain and is returned unchanged. Because the writer is shared,
 * its PackCsvFileName must be set before each CreateCsvFile call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Serialization;
using System.Data.SQLite;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using NLog;
using SqliteController;
using TamperProof;
using ZipFileArchiver;
using ManipulateCSV;
using ManipulateCSV.DataMapper;

using BrisaTra;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Common;

namespace RensaRix.Model
{

    /// <summary>
    /// CSV出力処理のModel
    /// </summary>
    public class OutputWorkingHistoryInfoModel : BaseModel
    {
        #region 変数
        // Loggerのインスタンス生成
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Default for the SummaryFileName property, which the constructor copies in and which is
        /// then passed to the tamper-check step.
        /// </summary>
        private static string stSummaryFileName = "SummaryFile.csv";
        private static string stCompanyFileName = "会社情報.csv";
        private static string stConstractFileName = "工事情報.csv";
        private static string stConstractTree = "工事別施工体系情報.csv";
        private static string stWorkingHistory = "就労実績情報.csv";
        private static string stWorkingHistoryMonthly = "就労実績月別情報.csv";
        private static string stExportZipFileNameTop = "就労実績（提出）_（元請）";
        private static string stExtensionZip = ".zip";

        /// <summary>
        /// Modes passed to CsvManipulator.CreateCsvFile: iModeNew starts a file and iModeAdd
        /// appends further rows to it. Only the company file ever uses iModeAdd here.
        /// </summary>
        private static int iModeNew = 0;
        private static int iModeAdd = 1;
        /// <summary>
        /// Compared with _objSummary.ReportType; only on this value is the per-day working-history
        /// CSV produced, while the monthly CSV is produced for every report type.
        /// </summary>
        private static string stReportTypeDaily = "1";

        #endregion 変数

        #region Error定数(アプリ共通部で定義したいがための処置)
        /// <summary>入力した値が正しくない</summary>
        public static readonly int iErrorParamAbnormal = 1001;
        /// <summary>取消由来の異常</summary>
        public static readonly int iErrorFalseClearWorkSpace = 9001;
        /// <summary>取得対象のデータがない</summary>
        public static readonly int iErrorNothingRecord = 9002;
        /// <summary>取得対象のデータが複数件ある</summary>
        public static readonly int iErrorMoreThanOneRecord = 9003;
        /// <summary>SQLiteのError</summary>
        public static readonly int iErrorSqlite = 9004;

        #endregion

        #region プロパティ

        // <summary>対象のフォルダパス</summary>
        public string TargetFolderPath { get; set; }
        /// <summary>業者名</summary>
        public string TaskOwnerName { get; set; }
        /// <summary>CSVのパスワード</summary>
        public string PassWord { get; set; }
        /// <summary>サマリファイル名</summary>
        public string SummaryFileName { get; set; }
        /// <summary>文字コード</summary>
        public string CharCode { get; set; }
        /// <summary>作成ファイルリスト</summary>
        public HashMap GenerateFileInfo { get; set; }
        #endregion プロパティ
        
        #region メンバ変数
        /// <summary>
        /// Set by ExecuteOutputCsvFileToWorkingHistorySubcon or by the optional argument of
        /// CreateCsvFileToWorkingHistorySubcon, and read by every query helper. It is null until
        /// one of those calls sets it.
        /// </summary>
        private SqliteController.DbControl _objDbControl = null;
        /// <summary>
        /// Supplies every query parameter and the fields checked before output starts; set once in
        /// the constructor.
        /// </summary>
        private SummaryXmlForExport _objSummary = null;
        /// <summary>
        /// One writer serves all CSV files; the target name comes from PackCsvFileName, so each
        /// write sets that property first.
        /// </summary>
        private ManipulateCSV.CsvManipulator _objManupuateCsv = null;
        /// <summary>
        /// Archiver and tamper proofer are built on the same temporary directory as the CSV writer.
        /// </summary>
        private readonly ZipFileArchive _objZipFileArchiver = null;
        private readonly TamperProofer _objTamperProof;
        /// <summary>
        /// Shared CurrentCondition instance giving the temporary directory path and the selected
        /// contractor name and construction codes used in the zip name.
        /// </summary>
        private RensaRix.Common.CurrentCondition _objCurrentCond = RensaRix.Common.CurrentCondition.GetInstance();

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="objSummaryExport">SummaryXmlの情報</param>
        /// <param name="stCharCode">文字コード</param>
        /// <param name="bHasHeader">ヘッダ行フラグ</param>
        /// <param name="bQuoteAllFields">全フィールドクォートフラグ</param>
        public OutputWorkingHistoryInfoModel(SummaryXmlForExport objSummaryExport, string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            // Kept for the object's lifetime; all later queries read their codes from this
            // summary.
            _objSummary = objSummaryExport;
            // The CSV writer, archiver and tamper proofer all receive
            // _objCurrentCond.TemporaryDirectoryPath, so the files one of them writes sit in the
            // directory the others are given.
            _objManupuateCsv = new ManipulateCSV.CsvManipulator(_objCurrentCond.TemporaryDirectoryPath,
                                                                stCharCode, bHasHeader, bQuoteAllFields);

            _objZipFileArchiver = new ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            _objTamperProof = new TamperProofer(_objCurrentCond.TemporaryDirectoryPath);
            // CharCode is reused later for the tamper-check file and for compression, so one
            // encoding runs through the whole export.
            CharCode = stCharCode;
            SummaryFileName = stSummaryFileName;
            // Starts empty; the only entry put here is the work zip path, added at the end of a
            // successful export.
            GenerateFileInfo = new HashMap();
        }
        #endregion コンストラクタ

        #region メソッド

        /// <summary>
        /// 就労実績CSV出力処理
        /// </summary>
        /// <param name="dbControl">Db</param>
        /// <returns></returns >
        public int ExecuteOutputCsvFileToWorkingHistorySubcon(SqliteController.DbControl dbControl)
        {
            // 処理結果
            int iRet = 0;

            // バリデート
            if (TargetFolderPath == "" ||
               _objSummary.PrimaryBranchCode == "" ||
               _objSummary.CutoffDay == "" ||
               _objSummary.ConstructionCode == "" ||
               _objSummary.ReportKyosaiKeiyakuCode == "" ||
               _objSummary.ReportBranchCode == "" ||
               _objSummary.PrimaryKyosaiKeiyakuCode == "" ||
               _objSummary.ReportStartDate == "" ||
               _objSummary.ReportEndDate == "" ||
               _objSummary.ReportType == "")
            {
                // Any required summary field equal to "" returns 1001 before the database is
                // touched or any file is written.
                iRet = iErrorParamAbnormal;
                return iRet;
            }

            // Stored so that the parameterless call below, and every query helper it reaches, use
            // this connection.
            _objDbControl = dbControl;

            //CSVファイルを作成する
            int iCreateCsvFile = this.CreateCsvFileToWorkingHistorySubcon();
            // iRet is still 0 here, so any positive code from CSV creation stops the export and is
            // passed to the caller as is.
            if (iRet < iCreateCsvFile)
            {
                return iCreateCsvFile;
            }

            // 改ざんチェックファイル作成
            int iTamperCheckFile = _objTamperProof.CreateTamperCheckFile(this.SummaryFileName, this.CharCode, this.PassWord);
            // The tamper-check file is made only after every CSV was written and before
            // compression. It uses SummaryFileName, CharCode and PassWord, and a positive result
            // aborts before any zip exists.
            if (iRet < iTamperCheckFile)
            {
                return iTamperCheckFile;
            }

            //総合事業主の企業情報を取得する
            DataTable objDataTableUpperComp = new DataTable();
            // If no company row matches the upper codes, the corporate number becomes "" and
            // SelectReporterCode below receives that empty value.
            objDataTableUpperComp = GetCompanyData(dbControl, _objSummary.UpperKyosaiKeiyakuCode, _objSummary.UpperBranchCode);
            string stUpperCorporateNumber = objDataTableUpperComp.Rows.Count > 0 ?
                                                objDataTableUpperComp.Rows[0]["corporate_number"].ToString() : "";

            //作成者の企業情報を取得する
            DataTable objDataTableReportComp = new DataTable();
            // Same lookup for the reporting company; an empty result again gives an empty
            // corporate number rather than an error.
            objDataTableReportComp = GetCompanyData(dbControl, _objSummary.ReportKyosaiKeiyakuCode, _objSummary.ReportBranchCode);
            string stReportCorporateNumber = objDataTableReportComp.Rows.Count > 0 ?
                                                objDataTableReportComp.Rows[0]["corporate_number"].ToString() : "";

            //提出先コード、報告者コードの取得
            string stSubmissionDestCode = BaseModel.SelectReporterCode(
                                            _objSummary.UpperKyosaiKeiyakuCode,
                                            stUpperCorporateNumber);
            // The upper company yields the submission-destination code and the reporting company
            // the reporter code. Both codes become segments of the zip name.
            string stReporterCode = BaseModel.SelectReporterCode(
                                            _objSummary.ReportKyosaiKeiyakuCode,
                                            stReportCorporateNumber);

            // とりあえず現在日時をファイル名につける
            DateTime dt = DateTime.Now;
            // Fourteen digits (four-digit year, then month, day, hour, minute, second) appended to
            // the zip name, so repeated exports do not produce the same name within one second.
            string stCurrentDate = dt.ToString("yyyyMMddHHmmss");

            // The application construction code wins when set; otherwise the selected construction
            // code is used. The chosen code becomes one segment of the zip name. That name joins
            // the fixed prefix, contractor name, construction code, submission-destination code,
            // reporter code and timestamp, each passed through
            // Util.RemoveProhibitFilePathCharSupportingSqlite, and ends in ".zip".
            string stConstructionCode = _objCurrentCond.SelectedApplicationConstructionCode;
            if (String.IsNullOrEmpty(stConstructionCode))
            {
                stConstructionCode = _objCurrentCond.SelectedConstructionCode;
            }
            //出力先ディレクトリに出力するファイル名称
            string stOutputDistPath = stExportZipFileNameTop
                + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName)
                + FileNameConnector + Util.RemoveProhibitFilePathCharSupportingSqlite(stConstructionCode)
                + FileNameConnector + FileNameSubmissionDest + Util.RemoveProhibitFilePathCharSupportingSqlite(stSubmissionDestCode)
                + FileNameConnector + FileNameReporter + Util.RemoveProhibitFilePathCharSupportingSqlite(stReporterCode)
                + "_"
                + stCurrentDate + stExtensionZip;
            //作業ディレクトリ上のzipファイルのパス
            string stCsvFileStoreDirPath = System.IO.Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stOutputDistPath);

            // zip化する
            int iCompress = _objZipFileArchiver.ExecuteCompress(stCsvFileStoreDirPath, PassWord, CharCode);
            // The zip is created at the temporary-directory path with PassWord and CharCode. On a
            // positive code the method returns before copying, so nothing reaches
            // TargetFolderPath. On success the copy overwrites any same-named file there.
            if (iRet < iCompress)
            {
                return iCompress;
            }

            // 出力先フォルダにコピーする
            System.IO.File.Copy(stCsvFileStoreDirPath, System.IO.Path.Combine(TargetFolderPath, stOutputDistPath), true);

            // 生成したファイルのファイル名称を他のメソッドでも参照できるようにする。
            GenerateFileInfo.Put("WorkZipFileName", stCsvFileStoreDirPath);
            // Returns 0. GenerateFileInfo's "WorkZipFileName" holds the temporary-directory path
            // of the zip, not the copy in TargetFolderPath.
            return iRet;
        }

        /// <summary>
        /// 施工体系一次下請用最新CSV出力
        /// </summary>
        /// <param name="dbControl">Db</param>
        /// <returns></returns >
        public int CreateCsvFileToWorkingHistorySubcon(SqliteController.DbControl dbControl = null)
        {
            // 処理結果
            int iRet = 0;

            // 引数にdbControlの情報が設定されている場合は当該dbControlを使用する。
            if (dbControl != null)
            {
                // When no argument is given, the connection stored earlier is used. A direct call
                // without an argument therefore needs _objDbControl to have been set already.
                this._objDbControl = dbControl;
            }

            //施工体系情報を取得
            DataTable objDataTableConstTreeSubcon = new DataTable();
            // The construction-tree rows drive the whole method: they are written as the first CSV
            // and then select which companies get company rows.
            int iGetConstTreeSubcon = this.GetConstructTreeSubcon(out objDataTableConstTreeSubcon);
            if (iRet < iGetConstTreeSubcon)
            {
                return iGetConstTreeSubcon;
            }

            // 対象のレコードが無い場合はエラーコードで返す
            if (objDataTableConstTreeSubcon.Rows.Count == 0)
            {
                // An empty tree returns 9002 before any CSV is written.
                iRet = iErrorNothingRecord;
                return iRet;
            }

            //施工体系情報のCSV出力
            List<ConstructionTreeCsv> lstConstTree = new List<ConstructionTreeCsv>();
            // ConvertToList copies only columns whose names match ConstructionTreeCsv properties;
            // other columns are dropped.
            lstConstTree = ConvertToList<ConstructionTreeCsv>(objDataTableConstTreeSubcon);
            // The tree file is started in iModeNew; it is written once per call.
            _objManupuateCsv.PackCsvFileName = stConstractTree;
            int iCreateConstTreeRet = _objManupuateCsv.CreateCsvFile<ConstructionTreeCsv, ConstructionTreeMapper>(lstConstTree, iModeNew, false);
            if (iRet < iCreateConstTreeRet)
            {
                // Logs the writer's code and the current stack trace, then returns that code so no
                // later files are written.
                NLogger.Error("CreateCsvFile0:" + iCreateConstTreeRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateConstTreeRet;
            }

            //(共済契約者CD、支店CD)Listを作成する
            List<string> cntCompany = new List<string>();
            // Only tree rows whose own codes equal the reporting company's codes are visited,
            // ordered by kyosai_keiyaku_code. Each visited row triggers its own company query.
            foreach (ConstructionTreeCsv comp in lstConstTree
                .Where(comp => comp.own_kyosai_keiyaku_code == _objSummary.ReportKyosaiKeiyakuCode
                           && comp.own_branch_code == _objSummary.ReportBranchCode)
                .OrderBy(item => item.kyosai_keiyaku_code)
                .Distinct())
            {
                DataTable objDataTableCompany = new DataTable();
                // GetCompanyInfoSubcon picks its query from how the row's own, first and company
                // code pairs compare; see that method.
                int iRetGetCompInfo = this.GetCompanyInfoSubcon(comp.kyosai_keiyaku_code, comp.branch_code,
                                                                comp.construction_code, comp.first_kyosai_keiyaku_code,
                                                                comp.first_branch_code, comp.own_kyosai_keiyaku_code,
                                                                comp.own_branch_code,
                                                                out objDataTableCompany);
                // A query error on any company stops the loop and the export; files already
                // written stay in the temporary directory.
                if (iRet < iRetGetCompInfo)
                {
                    return iRetGetCompInfo;
                }

                // 対象のレコードが無い場合はエラーコードで返す
                if (objDataTableCompany.Rows.Count == 0)
                {
                    // One company with no rows is enough to abort with 9002, even if earlier
                    // companies were written.
                    iRet = iErrorNothingRecord;
                    return iRet;
                }

                List<CompanyInfoCsvToIO> lstCompanyInfo = new List<CompanyInfoCsvToIO>();
                // The dedup key below is built from the first row of the result as
                // "kyosai_keiyaku_code,branch_code".
                lstCompanyInfo = ConvertToList<CompanyInfoCsvToIO>(objDataTableCompany);
                // The first company starts the company file in iModeNew, later new keys append
                // with iModeAdd, and repeated keys are skipped. Example: keys A,1 then B,2 then
                // A,1 give one New write, one Add write, then nothing.
                if (cntCompany.Count == 0)
                {
                    // 会社情報ファイルをCSV出力する
                    _objManupuateCsv.PackCsvFileName = stCompanyFileName;
                    int iCreateCompRet = _objManupuateCsv.CreateCsvFile<CompanyInfoCsvToIO, CompanyInfoToIOMapper>(lstCompanyInfo, iModeNew, false);
                    if (iRet < iCreateCompRet)
                    {
                        NLogger.Error("CreateCsvFile1:" + iCreateCompRet.ToString());
                        NLogger.Error(Environment.StackTrace);
                        return iCreateCompRet;
                    }
                    // Each company's key is recorded once its rows are written, so a company
                    // that recurs is not written again.
                    cntCompany.Add(objDataTableCompany.Rows[0]["kyosai_keiyaku_code"].ToString() + "," + objDataTableCompany.Rows[0]["branch_code"].ToString());
                }
                else if (!(cntCompany.Contains(objDataTableCompany.Rows[0]["kyosai_keiyaku_code"].ToString() + "," + objDataTableCompany.Rows[0]["branch_code"].ToString())))
                {
                    //対象のレコードの会社情報がないことを確認し、会社情報ファイルに追加する

                    // 会社情報ファイルをCSV出力する
                    int iCreateCompRet = _objManupuateCsv.CreateCsvFile<CompanyInfoCsvToIO, CompanyInfoToIOMapper>(lstCompanyInfo, iModeAdd, false);
                    // The append relies on PackCsvFileName still holding the company file name set
                    // in the first branch; nothing between iterations changes it.
                    if (iRet < iCreateCompRet)
                    {
                        NLogger.Error("CreateCsvFile2:" + iCreateCompRet.ToString());
                        NLogger.Error(Environment.StackTrace);
                        return iCreateCompRet;
                    }
                    // Recorded only after a successful append, so a failed write returns before
                    // the key is kept.
                    cntCompany.Add(objDataTableCompany.Rows[0]["kyosai_keiyaku_code"].ToString() + "," + objDataTableCompany.Rows[0]["branch_code"].ToString());
                }
            }

            //工事情報を取得
            int iGetOutputCsvOfConstruction = this.OutputCsvOfConstruction();
            // Construction and working-history files are written only after the tree and company
            // files succeed, each with its own name set just before writing.
            if (iRet < iGetOutputCsvOfConstruction)
            {
                return iGetOutputCsvOfConstruction;
            }

            //就労実績情報を取得
            int iGetOutputCsvOfWorkingHistory = this.OutputCsvOfWorkingHistory();
            // Any positive code from the working-history output is passed up unchanged.
            if (iRet < iGetOutputCsvOfWorkingHistory)
            {
                return iGetOutputCsvOfWorkingHistory;
            }

            // 0 means every CSV for this export now exists in the temporary directory.
            return iRet;
        }

        /// <summary>
        /// 工事情報CSVのの出力
        /// </summary>
        /// <returns>SQLiteのエラーコードかCsvのエラーコード</returns>
        private int OutputCsvOfConstruction()
        {
            //処理結果
            int iRet = 0;

            //工事情報を取得
            DataTable objDataTableConstInfo = new DataTable();
            // Uses the single-row helper, so more than one matching construction row surfaces as
            // 9003 instead of data.
            int iGetConstInfo = this.GetConstructionInfo(out objDataTableConstInfo);
            if (iRet < iGetConstInfo)
            {
                return iGetConstInfo;
            }

            // 対象のレコードが無い場合はエラーコードで返す
            if (objDataTableConstInfo.Rows.Count == 0)
            {
                // No construction row returns 9002 and no construction CSV is written.
                iRet = iErrorNothingRecord;
                return iRet;
            }

            //工事情報のCSV出力
            List<ConstructionInfoCsv> lstCsv = new List<ConstructionInfoCsv>();
            lstCsv = ConvertToList<ConstructionInfoCsv>(objDataTableConstInfo);
            _objManupuateCsv.PackCsvFileName = stConstractFileName;
            // The construction CSV is started in iModeNew under the construction file name set on
            // the line above.
            int iCreateOutputCsvOfConstructionRet = _objManupuateCsv.CreateCsvFile<ConstructionInfoCsv, ConstructionInfoMapper>(lstCsv, iModeNew, false);
            if (iRet < iCreateOutputCsvOfConstructionRet)
            {
                NLogger.Error("CreateCsvFile0:" + iCreateOutputCsvOfConstructionRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateOutputCsvOfConstructionRet;
            }

            // Returns 0 when the construction CSV was written.
            return iRet;
        }

        /// <summary>
        /// 就労実績CSVの出力
        /// </summary>
        /// <returns></returns >
        private int OutputCsvOfWorkingHistory()
        {
            // Stays 0 unless the no-record case below sets it. Query and writer failures return
            // their own codes directly.
            int iRet = 0;

            //日報のみ、ReportType=Dailyの時に実行
            if (_objSummary.ReportType == stReportTypeDaily)
            {
                //就労実績情報を取得
                DataTable objDataTableWorkHis = new DataTable();
                // Reached only for the daily report type. Other types skip straight to the monthly
                // data.
                int iGetWorkHistoryInfo = this.GetWorkingHistory(out objDataTableWorkHis);
                if (iRet < iGetWorkHistoryInfo)
                {
                    return iGetWorkHistoryInfo;
                }

                // 対象のレコードが無い場合はエラーコードで返す
                if (objDataTableWorkHis.Rows.Count == 0)
                {
                    iRet = iErrorNothingRecord;
                    return iRet;
                }

                List<WorkingHistoryCsvToIO> lstCsv = new List<WorkingHistoryCsvToIO>();
                // Each item's working_year_month must start with six characters in yyyyMM form, or
                // the Substring or DateTime.Parse below throws.
                lstCsv = ConvertToList<WorkingHistoryCsvToIO>(objDataTableWorkHis);
                //月の末日より後の日に"-99"をセットする。
                foreach (WorkingHistoryCsvToIO item in lstCsv)
                {
                    // GetCutoffDate is given the first day of the item's month and cutoff 99, and
                    // fills the start and end dates. When both fall in the same month, the end
                    // date's day decides which trailing columns become "-99": day 28 marks date_29
                    // through date_31, day 29 marks date_30 and date_31, day 30 marks date_31. Day
                    // 31, any other day, or differing months leave the item unchanged. Each
                    // continue only moves on to the next item.
                    DateTime dtStartDate, dtEndDate;
                    Util.GetCutoffDate(DateTime.Parse(item.working_year_month.Substring(0, 4)
                                                    + "/" + item.working_year_month.Substring(4, 2)), 99,
                                        out dtStartDate, out dtEndDate);

                    //締日で月の最終日を出力するのでなければ、
                    if (dtStartDate.Month.ToString() == dtEndDate.Month.ToString())
                    {
                        // 最終日付に応じて対応する。
                        switch (dtEndDate.Day.ToString())
                        {
                            case "28":
                                item.date_29 = "-99";
                                item.date_30 = "-99";
                                item.date_31 = "-99";
                                continue;
                            case "29":
                                item.date_30 = "-99";
                                item.date_31 = "-99";
                                continue;
                            case "30":
                                item.date_31 = "-99";
                                continue;
                        }
                    }
                }

                //就労実績情報のCSV出力
                _objManupuateCsv.PackCsvFileName = stWorkingHistory;
                // Written in iModeNew after the "-99" adjustments, so the file holds the marked
                // values.
                int iCreateCsvOfWorkHisRet = _objManupuateCsv.CreateCsvFile<WorkingHistoryCsvToIO,
                                                                WorkingHistoryCsvToIOMapper>(lstCsv, iModeNew, false);
                if (iRet < iCreateCsvOfWorkHisRet)
                {
                    NLogger.Error("CreateCsvFile0:" + iCreateCsvOfWorkHisRet.ToString());
                    NLogger.Error(Environment.StackTrace);
                    return iCreateCsvOfWorkHisRet;
                }
            }

            //就労実績月別情報を取得
            DataTable objDataTableWorkHisMonthly = new DataTable();
            // Runs for every report type; for the daily type it follows the daily CSV written
            // above.
            int iGetWorkHisMonthlyInfo = this.GetWorkingHistoryMonthly(out objDataTableWorkHisMonthly);
            if (iRet < iGetWorkHisMonthlyInfo)
            {
                return iGetWorkHisMonthlyInfo;
            }

            // 対象のレコードが無い場合はエラーコードで返す
            if (objDataTableWorkHisMonthly.Rows.Count == 0)
            {
                // An empty monthly result returns 9002 even when the daily CSV was already written
                // to the temporary directory.
                iRet = iErrorNothingRecord;
                return iRet;
            }

            //就労実績月別情報のCSV出力
            List<WorkingHistoryMonthlyCsvToIO> lstCsvMonthly = new List<WorkingHistoryMonthlyCsvToIO>();
            lstCsvMonthly = ConvertToList<WorkingHistoryMonthlyCsvToIO>(objDataTableWorkHisMonthly);
            _objManupuateCsv.PackCsvFileName = stWorkingHistoryMonthly;
            // The monthly CSV is also started in iModeNew under its own file name.
            int iCreateCsvOfWorkHisMonthRet = _objManupuateCsv.CreateCsvFile<WorkingHistoryMonthlyCsvToIO, WorkingHistoryMonthlyCSVToIOMapper>(lstCsvMonthly, iModeNew, false);
            if (iRet < iCreateCsvOfWorkHisMonthRet)
            {
                NLogger.Error("CreateCsvFile1:" + iCreateCsvOfWorkHisMonthRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvOfWorkHisMonthRet;
            }

            // Returns 0 once the monthly CSV, and for the daily type the daily CSV, were written.
            return iRet;
        }

        #region 一次下請情報問い合わせ処理
        /// <summary>
        /// 施工体系情報を取得する
        /// </summary>
        /// <param name="objDataTable">対象のレコード</param>
        /// <returns>SQLiteのエラーコードかProcess処理結果</returns>
        private int GetConstructTreeSubcon(out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Assigned first so the out parameter holds an empty table even if the query fails.
            objDataTable = new DataTable();

            // パラメータ作成
            SQLiteParameter[] lstParams = new SQLiteParameter[] 
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                new SQLiteParameter("@own_kyosai_keiyaku_code", _objSummary.ReportKyosaiKeiyakuCode ),
                new SQLiteParameter("@own_branch_code", _objSummary.ReportBranchCode ),
                new SQLiteParameter("@first_kyosai_keiyaku_code", _objSummary.FirstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", _objSummary.FirstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code", _objSummary.UpperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code", _objSummary.UpperBranchCode),
                new SQLiteParameter("@construction_code", _objSummary.ConstructionCode),
            };

            //SQLを取得する
            List<string> lstSelect = new List<string>();
            // When the reporting company's codes equal both the primary and the first codes, the
            // all-tree query is used; otherwise the subcontractor query built with argument 0. The
            // same parameter array is passed to either query.
            if (_objSummary.PrimaryKyosaiKeiyakuCode == _objSummary.ReportKyosaiKeiyakuCode
                && _objSummary.PrimaryBranchCode == _objSummary.ReportBranchCode
                && _objSummary.FirstKyosaiKeiyakuCode == _objSummary.ReportKyosaiKeiyakuCode
                && _objSummary.FirstBranchCode == _objSummary.ReportBranchCode
                )
            {
                // Only the first statement of each returned list is executed.
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.GetSelectConstructionTreeAll();
            }
            else
            {
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.GetSelectConstructionTreeSubcon(0);
            }
            //対象の施工体系情報を取得
            int iGetCollectResult = this.GetListFromSqlite(this._objDbControl, lstSelect[0], lstParams, out objDataTable);
            // A positive code from the query helper is returned; objDataTable then holds the empty
            // table set by that helper.
            if (iRet < iGetCollectResult)
            {
                return iGetCollectResult;
            }
            // Returns 0; the caller checks the row count itself.
            return iRet;
        }
        #endregion

        #region 工事情報データ取得
        /// <summary>
        /// 工事情報テーブルから、工事情報を取得する
        /// </summary>
        /// <param name="objDataTable">対象のレコード</param>
        /// <returns>SQLiteのエラーコードかProcess処理結果</returns>
        private int GetConstructionInfo(out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Empty table assigned first so the out parameter is set on every path.
            objDataTable = new DataTable();

            // パラメータ作成
            SQLiteParameter[] lstParams = new SQLiteParameter[]
                        {
                            new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                            new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                            new SQLiteParameter("@construction_code", _objSummary.ConstructionCode ),
                        };

            //SQLを取得する
            List<string> lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.GetSelectConstructionInfo();

            //対象の工事情報を取得
            int iGetCollectResult = this.GetDataFromSqlite(this._objDbControl, lstSelect[0], lstParams, out objDataTable);
            // 9004 for a SQLite error, 9003 for any other exception from the single-row query.
            if (iRet < iGetCollectResult)
            {
                return iGetCollectResult;
            }

            // Returns 0; an empty result is handled by OutputCsvOfConstruction.
            return iRet;
        }
        #endregion 

        #region tr_company_info and tr_branch_info and tr_worker_info、都道府県マスタから会社情報データ取得(下請)
        /// <summary>
        /// 会社情報ファイルの情報を取得
        /// </summary>
        /// <returns></returns >
        private int GetCompanyInfoSubcon(string stKyosaiKeiyakuCode, string stBranchCode, string stConstructionCode,
                                         string stFirstKyosaiKeiyakuCode, string stFirstBranchCode,
                                         string stOwnKyosaiKeiyakuCode, string stOwnBranchCode,
                                         out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Set up front so the out parameter is defined on every path.
            objDataTable = new DataTable();

            // パラメータ作成
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>();
            List<string> lstSelect = new List<string>();

            // Each pair is joined as "code,branch" so one string comparison checks both parts.
            string stOwn = stOwnKyosaiKeiyakuCode + "," + stOwnBranchCode;
            string stFirst = stFirstKyosaiKeiyakuCode + "," + stFirstBranchCode;
            string stComp = stKyosaiKeiyakuCode + "," + stBranchCode;

            // If the row's own pair equals its company pair or its first pair, the query takes
            // three parameters. Otherwise the first codes are added and a different query is used.
            // Example: own "X,1" with first "X,1" takes the first branch; own "X,1", company
            // "Y,2", first "Z,3" takes the second.
            if (stOwn == stComp || stOwn == stFirst)
            {
                lstParams.Add(new SQLiteParameter("@kyosai_keiyaku_code", stKyosaiKeiyakuCode));
                lstParams.Add(new SQLiteParameter("@branch_code", stBranchCode));
                lstParams.Add(new SQLiteParameter("@construction_code", stConstructionCode));
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.GetSelectAllCompaniesRelatedConstruction();
            }
            else
            {
                lstParams.Add(new SQLiteParameter("@kyosai_keiyaku_code", stKyosaiKeiyakuCode));
                lstParams.Add(new SQLiteParameter("@branch_code", stBranchCode));
                lstParams.Add(new SQLiteParameter("@construction_code", stConstructionCode));
                lstParams.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", stFirstKyosaiKeiyakuCode));
                lstParams.Add(new SQLiteParameter("@first_branch_code", stFirstBranchCode));
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.GetSelectAllCompaniesLessThanSecond();
            }

            //対象の会社情報を取得
            int iGetCollectResult = this.GetListFromSqlite(this._objDbControl, lstSelect[0], lstParams.ToArray(), out objDataTable);
            // A SQLite error returns 9004; the caller then aborts the whole company loop.
            if (iRet < iGetCollectResult)
            {
                return iGetCollectResult;
            }

            // Returns 0; the caller treats an empty table as 9002.
            return iRet;
        }
        #endregion tr_company_info and tr_branch_info and tr_worker_info、都道府県マスタから会社情報データ取得(下請)

        #region 施就労実績データ取得
        /// <summary>
        /// 就労実績情報ファイルの情報を取得
        /// </summary>
        /// <returns></returns >
        private int GetWorkingHistory(out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Empty table first so the out parameter is set on every path.
            objDataTable = new DataTable();

            // Placeholder; every branch below replaces it before the query runs.
            SQLiteParameter[] lstParams = new SQLiteParameter[] { };
            // Decides the case: when the summary's first pair equals the reporting pair, the
            // receiver is the primary company and reporter codes are bound. Otherwise the receiver
            // is the upper company and the first codes are bound instead.
            string stComp2 = _objSummary.FirstKyosaiKeiyakuCode + "," + _objSummary.FirstBranchCode;
            string stComp3 = _objSummary.ReportKyosaiKeiyakuCode + "," + _objSummary.ReportBranchCode;

            // Within either case, CutoffDay "99" binds the first six characters of the formatted
            // start and end dates. Any other value binds the first eight characters plus the
            // cutoff as a number and as text. int.Parse throws on a non-numeric CutoffDay.
            List<string> lstSelect;
            //一次下請がサブコン取得をする場合
            if (stComp2 == stComp3)
            {
                //締日が末日(99)かを確認
                if (_objSummary.CutoffDay == "99")
                {
                    //indexの数に合わせて、定義
                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode),
                        new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode),
                        new SQLiteParameter("@construction_code", _objSummary.ConstructionCode),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode),
                        new SQLiteParameter("@receiver_branch_code", _objSummary.PrimaryBranchCode),
                        new SQLiteParameter("@reporter_kyosai_keiyaku_code", _objSummary.ReportKyosaiKeiyakuCode ),
                        new SQLiteParameter("@reporter_branch_code", _objSummary.ReportBranchCode ),
                        new SQLiteParameter("@from_date", Util.FormatDateTimeStringChanger(_objSummary.ReportStartDate,false).ToString().Substring(0, 6)),
                        new SQLiteParameter("@to_date", Util.FormatDateTimeStringChanger(_objSummary.ReportEndDate,false).ToString().Substring(0, 6))
                    };

                    //対象の就労実績情報を取得
                    lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTrWorkingHistoryCutOffDay99();
                }
                //締日が末日ではない場合
                else
                {
                    //indexの数に合わせて、定義
                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                        new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                        new SQLiteParameter("@construction_code", _objSummary.ConstructionCode ),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                        new SQLiteParameter("@receiver_branch_code", _objSummary.PrimaryBranchCode ),
                        new SQLiteParameter("@reporter_kyosai_keiyaku_code", _objSummary.ReportKyosaiKeiyakuCode ),
                        new SQLiteParameter("@reporter_branch_code", _objSummary.ReportBranchCode ),
                        new SQLiteParameter("@from_date", Util.FormatDateTimeStringChanger(_objSummary.ReportStartDate,false).ToString().Substring(0, 8)),
                        new SQLiteParameter("@to_date", Util.FormatDateTimeStringChanger(_objSummary.ReportEndDate,false).ToString().Substring(0,8)),
                        new SQLiteParameter("@cutoff_date_number", int.Parse(_objSummary.CutoffDay) ),
                        new SQLiteParameter("@cutoff_date", _objSummary.CutoffDay),
                    };

                    //対象の就労実績情報を取得
                    lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTrWorkingHistoryCutOffDayFixedValue();
                }

                //就労実績情報を取得
                int iGetCollectResult = this.GetListFromSqlite(this._objDbControl, lstSelect[0], lstParams, out objDataTable);
                // A SQLite error returns 9004 to OutputCsvOfWorkingHistory, which then returns it.
                if (iRet < iGetCollectResult)
                {
                    return iGetCollectResult;
                }
            }
            else
            {
                //締日が末日(99)かを確認
                if (_objSummary.CutoffDay == "99")
                {
                    //indexの数に合わせて、定義
                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                        new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                        new SQLiteParameter("@construction_code", _objSummary.ConstructionCode ),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code", _objSummary.UpperKyosaiKeiyakuCode ),
                        new SQLiteParameter("@receiver_branch_code", _objSummary.UpperBranchCode ),
                        new SQLiteParameter("@first_kyosai_keiyaku_code", _objSummary.FirstKyosaiKeiyakuCode ),
                        new SQLiteParameter("@first_branch_code", _objSummary.FirstBranchCode ),
                        new SQLiteParameter("@from_date", Util.FormatDateTimeStringChanger(_objSummary.ReportStartDate,false).ToString().Substring(0, 6)),
                        new SQLiteParameter("@to_date", Util.FormatDateTimeStringChanger(_objSummary.ReportEndDate,false).ToString().Substring(0, 6))
                    };

                    //対象の就労実績情報を取得
                    lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTrWorkingHistoryCutOffDay99ForSubcon();
                }
                //締日が末日ではない場合
                else
                {
                    //indexの数に合わせて、定義
                    lstParams = new SQLiteParameter[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                        new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                        new SQLiteParameter("@construction_code", _objSummary.ConstructionCode ),
                        new SQLiteParameter("@receiver_kyosai_keiyaku_code", _objSummary.UpperKyosaiKeiyakuCode ),
                        new SQLiteParameter("@receiver_branch_code", _objSummary.UpperBranchCode ),
                        new SQLiteParameter("@first_kyosai_keiyaku_code", _objSummary.FirstKyosaiKeiyakuCode ),
                        new SQLiteParameter("@first_branch_code", _objSummary.FirstBranchCode ),
                        new SQLiteParameter("@from_date", Util.FormatDateTimeStringChanger(_objSummary.ReportStartDate,false).ToString().Substring(0, 8)),
                        new SQLiteParameter("@to_date", Util.FormatDateTimeStringChanger(_objSummary.ReportEndDate,false).ToString().Substring(0, 8)),
                        new SQLiteParameter("@cutoff_date_number", int.Parse(_objSummary.CutoffDay) ),
                        new SQLiteParameter("@cutoff_date", _objSummary.CutoffDay)
                    };

                    //対象の就労実績情報を取得
                    lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTrWorkingHistoryCutOffDayFixedValueForSubcon();
                }

                //対象の就労実績情報を取得
                int iGetCollectResult = this.GetListFromSqlite(this._objDbControl, lstSelect[0], lstParams, out objDataTable);
                // Same pass-through as in the other branch.
                if (iRet < iGetCollectResult)
                {
                    return iGetCollectResult;
                }
            }
            // Returns 0; the caller checks for an empty result.
            return iRet;
        }
        #endregion 就労実績データ取得

        #region 施就労実績月データ取得（下請）
        /// <summary>
        /// 就労実績月別情報ファイルの情報を取得
        /// </summary>
        /// <returns></returns >
        private int GetWorkingHistoryMonthly(out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Empty table first so the out parameter is set on every path.
            objDataTable = new DataTable();

            //締日が末日の場合は、終了日の日付部分を"99"にする。
            string stReportEndDate = Util.FormatDateTimeStringChanger(_objSummary.ReportEndDate, false);
            // For cutoff "99" the day part of the end date is replaced: a yyyyMMdd value becomes
            // yyyyMM99. The start date is bound unchanged.
            if (_objSummary.CutoffDay == "99")
            {
                // Substring(0, 6) requires the formatted end date to hold at least six characters.
                stReportEndDate = stReportEndDate.Substring(0, 6) + "99";
            }

            //indexの数に合わせて、定義
            SQLiteParameter[] lstParams = new SQLiteParameter[]
                                {
                                    new SQLiteParameter("@kyosai_keiyaku_code", _objSummary.PrimaryKyosaiKeiyakuCode ),
                                    new SQLiteParameter("@branch_code", _objSummary.PrimaryBranchCode ),
                                    new SQLiteParameter("@construction_code",_objSummary.ConstructionCode),
                                    new SQLiteParameter("@first_kyosai_keiyaku_code", _objSummary.FirstKyosaiKeiyakuCode),
                                    new SQLiteParameter("@first_branch_code", _objSummary.FirstBranchCode),
                                    new SQLiteParameter("@receiver_kyosai_keiyaku_code",_objSummary.UpperKyosaiKeiyakuCode),
                                    new SQLiteParameter("@receiver_branch_code",_objSummary.UpperBranchCode),
                                    new SQLiteParameter("@reporter_kyosai_keiyaku_code",_objSummary.ReportKyosaiKeiyakuCode),
                                    new SQLiteParameter("@reporter_branch_code",_objSummary.ReportBranchCode),
                                    new SQLiteParameter("@cutoff_date",_objSummary.CutoffDay),
                                    new SQLiteParameter("@from_date",Util.FormatDateTimeStringChanger(_objSummary.ReportStartDate,false)),
                                    new SQLiteParameter("@to_date",stReportEndDate)
                                };

            //SQLを取得する
            List<string> lstSelect;
            // Same condition as the tree query: the reporting pair equal to both the primary and
            // first pairs selects the query built with false, otherwise with true. The one
            // parameter array serves both.
            if (_objSummary.PrimaryKyosaiKeiyakuCode == _objSummary.ReportKyosaiKeiyakuCode
                && _objSummary.PrimaryBranchCode == _objSummary.ReportBranchCode
                && _objSummary.FirstKyosaiKeiyakuCode == _objSummary.ReportKyosaiKeiyakuCode
                && _objSummary.FirstBranchCode == _objSummary.ReportBranchCode)
            {
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTmpWorkingHistoryMonthly(false);
            }
            else
            {
                lstSelect = RensaRix.Model.Sql.OutputWorkingHistoryInfoSQL.SelectTmpWorkingHistoryMonthly(true);
            }

            //対象の就労実績月別情報を取得
            int iGetCollectResult = this.GetListFromSqlite(this._objDbControl, lstSelect[0], lstParams, out objDataTable);
            // A SQLite error returns 9004; an empty result is handled by the caller as 9002.
            if (iRet < iGetCollectResult)
            {
                return iGetCollectResult;
            }

            // Returns 0 after a successful query.
            return iRet;
        }
        #endregion 就労実績月データ取得（下請）
        
        #region SQLiteから対象の情報取得
        /// <summary>
        /// SQLiteから対象の情報取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns >
        private int GetListFromSqlite(SqliteController.DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            // 処理結果
            int iRet = 0;
            // Assigned first so callers get an empty table, not null, when the query throws.
            objDataTable = new DataTable();

            // SQL実行
            try
            {
                // Only SQLiteException is caught below; any other exception from QuerySelect
                // propagates to the caller.
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
            }
            catch (SQLiteException e)
            {
                // Logs the SQL text and stack trace, then returns 9004 with the empty table.
                NLogger.Error(stSql);
                NLogger.Error(e.StackTrace);
                iRet = iErrorSqlite;
            }
            // 0 on success, 9004 on a SQLite error.
            return iRet;
        }
        #endregion SQLiteから対象の情報取得

        #region SQLiteから対象の1件しかない情報取得
        /// <summary>
        /// SQLiteから対象の1件しかない情報取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns >
        private int GetDataFromSqlite(SqliteController.DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            //処理結果
            int iRet = 0;
            // Empty table first so the out parameter holds a table on every path.
            objDataTable = new DataTable();

            // SQL実行
            try
            {
                // Runs QuerySelectOne, the single-row counterpart of GetListFromSqlite.
                objDataTable = dbControl.QuerySelectOne(stSql, lstParams.ToArray());
            }
            catch (SQLiteException e)
            {
                NLogger.Error(stSql);
                // A SQLite error is logged with the SQL and returns 9004.
                NLogger.Error(e);
                iRet = iErrorSqlite;
            }
            catch (Exception e)
            {
                //1件以上の時
                NLogger.Error(stSql);
                NLogger.Error(e);
                // Any exception other than SQLiteException is logged and mapped to 9003.
                iRet = iErrorMoreThanOneRecord;
            }

            // 0 on success, 9004 or 9003 otherwise.
            return iRet;
        }
        #endregion SQLiteから対象の1件しかない情報取得

        #region ConvertToList
        /// <summary>
        /// GetT
        /// 1行分をTに変換する
        /// DataRow → T
        /// </summary>
        /// <param name="row">対象の行</param>
        /// <param name="lstColumnName">対象の列の値</param>
        /// <param name="objProperties">Tプロパティ</param>
        /// <returns></returns >
        private T GetT<T>(DataRow row, List<string> lstColumnName, PropertyInfo[] objProperties)
        {
            // targetのインスタンス生成
            T objReturn = Activator.CreateInstance<T>();

            // Every public property of T is visited. Only those whose exact name, case included,
            // appears among the column names get a value.
            foreach (var propertyInfo in objProperties)
            {
                // Properties without a matching column keep the value T's parameterless
                // constructor gave them.
                if (!lstColumnName.Contains(propertyInfo.Name))
                {
                    continue;
                }

                // Sqliteのデフォルト値取得がnullではなく(DBNull.Value)に来るため、値を整形する処理を追加
                string val = Util.DbNullCheck(row[propertyInfo.Name], string.Empty);

                //作成して作ったインスタンス生成に想定した値設定を対象のプロパティに値を入れる
                propertyInfo.SetValue(objReturn, val, null);
            }
            // Every matched property receives a string, with a database null turned into
            // string.Empty. Matched properties must therefore be settable string properties, or
            // SetValue throws.
            return objReturn;
        }

        /// <summary>
        /// ConvertToList
        /// 好きな型に変換する
        /// DataTable → List
        /// </summary>
        /// <returns></returns >
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            //DataTableの列名と、per列に対するPropertyInfoの配列を取得しておく
            List<string> vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            // Column names and properties are read once per table and reused for every row, rather
            // than looked up again per row.
            var vProperties = typeof(T).GetProperties();

            // DataTableから一行ずつ読み込んで変換
            return objTable.AsEnumerable().Select(row => GetT<T>(row, vColumns, vProperties)).ToList();
        }
        #endregion

        #endregion メソッド
    }

}
