/*
 * Exports one construction's data as CSV files and then builds a zip archive for distribution. It
 * picks a contractor or subcontractor path by whether the selected contract code equals the user's
 * own. Callers set the public properties and call the overload with the count dictionary to write
 * the company, construction and construction-tree CSVs. They then call the overload without it to
 * write the tamper-check file, build the zip in the temporary folder and copy it to
 * TargetFolderPath. Every helper returns 0 for success or a positive error code, which each caller
 * passes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using ManipulateCSV;
using ManipulateCSV.DataMapper;
using NLog;
using TamperProof;
using BrisaTra;
using ZipFileArchiver;

namespace RensaRix.Model
{
    /// <summary>
    /// 工事情報出力処理（新）Model
    /// SqliteでDBから使う
    /// </summary>
    public class OutputConstructionInfoModel : BaseModel
    {
        //**************************************************************
        // ログハンドラ
        //**************************************************************
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        //**************************************************************
        // CSVファイルの操作クラス
        //**************************************************************
        private readonly CsvManipulator _objManupuateCsv;
        /// <summary>
        /// The archiver and the tamper-check writer, like the CSV manipulator above, are built on
        /// the temporary folder read in the constructor.
        /// </summary>
        private readonly ZipFileArchive _objZipFileArchiver;
        private readonly TamperProofer _objTamperProof;

        //**************************************************************
        // ファイル名
        //**************************************************************
        private static string stSummaryFileName = "SummaryFile.csv";            // SummaryFile名
        /// <summary>
        /// These CSV names are handed one at a time to the shared CSV manipulator, each just before
        /// its own write.
        /// </summary>
        private static string stCompanyFileName = "会社情報.csv";               // 業者情報
        private static string stConstractFileName = "工事情報.csv";             // 工事情報
        private static string stConstractTree = "工事別施工体系情報.csv";       // 工事階層情報
        /// <summary>
        /// Fixed start of the distributed zip name; the contractor name, display construction code,
        /// reporter code and timestamp are appended to it.
        /// </summary>
        private static string stExportZipFileNameTop = "工事情報（配布）_（元請）"; // ファイル名 Top
        private static string stExtensionZip = ".zip";                          // 拡張子

        //**************************************************************
        // 情報の種別
        //**************************************************************
        private static int iModeNew = 0;                                        // 新規登録

        #region 実行結果

        /// <summary>
        /// Inputs the caller sets before an export. The first Execute overload rejects the run when
        /// any of seven of them is an empty string.
        /// </summary>
        public string TargetFolderPath { get; set; }                                // ターゲットパス
        public string TaskOwnerName { get; set; }                                   // 業者名
        public string KyosaiKeiyakuCode { get; set; }                               // 共済契約番号
        public string BranchCode { get; set; }                                      // 枝番
        public string ConstructionCode { get; set; }                                // 工事番号
        /// <summary>
        /// The First and Upper codes are bound only in the subcontractor company and tree queries.
        /// </summary>
        public string FirstKyosaiKeiyakuCode { get; set; }                          // 一次業者共済契約番号
        public string FirstBranchCode { get; set; }                                 // 一次業者共済契約枝番
        public string UpperKyosaiKeiyakuCode { get; set; }                          // 上次業者共済契約番号
        public string UpperBranchCode { get; set; }                                 // 上次業者共済契約枝番
        public string OwnKyosaiKeiyakuCode { get; set; }                            // 自分共済契約番号
        public string OwnBranchCode { get; set; }                                   // 自分共済契約枝番
        /// <summary>
        /// The same value is given to both the tamper-check writer and the archiver.
        /// </summary>
        public string PassWord { get; set; }                                        // パスワード
        public string SummaryFileName { get; set; }                                 // SummaryFileName
        public string CharCode { get; set; }                                        // 文字コード
        /// <summary>
        /// After a successful zip export this holds the full temporary zip path under the key
        /// WorkZipFileName.
        /// </summary>
        public Define.HashMap GenerateFileInfo { get; set; }                        // 生成ファイル情報

        #endregion

        //**************************************************************
        // エラーコード
        //**************************************************************
        private static readonly int iErrorParamAbnormal = 1001;             // パラメータ異常

        /// <summary>
        /// Returned when a query raises SQLiteException.
        /// </summary>
        private static readonly int iErrorSqlite = 7001;                    // Sqliteエラー
        /// <summary>
        /// Returned by the single-row query helper for any exception other than SQLiteException.
        /// </summary>
        private static readonly int iErrorMoreThanOneRecord = 7002;         // 対象データが複数存在する場合のエラー
        /// <summary>
        /// Returned when a company, construction or tree query succeeds but gives no rows.
        /// </summary>
        private static readonly int iErrorNothingRecord = 7003;             // 対象データが存在しない

        /// <summary>
        /// This is an instance field initializer, so the singleton is captured before the
        /// constructor body runs and its temporary folder can be used there.
        /// </summary>
        RensaRix.Common.CurrentCondition _objCurrentCond = RensaRix.Common.CurrentCondition.GetInstance();    // 画面遷移情報


        // 会社情報のレコード件数
        private string        _stCompanyExportCount = "";

        #region メソッド

        // コンストラクタ
        public OutputConstructionInfoModel(string stCharCode, bool bHasHeader, bool bQuoteAllFields)
        {
            // All three helpers receive TemporaryDirectoryPath as it stands at construction time.
            _objManupuateCsv = new CsvManipulator(_objCurrentCond.TemporaryDirectoryPath, stCharCode, bHasHeader, bQuoteAllFields);
            _objZipFileArchiver = new ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            _objTamperProof = new TamperProofer(_objCurrentCond.TemporaryDirectoryPath);

            CharCode = stCharCode;
            SummaryFileName = stSummaryFileName;

            GenerateFileInfo = new Define.HashMap();

            // Runs ClearWorkSpace with true at construction, ahead of any CSV or zip this instance
            // writes.
            ClearWorkSpace(_objCurrentCond, true);
        }

        /// <summary>
        /// 工事情報出力処理 パブリック　変更禁
        /// </summary>
        public int ExecuteOutputCsvFileToConstructionInfo(SqliteController.DbControl dbControl, out Dictionary<string, string> dcOutputCount)
        {
            // Assigned first so the out parameter holds an empty dictionary when validation fails.
            dcOutputCount = new Dictionary<string, string>();
            // Only empty strings are rejected here; a property left null passes this check.
            if ((TargetFolderPath == "") || (BranchCode == "") || (TaskOwnerName == "")
                || (ConstructionCode == "") || (OwnKyosaiKeiyakuCode == "") || (OwnBranchCode == "") || (KyosaiKeiyakuCode == "")) // 入力条件が無ければ終了
            {
                return iErrorParamAbnormal;
            }

            // Equal selected and own contract codes choose the 元請 path; any other value goes to
            // the subcontractor queries, which also bind the First and Upper codes. Branch codes
            // take no part in this choice.
            if (KyosaiKeiyakuCode == OwnKyosaiKeiyakuCode)
            {
                return ExecuteOutputCsvFileToConstructionInfoConstractor(dbControl, out dcOutputCount);
            }

            return ExecuteOutputCsvFileToConstructionInfoSubcon(dbControl, out dcOutputCount);
        }

        /// <summary>
        /// 上っ下請用に新たにパブリックメソッドを追加
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public int ExecuteOutputCsvFileToConstructionInfo(SqliteController.DbControl dbControl)
        {
            // No empty-value check is done here. The dispatch rule matches the overload above, so
            // the CSV step and the zip step of one export take the same path as long as the two
            // contract codes stay unchanged.
            if (KyosaiKeiyakuCode == OwnKyosaiKeiyakuCode)
            {
                return ExecuteOutputZipFileToConstructionInfoConstractor(dbControl);
            }

            return ExecuteOutputZipFileToConstructionInfoSubcon(dbControl);
        }

        //**************************************************************
        // int ExecuteOutputCsvFileToConstructionInfoConstractor()
        //  各種情報のCSVファイルを作る
        //**************************************************************
        public int ExecuteOutputCsvFileToConstructionInfoConstractor(SqliteController.DbControl dbControl, out Dictionary<string, string> dcOutputCount)
        {
            int iRes = 0;
            dcOutputCount = new Dictionary<string, string>();

            // A positive code from CSV creation is returned unchanged and leaves the dictionary
            // empty; zero or a negative value continues.
            int iCreateCsv = CreateCsvFileToConstructionInfoConstractor(dbControl); // CSVファイル作成
            if (iRes < iCreateCsv)
            {
                return iCreateCsv;
            }

            // All three entries are filled from the company row count saved during CSV creation.
            dcOutputCount.Add("会社情報", _stCompanyExportCount.ToString());
            dcOutputCount.Add("工事情報", _stCompanyExportCount.ToString());
            dcOutputCount.Add("工事別施工体系情報", _stCompanyExportCount.ToString());

            return iRes;
        }

        /// <summary>
        /// 元請の場合の圧縮を行う
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public int ExecuteOutputZipFileToConstructionInfoConstractor(SqliteController.DbControl dbControl)
        {
            var res = 0;
            //改ざん防止
            var iTemperProof = _objTamperProof.CreateTamperCheckFile(SummaryFileName, CharCode, PassWord);

            // The tamper-check file is written before the archive, so a failure here returns
            // before any zip exists.
            if (res < iTemperProof)
            {
                return iTemperProof;
            }

            // Company data for the user's own codes supplies the corporate number from its first
            // row. With no row, the number stays empty and SelectReporterCode receives an empty
            // string.
            var dtCompanyInfo = GetCompanyData(dbControl, OwnKyosaiKeiyakuCode, OwnBranchCode);

            string corporateNumber = "";
            if (0 < dtCompanyInfo.Rows.Count)
            {
                corporateNumber = dtCompanyInfo.Rows[0]["corporate_number"].ToString();
            }
            // The reporter code returned here goes into the zip name right after
            // FileNameDistributor.
            var stShutaisha = SelectReporterCode(OwnKyosaiKeiyakuCode, corporateNumber);
            var now = DateTime.Now;
            // Fourteen-digit local timestamp: a four-digit year, then month, day, 24-hour hour,
            // minute and second, two digits each.
            var stDateTime = now.ToString("yyyyMMddHHmmss");
            // 表示用工事コードをファイル名に使用する
            string constructionCode = _objCurrentCond.SelectedApplicationConstructionCode;
            // Falls back to the internal construction code when the display code is null or empty.
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = _objCurrentCond.SelectedConstructionCode;
            }
            // The prefix is followed directly by the contractor name. FileNameConnector then
            // separates the construction code, FileNameDistributor plus the reporter code, and the
            // timestamp, and .zip ends the name. Each variable part passes through
            // RemoveProhibitFilePathCharSupportingSqlite first.
            var stExportZipFileName =
                stExportZipFileNameTop + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName) + FileNameConnector +
                BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(constructionCode) + FileNameConnector +
                FileNameDistributor + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stShutaisha) + FileNameConnector + stDateTime + stExtensionZip;
            // The archive is created in the temporary folder first and only copied to the target
            // afterwards.
            var workZipFilePath = Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stExportZipFileName);

            //Zipファイル作成
            var iZip = _objZipFileArchiver.ExecuteCompress(workZipFilePath, PassWord, CharCode);
            if (res < iZip)
            {
                return iZip;
            }
            // Overwrites a file of the same name in TargetFolderPath. Copy errors are not caught
            // here and reach the caller.
            File.Copy(workZipFilePath, Path.Combine(TargetFolderPath, stExportZipFileName), true);

            // Stores the temporary path, not the path of the copy in TargetFolderPath.
            GenerateFileInfo.Put("WorkZipFileName", workZipFilePath);

            return res;

        }

        //**************************************************************
        // int ExecuteOutputCsvFileToConstructionInfoSubcon()
        //  各種情報のCSVファイルを作る（下請用）
        //**************************************************************
        public int ExecuteOutputCsvFileToConstructionInfoSubcon(SqliteController.DbControl dbControl, out Dictionary<string, string> dcOutputCount)
        {
            int iRes = 0;
            dcOutputCount = new Dictionary<string, string>();

            int iCreateCsv = CreateCsvFileToConstructionInfoSubcon(dbControl); // CSVファイル作成
            if (iRes < iCreateCsv)
            {
                return iCreateCsv;
            }

            // The subcontractor CSV step does not update _stCompanyExportCount, so these entries
            // carry whatever value it already holds, which starts as an empty string.
            dcOutputCount.Add("会社情報", _stCompanyExportCount.ToString());
            dcOutputCount.Add("工事情報", _stCompanyExportCount.ToString());
            dcOutputCount.Add("工事別施工体系情報", _stCompanyExportCount.ToString());

            return iRes;
        }

        /// <summary>
        /// 下請の場合の圧縮を行う
        /// </summary>
        /// <param name="dbControl"></param>
        /// <returns></returns>
        public int ExecuteOutputZipFileToConstructionInfoSubcon(SqliteController.DbControl dbControl)
        {
            // Repeats the contractor zip steps line for line: tamper-check file, own-company
            // lookup, zip name, compression in the temporary folder, then copy to the target.
            var res = 0;
            //改ざん防止
            var iTemperProof = _objTamperProof.CreateTamperCheckFile(SummaryFileName, CharCode, PassWord);
            if (res < iTemperProof)
            {
                return iTemperProof;
            }

            var dtCompanyInfo = GetCompanyData(dbControl, OwnKyosaiKeiyakuCode, OwnBranchCode);

            string corporateNumber = "";
            if (0 < dtCompanyInfo.Rows.Count)
            {
                corporateNumber = dtCompanyInfo.Rows[0]["corporate_number"].ToString();
            }
            var stShutaisha = SelectReporterCode(OwnKyosaiKeiyakuCode, corporateNumber);
            var now = DateTime.Now;
            var stDateTime = now.ToString("yyyyMMddHHmmss");
            // 表示用工事コードをファイル名に使用する
            string constructionCode = _objCurrentCond.SelectedApplicationConstructionCode;
            if (string.IsNullOrEmpty(constructionCode))
            {
                constructionCode = _objCurrentCond.SelectedConstructionCode;
            }
            var stExportZipFileName =
                stExportZipFileNameTop + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName) + FileNameConnector +
                BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(constructionCode) + FileNameConnector +
                FileNameDistributor + BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stShutaisha) + FileNameConnector + stDateTime + stExtensionZip;
            var workZipFilePath = Path.Combine(_objCurrentCond.TemporaryDirectoryPath, stExportZipFileName);

            //Zipファイル作成
            var iZip = _objZipFileArchiver.ExecuteCompress(workZipFilePath, PassWord, CharCode);
            if (res < iZip)
            { return iZip; }
            File.Copy(workZipFilePath, Path.Combine(TargetFolderPath, stExportZipFileName), true);

            GenerateFileInfo.Put("WorkZipFileName", workZipFilePath);

            return res;

        }

        //**************************************************************
        // int CreateCsvFileToConstructionInfoConstractor()
        //    工事情報のCSVファイル作成処理（元請用）
        //
        //  戻り値　0:正常　0以外:エラー
        //**************************************************************
        public int CreateCsvFileToConstructionInfoConstractor(SqliteController.DbControl dbControl)
        {
            // Each of the three sections runs the same steps: query, stop on a positive code, stop
            // with iErrorNothingRecord on zero rows, map rows to CSV objects, set the pack file
            // name, write. The first failure returns at once, so later files are not written and
            // earlier ones are left as written.
            int iRes = 0;

            // 会社情報
            DataTable objDataTableCompanyInfo = new DataTable();
            // Company rows for the selected contract and branch go through the single-row helper,
            // where any non-SQLite exception becomes iErrorMoreThanOneRecord.
            int iGetListCompanyInfo = GetCompanyInfoConstractor(dbControl, out objDataTableCompanyInfo);
            if (iRes < iGetListCompanyInfo)
            {
                return iGetListCompanyInfo;
            }
            // No rows counts as an error at this level, although the query helpers themselves
            // return 0 for an empty result.
            if (objDataTableCompanyInfo.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }
            List<CompanyInfoCsv> lstCompanyInfo = new List<CompanyInfoCsv>();
            lstCompanyInfo = ConvertToList<CompanyInfoCsv>(objDataTableCompanyInfo);

            // Saved for the count dictionary; only this contractor path sets it.
            _stCompanyExportCount = lstCompanyInfo.Count().ToString();

            // The shared manipulator keeps the target file name as state, so the name must be set
            // right before each write.
            _objManupuateCsv.PackCsvFileName = stCompanyFileName;
            // iModeNew (0) is passed as the mode, with false as the last argument, for all three
            // files.
            int iCreateCsvSummaryFile = _objManupuateCsv.CreateCsvFile<CompanyInfoCsv, CompanyInfoMapper>(lstCompanyInfo, iModeNew, false);
            if (iRes < iCreateCsvSummaryFile)
            {
                NLogger.Error("CreateCsvFile0:" + iCreateCsvSummaryFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvSummaryFile;
            }

            // 工事情報
            DataTable objDataTableConstructinoInfo = new DataTable();
            // Both paths share this construction query, which binds only the selected contract,
            // branch and construction codes.
            int iGetListConstructionInfo = GetConstructionInfo(dbControl, out objDataTableConstructinoInfo);
            if (iRes < iGetListConstructionInfo)
            {
                return iGetListConstructionInfo;
            }
            if (objDataTableConstructinoInfo.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }
            
            List<ConstructionInfoCsv> lstConstractionInfo = new List<ConstructionInfoCsv>();
            lstConstractionInfo = ConvertToList<ConstructionInfoCsv>(objDataTableConstructinoInfo);

            _objManupuateCsv.PackCsvFileName = stConstractFileName;
            int iCreateCsvFukaizFile = _objManupuateCsv.CreateCsvFile<ConstructionInfoCsv, ConstructionInfoMapper>(lstConstractionInfo, iModeNew, false);
            if (iRes < iCreateCsvFukaizFile)
            {
                NLogger.Error("CreateCsvFile1:" + iCreateCsvFukaizFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvFukaizFile;
            }


            // 工事別施工体系情報
            DataTable objDataTableConstructTree = new DataTable();
            // The contractor tree is selected by the user's own codes and the construction code,
            // through the list helper, so several rows can come back.
            int iGetListConstructTree = GetConstructTreeConstractor(dbControl, out objDataTableConstructTree);
            if (iRes < iGetListConstructTree)
            {
                return iGetListConstructTree;
            }
            if (objDataTableConstructTree.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }

            List<ConstructionTreeCsv> lstConstractTree = new List<ConstructionTreeCsv>();
            lstConstractTree = ConvertToList<ConstructionTreeCsv>(objDataTableConstructTree);

            _objManupuateCsv.PackCsvFileName = stConstractTree;
            int iCreateCsvKoujikaizFile = _objManupuateCsv.CreateCsvFile<ConstructionTreeCsv, ConstructionTreeMapper>(lstConstractTree, iModeNew, false);
            if (iRes < iCreateCsvKoujikaizFile)
            {
                NLogger.Error("CreateCsvFile2:" + iCreateCsvKoujikaizFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvKoujikaizFile;
            }

            return iRes;
        }

        //**************************************************************
        // int CreateCsvFileToConstructionInfoSubcon()
        //    工事情報のCSVファイル作成処理（下請用）
        //
        //  戻り値　0:正常　0以外:エラー
        //**************************************************************
        public int CreateCsvFileToConstructionInfoSubcon(SqliteController.DbControl dbControl)
        {
            // Same three-file sequence and error codes as the contractor version. It differs in
            // the company and tree queries, which bind the First, Upper and Own codes and read
            // through the list helper. It also does not set _stCompanyExportCount.
            int iRes = 0;

            // 会社情報
            DataTable objDataTableCompanyInfo = new DataTable();
            // Unlike the contractor path, company rows come from the list helper, so several
            // companies can be written to the CSV.
            int iGetListCompanyInfo = GetCompanyInfoSubcon(dbControl, out objDataTableCompanyInfo);
            if (iRes < iGetListCompanyInfo)
            {
                return iGetListCompanyInfo;
            }
            if (objDataTableCompanyInfo.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }
            List<CompanyInfoCsv> lstCompanyInfo = new List<CompanyInfoCsv>();
            lstCompanyInfo = ConvertToList<CompanyInfoCsv>(objDataTableCompanyInfo);

            _objManupuateCsv.PackCsvFileName = stCompanyFileName;
            int iCreateCsvSummaryFile = _objManupuateCsv.CreateCsvFile<CompanyInfoCsv, CompanyInfoMapper>(lstCompanyInfo, iModeNew, false);
            if (iRes < iCreateCsvSummaryFile)
            {
                NLogger.Error("CreateCsvFile0:" + iCreateCsvSummaryFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvSummaryFile;
            }

            // 工事情報
            DataTable objDataTableConstructinoInfo = new DataTable();
            int iGetListConstructionInfo = GetConstructionInfo(dbControl, out objDataTableConstructinoInfo);
            if (iRes < iGetListConstructionInfo)
            {
                return iGetListConstructionInfo;
            }
            if (objDataTableConstructinoInfo.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }
            List<ConstructionInfoCsv> lstConstractionInfo = new List<ConstructionInfoCsv>();
            lstConstractionInfo = ConvertToList<ConstructionInfoCsv>(objDataTableConstructinoInfo);

            _objManupuateCsv.PackCsvFileName = stConstractFileName;
            int iCreateCsvFukaizFile = _objManupuateCsv.CreateCsvFile<ConstructionInfoCsv, ConstructionInfoMapper>(lstConstractionInfo, iModeNew, false);
            if (iRes < iCreateCsvFukaizFile)
            {
                NLogger.Error("CreateCsvFile1:" + iCreateCsvFukaizFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvFukaizFile;
            }


            // 工事別施工体系情報
            DataTable objDataTableConstructTree = new DataTable();
            // The subcontractor tree query binds all nine codes set on this model.
            int iGetListConstructTree = GetConstructTreeSubcon(dbControl, out objDataTableConstructTree);
            if (iRes < iGetListConstructTree)
            {
                return iGetListConstructTree;
            }
            if (objDataTableConstructTree.Rows.Count == 0)
            {
                iRes = iErrorNothingRecord;
                return iRes;
            }
            List<ConstructionTreeCsv> lstConstractTree = new List<ConstructionTreeCsv>();
            lstConstractTree = ConvertToList<ConstructionTreeCsv>(objDataTableConstructTree);

            _objManupuateCsv.PackCsvFileName = stConstractTree;
            int iCreateCsvKoujikaizFile = _objManupuateCsv.CreateCsvFile<ConstructionTreeCsv, ConstructionTreeMapper>(lstConstractTree, iModeNew, false);
            if (iRes < iCreateCsvKoujikaizFile)
            {
                NLogger.Error("CreateCsvFile2:" + iCreateCsvKoujikaizFile.ToString());
                NLogger.Error(Environment.StackTrace);
                return iCreateCsvKoujikaizFile;
            }

            return iRes;
        }

        // DataTableを指定したモデルクラスのリストに詰め替える
        // 例：List<TestModel> lstTest = ConvertToList<TestModel>(objDataTable);
        private List<T> ConvertToList<T>(DataTable objTable)
        {
            // Column names and the type's properties are read once per table and reused for every
            // row.
            List<string> vColumns = objTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            var vProperties = typeof(T).GetProperties();

            // Rows become objects in table order; an empty table gives an empty list.
            return objTable.AsEnumerable().Select(row => GetT<T>(row, vColumns, vProperties)).ToList();
        }
        private T GetT<T>(DataRow objRow, List<string> lstColumnName, System.Reflection.PropertyInfo[] objProperties)
        {
            // T needs a public parameterless constructor because Activator.CreateInstance is used.
            T vT = (T)Activator.CreateInstance(typeof(T));
            foreach (var property in objProperties)
            {
                // Only properties whose name exactly equals a column name, case included, are
                // filled; all others keep their defaults. For example, a property corporate_number
                // is set from the column corporate_number, but CorporateNumber would not be.
                if (lstColumnName.Contains(property.Name))
                {
                    // Each cell goes through Util.DbNullCheck with string.Empty as the fallback
                    // before it is assigned. SetValue throws if the result does not fit the
                    // property type.
                    var value = Util.DbNullCheck(objRow[property.Name], string.Empty);
                    property.SetValue(vT, value, null);
                }
            }
            return vT;
        }

        /// <summary>
        /// Multi-row query helper. It returns 0 with the table, or logs the SQL and the error and
        /// returns iErrorSqlite for a SQLiteException. Other exceptions are not caught and reach
        /// the caller.
        /// </summary>
        private int GetListFromSqlite(SqliteController.DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            try
            {
                objDataTable = dbControl.QuerySelect(stSql, lstParams.ToArray());
                return iRes;
            }
            catch (SQLiteException exL)
            {
                NLogger.Error(stSql);
                NLogger.Error(exL);

                iRes = iErrorSqlite;
                return iRes;
            }
        }

        /// <summary>
        /// Single-row counterpart built on QuerySelectOne. Unlike the list helper, it also catches
        /// every other exception and maps it to iErrorMoreThanOneRecord.
        /// </summary>
        private int GetDataFromSqlite(SqliteController.DbControl dbControl, string stSql, SQLiteParameter[] lstParams, out DataTable objDataTable)
        {
            int iRes = 0;
            // The out table starts empty and stays that way when the query throws, so callers get
            // a non-null empty table together with any error code.
            objDataTable = new DataTable();

            try
            {
                objDataTable = dbControl.QuerySelectOne(stSql, lstParams.ToArray());
            }
            catch (SQLiteException exL)
            {
                NLogger.Error(stSql);
                NLogger.Error(exL);

                iRes = iErrorSqlite;
                return iRes;
            }
            catch (Exception ex)
            {
                // C# requires this general catch to come after the SQLiteException catch, and that
                // order keeps SQLite errors at code 7001.
                NLogger.Error(stSql);
                NLogger.Error(ex);

                // このエラーになった場合は不具合発生の想定
                iRes = iErrorMoreThanOneRecord;
                return iRes;
            }

            return iRes;
        }

        /// <summary>
        /// 工事情報を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetConstructionInfo(SqliteController.DbControl dbControl, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            var parameters = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", BranchCode),
                new SQLiteParameter("@construction_code", ConstructionCode)
            };
            var lstSql = Sql.OutputConstructionInfoSql.GetSelectConstructionInfo();
            // Only the first statement of the returned SQL collection is run, through the
            // single-row helper.
            var iGetList = GetDataFromSqlite(dbControl, lstSql[0], parameters, out objDataTable);
            if (iRes < iGetList)
            {
                return iGetList;
            }

            return iRes;
        }

        /// <summary>
        /// 元請の場合の会社情報を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetCompanyInfoConstractor(SqliteController.DbControl dbControl, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            var parameters = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", BranchCode)
            };
            var lstSql = Sql.OutputConstructionInfoSql.GetSelectCompanyConstructor();
            int iGetList = GetDataFromSqlite(dbControl, lstSql[0], parameters, out objDataTable);
            if (iRes < iGetList)
            {
                return iGetList;
            }

            return iRes;
        }

        /// <summary>
        /// 下請の場合の会社情報を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="objDataTable"></param>
        /// <returns></returns>
        private int GetCompanyInfoSubcon(SqliteController.DbControl dbControl, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            // Nine values are bound: the selected, first-tier, upper-tier and own contract and
            // branch codes, plus the construction code.
            var parameters = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", BranchCode),
                new SQLiteParameter("@construction_code", ConstructionCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", FirstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code", UpperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code", UpperBranchCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code", OwnKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", OwnBranchCode)
            };
            var lstSql = Sql.OutputConstructionInfoSql.GetSelectCompanySubcon();
            int iGetList = GetListFromSqlite(dbControl, lstSql[0], parameters, out objDataTable);
            if (iRes < iGetList)
            {
                return iGetList;
            }

            return iRes;
        }

        /// <summary>
        /// 元請の工事別施工体系情報を取得する
        /// </summary>
        /// <returns></returns>
        private int GetConstructTreeConstractor(SqliteController.DbControl dbControl, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            // Binds the own codes, not the selected ones. On this path the two contract codes are
            // equal, but the own branch code may differ from the selected branch code.
            var parameters = new[]
            {
                new SQLiteParameter("@own_kyosai_keiyaku_code", OwnKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", OwnBranchCode),
                new SQLiteParameter("@construction_code", ConstructionCode)
            };
            var lstSql = Sql.OutputConstructionInfoSql.GetSelectConstructionTreeConstractor();
            var iGetList = GetListFromSqlite(dbControl, lstSql[0], parameters, out objDataTable);

            if (iRes < iGetList)
            {
                return iGetList;
            }

            return iRes;
        }

        /// <summary>
        /// 下請の工事別施工体系情報を取得する
        /// </summary>
        /// <returns></returns>
        private int GetConstructTreeSubcon(SqliteController.DbControl dbControl, out DataTable objDataTable)
        {
            int iRes = 0;
            objDataTable = new DataTable();

            var parameters = new[]
            {
                new SQLiteParameter("@kyosai_keiyaku_code", KyosaiKeiyakuCode),
                new SQLiteParameter("@branch_code", BranchCode),
                new SQLiteParameter("@own_kyosai_keiyaku_code", OwnKyosaiKeiyakuCode),
                new SQLiteParameter("@own_branch_code", OwnBranchCode),
                new SQLiteParameter("@first_kyosai_keiyaku_code", FirstKyosaiKeiyakuCode),
                new SQLiteParameter("@first_branch_code", FirstBranchCode),
                new SQLiteParameter("@upper_kyosai_keiyaku_code", UpperKyosaiKeiyakuCode),
                new SQLiteParameter("@upper_branch_code", UpperBranchCode),
                new SQLiteParameter("@construction_code", ConstructionCode)
            };
            var lstSql = Sql.OutputConstructionInfoSql.GetSelectConstructionTreeSubcon();
            var iGetList = GetListFromSqlite(dbControl, lstSql[0], parameters, out objDataTable);
            if (iRes < iGetList)
            {
                return iGetList;
            }

            return iRes;
        }
        #endregion メソッド

    }
}
