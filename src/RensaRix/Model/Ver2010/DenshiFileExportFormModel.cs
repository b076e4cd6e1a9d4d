/*
 * Builds the electronic working-history and construction-info CSV files, packs them into
 * password-protected zips, and runs the SQLite queries and work-table updates the export screen
 * needs. A GenerateFile variant first copies its HashMap into private fields.
 * GenerateWorkingReport and its helpers then pass those values, a per-period file ID and a day
 * list to OutputDenshiWorkingHistoryInfoModel. ExecuteOutputZipFile or
 * ExecuteOutputZipFileForSpecialZipSplit later reads the same fields, so a GenerateFile call must
 * come first. Results follow one convention: 0 means success, and a positive value is an error
 * code that stops the run and is passed straight back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Resources;
using System.Data;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Sql;
using RensaRix.Model.Ver2010.Sql;
using RensaRix.ViewModel.Ver2010;
using BrisaTra;
using SqliteController;
using System.Data.SQLite;

namespace RensaRix.Model.Ver2010
{
    public class DenshiFileExportFormModel : BaseModel
    {
        /// <summary>
        /// Length that GenerateFileId holds the file ID to; 64 is the character count of a SHA-256
        /// digest written as hex.
        /// </summary>
        public const int iFileIDLength = 64; // ファイルIDの長さ
        /// <summary>
        /// Scratch map that GenerateWorkingReport fills from the current fields before passing it
        /// to GetReportingDateList. It is public and reused across calls, so keys put by an earlier
        /// call stay until overwritten.
        /// </summary>
        public HashMap Map { get; set; }

        // 出力ファイル名リスト.
        public List<string> ListOutputFileName { get; set; }

        // 作成したCSVファイルリストを取得.
        public List<HashMap> ListTemplateFile { get; set; }
        /// <summary>
        /// Compared with the loop index in GenerateWorkingReportSubForSpecialFileSplit: pass 0
        /// builds the first-half file and pass 1 builds the second-half file.
        /// </summary>
        private const int FirstHalf = 0; // 月5日締めを上半期と下半期に分けて帳票出力を行う際の上半期者を示す為の定数

        // 現在の条件
        private CurrentCondition _objCurrentCond;

        // 圧縮処理
        private readonly ZipFileArchiver.ZipFileArchive _objZipFileArchiver;

        // 作成したCSVファイルの件数
        private int _countOfCsvFiles;

        // このフラグが立っている場合には、按分結果を出力対象とする.
        public bool IsProrateResult { get; set; }

        // 改正日前日までのファイル記録用フォルダ名
        public string TempFolderOfBeforeAmendmentDate { get; set; }

        // 改正日からのファイル記録用フォルダ名
        public string TempFolderOfAfterAmendmentDate { get; set; }

        /// <summary>
        /// These fields hold one export request. GenerateFile, GenerateFileMonthHalfProrate and
        /// GenerateFileMultipleConstruction overwrite them from the request map, and the report
        /// generators, GenerateFileId and both zip methods read them afterwards.
        /// _outputOperationType picks the branch in GenerateFile and in both zip methods.
        /// </summary>
        private string _outputOperationType = string.Empty;
        private string _reportingCompanyKyosaiKeiyakuCode = string.Empty;
        private string _reportingCompanyBranchCode = string.Empty;
        private string _reportingCompanyKyosaiKeiyakuName = string.Empty;
        private string _constructionCode = string.Empty;
        private string _primeKyosaiKeiyakuCode = string.Empty;
        private string _primeBranchCode = string.Empty;
        private string _firstCompanyCode = string.Empty;
        private string _firstBranchCode = string.Empty;
        private string _sendToCompanyCode = string.Empty;
        private string _sendToBranchCode = string.Empty;
        private string _sendStart = string.Empty;
        private string _sendEnd = string.Empty;
        private string _reportingDate = string.Empty;
        /// <summary>
        /// Used in every zip file name and also as an input to GenerateFileId, so one request value
        /// ties together the file IDs and zip names of a run.
        /// </summary>
        private string _createdAt = string.Empty;
        /// <summary>
        /// Held as a two-character string after padding. GenerateWorkingReport parses it with
        /// int.Parse and compares it with "99" to decide whether the amendment-date check runs.
        /// </summary>
        private string _cutoffDate = string.Empty;
        /// <summary>
        /// Passed to each CSV model, to the zip archiver and into the file-history map.
        /// </summary>
        private string _password = string.Empty;
        /// <summary>
        /// Taken from the FOLDER_NAME key and set as TargetFolderPath on each CSV model.
        /// </summary>
        private string _outputFolder = string.Empty;
        /// <summary>
        /// Overwritten by every GenerateFileId call and read right after it when the next model is
        /// built, so it holds the ID for the period currently being written.
        /// </summary>
        private string _fileId = string.Empty;

        // 圧縮ファイルの文字コード
        private string CharCode = "shift_jis";

        // 按分対象元締会社コード、本支店コード、現場コード
        private string _prorateDestinationKyosaiKeiyakuCode = string.Empty;
        /// <summary>
        /// The three prorate destination codes go into the paramSet handed to the CSV model only
        /// when IsProrateResult is true; otherwise the model gets an empty map.
        /// </summary>
        private string _prorateDestinationBranchCode = string.Empty;
        private string _prorateDestinationConstructionCode = string.Empty;

        /// <summary>
        /// Only GenerateFileMultipleConstruction sets these.
        /// GenerateWorkingReportMultipleConstruction copies them unchanged into ReportStartDate and
        /// ReportEndDate.
        /// </summary>
        private string _startDay = string.Empty;
        private string _endDay = string.Empty;
        /// <summary>
        /// When non-empty, GenerateFileId hashes this instead of _constructionCode.
        /// GenerateFileMonthHalfProrate does not assign it, so that path hashes whatever value an
        /// earlier call left here.
        /// </summary>
        private string _applicationConstructionCode = string.Empty;
        /// <summary>
        /// Each zip created by either zip method is appended here. Nothing in this class clears the
        /// list, so it grows across calls on the same instance.
        /// </summary>
        public List<FileInfo> ZipFileList { get; set; }

        // コンストラクタ
        public DenshiFileExportFormModel(CurrentCondition currentCondition)
        {
            // currentCondition must not be null. Its TemporaryDirectoryPath is read at once to
            // create the archiver, and the zip methods later read its selected contractor,
            // construction and output-folder values.
            this.Map = new HashMap();
            this.ListOutputFileName = new List<string>();
            this.ListTemplateFile = new List<HashMap>();
            _objCurrentCond = currentCondition;
            // The archiver starts on the temporary directory. Each zip method sets
            // TargetFolderPath again before compressing, because
            // ExecuteOutputZipFileForSpecialZipSplit moves it to the amendment-date folders.
            this._objZipFileArchiver = new ZipFileArchiver.ZipFileArchive(_objCurrentCond.TemporaryDirectoryPath);
            this.IsProrateResult = false;
            this.ZipFileList = new List<FileInfo>();
        }
        /// <summary>
        /// 工事一覧情報を取得する。(作業員履歴情報ファイル作成時用)
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>作成日リストの先頭から末日までの作業日範囲の電子出力工事一覧情報テーブルのデータ.</returns>
        public DataTable SearchConstructionListForWorkingReport(DbControl dbControl, HashMap map)
        {
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Binds six map values as named SQLite parameters, among them the construction start
            // and completion dates. The SQL text comes from DenshiFileExportFormSql, and the
            // query's rows are returned as a DataTable.
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branch_code", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@construction_starting_date", map.Get("construction_starting_date")));
            paramList.Add(new SQLiteParameter("@construction_completion_date", map.Get("construction_completion_date")));
            paramList.Add(new SQLiteParameter("@electronic_application_status", map.Get("electronic_application_status")));
            paramList.Add(new SQLiteParameter("@branch_business_code", map.Get("branch_business_code")));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlSearchConstructionForWorkingReport();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }
        /// <summary>
        /// 工事一覧情報を取得する。(工事関係情報ファイル作成時用)
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>工事一覧情報テーブルのデータ</returns>
        public DataTable SearchConstructionListForConstructionInfo(DbControl dbControl, HashMap map)
        {
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Same as the working-report search but without the two date bounds, so only company,
            // branch, application status and branch business code are bound.
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branch_code", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@electronic_application_status", map.Get("electronic_application_status")));
            paramList.Add(new SQLiteParameter("@branch_business_code", map.Get("branch_business_code")));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlSearchConstructionForConstructionInfo();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }
        /// <summary>
        /// 電子ファイルを出力する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>処理件数</returns>
        public int GenerateFile(DbControl dbControl, HashMap map, bool isSpecialZipSplit = false)
        {
            // 必要なデータをセットしておく.
            _outputOperationType = map.Get("OutputOperationType");
            // Copies the request into fields before dispatch. The generators and the later zip
            // call take their values from these fields, not from the map.
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            _constructionCode = map.Get("construction_code");
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendStart = map.Get("SendStartDate");
            _sendEnd = map.Get("SendEndDate");
            _reportingDate = map.Get("reporting_date");
            _createdAt = map.Get("CREATED_AT");
            string cutoffDate = map.Get("cutoff_date"); // 締日
            // A one-character cutoff is left-padded, so "5" becomes "05". An empty or
            // two-character value passes through unchanged.
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            _cutoffDate = cutoffDate;
            _password = map.Get("password");
            _outputFolder = map.Get("FOLDER_NAME");
            _prorateDestinationKyosaiKeiyakuCode = map.Get("prorate_destination_kyosai_keiyaku_code");
            _prorateDestinationBranchCode = map.Get("prorate_destination_branch_code");
            _prorateDestinationConstructionCode = map.Get("prorate_destination_construction_code");
            _applicationConstructionCode = map.Get("application_construction_code");

            int iRet = 0;

            // Both workingReport types run the same generator. The type travels on in
            // _outputOperationType, which the CSV model and the zip methods use to tell them
            // apart. An unknown type returns 0 and leaves _countOfCsvFiles as the previous run set
            // it.
            switch (_outputOperationType)
            {
                case "workingReport":
                    // 帳票出力タブ | 作業員出員履歴.
                    iRet = GenerateWorkingReport(dbControl, isSpecialZipSplit);
                    break;
                case "workingReport2":
                    // 帳票出力タブ | 作業員出員履歴(作業員明細書).
                    iRet = GenerateWorkingReport(dbControl, isSpecialZipSplit);
                    break;
                // The construction report writes one CSV, so the count is set to 1 whatever
                // GenerateConstructionReport returns, including when it returns an error code.
                case "constructionInfo":
                    // 帳票出力タブ | 工事情報.
                    iRet = GenerateConstructionReport(dbControl);
                    // 〇件作成の表示用に件数を1にする.
                    _countOfCsvFiles = 1;
                    break;
                default:
                    break;
            }

            return iRet;

        }

        /// <summary>
        /// 電子ファイル(作業員出員履歴情報)を月半分按分して出力する(締日が5,10,15日の場合)
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map">出力条件何もかもが入ったKeyValuePair</param>
        /// <param name="sendStartDate">報告開始日</param>
        /// <param name="sendEndDate">報告終了日</param>
        /// <param name="cutoffDt">締日</param>
        /// <param name="isFirstHalf">上半期か下半期か</param>
        /// <returns></returns>
        public int GenerateFileMonthHalfProrate(DbControl dbControl, HashMap map, string sendStartDate, string sendEndDate, DateTime cutoffDt, bool isFirstHalf)
        {
            // 必要なデータをセットしておく.
            _outputOperationType = map.Get("OutputOperationType");
            // Loads the same fields as GenerateFile apart from _applicationConstructionCode. It
            // then writes one half-month file for the given period instead of walking the
            // reporting-date list.
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            _constructionCode = map.Get("construction_code");
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendStart = map.Get("SendStartDate");
            _sendEnd = map.Get("SendEndDate");
            _reportingDate = map.Get("reporting_date");
            _createdAt = map.Get("CREATED_AT");
            string cutoffDate = map.Get("cutoff_date"); // 締日
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            _cutoffDate = cutoffDate;
            _password = map.Get("password");
            _outputFolder = map.Get("FOLDER_NAME");
            _prorateDestinationKyosaiKeiyakuCode = map.Get("prorate_destination_kyosai_keiyaku_code");
            _prorateDestinationBranchCode = map.Get("prorate_destination_branch_code");
            _prorateDestinationConstructionCode = map.Get("prorate_destination_construction_code");
            // sendStartDate and sendEndDate reach the report model as they are and are also parsed
            // for their day numbers, so they must be in a form Util.FormatDateTimeFromString
            // accepts.
            return GenerateWorkingReportMonthHalfProrate(dbControl, sendStartDate, sendEndDate, cutoffDt, isFirstHalf);
        }
        /// <summary>
        /// 指定月日で前作業員出員履歴情報テーブルのデータを物理削除する。
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public int DeleteWorkingHistoryDifferencePhysically(DbControl dbControl, HashMap map)
        {
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Returns whatever DbControl.ExecuteQuery returns for the delete statement, keyed on
            // company, branch, construction and one cutoff date.
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branch_code", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date", map.Get("working_year_month_cutoff_date")));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSQLDeleteWorkingHistoryDifference();
            return dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        /// <summary>
        /// 作業員出員簿に存在しない作業員が対象作業員出員履歴情報に含まれるか確認する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public int SearchNotRegisteredWorker(DbControl dbControl, HashMap map)
        {
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Takes the contractor from the Selected... keys rather than kyosai_keiyaku_code, and
            // the period bounds from REPORT_START_DATE and REPORT_END_DATE. Only the row count is
            // returned, so 0 means the query found no such worker.
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", map.Get("SelectedContractorKyosaiKeiyakuCode")));
            paramList.Add(new SQLiteParameter("@branch_code", map.Get("SelectedContractorBranchCode")));
            paramList.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")));
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE")));
            // SQL取得.
            string sql = CommonSql.GetSQLSearchNotRegisteredWorkerFromWorkingHistory();
            return dbControl.QuerySelect(sql, paramList.ToArray()).Rows.Count;
        }
        /// <summary>
        /// 出員のみ対象作業員出員履歴情報に対し、出員数=0の作業員が存在するか確認する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns></returns>
        public int SearchZeroStampWorker(DbControl dbControl, HashMap map)
        {
            // The SQL is requested with isOnlyHasTechnicianId set to false. The selected
            // contractor's company and branch are bound twice, once as the contractor and once as
            // the first-tier company. Only the row count is returned.
            bool isOnlyHasTechnicianId = false;
            string selectedContractorKyosaiKeiyakuCode = map.Get("SelectedContractorKyosaiKeiyakuCode");
            string selectedContractorBranchCode = map.Get("SelectedContractorBranchCode");
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosai_keiyaku_code", selectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@branch_code", selectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@construction_code", map.Get("construction_code")));
            paramList.Add(new SQLiteParameter("@first_kyosai_keiyaku_code", selectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@first_branch_code", selectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date_start", map.Get("REPORT_START_DATE")));
            paramList.Add(new SQLiteParameter("@working_year_month_cutoff_date_end", map.Get("REPORT_END_DATE")));
            // SQL取得.
            string sql = CommonSql.GetSQLSearchZeroStampWorker(isOnlyHasTechnicianId);
            return dbControl.QuerySelect(sql, paramList.ToArray()).Rows.Count;
        }

        /// <summary>
        /// パスワードを取得し、パスワード画面の初期値に設定する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="userName"></param>
        /// <param name="systemCode"></param>
        /// <param name="updatedAt"></param>
        /// <returns></returns>
        public string GetPassword(DbControl dbControl, string userName, string systemCode, out string updatedAt)
        {
            // Looks up the system-setting row for this user and system code under the category
            // "password". With no row the empty string is returned; otherwise the VALUE column of
            // the first row is returned as a string.
            string paramSystemCode = systemCode;
            updatedAt = "";
            string password = "";

            // //「sys_kind_code」、「user_name」、「システムコード」を引数として取得
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@userName", userName));
            paramList.Add(new SQLiteParameter("@categoryCode", "password"));
            paramList.Add(new SQLiteParameter("@systemCode", paramSystemCode));
            // SQL取得.
            string sql = CommonSql.GetSqlSelectSystemSettingRecord();

            DataTable dt = dbControl.QuerySelect(sql, paramList.ToArray());
            if (dt.Rows.Count < 1)
            {
                return password;
            }
            password = dt.Rows[0]["VALUE"].ToString();

            return password;
        }

        /// <summary>
        /// パスワードをヒストリーに保存する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="userName"></param>
        /// <param name="pwd"></param>
        public void SavePassword(DbControl dbControl, string userName, string systemCode, string pwd)
        {
            // nowDate is local time as yyyyMMddHHmmss, so 9:05:07 in the morning ends in 090507.
            // One parameter array, with the user as both owner and updater, goes first to the
            // delete SQL and then to the insert SQL, in that order.
            string paramSystemCode = systemCode;
            DateTime dt = DateTime.Now;
            string nowDate = dt.ToString("yyyyMMddHHmmss");

            // //「作成日時」、「sys_kind_code」、「user_name」、「システムコード」を除いてはすべてKeyとして削除
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@userName", userName));
            paramList.Add(new SQLiteParameter("@categoryCode", "password"));
            paramList.Add(new SQLiteParameter("@systemCode", paramSystemCode));
            paramList.Add(new SQLiteParameter("@value", pwd));
            paramList.Add(new SQLiteParameter("@updatedAt", nowDate));
            paramList.Add(new SQLiteParameter("@updatedUser", userName));

            // SQL取得.
            string sql = CommonSql.GetSqlDeleteSystemSettingRecord();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
            sql = CommonSql.GetSqlInsertSystemSettingRecord();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        /// <summary>
        /// 作成したCSVファイルの件数を取得する
        /// </summary>
        /// <returns>作成したCSVファイルの件数</returns>
        public int GetCountOfCreatedCsvFiles()
        {
            // Returns the counter the generators keep. They add one each time a model's
            // CanCreateCsv is true, and the constructionInfo branch of GenerateFile sets it to 1.
            return _countOfCsvFiles;
        }
        /// <summary>
        /// zipファイル出力.
        /// </summary>
        /// <returns>処理件数</returns>
        public int ExecuteOutputZipFile()
        {
            // iRet stays 0 throughout and serves as the threshold. Any positive archiver result is
            // returned as the error, and every other case ends in 0.
            int iRet = 0;
            string fileName = string.Empty;

            string FolderIdStr = string.Empty;

            // Each branch builds the base name from a model header, FileNameConnector and the
            // selected contractor name passed through
            // Util.RemoveProhibitFilePathCharSupportingSqlite. It also picks the folder ID string
            // later given to the file-history export. An unknown type leaves the name empty, so
            // the zip is named from the connector, creation time and extension alone.
            switch (_outputOperationType)
            {
                case "workingReport":
                    // 帳票出力タブ | 作業員出員履歴.
                    fileName = OutputDenshiWorkingHistoryInfoModel.stFileNameHeader
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName);
                    FolderIdStr = "32";
                    break;
                case "workingReport2":
                    // 帳票出力タブ | 作業員出員履歴(作業員明細書).
                    fileName = OutputDenshiWorkingHistoryInfoModel.stFileNameHeader
                              + FileNameConnector + OutputDenshiWorkingHistoryInfoModel.stFileNameOptionDiff
                              + FileNameConnector 
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName);
                    FolderIdStr = "32";
                    break;
                case "constructionInfo":
                    // 帳票出力タブ | 工事情報.
                    string selectedApplicationConstructionCode = _objCurrentCond.SelectedApplicationConstructionCode;
                    // The application construction code is preferred in the name; the plain
                    // construction code is used only when it is null or empty.
                    if (string.IsNullOrEmpty(selectedApplicationConstructionCode))
                    {
                        selectedApplicationConstructionCode = _objCurrentCond.SelectedConstructionCode;
                    }

                    fileName = OutputDenshiConstructionInfoModel.stConstractFileName
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName)
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(selectedApplicationConstructionCode);
                    FolderIdStr = "31";
                    break;
                default:
                    break;
            }

            string createdAt = this._createdAt;

            // Name layout is the base name, the connector, the CREATED_AT value from the request,
            // then .zip. The file is written inside the temporary directory that is being
            // compressed.
            string zipFileName = fileName + FileNameConnector + createdAt + stExtensionZip;
            string targetFileFullPath = Path.Combine(_objCurrentCond.TemporaryDirectoryPath, zipFileName);

            // TargetFolderPath is reset here because the split variant leaves the shared archiver
            // pointing at an amendment-date folder.
            _objZipFileArchiver.TargetFolderPath = this._objCurrentCond.TemporaryDirectoryPath;
            // Compresses with the request password and the shift_jis character code held in
            // CharCode.
            int ret = _objZipFileArchiver.ExecuteCompress(targetFileFullPath, this._password, this.CharCode);
            if (iRet < ret)
            {
                return ret;
            }
            // The zip is recorded only after a non-error compress, so a failed archive is not
            // added to ZipFileList.
            ZipFileList.Add(new FileInfo(targetFileFullPath));
            // workingReport2 zips stay in the temporary directory and are only added to
            // ZipFileList. Every other type is copied to OutputDirPath, replacing any file of the
            // same name, and logged through IoFileHistoryFormViewModel with the password in its
            // map.
            if (_outputOperationType != "workingReport2")
            {
                File.Copy(targetFileFullPath, Path.Combine(_objCurrentCond.OutputDirPath, zipFileName), true);
                // 帳票出力 --> ログ出力処理（作業員出員履歴/工事月報）.
                IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
                ioFileHistoryFormVM.Map.Put("password", this._password);
                // The history entry receives the temporary-directory path, not the path of the
                // copy in OutputDirPath.
                ioFileHistoryFormVM.ExportFileHistory(FolderIdStr, new string[] { targetFileFullPath });
            }
            return iRet;
        }

        /// <summary>
        /// zipファイル出力.
        /// </summary>
        /// <returns>処理件数</returns>
        public int ExecuteOutputZipFileForSpecialZipSplit()
        {
            // Uses the same naming and return rules as ExecuteOutputZipFile, but zips the two
            // amendment-date folders separately and adds a fixed period suffix to each file name.
            int iRet = 0;
            string fileName = string.Empty;

            string FolderIdStr = string.Empty;

            switch (_outputOperationType)
            {
                case "workingReport":
                    // 帳票出力タブ | 作業員出員履歴.
                    fileName = OutputDenshiWorkingHistoryInfoModel.stFileNameHeader
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName);
                    FolderIdStr = "32";
                    break;
                case "workingReport2":
                    // 帳票出力タブ | 作業員出員履歴(作業員明細書).
                    fileName = OutputDenshiWorkingHistoryInfoModel.stFileNameHeader
                              + FileNameConnector + OutputDenshiWorkingHistoryInfoModel.stFileNameOptionDiff
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName);
                    FolderIdStr = "32";
                    break;
                // Unlike ExecuteOutputZipFile, this branch always uses SelectedConstructionCode
                // and ignores the application construction code.
                case "constructionInfo":
                    // 帳票出力タブ | 工事情報.
                    fileName = OutputDenshiConstructionInfoModel.stConstractFileName
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedContractorKyosaiKeiyakuName)
                              + FileNameConnector
                              + Util.RemoveProhibitFilePathCharSupportingSqlite(_objCurrentCond.SelectedConstructionCode);
                    FolderIdStr = "31";
                    break;
                default:
                    break;
            }

            // TempFolderOfBeforeAmendmentDate must name an existing directory before this call,
            // since GetFiles is called on it. Only top-level files count, and an empty folder
            // produces no zip.
            var beforeDir = new DirectoryInfo(TempFolderOfBeforeAmendmentDate);
            if (0 != beforeDir.GetFiles().Length)
            {
                string createdAt = this._createdAt;
                // The zip is written inside the folder being compressed, next to its CSVs.
                string zipFileName = fileName + FileNameConnector + createdAt + FileNameConnector + "9月30日まで" + stExtensionZip;
                string targetFileFullPath = Path.Combine(TempFolderOfBeforeAmendmentDate, zipFileName);

                _objZipFileArchiver.TargetFolderPath = TempFolderOfBeforeAmendmentDate;
                int ret = _objZipFileArchiver.ExecuteCompress(targetFileFullPath, this._password, this.CharCode);
                // An error on the first folder returns at once, so the second folder is not
                // zipped.
                if (iRet < ret)
                {
                    return ret;
                }
                ZipFileList.Add(new FileInfo(targetFileFullPath));
                if (_outputOperationType != "workingReport2")
                {
                    File.Copy(targetFileFullPath, Path.Combine(_objCurrentCond.OutputDirPath, zipFileName), true);
                    // 帳票出力 --> ログ出力処理（作業員出員履歴/工事月報）.
                    IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
                    ioFileHistoryFormVM.Map.Put("password", this._password);
                    ioFileHistoryFormVM.ExportFileHistory(FolderIdStr, new string[] { targetFileFullPath });
                }
            }

            // The second folder is handled the same way. When both folders hold files, two zips
            // are added to ZipFileList; for types other than workingReport2, two copies and two
            // history entries are also made.
            var afterDir = new DirectoryInfo(TempFolderOfAfterAmendmentDate);
            if (0 != afterDir.GetFiles().Length)
            {
                string createdAt = this._createdAt;
                string zipFileName = fileName + FileNameConnector + createdAt + FileNameConnector + "10月1日以降" + stExtensionZip;
                string targetFileFullPath = Path.Combine(TempFolderOfAfterAmendmentDate, zipFileName);

                _objZipFileArchiver.TargetFolderPath = TempFolderOfAfterAmendmentDate;
                int ret = _objZipFileArchiver.ExecuteCompress(targetFileFullPath, this._password, this.CharCode);
                if (iRet < ret)
                {
                    return ret;
                }
                ZipFileList.Add(new FileInfo(targetFileFullPath));
                if (_outputOperationType != "workingReport2")
                {
                    File.Copy(targetFileFullPath, Path.Combine(_objCurrentCond.OutputDirPath, zipFileName), true);
                    // 帳票出力 --> ログ出力処理（作業員出員履歴/工事月報）.
                    IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
                    ioFileHistoryFormVM.Map.Put("password", this._password);
                    ioFileHistoryFormVM.ExportFileHistory(FolderIdStr, new string[] { targetFileFullPath });
                }
            }
            return iRet;
        }

        /// <summary>
        /// Pads the cutoff as GenerateFile does and converts both send dates with
        /// Util.FormatDateTimeStringChanger. It then returns, in ascending order, the period end
        /// dates that GetReportingListWithSelectedSpan finds between them.
        /// </summary>
        public List<DateTime> GetReportingDateList(DbControl dbControl, HashMap map)
        {
            // 必要なデータをセットしておく.
            string outputOperationType = map.Get("OutputOperationType"); 
            string primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            string primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            string constructionCode = map.Get("construction_code");
            string sendStartStr = map.Get("SendStartDate");
            string sendEndStr = map.Get("SendEndDate");
            string cutoffDate = map.Get("cutoff_date"); // 締日
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            string strCutoff = cutoffDate;

            string strSendStart = Util.FormatDateTimeStringChanger(sendStartStr, true);
            string strSendEnd = Util.FormatDateTimeStringChanger(sendEndStr, true);
            return GetReportingListWithSelectedSpan(strCutoff, strSendStart, strSendEnd);
        }

        /// <summary>
        /// 按分結果一時テーブルを初期化する
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteAllProrateResultWk2(DbControl dbControl)
        {
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlDeleteAllProrateResultWk2();
            // Runs the delete SQL with no parameters, so nothing here narrows it to the current
            // contractor.
            dbControl.ExecuteQuery(sql);
        }
        /// <summary>
        /// 按分先候補(所属) 会社、本支店、現場一時テーブルを作業中のコネクションで初期化する
        /// </summary>
        /// <param name="dbControl"></param>
        public void DeleteAllTwProrateDestinationConstructionWk2(DbControl dbControl)
        {
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlDeleteTwProrateDestinationConstructionWk2();
            // Also runs its delete SQL without parameters on the caller's connection.
            dbControl.ExecuteQuery(sql);
        }
        /// <summary>
        /// 按分先候補(所属) 会社、本支店、現場一時テーブルを挿入する
        /// 初期値として按分元と同じ現場を登録する
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertTwProrateDestinationConstructionWk2FromOriginal(DbControl dbControl, CurrentCondition currentCondition)
        {
            // パラメータをセット
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            
            // Seeds the destination work table from the currently selected contractor, branch and
            // construction, which act as the prorate origin.
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", currentCondition.SelectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", currentCondition.SelectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", currentCondition.SelectedConstructionCode));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlInsertTwProrateDestinationConstructionWk2FromOriginal();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        /// <summary>
        /// 按分先候補(所属) 会社、本支店、現場一時テーブルを更新する
        /// </summary>
        /// <param name="dbControl"></param>
        public void UpdateTwProrateDestinationConstructionWk2(DbControl dbControl, CurrentCondition currentCondition, RensaRix.ViewModel.Ver2103.DestinationConstructionInfo targetConstInfoNow, int value)
        {
            // パラメータをセット
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // The origin comes from currentCondition and the destination from targetConstInfoNow.
            // value is bound as @value for the update.
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", currentCondition.SelectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", currentCondition.SelectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", currentCondition.SelectedConstructionCode));

            paramList.Add(new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateDestinationBranchCode", targetConstInfoNow.ProrateDestinationBranchCode));
            paramList.Add(new SQLiteParameter("@prorateDestinationConstructionCode", targetConstInfoNow.ProrateDestinationConstructionCode));
            paramList.Add(new SQLiteParameter("@value", value));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlUpdateTwProrateDestinationConstructionWk2();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        /// <summary>
        /// 按分先候補(所属) 会社、本支店、現場一時テーブルを更新する(内訳)
        /// </summary>
        /// <param name="dbControl"></param>
        public void UpdateTwProrateDestinationConstructionWk2Jv(DbControl dbControl, CurrentCondition currentCondition, RensaRix.ViewModel.Ver2103.JvDestinationConstructionInfo targetConstInfoNow, int value)
        {
            // パラメータをセット
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Binds the same parameters as UpdateTwProrateDestinationConstructionWk2, taken here
            // from a JvDestinationConstructionInfo, and runs the same update SQL.
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", currentCondition.SelectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", currentCondition.SelectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", currentCondition.SelectedConstructionCode));

            paramList.Add(new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateDestinationBranchCode", targetConstInfoNow.ProrateDestinationBranchCode));
            paramList.Add(new SQLiteParameter("@prorateDestinationConstructionCode", targetConstInfoNow.ProrateDestinationConstructionCode));
            paramList.Add(new SQLiteParameter("@value", value));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlUpdateTwProrateDestinationConstructionWk2();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }
        /// <summary>
        /// 按分先候補一覧情報を取得する
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="currentCondition"></param>
        /// <returns></returns>
        public DataTable GetDtTwDestinationConstructionTempWk2(DbControl dbControl, CurrentCondition currentCondition)
        {

            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", currentCondition.SelectedContractorKyosaiKeiyakuCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", currentCondition.SelectedContractorBranchCode));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", currentCondition.SelectedConstructionCode));

            string sql = DenshiFileExportFormSql.GetSqlSelectTwDestinationConstructionTempWk2();
            return dbControl.QuerySelect(sql);
        }
        /// <summary>
        /// 按分明細のteBに按分元の情報を登録する
        /// </summary>
        /// <param name="dbControl"></param>
        public void InsertOriginationKyosaiWorkerStampsWk2(DbControl dbControl, HashMap map)
        {
            // パラメータをセット
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Copies one origin row from the map, column by column, into the stamps work table.
            // total_stamps carries the origin's count.
            paramList.Add(new SQLiteParameter("@seqNumber", map.Get("seq_number")));
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code")));
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")));
            paramList.Add(new SQLiteParameter("@rowNumber", map.Get("row_number")));
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")));
            paramList.Add(new SQLiteParameter("@technicianId", map.Get("technician_id")));
            paramList.Add(new SQLiteParameter("@lastName", map.Get("last_name")));
            paramList.Add(new SQLiteParameter("@firstName", map.Get("first_name")));
            paramList.Add(new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id")));
            paramList.Add(new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id")));
            paramList.Add(new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg")));
            paramList.Add(new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg")));
            paramList.Add(new SQLiteParameter("@totalStamps", map.Get("total_stamps")));
            paramList.Add(new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly")));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlInsertOriginationKyosaiWorkerStampsWk2();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }

        public void InsertProrateResultWk2(DbControl dbControl, HashMap map)
        {
            // パラメータをセット
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();

            // Uses the same field set as InsertOriginationKyosaiWorkerStampsWk2, except that
            // prorate_result_stamps replaces total_stamps, so each call stores one prorated result
            // row.
            paramList.Add(new SQLiteParameter("@seqNumber", map.Get("seq_number")));
            paramList.Add(new SQLiteParameter("@prorateOriginationKyosaiKeiyakuCode", map.Get("prorate_origination_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@prorateOriginationBranchCode", map.Get("prorate_origination_branch_code")));
            paramList.Add(new SQLiteParameter("@prorateOriginationConstructionCode", map.Get("prorate_origination_construction_code")));
            paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", map.Get("first_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@firstBranchCode", map.Get("first_branch_code")));
            paramList.Add(new SQLiteParameter("@upperKyosaiKeiyakuCode", map.Get("upper_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@upperBranchCode", map.Get("upper_branch_code")));
            paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", map.Get("own_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@ownBranchCode", map.Get("own_branch_code")));
            paramList.Add(new SQLiteParameter("@receiverKyosaiKeiyakuCode", map.Get("receiver_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@receiverBranchCode", map.Get("receiver_branch_code")));
            paramList.Add(new SQLiteParameter("@reporterKyosaiKeiyakuCode", map.Get("reporter_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@reporterBranchCode", map.Get("reporter_branch_code")));
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")));
            paramList.Add(new SQLiteParameter("@rowNumber", map.Get("row_number")));
            paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", map.Get("kyosai_worker_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationKyosaiKeiyakuCode", map.Get("prorate_destination_kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationBranchCode", map.Get("prorate_destination_branch_code")));
            paramList.Add(new SQLiteParameter("@prorateDestinationConstructionCode", map.Get("prorate_destination_construction_code")));
            paramList.Add(new SQLiteParameter("@technicianId", map.Get("technician_id")));
            paramList.Add(new SQLiteParameter("@lastName", map.Get("last_name")));
            paramList.Add(new SQLiteParameter("@firstName", map.Get("first_name")));
            paramList.Add(new SQLiteParameter("@firstCcusCompanyId", map.Get("first_ccus_company_id")));
            paramList.Add(new SQLiteParameter("@ownCcusCompanyId", map.Get("own_ccus_company_id")));
            paramList.Add(new SQLiteParameter("@businessConsignFlg", map.Get("business_consign_flg")));
            paramList.Add(new SQLiteParameter("@ccusImportFlg", map.Get("ccus_import_flg")));
            paramList.Add(new SQLiteParameter("@prorateResultStamps", map.Get("prorate_result_stamps")));
            paramList.Add(new SQLiteParameter("@inputTypeMonthly", map.Get("input_type_monthly")));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlInsertProrateResultWk2();
            dbControl.ExecuteQuery(sql, paramList.ToArray());
        }

        /// <summary>
        /// 作業フォルダを削除する
        /// </summary>
        /// <param name="WorkDirectoryName"></param>
        /// <returns></returns>
        public bool ClearWorkDirectory(String WorkDirectoryName)
        {
            //戻り値用
            bool bRtn = false;

            // Directory.GetFiles returns only top-level files, so subfolders and their contents
            // are kept, and so is the directory itself.
            try
            {
                //ディレクトリが存在したときだけ
                if (System.IO.Directory.Exists(WorkDirectoryName))
                {

                    string[] AllFiles = System.IO.Directory.GetFiles(WorkDirectoryName);
                    foreach (String t in AllFiles)
                    {
                        // Attributes are reset to Normal first because File.Delete fails on a
                        // read-only file.
                        File.SetAttributes(t, FileAttributes.Normal);
                        File.Delete(t);
                    }

                    //一時ディレクトリは削除しない

                    //戻り値設定
                    bRtn = true;
                }
            }
            catch (Exception)
            {
            }
            // Returns true only when the directory existed and every delete succeeded. A missing
            // directory gives false, and any exception also gives false, after whatever files were
            // already removed.
            return bRtn;
        }
        public DataTable SearchBranchBusinessInfo(DbControl dbControl, HashMap map)
        {
            // Looks up branch business rows for one company and branch, taken from the
            // kyosai_keiyaku_code and branch_code keys.
            string kyosaiKeiyakuCodeStr = map.Get("kyosai_keiyaku_code");
            string branchCodeStr = map.Get("branch_code");

            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", kyosaiKeiyakuCodeStr));
            paramList.Add(new SQLiteParameter("@branchCode", branchCodeStr));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlSearchBranchBusiness();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }
        public DataTable SearchMultipleConstructionAggregation(DbControl dbControl, HashMap map)
        {
            // Binds the company, branch and construction as contractor parameters and returns the
            // aggregation rows the SQL yields.
            string kyosaiKeiyakuCodeStr = map.Get("kyosai_keiyaku_code");
            string branchCodeStr = map.Get("branch_code");
            string constructionCodeStr = map.Get("construction_code");

            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@contractorKyosaiKeiyakuCode", kyosaiKeiyakuCodeStr));
            paramList.Add(new SQLiteParameter("@contractorBranchCode", branchCodeStr));
            paramList.Add(new SQLiteParameter("@contractorConstructionCode", constructionCodeStr));
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlSearchMultipleConstructionAggregation();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }
        public void DeleteWorkingHistoryReportStatement(DbControl dbControl)
        {
            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSQLDeleteWorkingHistoryReportStatement();
            // Runs the report-statement delete SQL with no parameters.
            dbControl.ExecuteQuery(sql);
        }
        public int InsertWorkingHistoryReportStatement(DbControl dbControl, HashMap map)
        {
            int iRet = 0;
            // Reads the history rows for one contractor, construction, cutoff date and file ID,
            // and merges duplicate workers in SummarySameKyosaiWorker. It then inserts one
            // statement row per remaining history row under the same file ID.
            string contractorKyosaiKeiyakuCodeStr = map.Get("kyosai_keiyaku_code");
            string contractorBranchCodeStr = map.Get("branch_code");
            string constructionCodeStr = map.Get("construction_code");
            string workingYearMonthCutOffDateStr = map.Get("working_year_month_cutoff_date");
            string fileIdStr = map.Get("file_id");

            // パラメータをセット.
            List<SQLiteParameter>  paramList = new List<SQLiteParameter>();
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", contractorKyosaiKeiyakuCodeStr));
            paramList.Add(new SQLiteParameter("@branchCode", contractorBranchCodeStr));
            paramList.Add(new SQLiteParameter("@constructionCode", constructionCodeStr));
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", workingYearMonthCutOffDateStr));
            paramList.Add(new SQLiteParameter("@fileId", fileIdStr));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSQLSelectWorkingHistoryForBeingSet();
            DataTable workingHistoryTable = dbControl.QuerySelect(sql, paramList.ToArray());

            // 重複する２次以下の会社を合算して同一作業員として扱うケースのエラーチェックを行い、条件を満たしているなら、合算
            // 要件追加により、会社、修店コード、現場コード運転が一致して、作業員コードが異なる場合も合算（1次下請と1次下請一人親方やJVなどが該当）
            int result = 0;
            // A positive result is ErrorVaryTechnicianId or ErrorOverTotalStamps from the merge.
            // It is returned before any insert runs, so in that case this call writes no statement
            // rows.
            workingHistoryTable = SummarySameKyosaiWorker(workingHistoryTable, out result);
            if (iRet < result)
            {
                return result;
            }

            // seq numbers the inserted rows 1, 2, 3 in the order left after merging and becomes
            // the working history item ID. It restarts at 1 on every call.
            int seq = 1;
            foreach (DataRow row in workingHistoryTable.Rows)
            {
                paramList = new List<SQLiteParameter>();
                paramList.Add(new SQLiteParameter("@fileId", fileIdStr));
                paramList.Add(new SQLiteParameter("@workingHistoryItemId", seq.ToString()));
                paramList.Add(new SQLiteParameter("@firstKyosaiKeiyakuCode", row["first_kyosai_keiyaku_code"]));
                paramList.Add(new SQLiteParameter("@corporateNumber", row["corporate_number"]));
                paramList.Add(new SQLiteParameter("@kyosaiKeiyakuName", row["kyosai_keiyaku_name"]));
                paramList.Add(new SQLiteParameter("@ownKyosaiKeiyakuCode", row["own_kyosai_keiyaku_code"]));
                paramList.Add(new SQLiteParameter("@kyosaiWorkerCode", row["kyosai_worker_code"]));
                paramList.Add(new SQLiteParameter("@lastName", row["last_name"]));
                paramList.Add(new SQLiteParameter("@firstName", row["first_name"]));
                paramList.Add(new SQLiteParameter("@totalStamps", row["total_stamps"]));
                paramList.Add(new SQLiteParameter("@remarks", row["remarks"]));
                paramList.Add(new SQLiteParameter("@ext01", row["ext_01"]));
                paramList.Add(new SQLiteParameter("@ext02", row["ext_02"]));
                paramList.Add(new SQLiteParameter("@ext03", row["ext_03"]));
                paramList.Add(new SQLiteParameter("@ext04", row["ext_04"]));
                paramList.Add(new SQLiteParameter("@ext05", row["ext_05"]));
                paramList.Add(new SQLiteParameter("@ext06", row["ext_06"]));
                // ext07 and ext08 carry the first-tier branch code and the construction code, not
                // further ext columns of the row.
                paramList.Add(new SQLiteParameter("@ext07", row["first_branch_code"]));
                paramList.Add(new SQLiteParameter("@ext08", row["construction_code"]));
                // SQL取得.
                sql = DenshiFileExportFormSql.GetSQLInsertWorkingHistoryReportStatement();
                dbControl.ExecuteQuery(sql, paramList.ToArray());
                seq++;
            }
            return iRet;
        }


        public int GenerateFileMultipleConstruction(DbControl dbControl, HashMap map)
        {
            // 必要なデータをセットしておく.
            _outputOperationType = map.Get("OutputOperationType");
            // Sets the shared fields as GenerateFile does, plus StartDay and EndDay, and writes
            // one file for that explicit range. The prorate destination fields are not reloaded
            // here.
            _reportingCompanyKyosaiKeiyakuCode = map.Get("own_kyosai_keiyaku_code");
            _reportingCompanyBranchCode = map.Get("own_branch_code");
            _reportingCompanyKyosaiKeiyakuName = map.Get("own_kyosai_keiyaku_name");
            _constructionCode = map.Get("construction_code");
            _primeKyosaiKeiyakuCode = map.Get("PRIME_CONTRACTOR_COMPANY_CODE");
            _primeBranchCode = map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE");
            _firstCompanyCode = map.Get("first_kyosai_keiyaku_code");
            _firstBranchCode = map.Get("first_branch_code");
            _sendToCompanyCode = map.Get("upper_kyosai_keiyaku_code");
            _sendToBranchCode = map.Get("upper_branch_code");
            _sendStart = map.Get("SendStartDate");
            _sendEnd = map.Get("SendEndDate");
            _reportingDate = map.Get("reporting_date");
            _createdAt = map.Get("CREATED_AT");
            string cutoffDate = map.Get("cutoff_date"); // 締日
            if (cutoffDate.Length == 1)
            {
                cutoffDate = "0" + cutoffDate;
            }
            _cutoffDate = cutoffDate;
            _password = map.Get("password");
            _outputFolder = map.Get("FOLDER_NAME");

            _startDay = map.Get("StartDay");
            _endDay = map.Get("EndDay");
            _applicationConstructionCode = map.Get("application_construction_code");

            int iRet = 0;
            iRet = GenerateWorkingReportMultipleConstruction(dbControl);
            return iRet;

        }
        /// <summary>
        /// 月額で報告する作業員情報の抽出
        /// </summary>
        /// <param name="dbControl"></param>
        /// <param name="map"></param>
        /// <returns>作業履歴情報テーブルのデータ.</returns>
        public DataTable SearchWorkerFromWorkingHistoryMonthly(DbControl dbControl, HashMap map)
        {
            // パラメータをセット.
            List<SQLiteParameter> paramList = new List<SQLiteParameter>();
            // Binds company, branch, construction and one cutoff date, and returns the rows of the
            // monthly search SQL.
            paramList.Add(new SQLiteParameter("@kyosaiKeiyakuCode", map.Get("kyosai_keiyaku_code")));
            paramList.Add(new SQLiteParameter("@branchCode", map.Get("branch_code")));
            paramList.Add(new SQLiteParameter("@constructionCode", map.Get("construction_code")));
            paramList.Add(new SQLiteParameter("@workingYearMonthCutoffDate", map.Get("working_year_month_cutoff_date")));

            // SQL取得.
            string sql = DenshiFileExportFormSql.GetSqlSearchWorkerFromWorkingHistoryMonthly();
            return dbControl.QuerySelect(sql, paramList.ToArray());
        }

        // 工事関係情報CSVを作成する処理
        private int GenerateConstructionReport(DbControl dbControl)
        {
            // The CSV model receives the prime contractor codes as its company and branch, the
            // reporting company as its own codes, the first-tier and upper codes, and the request
            // password. Its result is returned unchanged and decides success or error for
            // GenerateFile.
            OutputDenshiConstructionInfoModel model = new OutputDenshiConstructionInfoModel(this.CharCode, false, false);
            model.TargetFolderPath = this._outputFolder;
            model.KyosaiKeiyakuCode = this._primeKyosaiKeiyakuCode;
            model.BranchCode = this._primeBranchCode;
            model.ConstructionCode = this._constructionCode;
            model.OwnKyosaiKeiyakuCode = this._reportingCompanyKyosaiKeiyakuCode;
            model.OwnBranchCode = this._reportingCompanyBranchCode;
            model.FirstKyosaiKeiyakuCode = this._firstCompanyCode;
            model.FirstBranchCode = this._firstBranchCode;
            model.UpperKyosaiKeiyakuCode = this._sendToCompanyCode;
            model.UpperBranchCode = this._sendToBranchCode;
            // 2020/12/24 Ver2.4.5-(4)対応　↓↓
            model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
            // 2020/12/24 Ver2.4.5-(4)対応　↑↑
            model.PassWord = this._password;
            return model.ExecuteOutputCsvFileToDenshiConstructionInfo(dbControl);

        }

        // 作業員出員履歴つくるやーつ
        private int GenerateWorkingReport(DbControl dbControl, bool isSpecialZipSplit)
        {
            // DenshiWorkingHistoryid : 作業員出員履歴データを電子出力するデータ
            OutputDenshiWorkingHistoryData DenshiWorkingHistoryid = new OutputDenshiWorkingHistoryData();
            // One OutputDenshiWorkingHistoryData object is reused for every reporting period; its
            // report dates are overwritten on each pass.
            DenshiWorkingHistoryid.PrimaryKyosaiKeiyakuCode = this._primeKyosaiKeiyakuCode;
            DenshiWorkingHistoryid.PrimaryBranchCode = this._primeBranchCode;
            DenshiWorkingHistoryid.ConstructionCode = this._constructionCode;
            int iRet = 0;

            // 作成日のリストを取得する
            Map.Put("OutputOperationType", _outputOperationType);
            Map.Put("PRIME_CONTRACTOR_COMPANY_CODE", _primeKyosaiKeiyakuCode);
            Map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", _primeBranchCode);
            Map.Put("construction_code", _constructionCode);
            Map.Put("SendStartDate", _sendStart);
            Map.Put("SendEndDate", _sendEnd);
            Map.Put("cutoff_date", _cutoffDate);
            List<DateTime> reportingList = GetReportingDateList(dbControl, Map);

            // 報告日リストをもとに作成していくー
            // 作業日の日付については、csv作成時に随時で生成する
            _countOfCsvFiles = 0;
            foreach (DateTime reportingDay in reportingList)
            {
                DateTime fromDt;
                DateTime toDt;
                // int.Parse throws if the cutoff field is empty or not numeric. Util.GetCutoffDate
                // fills fromDt and toDt for this reporting day, and both become yyyyMMdd report
                // bounds.
                Util.GetCutoffDate(reportingDay, int.Parse(_cutoffDate), out fromDt, out toDt);

                string fromStr = fromDt.ToString("yyyyMMdd");
                string toStr = toDt.ToString("yyyyMMdd");

                DenshiWorkingHistoryid.ReportStartDate = fromStr;
                DenshiWorkingHistoryid.ReportEndDate = toStr;

                // With a cutoff of "99" the amendment check is skipped and the period takes the
                // normal path. For any other cutoff,
                // ApplicationCommon.IsRangeDuringAmendmentDateIncludes decides from fromDt and the
                // reporting day.
                bool isAmendmentDateIncludes = false;
                // 締日指定の際に改正日(10月1日)を含むである場合には出力ファイルを変更する必要がある.
                if (_cutoffDate != "99")
                {
                    isAmendmentDateIncludes = ApplicationCommon.IsRangeDuringAmendmentDateIncludes(fromDt, reportingDay);
                }

                // 差分更新履歴を元に修正の対象然とされる作業員の出員履歴データを取得して
                // 取得したデータにして、作業員の出員履歴データ出力を繰り返しデータ出力するー
                if (isAmendmentDateIncludes)
                {
                    // 報告期間(下半期)について特別対応のファイル分割出力処理を実施する
                    iRet = GenerateWorkingReportSubForSpecialFileSplit(dbControl, DenshiWorkingHistoryid, fromDt, toDt);
                    // The split helper returns 0 or a positive error code. Zero moves on to the
                    // next period, and a positive value ends the loop and is returned. Either way,
                    // the normal path below is skipped for this period.
                    if (iRet <= 0)
                    {
                        continue;
                    }
                    else
                    {
                        return iRet;
                    }
                }

                // 上記以外 通常処理にて出力する
                {
                    // GenerateFileId must run after ReportEndDate is set and before the model is
                    // built, because the model copies _fileId. Each period therefore gets its own
                    // ID.
                    GenerateFileId(DenshiWorkingHistoryid);
                    OutputDenshiWorkingHistoryInfoModel model = new OutputDenshiWorkingHistoryInfoModel(DenshiWorkingHistoryid, this.CharCode, false, false);
                    model.outputOperationType = this._outputOperationType;
                    model.TargetFolderPath = this._outputFolder;
                    // 2020/12/24 Ver2.4.5-(4)対応　↓↓
                    model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
                    // 2020/12/24 Ver2.4.5-(4)対応　↑↑
                    model.PassWord = this._password;
                    model.ReportingDate = this._reportingDate;
                    model.CreatedAt = this._createdAt;
                    model.fileId = this._fileId;
                    model.IsProrateResult = IsProrateResult;
                    model.TempFolderOfBeforeAmendmentDate = this.TempFolderOfBeforeAmendmentDate;
                    model.TempFolderOfAfterAmendmentDate = this.TempFolderOfAfterAmendmentDate;
                    // paramSet stays empty unless IsProrateResult is true, in which case it
                    // carries the three prorate destination codes from the request.
                    HashMap paramSet = new HashMap();
                    if (IsProrateResult)
                    {
                        paramSet.Put("prorate_destination_kyosai_keiyaku_code", _prorateDestinationKyosaiKeiyakuCode);
                        paramSet.Put("prorate_destination_branch_code", _prorateDestinationBranchCode);
                        paramSet.Put("prorate_destination_construction_code", _prorateDestinationConstructionCode);
                    }
                    // A positive result from the model stops the whole loop and is returned; files
                    // written for earlier periods are not undone here.
                    int result = model.ExecuteOutputCSVFileToDenshiWorkingHistory(dbControl, paramSet, isSpecialZipSplit);
                    if (iRet < result)
                    {
                        return result;
                    }
                    // A file is counted only when the model reports CanCreateCsv as true, so a
                    // period with nothing to write adds nothing.
                    if (model.CanCreateCsv())
                    {
                        _countOfCsvFiles += 1;
                    }
                }
            }

            // Reached only when no step returned an error, so the value is 0.
            return iRet;
        }

        // 作業員出員履歴つくるやーつ(月5日締めで上半期と下半期を分けて帳票出力する場合)
        private int GenerateWorkingReportMonthHalfProrate(DbControl dbControl, string sendStartDate, string sendEndDate, DateTime cutoffDt, bool isFirstHalf)
        {
            // DenshiWorkingHistoryid : 作業員出員履歴データを電子出力するデータ
            OutputDenshiWorkingHistoryData DenshiWorkingHistoryid = new OutputDenshiWorkingHistoryData();
            // Prepares the output data from the prime contractor and construction, then passes
            // back the sub-generator's positive error code, or 0.
            DenshiWorkingHistoryid.PrimaryKyosaiKeiyakuCode = this._primeKyosaiKeiyakuCode;
            DenshiWorkingHistoryid.PrimaryBranchCode = this._primeBranchCode;
            DenshiWorkingHistoryid.ConstructionCode = this._constructionCode;
            int iRet = 0;
            int subRet = GenerateWorkingReportSubMonthHalfProrate(dbControl, DenshiWorkingHistoryid, sendStartDate, sendEndDate, cutoffDt, isFirstHalf);
            if (iRet < subRet)
            {
                return subRet;
            }
            return iRet;
        }
        private int GenerateWorkingReportSubForSpecialFileSplit(DbControl dbControl, OutputDenshiWorkingHistoryData objOutputData, DateTime startDt, DateTime cutoffDt)
        {
            int iRet = 0;

            // startDt is turned into a yyyy/MM/dd string. sendEndDateString is the date
            // Util.GetEndOfMonth gives for it, and splitCutoffDateString is the day after that
            // date.
            string sendStartDateString = startDt.ToString("yyyy/MM/dd");
            DateTime compareToDtSendStart = (DateTime) Util.FormatDateTimeFromString(sendStartDateString);

            DateTime endDt = Util.GetEndOfMonth(compareToDtSendStart);
            string sendEndDateString = endDt.ToString("yyyy/MM/dd");
            compareToDtSendStart = (DateTime) Util.FormatDateTimeFromString(sendEndDateString);
            DateTime splitCutoffDate = compareToDtSendStart;
            splitCutoffDate = splitCutoffDate.AddDays(1);
            string splitCutoffDateString = splitCutoffDate.ToString("yyyy/MM/dd");

            // cutoffDt here is the toDt of the reporting period passed in by
            // GenerateWorkingReport, so it closes the second-half range.
            string sendEndDateStringFix = cutoffDt.ToString("yyyy/MM/dd");

            // 上半期と下半期に分けて二度繰り返してファイル作成する
            for (int splitSize = 0; splitSize < 2; splitSize++)
            {
                // 上下半期期間から上半期か下半期かの条件抽出を行う
                // 月5日締めのとき、厳密には「cutoffDt.Day = 11,16,21日」のどれかが条件になる
                // ↓ではこれらを作業月日指定に変えている
                List<int> daysOfWorkingYearMonthList = new List<int>();
                // Each pass reads the start day again from sendStartDateString. The first half
                // lists days from that day up to 31, and the second half lists days 1 up to one
                // less than it. For a period starting on the 6th, pass 0 lists 6 to 31 (26 days)
                // and pass 1 lists 1 to 5.
                compareToDtSendStart = (DateTime)Util.FormatDateTimeFromString(sendStartDateString);
                int workingDayStartDayResult = compareToDtSendStart.Day;
                compareToDtSendStart = (DateTime) Util.FormatDateTimeFromString(sendEndDateString);
                int workingDayEndDayResult = compareToDtSendStart.Day;

                // 日付の条件を抽出する
                objOutputData.WorkingYearMonthCutoffDate = cutoffDt.ToString("yyyyMMdd");
                // Both passes share the same cutoff date string; only the day list and the report
                // bounds differ. Pass 0 reports from the period start to the month-end value, and
                // pass 1 from the day after it to cutoffDt, all as yyyyMMdd once the slashes are
                // removed.
                if (splitSize == FirstHalf)
                {
                    // 上半期
                    {
                        // 対象年月日が11日(締日の5日と決められている 3/6~3/10 3/11~4/10)
                        for (int index = workingDayStartDayResult; index <= 31; index++)
                        {
                            daysOfWorkingYearMonthList.Add(index);
                        }
                    }
                    objOutputData.ReportStartDate = sendStartDateString.Replace("/", "");
                    objOutputData.ReportEndDate = sendEndDateString.Replace("/", "");
                }
                else
                {
                    // 下半期
                    {
                        for (int index = 1; index <= workingDayStartDayResult - 1; index++)
                        {
                            daysOfWorkingYearMonthList.Add(index);
                        }
                    }
                    objOutputData.ReportStartDate = splitCutoffDateString.Replace("/", "");
                    objOutputData.ReportEndDate = sendEndDateStringFix.Replace("/", "");
                }

                // A new file ID is made for each pass from the new ReportEndDate, so the two
                // halves get different IDs.
                GenerateFileId(objOutputData);
                OutputDenshiWorkingHistoryInfoModel model = new OutputDenshiWorkingHistoryInfoModel(objOutputData, this.CharCode, false, false);
                model.outputOperationType = this._outputOperationType;
                model.TargetFolderPath = this._outputFolder;
                // 2020/12/24 Ver2.4.5-(4)対応　↓↓
                model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
                // 2020/12/24 Ver2.4.5-(4)対応　↑↑
                model.PassWord = this._password;
                model.ReportingDate = this._reportingDate;
                model.CreatedAt = this._createdAt;
                model.fileId = this._fileId;
                model.IsProrateResult = IsProrateResult;
                model.TempFolderOfBeforeAmendmentDate = this.TempFolderOfBeforeAmendmentDate;
                model.TempFolderOfAfterAmendmentDate = this.TempFolderOfAfterAmendmentDate;
                HashMap paramSet = new HashMap();
                if (IsProrateResult)
                {
                    paramSet.Put("prorate_destination_kyosai_keiyaku_code", _prorateDestinationKyosaiKeiyakuCode);
                    paramSet.Put("prorate_destination_branch_code", _prorateDestinationBranchCode);
                    paramSet.Put("prorate_destination_construction_code", _prorateDestinationConstructionCode);
                }
                // The last argument tells the model which half it is writing. A positive result on
                // pass 0 returns before the second half is written.
                int result = model.ExecuteOutputCSVFileToDenshiWorkingHistoryForSpecialFileSplitMonthHalf(dbControl, paramSet, daysOfWorkingYearMonthList, splitSize == FirstHalf);
                if (iRet < result)
                {
                    return result;
                }
                if (model.CanCreateCsv())
                {
                    _countOfCsvFiles += 1;
                }
            }
            return iRet;
        }
        private int GenerateWorkingReportSubMonthHalfProrate(DbControl dbControl, OutputDenshiWorkingHistoryData objOutputData, string sendStartDate, string sendEndDate, DateTime cutoffDt, bool isFirstHalf)
        {
            int iRet = 0;
            // 上半期と下半期は別々で処理するのはかわりなし
            // 上半期と下半期に分けて二度繰り返してファイル作成する
            // 上下半期期間から上半期か下半期かの条件抽出を行う
            // 月5日締めのとき、厳密には「cutoffDt.Day = 11,16,21日」のどれかが条件になる
            // ↓ではこれらを作業月日指定に変えている
            List<int> daysOfWorkingYearMonthList = new List<int>();
            // Builds the same day list as one pass of the split helper, chosen by isFirstHalf. The
            // report bounds, however, are the caller's strings as they are; only their day numbers
            // are parsed out.
            DateTime compareToDtSendStart = (DateTime)Util.FormatDateTimeFromString(sendStartDate);
            int workingDayStartDayResult = compareToDtSendStart.Day;
            DateTime compareToDtSendEnd = (DateTime)Util.FormatDateTimeFromString(sendEndDate);
            int workingDayEndDayResult = compareToDtSendEnd.Day;

            // 日付の条件を抽出する
            objOutputData.WorkingYearMonthCutoffDate = cutoffDt.ToString("yyyyMMdd");
            if (isFirstHalf)
            {
                // 上半期
                {
                    // 対象年月日が11日(締日の5日と決められている 3/6~3/10 3/11~4/10)
                    for (int index = workingDayStartDayResult; index <= 31; index++)
                    {
                        daysOfWorkingYearMonthList.Add(index);
                    }
                }
            }
            else
            {
                // 下半期
                {
                    for (int index = 1; index <= workingDayStartDayResult - 1; index++)
                    {
                        daysOfWorkingYearMonthList.Add(index);
                    }
                }
            }
            // No slash removal happens here, so the caller decides the stored format of both
            // report dates.
            objOutputData.ReportStartDate = sendStartDate;
            objOutputData.ReportEndDate = sendEndDate;

            GenerateFileId(objOutputData);
            OutputDenshiWorkingHistoryInfoModel model = new OutputDenshiWorkingHistoryInfoModel(objOutputData, this.CharCode, false, false);
            model.outputOperationType = this._outputOperationType;
            model.TargetFolderPath = this._outputFolder;
            // 2020/12/24 Ver2.4.5-(4)対応　↓↓
            model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
            // 2020/12/24 Ver2.4.5-(4)対応　↑↑
            model.PassWord = this._password;
            model.ReportingDate = this._reportingDate;
            model.CreatedAt = this._createdAt;
            model.fileId = this._fileId;
            model.IsProrateResult = IsProrateResult;
            model.TempFolderOfBeforeAmendmentDate = this.TempFolderOfBeforeAmendmentDate;
            model.TempFolderOfAfterAmendmentDate = this.TempFolderOfAfterAmendmentDate;
            HashMap paramSet = new HashMap();
            if (IsProrateResult)
            {
                paramSet.Put("prorate_destination_kyosai_keiyaku_code", _prorateDestinationKyosaiKeiyakuCode);
                paramSet.Put("prorate_destination_branch_code", _prorateDestinationBranchCode);
                paramSet.Put("prorate_destination_construction_code", _prorateDestinationConstructionCode);
            }
            // One file is written per call. The counter is not reset on this path, so successive
            // calls add to the count left by earlier runs.
            int result = model.ExecuteOutputCSVFileToDenshiWorkingHistoryForSpecialFileSplitMonthHalf(dbControl, paramSet, daysOfWorkingYearMonthList, isFirstHalf);
            if (iRet < result)
            {
                return result;
            }
            if (model.CanCreateCsv())
            {
                _countOfCsvFiles += 1;
            }
            return iRet;
        }
        // 選択された期間内の報告日リストを取得する
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            // Collects the end date of each cutoff period, walking backwards one period at a time.
            // reportingEnd holds the parsed reportStart and acts as the lower bound;
            // reportingStart holds the parsed reportEnd.
            List<DateTime> reportingList = new List<DateTime>();
            int day = int.Parse(cutoffDay);

            DateTime reportingEnd = DateTime.Parse(reportStart);
            DateTime reportingStart = DateTime.Parse(reportEnd);
            // reportingStartNext is the day after the date Util.GetEndOfMonth returns for one
            // month before reportEnd; the backward walk starts from there.
            reportingStart = Util.GetEndOfMonth(reportingStart.AddMonths(-1));
            DateTime reportingStartNext = reportingStart.AddDays(1);
            while (true)
            {
                DateTime fromDt;
                DateTime toDt;
                // Each step asks Util.GetCutoffDate for the period of reportingStartNext, keeps
                // its toDt and moves to the day before fromDt. A toDt equal to or after the lower
                // bound is kept, and the first toDt before it ends the loop. If that happens on
                // the first step, the list is empty and GenerateWorkingReport writes nothing.
                Util.GetCutoffDate(reportingStartNext, day, out fromDt, out toDt);
                if (toDt < reportingEnd)
                {
                    break;
                }

                reportingList.Add(toDt);
                // 期間は前後
                reportingStartNext = fromDt.AddDays(-1);
            }

            // The walk collects dates newest first, so the sort puts them in ascending order for
            // the generator loop.
            reportingList.Sort();
            return reportingList;
        }


        private void GenerateFileId(OutputDenshiWorkingHistoryData objOutputData)
        {
            // The ID is the ApplicationCommon.GetSHA256HashCode result over six values in fixed
            // order: prime company, prime branch, construction code, report end date, creation
            // time and the physical address. Changing any of these values, or their order, changes
            // every file ID produced.
            List<string> datas = new List<string>();
            datas.Add(_primeKyosaiKeiyakuCode);
            datas.Add(_primeBranchCode);
            // The application construction code replaces the construction code in the hash
            // whenever it is non-empty.
            if(string.IsNullOrEmpty(_applicationConstructionCode))
            {
                datas.Add(_constructionCode);
            }
            else
            {
                datas.Add(_applicationConstructionCode);
            }
            datas.Add(objOutputData.ReportEndDate);
            // 作成日時をデータソースに加える(ファイルIDの一意性を担保するため)
            datas.Add(_createdAt);
            // PCを識別できるよう、物理アドレスを付与
            string mac = ApplicationCommon.GetPhysicalAddress();
            datas.Add(mac);
            _fileId = ApplicationCommon.GetSHA256HashCode(datas);
            // ファイルIDの長さは64文字
            if (_fileId.Length < iFileIDLength)
            {
                _fileId = _fileId.Substring(0, iFileIDLength);
            }
        }

        private int GenerateWorkingReportMultipleConstruction(DbControl dbControl)
        {
            // DenshiWorkingHistoryid : 作業員出員履歴データを電子出力するデータ
            OutputDenshiWorkingHistoryData DenshiWorkingHistoryid = new OutputDenshiWorkingHistoryData();
            // Writes a single file for the explicit range, with no reporting-date walk and no
            // prorate parameter map. The counter is reset first, so it ends at 0 or 1.
            DenshiWorkingHistoryid.PrimaryKyosaiKeiyakuCode = _primeKyosaiKeiyakuCode;
            DenshiWorkingHistoryid.PrimaryBranchCode = _primeBranchCode;
            DenshiWorkingHistoryid.ConstructionCode = _constructionCode;
            int iRet = 0;

            _countOfCsvFiles = 0;
            DenshiWorkingHistoryid.ReportStartDate = _startDay;
            DenshiWorkingHistoryid.ReportEndDate = _endDay;

            GenerateFileId(DenshiWorkingHistoryid);
            OutputDenshiWorkingHistoryInfoModel model = new OutputDenshiWorkingHistoryInfoModel(DenshiWorkingHistoryid, this.CharCode, false, false);
            model.outputOperationType = this._outputOperationType;
            model.TargetFolderPath = this._outputFolder;
            // 2020/12/24 Ver2.4.5-(4)対応　↓↓
            model.TaskOwnerName = this._reportingCompanyKyosaiKeiyakuName;
            // 2020/12/24 Ver2.4.5-(4)対応　↑↑
            model.PassWord = this._password;
            model.ReportingDate = this._reportingDate;
            model.CreatedAt = this._createdAt;
            model.fileId = this._fileId;
            model.IsProrateResult = IsProrateResult;
            model.TempFolderOfBeforeAmendmentDate = this.TempFolderOfBeforeAmendmentDate;
            model.TempFolderOfAfterAmendmentDate = this.TempFolderOfAfterAmendmentDate;
            int result = model.ExecuteOutputCSVFileToDenshiWorkingHistoryMultipleConstruction(dbControl);
            if (iRet < result)
            {
                return result;
            }
            if (model.CanCreateCsv())
            {
                _countOfCsvFiles += 1;
            }
            return iRet;
        }

        /// <summary>
        /// 重複する２次以下の会社を合算して同一作業員としてエラーメッセージを出力するケースのエラーチェックを行い、条件を満たしているなら、合算
        /// </summary>
        /// <param name="dt">元データテーブル</param>
        /// <param name="result">エラーレスポンス</param>
        /// <returns></returns>
        private DataTable SummarySameKyosaiWorker(DataTable dt, out int result)
        {
            // Merges rows that share first-tier company, own company and worker code into the
            // first of them, summing total_stamps. Rows are visited from the last index down, so
            // RemoveAt(i) never shifts a row still to be visited. A later duplicate is folded into
            // summaryWorkerList and removed, and the first row of each key takes the sum when the
            // walk reaches it.
            result = 0;
            List<OutputDenshiWorkingHistoryDataForSummary> summaryWorkerList = new List<OutputDenshiWorkingHistoryDataForSummary>();
            // 下から処理しないと残したデータが先に消されて削除できなくなる
            for (int i = dt.Rows.Count - 1; 0 <= i; i--)
            {
                DataRow targetRow = dt.Rows[i];

                string targetFirstKyosaiKeiyakuCode = targetRow["first_kyosai_keiyaku_code"].ToString();
                string targetOwnKyosaiKeiyakuCode = targetRow["own_kyosai_keiyaku_code"].ToString();
                string targetKyosaiWorkerCode = targetRow["kyosai_worker_code"].ToString();

                bool existsRepair = false;
                // A row counts as a duplicate when any row with a lower index has the same three
                // codes. The first row of a key has none, so it is never removed.
                for (int repairedRowIndex = 0; repairedRowIndex < i; repairedRowIndex++)
                {
                    DataRow row = dt.Rows[repairedRowIndex];
                    string firstKyosaiKeiyakuCode = row["first_kyosai_keiyaku_code"].ToString();
                    string ownKyosaiKeiyakuCode = row["own_kyosai_keiyaku_code"].ToString();
                    string kyosaiWorkerCode = row["kyosai_worker_code"].ToString();

                    if (targetFirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode
                        && targetOwnKyosaiKeiyakuCode == ownKyosaiKeiyakuCode
                        && targetKyosaiWorkerCode == kyosaiWorkerCode)
                    {
                        existsRepair = true;
                        break;
                    }
                }

                // 修正対象作業員以外
                if (existsRepair)
                {
                    // summaryWorkerList holds at most one entry per key, because an entry is added
                    // only when this lookup finds none.
                    List<OutputDenshiWorkingHistoryDataForSummary> summaryTargetList = summaryWorkerList.Where(
                        x => x.FirstKyosaiKeiyakuCode == targetFirstKyosaiKeiyakuCode
                        && x.OwnKyosaiKeiyakuCode == targetOwnKyosaiKeiyakuCode
                        && x.KyosaiWorkerCode == targetKyosaiWorkerCode).ToList();

                    // Take one key with stamps 3, 4 and 5 at indexes 0, 2 and 3. Index 3 creates
                    // an entry with 5 and is removed; index 2 adds 4 to make 9 and is removed;
                    // index 0 becomes 3 + 9 = 12. int.Parse throws on a value that is not a whole
                    // number.
                    if (summaryTargetList.Count == 0)
                    {
                        OutputDenshiWorkingHistoryDataForSummary tmpSummaryWorker = new OutputDenshiWorkingHistoryDataForSummary();
                        tmpSummaryWorker.FirstKyosaiKeiyakuCode = targetFirstKyosaiKeiyakuCode;
                        tmpSummaryWorker.OwnKyosaiKeiyakuCode = targetOwnKyosaiKeiyakuCode;
                        tmpSummaryWorker.KyosaiWorkerCode = targetKyosaiWorkerCode;
                        tmpSummaryWorker.TotalStamps = int.Parse(targetRow["total_stamps"].ToString());
                        // ext_04には技能者IDが設定されている可能性があり、技能者IDが入っているなら氏名の情報を退避しておく
                        string targetTmpTechId = targetRow["ext_04"].ToString();
                        // The first removed row with a technician ID in ext_04 supplies the ID and
                        // names kept in the summary; rows without one leave it empty.
                        if (!string.IsNullOrEmpty(targetTmpTechId))
                        {
                            tmpSummaryWorker.TechnicianId = targetTmpTechId;
                            tmpSummaryWorker.LastName = targetRow["last_name"].ToString();
                            tmpSummaryWorker.FirstName = targetRow["first_name"].ToString();
                        }

                        summaryWorkerList.Add(tmpSummaryWorker);
                    }
                    else
                    {
                        OutputDenshiWorkingHistoryDataForSummary tmpSummaryWorker = summaryTargetList[0];
                        tmpSummaryWorker.TotalStamps = tmpSummaryWorker.TotalStamps + int.Parse(targetRow["total_stamps"].ToString());
                        // ext_04には技能者IDが設定されている可能性があり、技能者IDが入っているならチェック作業員と不整合ではないかとステータスを立てておく
                        string targetTmpTechId = targetRow["ext_04"].ToString();
                        // If two removed rows of one key carry different non-empty technician IDs,
                        // the merge ends with ErrorVaryTechnicianId. The table is returned as it
                        // stands, with rows already removed.
                        if (!string.IsNullOrEmpty(targetTmpTechId))
                        {
                            if (!string.IsNullOrEmpty(tmpSummaryWorker.TechnicianId))
                            {
                                if (targetTmpTechId != tmpSummaryWorker.TechnicianId)
                                {
                                    result = ErrorVaryTechnicianId;
                                    return dt;
                                }
                            }
                            else
                            {
                                tmpSummaryWorker.TechnicianId = targetTmpTechId;
                                tmpSummaryWorker.LastName = targetRow["last_name"].ToString();
                                tmpSummaryWorker.FirstName = targetRow["first_name"].ToString();
                            }
                        }
                    }
                    // 下から処理してるので削除はここで大丈夫
                    dt.Rows.RemoveAt(i);
                }
                else
                {
                    List<OutputDenshiWorkingHistoryDataForSummary> summaryTargetList = summaryWorkerList.Where(
                        x => x.FirstKyosaiKeiyakuCode == targetFirstKyosaiKeiyakuCode
                        && x.OwnKyosaiKeiyakuCode == targetOwnKyosaiKeiyakuCode
                        && x.KyosaiWorkerCode == targetKyosaiWorkerCode).ToList();

                    // With no summary entry, the row's key had no removed duplicates and the row
                    // is left as it is. Otherwise the summed count is written back as a string.
                    if (summaryTargetList.Count != 0)
                    {
                        OutputDenshiWorkingHistoryDataForSummary tmpSummaryWorker = summaryTargetList[0];
                        // The cap is checked only on the final sum for the surviving row: 600 +
                        // 500 = 1100 returns ErrorOverTotalStamps, while 600 + 399 = 999 is
                        // accepted.
                        int totalStamps = int.Parse(targetRow["total_stamps"].ToString()) + tmpSummaryWorker.TotalStamps;
                        // 合算して999を超えるなら許容されていないエラー
                        if (totalStamps > 999)
                        {
                            result = ErrorOverTotalStamps;
                            return dt;
                        }
                        targetRow["total_stamps"] = totalStamps.ToString();
                        // If the summary carries a technician ID, the surviving row must match it
                        // or have none. An empty ext_04 is filled with the summary's ID and names,
                        // and a different ID returns ErrorVaryTechnicianId. A summary without an
                        // ID leaves the row's own values untouched.
                        if (!string.IsNullOrEmpty(tmpSummaryWorker.TechnicianId))
                        {
                            string targetTmpTechId = targetRow["ext_04"].ToString();
                            if (!string.IsNullOrEmpty(targetTmpTechId))
                            {
                                if (targetTmpTechId != tmpSummaryWorker.TechnicianId)
                                {
                                    result = ErrorVaryTechnicianId;
                                    return dt;
                                }
                            }
                            else
                            {
                                targetRow["ext_04"] = tmpSummaryWorker.TechnicianId;
                                targetRow["last_name"] = tmpSummaryWorker.LastName;
                                targetRow["first_name"] = tmpSummaryWorker.FirstName;
                            }
                        }
                    }
                    // 非修正対象なら、修正対象に出現した時点で解るので、ここではそのままにしておくだけでOK
                }
            }

            // On success, result stays 0 and the returned table is the same object as dt, now with
            // one row per key.
            return dt;
        }

        // zipファイルの拡張子
        private static readonly string stExtensionZip = ".zip";

        // 同一作業員で技能者IDが異なる場合のエラー
        public static readonly int ErrorVaryTechnicianId = 9005;

        // 合算した出員数が上限を超える場合のエラー
        public static readonly int ErrorOverTotalStamps = 9006;

    }
}
