/*
 * Moves construction, company and branch-business data between the local SQLite database and
 * shareable archives. On the export side, SetProperty loads the reporting, prime, first-tier and
 * destination company values, password and output folder from a HashMap; the query methods filter
 * by the reporting company, the CSV methods write the result lists into a temporary folder,
 * GenerateSummaryFile writes summary.xml, and the archive method adds a tamper-check file, zips
 * with the password, copies the zip to the output folder and records history. On the import side,
 * the Insert and UpdateOrInsert methods add CSV or staging rows to tables and replace a
 * branch-business code that has no match with a fixed code. The fields filled by SetProperty and
 * the CurrentCondition singleton are the state shared across calls, so SetProperty has to run
 * before the filtered queries, the summary and the archive step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2010;
using RensaRix.Model.Ver2308.Sql;
using RensaRix.Model.Sql;
using RensaRix.ViewModel.Ver2010;
using NLog;
using SqliteController;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using ZipFileArchiver;
using TamperProof;
using System.Text.RegularExpressions;
using RensaRix.Model.Ver2010.Sql;

namespace RensaRix.Model.Ver2010
{
    /// <summary>
    /// One instance carries the values from SetProperty through the query, CSV, summary and archive
    /// steps; its constructor empties the temporary directory of CurrentCondition, so any files
    /// already in that directory are deleted when an instance is created.
    /// </summary>
    internal class DataSharingFormModel : BaseModel
    {
        #region 変数の宣言
        /// <summary>
        /// Name passed to CreateTamperCheckFile, together with the character code and password, in
        /// the archive step.
        /// </summary>
        private static readonly string _stSummaryFileName = "SummaryFile.csv";
        /// <summary>
        /// Each CSV name is assigned to CsvManipulator.PackCsvFileName just before the matching
        /// CreateCsvFile call, so that assignment decides which file each call writes; the
        /// manipulator's folder decides where.
        /// </summary>
        private static readonly string _stCompanyFileName = "会社情報.csv";
        private static readonly string _stConstractFileName = "工事情報.csv";
        private static readonly string _stConstractTree = "工事別施工体系情報.csv";
        private static readonly string _stBranchBusiness = "支店事業情報.csv";
        /// <summary>
        /// Set only by SetProperty and only from a non-empty list, so passing an empty list leaves
        /// the earlier value in place; GenerateSummaryFile reads it only for the ShareConstruction
        /// operation and copies at most its first five entries.
        /// </summary>
        private List<string> _constructionCodeList;
        /// <summary>
        /// Every CSV-writing method replaces this with a new instance, so it always reflects the
        /// folder and format options of the most recent call.
        /// </summary>
        private CsvManipulator _objManupuateCsv;
        /// <summary>
        /// Both helpers are first built on the temporary directory in the constructor and then
        /// replaced in the archive step by instances built on the output temporary folder passed
        /// there.
        /// </summary>
        private TamperProofer _objTamperProof;
        private ZipFileArchive _objZipFileArchiver;
        /// <summary>
        /// Holds the parsed result of VersionCheck.WriteVersion and is written only when
        /// GenerateSummaryFile stops because that result is not "0"; a successful run leaves the
        /// previous value untouched.
        /// </summary>
        public int SummaryResult;

        /// <summary>
        /// Copied from the map key OutputOperationType; comparing it with "ShareConstruction" picks
        /// the history file category, the system code and whether construction codes go into the
        /// summary, and it is also written as the summary's operation type and first display row.
        /// </summary>
        private string _outputOperationType = "";

        //サマリ情報ファイル項目
        private string _reportingCompanyKyosaiKeiyakuCode = "";
        /// <summary>
        /// With the code field above, these reporting-company values come from the own_* map keys;
        /// code and branch filter the private construction queries, the code alone filters the
        /// branch-business queries, and all three fill the 報告元 row and the Report* fields of the
        /// summary.
        /// </summary>
        private string _reportingCompanyBranchCode = "";
        private string _reportingCompanyKyosaiKeiyakuName = "";
        /// <summary>
        /// Filled from construction_code and construction_name; the summary shows them as "code
        /// name" in the 工事情報 row and also writes them to ConstructionCode and ConstructionName.
        /// </summary>
        private string _constructionCode = "";
        private string _constructionName = "";
        /// <summary>
        /// Prime-contractor code and branch come from the PRIME_CONTRACTOR_* keys; with the name
        /// they form the 元請会社 row and the Primary* fields of the summary.
        /// </summary>
        private string _primeKyosaiKeiyakuCode = "";
        private string _primeBranchCode = "";
        private string _primeKyosaiKeiyakuName = "";

        /// <summary>
        /// Copied unchanged into ConstructionStartingDate and ConstructionCompletionDate of the
        /// summary XML.
        /// </summary>
        private string _constructionStart = "";
        private string _constructionEnd = "";

        //提出先情報
        private string _firstCompanyCode = "";
        /// <summary>
        /// First-tier values appear in the 一次会社 row only when the summary is not for
        /// ShareConstruction, but are written to the First* fields of the summary in every case.
        /// </summary>
        private string _firstBranchCode = "";
        private string _firstCompanyName = "";

        /// <summary>
        /// Destination values, read from the upper_* map keys, fill the 提出先 row (not for
        /// ShareConstruction) and the Upper* fields of the summary in every case.
        /// </summary>
        private string _sendToCompanyCode = "";
        private string _sendToBranchCode = "";
        private string _sendToCompanyName = "";

        /// <summary>
        /// Copied to ReportStartDate and ReportEndDate of the summary.
        /// </summary>
        private string _reportStart = "";
        private string _reportEnd = "";

        /// <summary>
        /// The cutoff value goes to CutoffDay and the report type, read from report_type, goes to
        /// ReportType of the summary.
        /// </summary>
        private string _cutoffDate = "";
        private string _reportType = "";

        /// <summary>
        /// Read from the map key password and used for both the tamper-check file and the zip
        /// encryption, and also put into the history view model's map.
        /// </summary>
        private string _password = "";
        /// <summary>
        /// Destination folder, read from FOLDER_NAME, into which the finished zip is copied and
        /// whose combined path is recorded in the file history.
        /// </summary>
        private string _outputFolder = "";

        /// <summary>
        /// Shared singleton supplying the temporary, companies and constructions directory paths
        /// used throughout this class.
        /// </summary>
        private CurrentCondition _objCurrentCond = CurrentCondition.GetInstance();

        /// <summary>
        /// Mode value passed to every CreateCsvFile call in this class.
        /// </summary>
        private static readonly int iModeNew = 0;
        /// <summary>
        /// Returned by GetDataFromSqlite and GetListFromSqlite when the query throws an
        /// SQLiteException.
        /// </summary>
        private static readonly int iErrorSqlite = 7001;
        /// <summary>
        /// Returned by GetDataFromSqlite for any exception other than SQLiteException;
        /// GetListFromSqlite never returns it.
        /// </summary>
        private static readonly int iErrorMoreThanOneRecord = 7002;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion

        /// <summary>
        /// The tamper-check and zip helpers are created on the temporary directory before
        /// ClearWorkSpace empties it; construction goes on whatever ClearWorkSpace returns, so a
        /// missing directory or a failed deletion does not stop it.
        /// </summary>
        public DataSharingFormModel()
        {
            _objTamperProof = new TamperProofer(_objCurrentCond.TemporaryDirectoryPath);
            _objZipFileArchiver = new ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            ClearWorkSpace();
        }

        public DataTable GetConstruction(DbControl dbControl, string constructionCode)
        {
            List<SQLiteParameter> lstParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@constructionCode", constructionCode)
                };

            string stSql = MainMenuFormSql.GetSqlConstructionDataByCode();

            var dt = dbControl.QuerySelect(stSql, lstParams.ToArray());

            return dt;
        }

        /// <summary>
        /// Fills the fields that the filtered queries, GenerateSummaryFile and the archive step
        /// read, so it has to run before them for those steps to use the chosen companies. Each
        /// map.Get result is stored as returned, with no checks or trimming.
        /// </summary>
        public void SetProperty(HashMap map,List<string> constructionList)
        {

            //サマリー情報
            _outputOperationType = map.Get("OutputOperationType");

            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");

            //元請会社
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");

            //1次会社
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");

            //提出先
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");

            _reportType = map.Get("report_type");
            _password = map.Get("password");

            _outputFolder = map.Get("FOLDER_NAME");

            _constructionCode = map.Get("construction_code");
            _constructionName = map.Get("construction_name");

            // An empty list is not stored, so the list from an earlier call stays in effect.
            if (constructionList.Count > 0)
            {
                _constructionCodeList = constructionList;
            }
        }

        /// <summary>
        /// Runs the single-row construction query filtered by the reporting company and maps the
        /// table to ConstructionInfoCsv objects. The status code is not passed on: on a query
        /// failure GetDataFromSqlite leaves an empty table, so the caller receives an empty list
        /// rather than an error code.
        /// </summary>
        public List<ConstructionInfoCsv> GetConstructionInfoForDataSharing(DbControl dbControl, string constructionCode)
        {
            var objTable = new DataTable();
            var iRet = GetConstructionInfo(dbControl, constructionCode, out objTable);

            var lstResult = new List<ConstructionInfoCsv>();

            return ConvertToList<ConstructionInfoCsv>(objTable);
        }

        /// <summary>
        /// Same pattern for the construction tree, with the reporting company as own company; the
        /// multi-row helper can return many rows, each becoming one ConstructionTreeCsv, and an
        /// SQLite failure also yields an empty list.
        /// </summary>
        public List<ConstructionTreeCsv> GetConstructionTreeForDataSharing(DbControl dbControl, string constructionCode)
        {
            var objTable = new DataTable();
            var iRet = GetConstructTreeConstractor(dbControl, constructionCode, out objTable);

            var lstResult = new List<ConstructionTreeCsv>();

            return ConvertToList<ConstructionTreeCsv>(objTable);
        }
        /// <summary>
        /// Fetches the reporting company's branch business with the given code through the
        /// single-row helper; a failure gives an empty list.
        /// </summary>
        public List<BranchBusinessInfoCsv> GetBranchBusinessInfoForDataSharingConstructor(DbControl dbControl, string branchBusinessCode)
        {
            var objTable = new DataTable();
            var iRet = GetBranchBusinessForConstructor(dbControl, branchBusinessCode, out objTable);

            var lstResult = new List<BranchBusinessInfoCsv>();

            return ConvertToList<BranchBusinessInfoCsv>(objTable);
        }

        /// <summary>
        /// Fetches every branch-business row that the history statement returns for the reporting
        /// company code, mapped to BranchBusinessInfoCsv objects.
        /// </summary>
        public List<BranchBusinessInfoCsv> GetBranchBusinessInfoForDataSharingHistory(DbControl dbControl)
        {
            var objTable = new DataTable();
            var iRet = GetBranchBusinessForHistory(dbControl, out objTable);

            var lstResult = new List<BranchBusinessInfoCsv>();

            return ConvertToList<BranchBusinessInfoCsv>(objTable);
        }

        /// <summary>
        /// Writes the construction, construction-tree and branch-business CSV files into
        /// outputTempFolder in that order and returns 0 only when all three succeed. The first
        /// non-zero code is logged with a numbered tag and the stack trace and returned at once;
        /// for example a failure on the tree file means the branch-business file is not written.
        /// </summary>
        public int CreateConstructionCsvFile(string stCharCode, bool bHasHeader, bool bQuoteAllFields,
            List<ConstructionInfoCsv> lstConstruction, List<ConstructionTreeCsv> lstConstructTree, List<BranchBusinessInfoCsv> lstBranchBusiness,string outputTempFolder)
        {
            // This manipulator serves both construction files; the branch-business step builds its
            // own with the same options.
            _objManupuateCsv = new CsvManipulator(outputTempFolder, stCharCode, bHasHeader, bQuoteAllFields);

            //工事情報
            _objManupuateCsv.PackCsvFileName = _stConstractFileName;
            // The PackCsvFileName assignment must precede each call because it decides which file
            // the call writes.
            var iRet = _objManupuateCsv.CreateCsvFile<ConstructionInfoCsv, ConstructionInfoMapper>(lstConstruction, iModeNew, false);
            if (iRet != 0)
            {
                NLogger.Error("CreateCsvFile0:" + iRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iRet;
            }

            //工事別施工体系情報
            _objManupuateCsv.PackCsvFileName = _stConstractTree;
            iRet = _objManupuateCsv.CreateCsvFile<ConstructionTreeCsv, ConstructionTreeMapper>(lstConstructTree, iModeNew, false);
            if (iRet != 0)
            {
                NLogger.Error("CreateCsvFile1:" + iRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iRet;
            }

            iRet = CreateBranchBusinessCsvFile(stCharCode, bHasHeader, bQuoteAllFields, lstBranchBusiness, outputTempFolder);
            if (iRet != 0)
            {
                NLogger.Error("CreateCsvFile2:" + iRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Packs the temporary folder into an encrypted zip and delivers it. The steps run in this
        /// order: tamper-check file, compression, copy to the output folder, history entry; a
        /// failure in either of the first two returns before the later steps run.
        /// </summary>
        public int ExecuteOutputZipFileToConstructionInfoConstractor(string stCharCode, string stZipFileName,string outputTempFolder)
        {
            int iRet = 0;

            //改ざん防止
            //対象ファイルを指定して、改ざん防止用ファイルを作成する
            _objTamperProof = new TamperProofer(outputTempFolder);
            // The helper is rebuilt on outputTempFolder just above, replacing the instance from
            // the constructor, and is given SummaryFile.csv with the character code and password.
            var iRetTamper = _objTamperProof.CreateTamperCheckFile(_stSummaryFileName, stCharCode, _password);
            // iRet is still 0 here, so only a positive result aborts and is returned unchanged,
            // while 0 or a negative value lets the archive step continue; for example a result of
            // 5 returns 5.
            if (iRet < iRetTamper)
            {
                return iRetTamper;
            }

            // ZIPにて暗号化したファイルを出力する
            string stTarget = Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stZipFileName);

            _objZipFileArchiver = new ZipFileArchive(outputTempFolder);
            // The zip is written as stTarget under the temporary directory, not inside
            // outputTempFolder, and is then copied to _outputFolder with overwrite enabled, so an
            // existing file of that name there is replaced.
            var iRetCompress = _objZipFileArchiver.ExecuteCompress(stTarget, _password, stCharCode);
            // Any positive compression result is reported as the fixed code 103 rather than the
            // helper's own value, and neither the copy nor the history entry happens.
            if (iRet < iRetCompress)
            {
                return 103;
            }

            // 出力ファイルを出力フォルダにコピーする
            File.Copy(stTarget, Path.Combine(_outputFolder, stZipFileName), true);

            // The history category is "41" for ShareConstruction and "42" for every other
            // operation type; the recorded path is the copied file in the output folder.
            var objIoFileHistoryFormViewModel = new IoFileHistoryFormViewModel();
            string stFileCategory = _outputOperationType ==
                                    "ShareConstruction"
                                        ? "41"
                                        : "42";
            objIoFileHistoryFormViewModel.Map.Put("password", _password);
            objIoFileHistoryFormViewModel.ExportFileHistory(stFileCategory
                , new[] { Path.Combine(_outputFolder, stZipFileName) });

            // iRet is never changed after its initialisation, so reaching this line always returns
            // 0.
            return iRet;
        }

        /// <summary>
        /// Reads kyosai_keiyaku_code and branch_code from the map and binds them as the reporter
        /// parameters of the construction-file statement; the rows come back unchanged.
        /// </summary>
        public DataTable GetConstructionFileInfoForDataSharing(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");

            var lstParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@reporterKyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@reporterBranchCode", branchCode)
            };

            string stSql = DataSharingFormSql.GetSqlConstructionFileInfoNotApplicable();

            return dbControl.QuerySelect(stSql, lstParams.ToArray());
        }

        /// <summary>
        /// 会社XML、会社DBの作成処理
        /// </summary>
        /// <param name="dt">会社DBリスト</param>
        /// <param name="outputTempFolder">一時フォルダ</param>
        public void CreateCompanyXml(DataTable dt, string outputTempFolder)
        {
            // Each row must carry all nine columns read below, since the DataRow indexer throws
            // for an unknown column name; every value goes through ToString, so DBNull becomes an
            // empty string.
            var lstCompanyFile = new List<CompanyFileInfomation>();
            foreach (DataRow row in dt.Rows)
            {
                CompanyFileInfomation objInfo = new CompanyFileInfomation
                {
                    KyosaiKeiyakuCode = row["kyosai_keiyaku_code"].ToString(),
                    BranchCode = row["branch_code"].ToString(),
                    FolderName = row["FOLDER_NAME"].ToString(),
                    FileName = row["FILE_NAME"].ToString(),
                    FileStatus = row["FILE_STATUS"].ToString(),
                    CreatedAt = row["CREATED_AT"].ToString(),
                    CreatedUser = row["CREATED_USER"].ToString(),
                    UpdatedAt = row["updated_at"].ToString(),
                    UpdatedUser = row["updated_user"].ToString()
                };

                lstCompanyFile.Add(objInfo);
            }

            CompanyFileInfomationXml myXML = new CompanyFileInfomationXml();
            myXML.companyFiles = lstCompanyFile;

            CompanyFileXmlForExportOperation.CreateXmlFile(Path.Combine(outputTempFolder, "会社ファイル管理.xml"), myXML);
            // Database files are copied only after the XML is written, so a copy failure leaves
            // the XML in the folder; CopyCompanyDb builds the paths from FOLDER_NAME and FILE_NAME
            // of the same rows.
            CopyCompanyDb(dt, outputTempFolder);
        }

        /// <summary>
        /// 工事XML、工事DBの作成処理
        /// </summary>
        /// <param name="dt">工事DBリスト</param>
        /// <param name="outputTempFolder">一時フォルダ</param>
        public void CreateConstructionXml(DataTable dt, string outputTempFolder)
        {
            // Same mapping for construction files, with twelve columns per row including reporter,
            // contractor and construction codes; an absent column throws before any XML is
            // written.
            var lstConstructionFile = new List<ConstructionFileInfomation>();
            foreach (DataRow row in dt.Rows)
            {
                ConstructionFileInfomation objInfo = new ConstructionFileInfomation
                {
                    ReporterKyosaiKeiyakuCode = row["reporter_kyosai_keiyaku_code"].ToString(),
                    ReporterBranchCode = row["reporter_branch_code"].ToString(),
                    ContractorKyosaiKeiyakuCode = row["contractor_kyosai_keiyaku_code"].ToString(),
                    ContractorBranchCode = row["contractor_branch_code"].ToString(),
                    ConstructionCode = row["construction_code"].ToString(),
                    FolderName = row["FOLDER_NAME"].ToString(),
                    FileName = row["FILE_NAME"].ToString(),
                    FileStatus = row["FILE_STATUS"].ToString(),
                    CreatedAt = row["CREATED_AT"].ToString(),
                    CreatedUser = row["CREATED_USER"].ToString(),
                    UpdatedAt = row["updated_at"].ToString(),
                    UpdatedUser = row["updated_user"].ToString()
                };

                lstConstructionFile.Add(objInfo);
            }

            ConstructionFileInfomationXml myXML = new ConstructionFileInfomationXml();
            myXML.constructionFiles = lstConstructionFile;

            ConstructionFileXmlForExportOperation.CreateXmlFile(Path.Combine(outputTempFolder, "工事ファイル管理.xml"), myXML);
            // The construction database files listed in the same table are then copied under
            // appdata/constructions in the temporary folder.
            CopyConstructionDb(dt, outputTempFolder);
        }

        /// <summary>
        /// The company statement is run with no parameters, so the result does not depend on the
        /// fields from SetProperty; an SQLite failure gives an empty list.
        /// </summary>
        public List<CompanyInfoCsv> GetCompanyInfoForDataSharing(DbControl dbControl)
        {
            var objTable = new DataTable();
            var iRet = GetCompanyInfoConstractor(dbControl, out objTable);

            var lstResult = new List<CompanyInfoCsv>();

            return ConvertToList<CompanyInfoCsv>(objTable);
        }

        /// <summary>
        /// 会社情報CSVファイルの作成処理
        /// </summary>
        /// <param name="stCharCode">文字コード</param>
        /// <param name="bHasHeader">ヘッダー項目の有無</param>
        /// <param name="bQuoteAllFields">すべての項目をダブルコートで括る</param>
        /// <param name="lstCompany">会社情報CSVファイルのリスト</param>
        /// <param name="outputTempFolder">一時フォルダ</param>
        /// <returns>正常に処理できた場合は0を返す。異常が発生した場合は0以外を返す。</returns>
        public int CreateCompanyCsvFile(string stCharCode, bool bHasHeader, bool bQuoteAllFields,
            List<CompanyInfoCsv> lstCompany, string outputTempFolder)
        {
            // Only one file, 会社情報.csv, is written here, with a manipulator built for this call; a
            // failure is logged under the tag CreateCsvFile0 with the stack trace before the code
            // is returned.
            _objManupuateCsv = new CsvManipulator(outputTempFolder, stCharCode, bHasHeader, bQuoteAllFields);

            //会社情報
            _objManupuateCsv.PackCsvFileName = _stCompanyFileName;
            var iRet = _objManupuateCsv.CreateCsvFile<CompanyInfoCsv, CompanyInfoMapper>(lstCompany, iModeNew, false);
            if (iRet != 0)
            {
                NLogger.Error("CreateCsvFile0:" + iRet.ToString());
                NLogger.Error(Environment.StackTrace);
                return iRet;
            }

            return iRet;
        }

        /// <summary>
        /// Imports one construction: first the branch businesses of its companies, then
        /// construction rows not yet in the database, then construction-tree rows not yet in the
        /// database. Rows already present are never updated. constructionList receives the
        /// construction code of each inserted row whose branch-business code was replaced, once per
        /// such row, so the same code can appear more than once.
        /// </summary>
        public void InsertConstructionInfo(DbControl dbControl, string constructionCode, List<ConstructionInfoCsv> constractorInfo, List<ConstructionTreeCsv> constructionTree, List<BranchBusinessInfoCsv> branchBusinessInfo, string userName, out List<string> constructionList)
        {
            constructionList = new List<string>();
            // Only rows for the given construction code are kept, ordered by company code; a list
            // with no matching row makes the two construction loops do nothing.
            constractorInfo = constractorInfo.Where(comp => comp.construction_code == constructionCode).ToList();
            constractorInfo = constractorInfo.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();

            var lstSqlParams = new List<SQLiteParameter[]>();

            //ファイルの作成日時を取得
            var now = DateTime.Now;
            // Taken once, so every construction and tree row inserted by this call gets the same
            // imported_at value in yyyyMMddHHmmss form.
            var registeredAt = now.ToString("yyyyMMddHHmmss");

            // Branch businesses are inserted before the construction rows so that the
            // GetBranchBusiness check below finds codes that arrive in the same import.
            foreach (var construction in constractorInfo)
            {
                // Called once per construction row; a repeated company code repeats the call, but
                // rows stored by the earlier call are found by its search and are not inserted
                // again.
                InsertBranchBusinessInfo(dbControl, construction.kyosai_keiyaku_code, branchBusinessInfo, userName);
            }

            foreach (var construction in constractorInfo)
            {
                var map = new HashMap();
                map.Put("kyosai_keiyaku_code", construction.kyosai_keiyaku_code);
                map.Put("branch_code", construction.branch_code);
                map.Put("construction_code", construction.construction_code);

                // GetConstructionDataOne is queried with company, branch and construction code;
                // only when it returns no row is the construction inserted.
                var ret = GetConstructionDataOne(dbControl, map);
                if (ret.Rows.Count <= 0)
                {
                    var branchBusinessCode = construction.branch_business_code;
                    // The existence check runs only for a non-empty code. When the company has no
                    // branch business with that code, the fixed code 0000000 is stored instead and
                    // the construction code is reported back; for example a row with code 0001 and
                    // no match is stored with 0000000 and its construction code is added to
                    // constructionList.
                    if (!string.IsNullOrEmpty(Util.DbNullToStringEmpty(branchBusinessCode)))
                    {
                        var hashMap = new HashMap();
                        hashMap.Put("kyosai_keiyaku_code", construction.kyosai_keiyaku_code);
                        hashMap.Put("branch_business_code", branchBusinessCode);
                        var dataTable = this.GetBranchBusiness(dbControl, hashMap);
                        if (dataTable.Rows.Count == 0)
                        {
                            branchBusinessCode = "0000000";
                            constructionList.Add(construction.construction_code);
                        }
                    }

                    //INSERT用のパラメータを作成
                    var sqlParams = new[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code",construction.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code",construction.branch_code),
                        new SQLiteParameter("@construction_code",construction.construction_code),
                        new SQLiteParameter("@kyosai_keiyaku_name",construction.kyosai_keiyaku_name),
                        new SQLiteParameter("@construction_name",construction.construction_name),
                        new SQLiteParameter("@data_type",construction.data_type),
                        new SQLiteParameter("@report_type",construction.report_type),
                        new SQLiteParameter("@application_construction_code",construction.application_construction_code),
                        new SQLiteParameter("@business_code",construction.business_code),
                        new SQLiteParameter("@branch_business_code",branchBusinessCode),
                        new SQLiteParameter("@owner_name",construction.owner_name),
                        new SQLiteParameter("@contractor_name",construction.contractor_name),
                        new SQLiteParameter("@construction_starting_date",construction.construction_starting_date),
                        new SQLiteParameter("@construction_completion_date",construction.construction_completion_date),
                        new SQLiteParameter("@contractor_type",construction.contractor_type),
                        new SQLiteParameter("@cutoff_date",construction.cutoff_date),
                        new SQLiteParameter("@cutoff_date_month_type",construction.cutoff_date_month_type),
                        new SQLiteParameter("@company_name_alias",construction.company_name_alias),
                        new SQLiteParameter("@post_code",construction.post_code),
                        new SQLiteParameter("@prefecture",construction.prefecture),
                        new SQLiteParameter("@address_1",construction.address_1),
                        new SQLiteParameter("@address_2",construction.address_2),
                        new SQLiteParameter("@address_3",construction.address_3),
                        new SQLiteParameter("@tel",construction.tel),
                        new SQLiteParameter("@fax",construction.fax),
                        new SQLiteParameter("@contact_mail_address",construction.contact_mail_address),
                        new SQLiteParameter("@contact_department",construction.contact_department),
                        new SQLiteParameter("@contact_position",construction.contact_position),
                        new SQLiteParameter("@contact_person_name",construction.contact_person_name),
                        new SQLiteParameter("@additional_text_01",construction.additional_text_01),
                        new SQLiteParameter("@additional_text_02",construction.additional_text_02),
                        new SQLiteParameter("@additional_text_03",construction.additional_text_03),
                        new SQLiteParameter("@record_status","Y"),
                        new SQLiteParameter("@construction_status",construction.construction_status),
                        new SQLiteParameter("@electronic_application_status",construction.electronic_application_status),
                        new SQLiteParameter("@site_id",construction.site_id),
                        new SQLiteParameter("@site_id_sub_number",construction.site_id_sub_number),
                        new SQLiteParameter("@jv_name",construction.jv_name),
                        new SQLiteParameter("@jv_status",construction.jv_status),
                        new SQLiteParameter("@designated_format_import_status",construction.designated_format_import_status),
                        new SQLiteParameter("@prime_first_batch_csv_import_status",construction.prime_first_batch_csv_import_status),
                        new SQLiteParameter("@imported_at",registeredAt),
                        new SQLiteParameter("@registered_at",GetNumberString(construction.registered_at)),
                        new SQLiteParameter("@updated_at",GetNumberString(construction.updated_at))
                    };

                    // The list holds one parameter set per execution and is cleared right after,
                    // so each INSERT runs with the current row only.
                    lstSqlParams.Add(sqlParams);

                    //INSERT
                    var sql = DataSharingFormSql.InsertConstruction();
                    dbControl.ExecuteQuery(sql, lstSqlParams);
                    lstSqlParams.Clear();
                }
            }

            // Tree rows are filtered to the same construction code and ordered by company code,
            // independently of the construction rows above.
            constructionTree = constructionTree.Where(comp => comp.construction_code == constructionCode).ToList();
            constructionTree = constructionTree.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();

            lstSqlParams = new List<SQLiteParameter[]>();
            foreach (var construction in constructionTree)
            {
                //INSERTの前に、DBにDataが存在しているかチェック
                var sqlParams = new[]
                {
                    new SQLiteParameter("@kyosai_keiyaku_code",construction.kyosai_keiyaku_code),
                    new SQLiteParameter("@branch_code",construction.branch_code),
                    new SQLiteParameter("@construction_code",construction.construction_code),
                    new SQLiteParameter("@first_kyosai_keiyaku_code",construction.first_kyosai_keiyaku_code),
                    new SQLiteParameter("@first_branch_code",construction.first_branch_code),
                    new SQLiteParameter("@upper_kyosai_keiyaku_code",construction.upper_kyosai_keiyaku_code),
                    new SQLiteParameter("@upper_branch_code",construction.upper_branch_code),
                    new SQLiteParameter("@own_kyosai_keiyaku_code",construction.own_kyosai_keiyaku_code),
                    new SQLiteParameter("@own_branch_code",construction.own_branch_code)
                };

                // The nine key values (company, branch, construction, first-tier, upper and own
                // codes) are searched first, and the tree row is inserted only when the search
                // returns no row.
                var sqlSearch = DataSharingFormSql.SearchConstructionTree();
                var result = dbControl.QuerySelect(sqlSearch, sqlParams);
                if (result.Rows.Count <= 0)
                {
                    //INSERT用のパラメータを作成
                    var sqlTreeParams = new[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code",construction.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_code",construction.branch_code),
                        new SQLiteParameter("@construction_code",construction.construction_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_code",construction.first_kyosai_keiyaku_code),
                        new SQLiteParameter("@first_branch_code",construction.first_branch_code),
                        new SQLiteParameter("@upper_kyosai_keiyaku_code",construction.upper_kyosai_keiyaku_code),
                        new SQLiteParameter("@upper_branch_code",construction.upper_branch_code),
                        new SQLiteParameter("@own_kyosai_keiyaku_code",construction.own_kyosai_keiyaku_code),
                        new SQLiteParameter("@own_branch_code",construction.own_branch_code),
                        new SQLiteParameter("@first_kyosai_keiyaku_name",construction.first_kyosai_keiyaku_name),
                        new SQLiteParameter("@upper_kyosai_keiyaku_name",construction.upper_kyosai_keiyaku_name),
                        new SQLiteParameter("@own_kyosai_keiyaku_name",construction.own_kyosai_keiyaku_name),
                        new SQLiteParameter("@remarks_to_receptor",construction.remarks_to_receptor),
                        new SQLiteParameter("@reference_number_01",construction.reference_number_01),
                        new SQLiteParameter("@reference_number_02",construction.reference_number_02),
                        new SQLiteParameter("@reference_number_03",construction.reference_number_03),
                        new SQLiteParameter("@additional_text_01",construction.additional_text_01),
                        new SQLiteParameter("@additional_text_02",construction.additional_text_02),
                        new SQLiteParameter("@additional_text_03",construction.additional_text_03),
                        new SQLiteParameter("@created_kyosai_keiyaku_code",construction.created_kyosai_keiyaku_code),
                        new SQLiteParameter("@created_branch_code",construction.created_branch_code),
                        new SQLiteParameter("@imported_at",registeredAt),
                        new SQLiteParameter("@registered_at",GetNumberString(construction.registered_at)),
                        new SQLiteParameter("@updated_at",GetNumberString(construction.updated_at))
                    };

                    // As above, a single parameter set is executed and then cleared so the next
                    // INSERT does not repeat this row.
                    lstSqlParams.Add(sqlTreeParams);

                    //INSERT
                    var sql = DataSharingFormSql.InsertConstructiontree();
                    dbControl.ExecuteQuery(sql, lstSqlParams);
                    lstSqlParams.Clear();
                }
            }
        }

        /// <summary>
        /// Upserts companies from the CSV list in company-code order. Each row is looked up by
        /// company and branch code: an existing row is updated unless its company_type is 1, and a
        /// row not found is inserted. Both statements share one parameter list, in which company
        /// type is always 4 and the given user name is both registered and updated user.
        /// </summary>
        public void InsertCompanyInfo(DbControl dbControl, List<CompanyInfoCsv> companyInfo, string userName)
        {
            companyInfo = companyInfo.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();

            var lstSqlParams = new List<SQLiteParameter[]>();

            //ファイルの作成日時を取得
            var now = DateTime.Now;
            // One timestamp for every row of the call, used as imported_at.
            var registeredAt = now.ToString("yyyyMMddHHmmss");

            foreach (var construction in companyInfo)
            {
                // registered_at and updated_at lose every non-digit character through
                // GetNumberString, so those CSV values must not be null.
                var lstParams = new List<SQLiteParameter>()
                {
                    new SQLiteParameter("@kyosaiKeiyakuCode",construction.kyosai_keiyaku_code),
                    new SQLiteParameter("@branchCode",construction.branch_code),
                    new SQLiteParameter("@corporateNumber", construction.corporate_number),
                    new SQLiteParameter("@dataType", construction.data_type),
                    new SQLiteParameter("@companyType", "4"),
                    new SQLiteParameter("@kyosaiKeiyakuName", construction.kyosai_keiyaku_name),
                    new SQLiteParameter("@postCode", construction.post_code),
                    new SQLiteParameter("@prefecture", construction.prefecture),
                    new SQLiteParameter("@address1", construction.address_1),
                    new SQLiteParameter("@address2", construction.address_2),
                    new SQLiteParameter("@address3", construction.address_3),
                    new SQLiteParameter("@tel", construction.tel),
                    new SQLiteParameter("@fax", construction.fax),
                    new SQLiteParameter("@contactMailAddress", construction.contact_mail_address),
                    new SQLiteParameter("@contactDepartment", construction.contact_department),
                    new SQLiteParameter("@contactPosition", construction.contact_position),
                    new SQLiteParameter("@contactPersonName", construction.contact_person_name),
                    new SQLiteParameter("@cutoffDate", construction.cutoff_date),
                    new SQLiteParameter("@cutoffDateMonthType", construction.cutoff_date_month_type),
                    new SQLiteParameter("@recordStatus", "Y"),
                    new SQLiteParameter("@branchBusinessCode", construction.branch_business_code),
                    new SQLiteParameter("@ccusCompanyId", construction.ccus_company_id),
                    new SQLiteParameter("@importedAt", registeredAt),
                    new SQLiteParameter("@registeredAt", GetNumberString(construction.registered_at)),
                    new SQLiteParameter("@registeredUser", userName),
                    new SQLiteParameter("@updatedAt", GetNumberString(construction.updated_at)),
                    new SQLiteParameter("@updatedUser", userName)
                };

                //検索実行
                var dataTable = GetCompanyData(dbControl, construction.kyosai_keiyaku_code,
                    construction.branch_code);

                //Update

                if (0 < dataTable.Rows.Count)
                {

                    // Only the first returned row is checked; company_type 1 skips the row
                    // entirely, so neither UPDATE nor INSERT runs for it.
                    if (dataTable.Rows[0]["company_type"].ToString().Equals("1"))
                    {
                        continue;
                    }

                    var sql = DataSharingFormSql.UpdateTmCompany();
                    dbControl.ExecuteQuery(sql, lstParams.ToArray());
                }
                //Insert
                else
                {
                    var sql = DataSharingFormSql.InsertTmCompany();
                    dbControl.ExecuteQuery(sql, lstParams.ToArray());
                }
            }
        }

        /// <summary>
        /// Replaces the contents of the company-file staging table: a parameterless DELETE runs
        /// first, then one INSERT per entry, so an empty list leaves the table empty and duplicate
        /// entries are each inserted.
        /// </summary>
        public void InsertCompanyFileTemp(DbControl dbControl, List<CompanyFileInfomation> list)
        {
            string sql = DataSharingFormSql.GetSqlDeleteCompanyFileTemp();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>();
            dbControl.ExecuteQuery(sql, lstParams.ToArray());

            // The INSERT text is fetched once and reused for every entry, each with a fresh
            // parameter list.
            sql = DataSharingFormSql.GetSqlInsertCompanyFileTemp();
            foreach (var memo in list)
            {
                lstParams = new List<System.Data.SQLite.SQLiteParameter>()
                {
                    new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", memo.KyosaiKeiyakuCode),
                    new System.Data.SQLite.SQLiteParameter("@branchCode", memo.BranchCode),
                    new System.Data.SQLite.SQLiteParameter("@folderName", memo.FolderName),
                    new System.Data.SQLite.SQLiteParameter("@fileName", memo.FileName),
                    new System.Data.SQLite.SQLiteParameter("@fileStatus", memo.FileStatus),
                    new System.Data.SQLite.SQLiteParameter("@createdAt", memo.CreatedAt),
                    new System.Data.SQLite.SQLiteParameter("@createdUser", memo.CreatedUser),
                    new System.Data.SQLite.SQLiteParameter("@updatedAt", memo.UpdatedAt),
                    new System.Data.SQLite.SQLiteParameter("@updatedUser", memo.UpdatedUser)
                };

                dbControl.ExecuteQuery(sql, lstParams.ToArray());
            }
        }

        /// <summary>
        /// Same delete-then-insert pattern for construction files; each entry is bound with its
        /// reporter, contractor and construction codes plus folder, file, status and audit values.
        /// </summary>
        public void InsertConstructionFileTemp(DbControl dbControl, List<ConstructionFileInfomation> list, SummaryXmlForExport xml)
        {
            string sql = DataSharingFormSql.GetSqlDeleteConstructionFileTemp();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>();
            dbControl.ExecuteQuery(sql, lstParams.ToArray());

            sql = DataSharingFormSql.GetSqlInsertConstructionFileTemp();
            foreach (var memo in list)
            {
                lstParams = new List<System.Data.SQLite.SQLiteParameter>()
                {
                    new System.Data.SQLite.SQLiteParameter("@reporterKyosaiKeiyakuCode", memo.ReporterKyosaiKeiyakuCode),
                    new System.Data.SQLite.SQLiteParameter("@reporterBranchCode", memo.ReporterBranchCode),
                    new System.Data.SQLite.SQLiteParameter("@contractorKyosaiKeiyakuCode", memo.ContractorKyosaiKeiyakuCode),
                    new System.Data.SQLite.SQLiteParameter("@contractorBranchCode", memo.ContractorBranchCode),
                    new System.Data.SQLite.SQLiteParameter("@constructionCode", memo.ConstructionCode),
                    new System.Data.SQLite.SQLiteParameter("@folderName", memo.FolderName),
                    new System.Data.SQLite.SQLiteParameter("@fileName", memo.FileName),
                    new System.Data.SQLite.SQLiteParameter("@fileStatus", memo.FileStatus),
                    new System.Data.SQLite.SQLiteParameter("@createdAt", memo.CreatedAt),
                    new System.Data.SQLite.SQLiteParameter("@createdUser", memo.CreatedUser),
                    new System.Data.SQLite.SQLiteParameter("@updatedAt", memo.UpdatedAt),
                    new System.Data.SQLite.SQLiteParameter("@updatedUser", memo.UpdatedUser)
                };

                dbControl.ExecuteQuery(sql, lstParams.ToArray());
            }
        }

        /// <summary>
        /// Returns every row the staging-table statement selects, with no parameters.
        /// </summary>
        public DataTable SearchConstructionFileTemp(DbControl dbControl)
        {
            string sql = DataSharingFormSql.GetSqlSelectConstructionFileTemp();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>();

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Map keys are mixed: the reporter values are read under ReporterKyosaiKeiyakuCode and
        /// ReporterBranchCode and the others under snake_case keys; InsertConstructionFileFromTemp
        /// reads the same five keys, so one map serves both calls.
        /// </summary>
        public DataTable SearchConstructionFile(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlSelectConstructionFile();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@reporter_kyosai_keiyaku_code", map.Get("ReporterKyosaiKeiyakuCode")),
                new System.Data.SQLite.SQLiteParameter("@reporter_branch_code", map.Get("ReporterBranchCode")),
                new System.Data.SQLite.SQLiteParameter("@contractor_kyosai_keiyaku_code", map.Get("contractor_kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@contractor_branch_code", map.Get("contractor_branch_code")),
                new System.Data.SQLite.SQLiteParameter("@construction_code", map.Get("construction_code"))
            };

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Runs the copy-from-staging statement once for the key set taken from the map; the
        /// statement result is not returned.
        /// </summary>
        public void InsertConstructionFileFromTemp(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlInsertConstructionFileFromTemp();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@reporter_kyosai_keiyaku_code", map.Get("ReporterKyosaiKeiyakuCode")),
                new System.Data.SQLite.SQLiteParameter("@reporter_branch_code", map.Get("ReporterBranchCode")),
                new System.Data.SQLite.SQLiteParameter("@contractor_kyosai_keiyaku_code", map.Get("contractor_kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@contractor_branch_code", map.Get("contractor_branch_code")),
                new System.Data.SQLite.SQLiteParameter("@construction_code", map.Get("construction_code"))
            };

            dbControl.ExecuteQuery(sql, lstParams.ToArray());
        }

        /// <summary>
        /// パスワードを取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="userName"></param>
        /// <param name="systemCode"></param>
        /// <param name="updatedAt"></param>
        /// <returns></returns>
        public string GetPassword(DbControl dbControl, string userName, string systemCode, out string updatedAt)
        {
            // updatedAt is always set to an empty string. A missing setting returns an empty
            // string; otherwise the VALUE column of the first row found for the user, the category
            // "password" and the system code is returned.
            string stSystemCode = systemCode;
            updatedAt = "";
            var value = "";

            //SELECT用のパラメータを作成
            var sqlSelectParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@userName",userName),
                new SQLiteParameter("@categoryCode","password"),
                new SQLiteParameter("@systemCode",stSystemCode)
            };

            //パスワードの取得処理を実行
            var stSql = CommonSql.GetSqlSelectSystemSettingRecord();
            var dataTable = dbControl.QuerySelect(stSql, sqlSelectParams.ToArray());

            //SELECT結果が存在しない場合
            if (dataTable.Rows.Count < 1)
            {
                return value;
            }

            value = dataTable.Rows[0]["VALUE"].ToString();

            return value;
        }
        /// <summary>
        /// パスワードを保存する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="userName"></param>
        /// <param name="systemCode"></param>
        /// <param name="pwd"></param>
        public void SavePassword(DbControl dbControl, string userName, string systemCode, string pwd)
        {
            string stSystemCode = systemCode;
            //パスワードを保存
            DateTime now = DateTime.Now;
            // The same parameter list is bound to both the DELETE and the INSERT below; updatedAt
            // is the current time in yyyyMMddHHmmss form and the user name is also stored as
            // updated user.
            var registeredAt = now.ToString("yyyyMMddHHmmss");
            //INSERT用のパラメータを作成
            var sqlInsertParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@userName",userName),
                new SQLiteParameter("@categoryCode","password"),
                new SQLiteParameter("@systemCode",stSystemCode),
                new SQLiteParameter("@value",pwd),
                new SQLiteParameter("@updatedAt",registeredAt),
                new SQLiteParameter("@updatedUser",userName)
            };

            //削除SQLを作成
            var stSql = CommonSql.GetSqlDeleteSystemSettingRecord();
            dbControl.ExecuteQuery(stSql, sqlInsertParams.ToArray());

            //INSERTのSQLを作成
            var stInsertSql = CommonSql.GetSqlInsertSystemSettingRecord();
            dbControl.ExecuteQuery(stInsertSql, sqlInsertParams.ToArray());
        }

        /// <summary>
        /// Builds summary.xml in outputTempFolder and returns true, or returns false without
        /// writing when the version step fails. The outputType argument decides which display rows
        /// appear, while the stored _outputOperationType decides the system code and whether
        /// construction codes are added.
        /// </summary>
        public bool GenerateSummaryFile(string outputType, SummaryXmlForExport xml, string outputTempFolder,bool isRunModeCcus)
        {
            var objCurrentCondition = CurrentCondition.GetInstance();
            string stFilePath = Path.Combine(outputTempFolder, "summary.xml");
            string stOutputOperationType = _outputOperationType;

            // Ten title/value slots packed from index 0, with iPos counting the rows. For
            // ShareConstruction there are four rows (業務種別, 報告元, 工事情報, 元請会社) and CountOfInformation
            // is 4; any other type adds 提出先 and 一次会社, giving 6.
            var stCols = new string[10];
            var stVals = new string[10];

            var iPos = 0;
            stCols[iPos] = "業務種別";
            // Operation type followed by the current time in the long time format of the current
            // culture.
            stVals[iPos] = string.Format("{0} {1}", stOutputOperationType, DateTime.Now.ToLongTimeString());
            iPos++;

            stCols[iPos] = "報告元";
            // Only the reporting company's code is passed through GetKyosaiKeiyakuCodeWithHyphen
            // before formatting; the other company rows use the stored code as it is.
            stVals[iPos] = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_reportingCompanyKyosaiKeiyakuCode), _reportingCompanyBranchCode,
                    _reportingCompanyKyosaiKeiyakuName, "", false);
            iPos++;

            if (outputType != "ShareConstruction")
            {
                stCols[iPos] = "提出先";
                stVals[iPos] = ApplicationCommon.GetCompanyCodeAndName(_sendToCompanyCode, _sendToBranchCode, _sendToCompanyName, "", false);
                iPos++;
            }

            stCols[iPos] = "工事情報";
            stVals[iPos] = string.Format("{0} {1}", _constructionCode, _constructionName);
            iPos++;
            
            // The title includes a trailing space, which is written into the XML as it is.
            stCols[iPos] = "元請会社 ";
            stVals[iPos] = ApplicationCommon.GetCompanyCodeAndName(_primeKyosaiKeiyakuCode, _primeBranchCode, _primeKyosaiKeiyakuName, "", false);
            iPos++;
            
            if (outputType != "ShareConstruction")
            {
                stCols[iPos] = "一次会社";
                stVals[iPos] = ApplicationCommon.GetCompanyCodeAndName(_firstCompanyCode, _firstBranchCode, _firstCompanyName, "", false);
                iPos++;
            }

            // Slots are copied by position, so with four rows the fifth to tenth titles and values
            // are null.
            xml.CountOfInformation = iPos;
            xml.Information01Title = stCols[0];
            xml.Information01Value = stVals[0];
            xml.Information02Title = stCols[1];
            xml.Information02Value = stVals[1];
            xml.Information03Title = stCols[2];
            xml.Information03Value = stVals[2];
            xml.Information04Title = stCols[3];
            xml.Information04Value = stVals[3];
            xml.Information05Title = stCols[4];
            xml.Information05Value = stVals[4];
            xml.Information06Title = stCols[5];
            xml.Information06Value = stVals[5];
            xml.Information07Title = stCols[6];
            xml.Information07Value = stVals[6];
            xml.Information08Title = stCols[7];
            xml.Information08Value = stVals[7];
            xml.Information09Title = stCols[8];
            xml.Information09Value = stVals[8];
            xml.Information10Title = stCols[9];
            xml.Information10Value = stVals[9];

            // Beyond the display rows, every stored field is copied to its XML property whatever
            // the operation type.
            xml.OperationType = stOutputOperationType;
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

            // CreateDate is the current time in yyyyMMddHHmmss form.
            xml.CreateDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // IsRunModeCcus is set to "CCUS" only when the flag is true; otherwise it keeps
            // whatever the passed object already holds.
            if (isRunModeCcus)
            {
                xml.IsRunModeCcus = "CCUS";
            }

            string stSystemCode = "";
            // ShareConstruction uses system code SHARE_DATA_C and lists construction codes; every
            // other type uses SHARE_DATA_H and lists none.
            if (stOutputOperationType == "ShareConstruction")
            {
                stSystemCode = Define.ColumnNameConstants.SystemCodeEnum.SHARE_DATA_C.ToString();
                //１工事で複数の再下請通知を送信できる
                var iCount = 0;
                // Entries go into ConstructionCode1 to ConstructionCode5 by position, and a sixth
                // or later entry hits the default case and is dropped; for example a list of seven
                // codes fills the five properties with the first five.
                foreach (var itemConstructionCode in _constructionCodeList)
                {
                    switch (iCount)
                    {
                        case 0:
                            xml.ConstructionCode1 = itemConstructionCode;
                            break;
                        case 1:
                            xml.ConstructionCode2 = itemConstructionCode;
                            break;
                        case 2:
                            xml.ConstructionCode3 = itemConstructionCode;
                            break;
                        case 3:
                            xml.ConstructionCode4 = itemConstructionCode;
                            break;
                        case 4:
                            xml.ConstructionCode5 = itemConstructionCode;
                            break;
                        default:
                            break;
                    }

                    iCount++;
                }
            }
            else
            {
                stSystemCode = Define.ColumnNameConstants.SystemCodeEnum.SHARE_DATA_H.ToString();
            }

            // バージョン情報を書込み
            string sVersionRet =
                VersionCheck.WriteVersion(objCurrentCondition.CurrentDbControl, ref xml,
                    stSystemCode);
            // WriteVersion uses the current condition's database control and receives the XML by
            // reference. Any result other than "0" is parsed into SummaryResult and no file is
            // written; a non-numeric result makes int.Parse throw FormatException.
            if (!sVersionRet.Equals("0"))
            {
                this.SummaryResult = int.Parse(sVersionRet);
                return false;
            }

            // The file is written only after the version information has been placed in the XML.
            SummaryXmlForExportOperation.CreateXmlFile(stFilePath, xml);
            return true;
        }

        /// <summary>
        /// Runs the construction statement and then the worker statement; ExecuteSqlFromSqlite logs
        /// and absorbs a failure, so the second statement still runs and the caller gets no signal.
        /// The Initialize, Insert and Drop methods follow the same pattern.
        /// </summary>
        public void CreateTemporaryTable(DbControl dbControl)
        {
            List<string> lstSql = new List<string>();

            //ワーク用テーブルより作成
            string stSql = DataSharingFormSql.GetCreateTmpTmConstruction();
            lstSql.Add(stSql);
            stSql = DataSharingFormSql.GetCreateTmpTmWorker();
            lstSql.Add(stSql);

            foreach (string sql in lstSql)
            {
                this.ExecuteSqlFromSqlite(dbControl, sql);
            }
        }

        /// <summary>
        /// Same two-statement pattern with the initialize statements.
        /// </summary>
        public void InitializeTemporaryTable(DbControl dbControl)
        {
            List<string> lstSql = new List<string>();

            //ワーク用テーブルより作成
            string stSql = DataSharingFormSql.GetInitializeTmpTmConstruction();
            lstSql.Add(stSql);
            stSql = DataSharingFormSql.GetInitializeTmpTmWorker();
            lstSql.Add(stSql);

            foreach (string sql in lstSql)
            {
                this.ExecuteSqlFromSqlite(dbControl, sql);
            }
        }

        /// <summary>
        /// Same two-statement pattern with the statements that fill the temporary tables.
        /// </summary>
        public void InsertTemporaryTable(DbControl dbControl)
        {
            List<string> lstSql = new List<string>();

            //ワーク用テーブルより作成
            string stSql = DataSharingFormSql.GetInsertTmpTmConstruction();
            lstSql.Add(stSql);
            stSql = DataSharingFormSql.GetInsertTmpTmWorker();
            lstSql.Add(stSql);

            foreach (string sql in lstSql)
            {
                this.ExecuteSqlFromSqlite(dbControl, sql);
            }
        }

        /// <summary>
        /// Returns every row the temporary construction statement selects.
        /// </summary>
        public DataTable SelectTmpTmConstruction(DbControl dbControl)
        {
            string stSql = DataSharingFormSql.GetSqlSelectTmpTmConstruction();
            var lstParams = new List<SQLiteParameter>();

            return dbControl.QuerySelect(stSql, lstParams.ToArray());
        }

        /// <summary>
        /// Writes one staging row into the construction table, trying UPDATE first and falling back
        /// to INSERT. changeBranchBuseinessCode becomes true only when a non-empty branch-business
        /// code had no match and was replaced.
        /// </summary>
        public void UpdateOrInsertTmConstruction(DbControl dbControl, DataRow row, out bool changeBranchBuseinessCode)
        {
            changeBranchBuseinessCode = false;

            // Kept as object so a DBNull value reaches the parameter unchanged when no replacement
            // happens.
            object branchBusinessCode = row["branch_business_code"];

            if (!string.IsNullOrEmpty(Util.DbNullToStringEmpty(branchBusinessCode)))
            {
                var map = new HashMap();
                map.Put("kyosai_keiyaku_code", row["kyosai_keiyaku_code"]);
                map.Put("branch_business_code", branchBusinessCode);
                var dataTable = this.GetBranchBusiness(dbControl, map);
                // An empty lookup result means the company has no branch business with that code,
                // so the fixed code 0000000 is used; for example code 0001 without a match is
                // written as 0000000 and the out flag is set.
                if (dataTable.Rows.Count == 0)
                {
                    branchBusinessCode = "0000000";
                    changeBranchBuseinessCode = true;
                }
            }

            //Update&Insert用のパラメータを作成
            var lstParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"]),
                new SQLiteParameter("@branchCode", row["branch_code"]),
                new SQLiteParameter("@constructionCode", row["construction_code"]),
                new SQLiteParameter("@kyosaiKeiyakuName", row["kyosai_keiyaku_name"]),
                new SQLiteParameter("@constructionName", row["construction_name"]),
                new SQLiteParameter("@dataType", row["data_type"]),
                new SQLiteParameter("@reportType", row["report_type"]),
                new SQLiteParameter("@applicationConstructionCode", row["application_construction_code"]),
                new SQLiteParameter("@businessCode", row["business_code"]),
                new SQLiteParameter("@branchBusinessCode", branchBusinessCode),
                new SQLiteParameter("@ownerName", row["owner_name"]),
                new SQLiteParameter("@contractorName", row["contractor_name"]),
                new SQLiteParameter("@contractorType", row["contractor_type"]),
                new SQLiteParameter("@constructionStartingDate", row["construction_starting_date"]),
                new SQLiteParameter("@constructionCompletionDate", row["construction_completion_date"]),
                new SQLiteParameter("@cutoffDate", row["cutoff_date"]),
                new SQLiteParameter("@cutoffDateMonthType", row["cutoff_date_month_type"]),
                new SQLiteParameter("@constructionNameAlias", row["construction_name_alias"]),
                new SQLiteParameter("@companyNameAlias", row["company_name_alias"]),
                new SQLiteParameter("@postCode", row["post_code"]),
                new SQLiteParameter("@prefecture", row["prefecture"]),
                new SQLiteParameter("@address1", row["address_1"]),
                new SQLiteParameter("@address2", row["address_2"]),
                new SQLiteParameter("@address3", row["address_3"]),
                new SQLiteParameter("@tel", row["tel"]),
                new SQLiteParameter("@fax", row["fax"]),
                new SQLiteParameter("@contactMailAddress", row["contact_mail_address"]),
                new SQLiteParameter("@contactDepartment", row["contact_department"]),
                new SQLiteParameter("@contactPosition", row["contact_position"]),
                new SQLiteParameter("@contactPersonName", row["contact_person_name"]),
                new SQLiteParameter("@additionalText01", row["additional_text_01"]),
                new SQLiteParameter("@additionalText02", row["additional_text_02"]),
                new SQLiteParameter("@additionalText03", row["additional_text_03"]),
                new SQLiteParameter("@recordStatus", row["record_status"]),
                new SQLiteParameter("@constructionStatus", row["construction_status"]),
                new SQLiteParameter("@electronicApplicationStatus", row["electronic_application_status"]),
                new SQLiteParameter("@siteId", row["site_id"]),
                new SQLiteParameter("@siteIdSubNumber", row["site_id_sub_number"]),
                new SQLiteParameter("@jvName", row["jv_name"]),
                new SQLiteParameter("@jvStatus", row["jv_status"]),
                new SQLiteParameter("@designatedFormatImportStatus", row["designated_format_import_status"]),
                new SQLiteParameter("@primeFirstBatchCsvImportStatus", row["prime_first_batch_csv_import_status"]),
                new SQLiteParameter("@importedAt", row["imported_at"]),
                new SQLiteParameter("@registeredAt", row["registered_at"]),
                new SQLiteParameter("@registeredUser", row["registered_user"]),
                new SQLiteParameter("@updatedAt", row["updated_at"]),
                new SQLiteParameter("@updatedUser", row["updated_user"])
            };

            //Update
            var sql = DataSharingFormSql.GetSqlUpdateTmConstruction();
            // The UPDATE result is compared with 1; a result below 1 means no row was updated, and
            // the same parameter list is then used for the INSERT.
            if (dbControl.ExecuteQueryOne(sql, lstParams.ToArray()) < 1)
            {
                //Insert
                sql = DataSharingFormSql.GetSqlInsertTmConstruction();
                dbControl.ExecuteQueryOne(sql, lstParams.ToArray());
            }
        }

        public DataTable SelectTmpTmWorker(DbControl dbControl)
        {
            string stSql = DataSharingFormSql.GetSqlSelectTmpTmWorker();
            var lstParams = new List<SQLiteParameter>();

            return dbControl.QuerySelect(stSql, lstParams.ToArray());
        }

        /// <summary>
        /// Same update-then-insert pattern for a worker row, with every value taken unchanged from
        /// the staging row and no code replacement.
        /// </summary>
        public void UpdateOrInsertTmWorker(DbControl dbControl, DataRow row)
        {
            //Update&Insert用のパラメータを作成
            var lstParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", row["kyosai_keiyaku_code"]),
                new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"]),
                new SQLiteParameter("@corporateNumber", row["corporate_number"]),
                new SQLiteParameter("@lastName", row["last_name"]),
                new SQLiteParameter("@firstName", row["first_name"]),
                new SQLiteParameter("@stampType", row["stamp_type"]),
                new SQLiteParameter("@firstBookDeliveredDate", row["first_book_delivered_date"]),
                new SQLiteParameter("@lastUpdatedDateOfBook", row["last_updated_date_of_book"]),
                new SQLiteParameter("@numberOfBook", row["number_of_book"]),
                new SQLiteParameter("@technicianId", row["technician_id"]),
                new SQLiteParameter("@remarks", row["remarks"]),
                new SQLiteParameter("@additionalText01", row["additional_text_01"]),
                new SQLiteParameter("@additionalText02", row["additional_text_02"]),
                new SQLiteParameter("@additionalText03", row["additional_text_03"]),
                new SQLiteParameter("@group01", row["group_01"]),
                new SQLiteParameter("@group02", row["group_02"]),
                new SQLiteParameter("@recordStatus", row["record_status"]),
                new SQLiteParameter("@importedAt", row["imported_at"]),
                new SQLiteParameter("@registeredAt", row["registered_at"]),
                new SQLiteParameter("@registeredUser", row["registered_user"]),
                new SQLiteParameter("@updatedAt", row["updated_at"]),
                new SQLiteParameter("@updatedUser", row["updated_user"])
            };

            //Update
            var sql = DataSharingFormSql.GetSqlUpdateTmWorker();
            if (dbControl.ExecuteQueryOne(sql, lstParams.ToArray()) < 1)
            {
                //Insert
                sql = DataSharingFormSql.GetSqlInsertTmWorker();
                dbControl.ExecuteQueryOne(sql, lstParams.ToArray());
            }
        }

        /// <summary>
        /// Drops the construction and worker temporary tables in that order; each failure is only
        /// logged.
        /// </summary>
        public void DropTemporaryTable(DbControl dbControl)
        {
            List<string> lstSql = new List<string>();

            string stSql = DataSharingFormSql.GetDropTmpTmConstruction();
            lstSql.Add(stSql);
            stSql = DataSharingFormSql.GetDropTmpTmWorker();
            lstSql.Add(stSql);

            foreach (string sql in lstSql)
            {
                this.ExecuteSqlFromSqlite(dbControl, sql);
            }
        }

        /// <summary>
        /// Selects company-file rows by company and branch code read from the map's snake_case
        /// keys.
        /// </summary>
        public DataTable SearchCompanyFile(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlSelectCompanyFile();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@branch_code", map.Get("branch_code"))
            };

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Uses the same statement and parameter names as GetBranchBusiness, so both return the
        /// same rows for the same map.
        /// </summary>
        public DataTable SearchBranchBusiness(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlSelectBranchBusiness();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@branchBusinessCode", map.Get("branch_business_code"))
            };

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Binds company and branch code from the map to the representative-construction statement.
        /// </summary>
        public DataTable SearchRepresentativeConstruction(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlSelectRepresentativeConstruction();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@branchCode", map.Get("branch_code"))
            };

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Returns the query table rather than a flag, so callers test whether it has rows; the
        /// three Is* methods bind company, branch and construction code the same way and differ
        /// only in the statement run.
        /// </summary>
        public DataTable IsWorkingHistoryExists(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new System.Data.SQLite.SQLiteParameter("@branchCode", branchCode),
                new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCode)
            };

            var sql = DataSharingFormSql.GetSqlWorkingHistoryExists();

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Same three bindings as above, run against the construction-and-worker statement.
        /// </summary>
        public DataTable IsConstructionAndWorkerExists(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new System.Data.SQLite.SQLiteParameter("@branchCode", branchCode),
                new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCode)
            };

            var sql = DataSharingFormSql.GetSqlConstructionAndWorkerExists();

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Same three bindings as above, run against the subcontractor construction-tree statement.
        /// </summary>
        public DataTable IsSubcontractorConstructionTreeExists(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new System.Data.SQLite.SQLiteParameter("@branchCode", branchCode),
                new System.Data.SQLite.SQLiteParameter("@constructionCode", constructionCode)
            };

            var sql = DataSharingFormSql.GetSqlSubcontractorConstructionTreeExists();

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// Binds the three keys from the map to the representative-and-being-set statement and
        /// returns its rows.
        /// </summary>
        public DataTable SearchRepresentativeConstructionAndBeingSetDataOne(DbControl dbControl, HashMap map)
        {
            var sql = DataSharingFormSql.GetSqlSelectRepresentativeConstructionAndBeingSetDataOne();
            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")),
                new System.Data.SQLite.SQLiteParameter("@branchCode", map.Get("branch_code")),
                new System.Data.SQLite.SQLiteParameter("@constructionCode", map.Get("construction_code"))
            };

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }

        /// <summary>
        /// 支店事業を登録処理
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="kyosaikeiyakucode"></param>
        /// <param name="branchBusinessInfo"></param>
        /// <param name="userName"></param>
        public void InsertBranchBusinessInfo(DbControl dbControl, string kyosaikeiyakucode, List<BranchBusinessInfoCsv> branchBusinessInfo, string userName)
        {
            // Only rows for the given company are kept; since all of them share that code, the
            // stable OrderBy leaves their order as listed.
            branchBusinessInfo = branchBusinessInfo.Where(comp => comp.kyosai_keiyaku_code == kyosaikeiyakucode).ToList();
            branchBusinessInfo = branchBusinessInfo.OrderBy(comp => comp.kyosai_keiyaku_code).ToList();
            
            var lstSqlParams = new List<SQLiteParameter[]>();
            
            try
            {
                //支店事業を登録する
                foreach (BranchBusinessInfoCsv info in branchBusinessInfo)
                {
                    // Each row is checked against the database by company and branch-business
                    // code; the search sees only rows stored before this call, so two list rows
                    // with the same codes are both queued.
                    var searchparams = new[]
                    {
                        new SQLiteParameter("@kyosai_keiyaku_code", info.kyosai_keiyaku_code),
                        new SQLiteParameter("@branch_business_code", info.branch_business_code)
                    };
                    string stSql = DataSharingFormSql.SearchBranchBusiness();
                    var dataTable = dbControl.QuerySelect(stSql, searchparams);
                    if (dataTable.Rows.Count <= 0)
                    {
                        //INSERT用のパラメータを作成
                        var sqlParams = new[]
                        {
                            new SQLiteParameter("@kyosai_keiyaku_code",info.kyosai_keiyaku_code),
                            new SQLiteParameter("@branch_business_code",info.branch_business_code),
                            new SQLiteParameter("@branch_business_name",info.branch_business_name),
                            new SQLiteParameter("@validity_status",info.validity_status),
                            new SQLiteParameter("@registered_at",info.registered_at),
                            new SQLiteParameter("@registered_user", userName),
                            new SQLiteParameter("@updated_at", info.updated_at),
                            new SQLiteParameter("@updated_user", userName)
                        };
                        // Rows are collected and sent together in one ExecuteQuery call after the
                        // loop; registered_at and updated_at are stored as given, without the
                        // digit filtering the construction import applies.
                        lstSqlParams.Add(sqlParams);
                    }
                }
               
                // With no new rows no statement runs.
                if(lstSqlParams.Count >0)
                {
                    // insert
                    string sql = DataSharingFormSql.InsertBranchBusiness();
                    dbControl.ExecuteQuery(sql, lstSqlParams);
                }
            }
            catch (SQLiteException e)
            {
                // An SQLite failure is logged and rethrown unchanged; other exception types pass
                // through without logging.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 支店事業情報CSVファイルの作成処理
        /// </summary>
        /// <param name="stCharCode"></param>
        /// <param name="bHasHeader"></param>
        /// <param name="bQuoteAllFields"></param>
        /// <param name="lstBranchBusiness"></param>
        /// <param name="outputTempFolder"></param>
        /// <returns></returns>
        public int CreateBranchBusinessCsvFile(string stCharCode, bool bHasHeader, bool bQuoteAllFields, List<BranchBusinessInfoCsv> lstBranchBusiness, string outputTempFolder)
        {
           
                // Writes 支店事業情報.csv with its own manipulator and returns CreateCsvFile's code
                // directly without logging; CreateConstructionCsvFile logs a failure of this call
                // under CreateCsvFile2.
                _objManupuateCsv = new CsvManipulator(outputTempFolder, stCharCode, bHasHeader, bQuoteAllFields);

                // 支店事業情報
                _objManupuateCsv.PackCsvFileName = _stBranchBusiness;
                

                return _objManupuateCsv.CreateCsvFile<BranchBusinessInfoCsv, BranchBusinessMapper>(lstBranchBusiness, iModeNew, false);
        }

        /// <summary>
        /// 工事コードの存在チェック処理
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public bool CheckConstructionCodeExistsInApplicationConstructionCode(DbControl dbControl, HashMap map)
        {
            // Returns true when the statement returns at least one row for the company, branch and
            // construction codes taken from the map.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");

            var lstParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode)
            };

            var sql = DataSharingFormSql.GetSqlConstructionCodeExistsInApplicationConstructionCode();

            var dataTable = dbControl.QuerySelect(sql, lstParams.ToArray());

            return 0 < dataTable.Rows.Count;
        }
        /// <summary>
        /// Same check with the application construction code added as a fourth parameter; any
        /// returned row gives true.
        /// </summary>
        public bool CheckApplicationConstructionCode(DbControl dbControl, HashMap map)
        {
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchCode = map.Get("branch_code");
            var constructionCode = map.Get("construction_code");
            var applicationConstructionCode = map.Get("application_construction_code");

            var lstParams = new List<SQLiteParameter>()
            {
                new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new SQLiteParameter("@branchCode", branchCode),
                new SQLiteParameter("@constructionCode", constructionCode),
                new SQLiteParameter("@applicationConstructionCode", applicationConstructionCode)
            };

            var sql = DataSharingFormSql.GetSqlApplicationConstructionCodeExists();

            var dataTable = dbControl.QuerySelect(sql, lstParams.ToArray());

            return 0 < dataTable.Rows.Count;
        }

        /// <summary>
        /// 工事情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetConstructionInfo(DbControl dbControl, string constructionCode, out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            // Parameters are the reporting company code and branch from SetProperty plus the given
            // construction code; only the first statement of the returned array is run, through
            // the single-row helper. A positive helper code (7001 or 7002) is returned, otherwise
            // 0.
            objDataTable = new DataTable();
            //Selectに渡すパラメータ
            var lstParams = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _reportingCompanyKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", _reportingCompanyBranchCode),
                new SQLiteParameter("@construction_code", constructionCode)
            };

            //SelectのSQL
            var sql = OutputConstructionInfoSql.GetSelectConstructionInfo();
            var iRetGetData = GetDataFromSqlite(dbControl, sql[0], lstParams, out objDataTable);
            if (iRet < iRetGetData)
            {
                return iRetGetData;
            }

            return iRet;
        }

        /// <summary>
        /// 施工体系情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetConstructTreeConstractor(DbControl dbControl, string constructionCode, out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            // The reporting company is bound as the tree's own company, and the multi-row helper
            // is used, so only 7001 can come back as a failure.
            objDataTable = new DataTable();
            //Selectに渡すパラメータ
            var lstParams = new[]
            {
                new SQLiteParameter("@own_kyosai_keiyaku_code", _reportingCompanyKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", _reportingCompanyBranchCode),
                new SQLiteParameter("@construction_code", constructionCode)
            };

            //SelectのSQL
            var sql = OutputConstructionInfoSql.GetSelectConstructionTreeConstractor();
            var iRetGetList = GetListFromSqlite(dbControl, sql[0], lstParams, out objDataTable);
            if (iRet < iRetGetList)
            {
                return iRetGetList;
            }

            return iRet;
        }

        /// <summary>
        /// 会社情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetCompanyInfoConstractor(DbControl dbControl, out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            // An empty parameter array is bound, so the result does not depend on the fields from
            // SetProperty.
            objDataTable = new DataTable();
            //Selectに渡すパラメータ
            var lstParams = new SQLiteParameter[0];

            //SelectのSQL
            string sql = DataSharingFormSql.GetSelectCompanyConstructor();
            var iRetGetList = GetListFromSqlite(dbControl, sql, lstParams, out objDataTable);
            if (iRet < iRetGetList)
            {
                return iRetGetList;
            }

            return iRet;
        }


        /// <summary>
        /// 支店事業情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetBranchBusinessForConstructor(DbControl dbControl, string branchBusinessCode, out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            // Filters by the reporting company code and the given branch-business code, and logs a
            // failure code at Info level before returning it.
            objDataTable = new DataTable();
            //Selectに渡すパラメータ
            var lstParams = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _reportingCompanyKyosaiKeiyakuCode),
                new SQLiteParameter("@branch_business_code", branchBusinessCode)
            };

            //SelectのSQL
            var sql = OutputBranchBusinessInfoSql.GetSelectBranchBusinessForConstructor();
            var iRetGetData = GetDataFromSqlite(dbControl, sql[0], lstParams, out objDataTable);
            if (iRet < iRetGetData)
            {
                NLogger.Info("iRetGetData:" + iRetGetData.ToString());
                return iRetGetData;
            }

            return iRet;
        }

        /// <summary>
        /// 支店事業情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetBranchBusinessForHistory(DbControl dbControl, out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            // Filters only by the reporting company code and returns a multi-row table.
            objDataTable = new DataTable();
            //Selectに渡すパラメータ
            var lstParams = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", _reportingCompanyKyosaiKeiyakuCode)
            };

            //SelectのSQL
            var sql = OutputBranchBusinessInfoSql.GetSelectBranchBusinessForHistory();
            var iRetGetData = GetListFromSqlite(dbControl, sql[0], lstParams, out objDataTable);
            if (iRet < iRetGetData)
            {
                NLogger.Info("iRetGetData:" + iRetGetData.ToString());

                return iRetGetData;
            }

            return iRet;
        }


        /// <summary>
        /// Sqliteから1レコード情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetDataFromSqlite(DbControl dbControl, string stSql, SQLiteParameter[] lstParams,
            out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            //初期化
            objDataTable = new DataTable();

            // The empty table created above is what the out parameter holds when the query throws,
            // so callers get an empty table together with the code. An SQLiteException gives 7001
            // and every other exception gives 7002, both after logging the SQL text.
            try
            {
                //Selectを実行
                objDataTable = dbControl.QuerySelectOne(stSql, lstParams.ToArray());
            }
            catch (SQLiteException e)
            {
                NLogger.Error(stSql);
                NLogger.Error(e);
                iRet = iErrorSqlite;
            }
            catch (Exception e)
            {
                NLogger.Error(stSql);
                NLogger.Error(e);
                iRet = iErrorMoreThanOneRecord;
            }

            return iRet;
        }

        /// <summary>
        /// Sqliteから情報を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="stSql"></param>
        /// <param name="lstParams"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetListFromSqlite(DbControl dbControl, string stSql, SQLiteParameter[] lstParams,
            out DataTable objDataTable)
        {
            //判定用
            int iRet = 0;

            //初期化
            objDataTable = new DataTable();

            // Only SQLiteException is caught and turned into 7001 after logging the SQL text; any
            // other exception reaches the caller.
            try
            {
                //Selectを実行
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
            }
            catch (SQLiteException e)
            {
                NLogger.Error(stSql);
                NLogger.Error(e);
                iRet = iErrorSqlite;
            }

            return iRet;
        }

        /// <summary>
        /// DataTableからListに変換
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objTable"></param>
        /// <returns></returns>
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // Column names and the type's public properties are read once, then each row becomes
            // one T through GetT; an empty table gives an empty list.
            var vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var vProperties = typeof(T).GetProperties();

            return objTable.AsEnumerable()
                .Select(row => GetT<T>(row, vColumns, vProperties))
                .ToList();
        }

        /// <summary>
        /// DataRowの値をデフォルト値にセットして返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objRow"></param>
        /// <param name="lstColumnName"></param>
        /// <param name="objProperties"></param>
        /// <returns></returns>
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, PropertyInfo[] objProperties)
        {
            // T needs a public parameterless constructor. A property is set only when a column has
            // exactly its name (List.Contains is case-sensitive), and the value is always a
            // string, so each matched property must be of type string; a property with no matching
            // column keeps its default.
            var obj = Activator.CreateInstance<T>();

            foreach (var pInfo in objProperties)
            {
                if (lstColumnName.Contains(pInfo.Name))
                {
                    string stVal = Util.DbNullCheck(objRow[pInfo.Name], string.Empty);
                    pInfo.SetValue(obj, stVal, null);
                }
            }

            return obj;
        }

        /// <summary>
        /// 対象会社情報の会社フォルダをコピー
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="outputTempFolder"></param>
        private void CopyCompanyDb(DataTable dt, string outputTempFolder)
        {
            // For every row the file at CompaniesDirectoryPath/FOLDER_NAME/FILE_NAME is copied to
            // outputTempFolder/appdata/companies/FOLDER_NAME/FILE_NAME, creating the folder when
            // absent. File.Copy runs without overwrite, so an existing destination file or an
            // absent source throws and stops the remaining copies.
            foreach (DataRow row in dt.Rows)
            {
                var folderName = row["FOLDER_NAME"].ToString();
                var fileName = row["FILE_NAME"].ToString();

                var path = outputTempFolder;
                path = Path.Combine(path, Path.Combine("appdata", Path.Combine("companies", folderName)));

                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }

                string currentFolder = Path.Combine(_objCurrentCond.CompaniesDirectoryPath, Path.Combine(folderName, fileName));
                string destFolder = Path.Combine(path, fileName);

                File.Copy(currentFolder, destFolder);
            }
        }

        /// <summary>
        /// 対象会社情報の工事フォルダをコピー
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="outputTempFolder"></param>
        private void CopyConstructionDb(DataTable dt, string outputTempFolder)
        {
            // Same copy for construction files, from ConstructionsDirectoryPath into
            // outputTempFolder/appdata/constructions/FOLDER_NAME, with the same no-overwrite rule.
            foreach (DataRow row in dt.Rows)
            {
                var folderName = row["FOLDER_NAME"].ToString();
                var fileName = row["FILE_NAME"].ToString();

                var path = outputTempFolder;
                path = Path.Combine(path, Path.Combine("appdata", Path.Combine("constructions", folderName)));

                if (Directory.Exists(path) == false)
                {
                    Directory.CreateDirectory(path);
                }

                string currentFolder = Path.Combine(_objCurrentCond.ConstructionsDirectoryPath, Path.Combine(folderName, fileName));
                string destFolder = Path.Combine(path, fileName);

                File.Copy(currentFolder, destFolder);
            }
        }

        /// <summary>
        /// 数字以外削除文字列の取得
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        private string GetNumberString(string stTarget)
        {
            // Removes every character that is not a digit 0-9; for example "12-34 56" becomes
            // "123456" and an empty string stays empty. A null input makes Regex.Replace throw
            // ArgumentNullException.
            Regex regex = new Regex(@"[^0-9]");
            return regex.Replace(stTarget, "");
        }
        /// <summary>
        /// Empties the temporary directory but keeps the directory itself. Returns false when the
        /// directory does not exist or when any deletion throws; files deleted before the exception
        /// stay deleted.
        /// </summary>
        public bool ClearWorkSpace()
        {
            try
            {
                if (Directory.Exists(_objCurrentCond.TemporaryDirectoryPath) == false)
                {
                    return false;
                }

                //ディレクトリ内のファイルを削除
                var files = Directory.GetFiles(_objCurrentCond.TemporaryDirectoryPath);
                foreach (var file in files)
                {
                    // Attributes are reset to Normal first because File.Delete fails on a
                    // read-only file.
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                //ディレクトリ内のディレクトリ(フォルダ)を削除
                var dirs = Directory.GetDirectories(_objCurrentCond.TemporaryDirectoryPath);
                foreach (var dir in dirs)
                {
                    // Subfolders are removed recursively together with their contents.
                    Directory.Delete(dir, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same clean-up for a caller-given path instead of the temporary directory, with the same
        /// return rules.
        /// </summary>
        public bool ClearWorkSpaceKnApp(string path)
        {
            try
            {
                if (Directory.Exists(path) == false)
                {
                    return false;
                }

                //ディレクトリ内のファイルを削除
                var files = Directory.GetFiles(path);
                foreach (var file in files)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                //ディレクトリ内のディレクトリ(フォルダ)を削除
                var dirs = Directory.GetDirectories(path);
                foreach (var dir in dirs)
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs a parameterless statement and turns any exception into a logged false result; the
        /// temporary-table methods do not look at that result.
        /// </summary>
        private bool ExecuteSqlFromSqlite(DbControl dbControl, string stSql)
        {
            bool bRet = true;

            try
            {
                dbControl.ExecuteQuery(stSql);
            }
            catch (System.Exception ex)
            {
                NLogger.Error(ex);
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// 支店事業を取得
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public DataTable GetBranchBusiness(DbControl dbControl, HashMap map)
        {
            // The import paths call this to decide whether a branch-business code must be
            // replaced: an empty result leads to the fixed code 0000000.
            var kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            var branchBusinessCode = map.Get("branch_business_code");

            var lstParams = new List<System.Data.SQLite.SQLiteParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCode),
                new System.Data.SQLite.SQLiteParameter("@branchBusinessCode", branchBusinessCode)
            };

            var sql = DataSharingFormSql.GetSqlSelectBranchBusiness();

            return dbControl.QuerySelect(sql, lstParams.ToArray());
        }
    }
}
