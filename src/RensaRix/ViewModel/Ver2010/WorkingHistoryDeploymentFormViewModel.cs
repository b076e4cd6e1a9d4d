/*
 * Redeploys a construction's working history from the reporting company to its selected upper
 * company. The form first fills its choices from the current database: first companies, upper
 * companies and the last cutoff date. On a background thread, the model then generates a file for
 * the chosen period, and the static CurrentCondition is switched to the upper company. The file is
 * unzipped and its summary.xml read, and the construction database it names is attached, or
 * created when none can be attached. Working-history rows are staged and then imported once per
 * upper company in the construction tree. State passes between steps through CurrentCondition and
 * the static SummaryXml, ZipConstruction and ZipWorkingHistory fields, so later steps rely on
 * earlier ones having set them, and results reach the form only as EventDelegation codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2010;
using NLog;
using BrisaTra;
using SqliteController;
using System.Data.SQLite;
using System.Linq;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// View model whose worker reads ReportStartDate and ReportEndDate once at its start, so the
    /// form has to set both before calling EventWorkingHistoryDeployment; everything else comes
    /// from CurrentCondition at the moment each step runs.
    /// </summary>
    class WorkingHistoryDeploymentFormViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Event codes passed to EventDelegation: 1 reports success, 2 opens the progress bar when
        /// the worker starts, 11 carries a short progress text, and 12 closes the bar before the
        /// warning dialog in LoadData2.
        /// </summary>
        public const int EventFileGenerationDone = 1;
        public const int EventShowProgressBarOnDeployWorkingHistoryZip = 2;
        public const int EventShownProgressBar = 10;
        public const int EventShownProgressBarMessage = 11;
        public const int EventCloseProgressBar = 12;

        /// <summary>
        /// Error codes passed to EventDelegation: ErrorOutputFile carries the failing status as its
        /// text, ErrorDbError is raised for an SQLiteException in ImportData and UnexpectedError
        /// for any other exception there.
        /// </summary>
        public const int ErrorOutputFile = 3006;
        /// <summary>
        /// 警告 --> 工事施工体系図取込不可
        /// </summary>
        public const int WarnNoConstructionTreeDataFound = 8002;
        public const int ErrorDbError = 9900;
        public const int UnexpectedError = 9999;

        public const string OutputOperationTypeWorkingReport = "workingReport";

        /// <summary>
        /// Runs the queries and the file generation; its _fileNmae holds the generated file's path,
        /// which LoadData2 unzips, ImportData2 reads into dataFilePath and the worker's finally
        /// deletes.
        /// </summary>
        private readonly WorkingHistoryDeploymentFormModel _model;
        /// <summary>
        /// Filled with the ten INFORMATION title/value pairs from summary.xml by GetSummary, or
        /// with empty strings by LoadData2 when no file was generated, for the form to display.
        /// </summary>
        public HashMap Map { get; private set; }
        public Form Form { private get; set; }
        /// <summary>
        /// Static, so one summary is shared by all instances; LoadZipData sets it and ImportData
        /// overwrites it with a fresh read of the same summary.xml path.
        /// </summary>
        private static SummaryXmlForExport SummaryXml;
        /// <summary>
        /// Replaced with a new reader each time LoadZipData runs, once to unzip and again for a
        /// Construction summary.
        /// </summary>
        private static GetConstructInfoFromCsvModel ZipConstruction;
        /// <summary>
        /// Set in LoadZipData only when the summary's OperationType is WorkingHistory; the staging
        /// and import loops call it afterwards, so they depend on that branch having run for the
        /// current file.
        /// </summary>
        private static GetWorkingHistoryInfoModel ZipWorkingHistory;
        /// <summary>
        /// Copied into the parameters as REPORT_START_DATE and REPORT_END_DATE when the worker
        /// builds its map.
        /// </summary>
        public string ReportStartDate { get; set; }
        public string ReportEndDate { get; set; }
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        #endregion

        #region Constructors
        /// <summary>
        /// All database access in this class goes through CurrentCondition.CurrentDbControl, so the
        /// constructor only sets up the result map and the model.
        /// </summary>
        public WorkingHistoryDeploymentFormViewModel()
        {
            Map = new HashMap();
            _model = new WorkingHistoryDeploymentFormModel();
        }
        #endregion

        #region Methods

        // 出力対象得意先情報取得
        public List<HashMap> GetFirstCompanyInformation()
        {
            // The connection is opened only for the query and closed before the loop; this works
            // because the DataTable already holds every row in memory.
            List<HashMap> firstCompanyList = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb();
            // DBから データを取得
            // 一次会社データを取得(就業履歴の場合は下記の条件と対となるように取得する)
            DataTable firstDataTable = _model.GetFirstCompanyInformation(
                                                CurrentCondition.CurrentDbControl,
                                                CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                                                CurrentCondition.SelectedContractorBranchCode,
                                                CurrentCondition.SelectedConstructionCode,
                                                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                                CurrentCondition.ReportingCompanyBranchCode);

            CurrentCondition.CurrentDbControl.CloseDb();

            // リストに取得したデータを設定
            foreach (DataRow row in firstDataTable.Rows)
            {
                // One map per row; company_name_alias is stored under the key
                // firstCompanyNameAlias, and every value goes through ToString, so a DBNull column
                // arrives as an empty string.
                HashMap hashMap = new HashMap();
                hashMap.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
                hashMap.Put("first_branch_code", row["first_branch_code"].ToString());
                hashMap.Put("first_kyosai_keiyaku_name", row["first_kyosai_keiyaku_name"].ToString());
                hashMap.Put("firstCompanyNameAlias", row["company_name_alias"].ToString());
                hashMap.Put("corporate_number", row["corporate_number"].ToString());
                firstCompanyList.Add(hashMap);
            }
            return firstCompanyList;
        }

        public List<HashMap> GetUpperCompanyInformation()
        {
            // Same pattern as GetFirstCompanyInformation with the same five filter values, but it
            // lists upper companies and leaves out the reporting company itself.
            List<HashMap> upperCompanyList = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb();
            // DBから データを取得
            // 上位会社データを取得
            DataTable firstDataTable = _model.GetUpperCompanyInformation(
                                                CurrentCondition.CurrentDbControl,
                                                CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                                                CurrentCondition.SelectedContractorBranchCode,
                                                CurrentCondition.SelectedConstructionCode,
                                                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                                CurrentCondition.ReportingCompanyBranchCode);

            CurrentCondition.CurrentDbControl.CloseDb();

            // リストに取得したデータを設定
            foreach (DataRow row in firstDataTable.Rows)
            {

                string upperCompanyCode = row["upper_kyosai_keiyaku_code"].ToString();
                string upperBranchCode = row["upper_branch_code"].ToString();
                // A row is skipped only when both code and branch equal the reporting company's;
                // the same code with a different branch is kept in the list.
                if (upperCompanyCode == CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                    && upperBranchCode == CurrentCondition.ReportingCompanyBranchCode)
                {
                    continue;
                }
                HashMap hashMap = new HashMap();
                hashMap.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
                hashMap.Put("upper_branch_code", row["upper_branch_code"].ToString());
                hashMap.Put("upper_kyosai_keiyaku_name", row["upper_kyosai_keiyaku_name"].ToString());
                // The alias is stored under upperCompanyNameAlias, matching the first-company
                // list's naming.
                hashMap.Put("upperCompanyNameAlias", row["company_name_alias"].ToString());
                hashMap.Put("corporate_number", row["corporate_number"].ToString());
                upperCompanyList.Add(hashMap);
            }
            return upperCompanyList;
        }

        // 締切日取得
        public string GetLastWorkingYearMonthCutoffDate()
        {
            // The result is the stored cutoff reformatted by FormatDateTimeStringChanger, or
            // today's date as yyyy/MM/dd when no row comes back or the column is null or empty.
            string result = "";

            CurrentCondition.CurrentDbControl.OpenDb();

            // The query is narrowed by own company, construction, prime contractor and the
            // selected first and upper companies, so a different selection can give a different
            // cutoff.
            HashMap param = new HashMap();
            param.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            param.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            param.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            param.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            param.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            param.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            param.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            param.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            param.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            // DBから データを取得
            DataTable dataTable = _model.GetLastWorkingYearMonthCutoffDate(
                                                CurrentCondition.CurrentDbControl,
                                                param);
            if (dataTable.Rows.Count > 0)
            {
                // DbNullToStringEmpty lets a DBNull and an empty string fall into the same
                // today's-date branch.
                if (!string.IsNullOrEmpty(BrisaTra.Util.DbNullToStringEmpty(dataTable.Rows[0]["working_year_month_cutoff_date"])))
                {
                    result = BrisaTra.Util.FormatDateTimeStringChanger(
                                   dataTable.Rows[0]["working_year_month_cutoff_date"].ToString(), true);
                }
                else
                {
                    // 最新締切日がない場合
                    result = DateTime.Now.ToString("yyyy/MM/dd");
                }
            }
            else
            {
                // 最新締切日がない場合
                result = DateTime.Now.ToString("yyyy/MM/dd");
            }

            // The connection is closed only after the row has been read.
            CurrentCondition.CurrentDbControl.CloseDb();

            return result;
        }

        // 就業機関　出力
        public void EventWorkingHistoryDeployment()
        {
            // The whole deployment runs on a background thread so the form stays responsive, and
            // IsBackground lets the process exit without waiting for it; every result comes back
            // through EventDelegation.
            _outputThread = new Thread(WorkingHistoryDeployment);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }
        private Thread _outputThread;
        /// <summary>
        /// Worker body in two database phases: generate the file under the reporting company's
        /// connection, then switch to the upper company and load and import the file. The finally
        /// block deletes the file, restores the saved condition and raises the result event.
        /// </summary>
        private void WorkingHistoryDeployment()
        {
            // Start time, used in finally to keep the progress bar visible for at least one
            // second.
            DateTime dt = DateTime.Now;

            // The system temp directory is passed to the generator as FOLDER_NAME.
            string tempDir = Path.GetTempPath();

            EventDelegation(EventShowProgressBarOnDeployWorkingHistoryZip);
            int status = 0;

            // Every value is taken from the condition as it stands now, before the switch to the
            // upper company further down rewrites it.
            HashMap param = new HashMap();
            param.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            // 自社
            param.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            param.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            param.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            // 工事
            param.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            param.Put("construction_name", CurrentCondition.SelectedConstructionName);
            // 作成(元請)
            param.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            param.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            param.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            // 工期
            param.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            param.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            // 一次会社
            param.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            param.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            param.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            // 上位会社
            param.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            param.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            param.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            // 締切日
            param.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            // This report_type is replaced below by the value read from the construction row.
            param.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            // 対象年月
            param.Put("REPORT_START_DATE", ReportStartDate);
            param.Put("REPORT_END_DATE", ReportEndDate);
            // #出力先
            param.Put("FOLDER_NAME", tempDir);

            // These are the same kyosai_keiyaku_code, branch_code and construction_code keys that
            // ChangeDbAttachAndWriteSettingXml passes to GetConstructionDataOne.
            param.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            param.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            // #工事コード
            param.Put("construction_code", CurrentCondition.SelectedConstructionCode);

            try
            {
                EventDelegation(EventShownProgressBarMessage, "OpenDB");
                // File generation runs inside one transaction; a nonzero status from GenerateFile
                // rolls it back and returns, and the return still goes through finally.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                EventDelegation(EventShownProgressBarMessage, "Start Generation");
                // 入力対象の 報告書の種類を取得
                string report_type = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, param).Rows[0]["report_type"].ToString();
                param.Put("report_type", report_type);
                // CsvExport をする
                status = _model.GenerateFile(CurrentCondition.CurrentDbControl, param);
                if (status != 0)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    return;
                }

                // The condition is saved before it is rewritten for the upper company, so
                // LoadInstance in finally brings back the reporting company's selection.
                CurrentCondition.SaveInstance();

                CurrentCondition.CurrentDbControl.CommitTransaction();

                // 上位会社のDBに接続する
                string tmpFirstKyosaiKeiyakuCode = CurrentCondition.SelectedUpperKyosaiKeiyakuCode;
                string tmpFirstBranchCode = CurrentCondition.SelectedUpperBranchCode;
                CurrentCondition.CurrentDbControl.CloseDb();
                CurrentCondition.SetConstructionMainInformation(tmpFirstKyosaiKeiyakuCode, tmpFirstBranchCode, CurrentCondition.SelectedConstructionCode, "", "", "", "", "", "", "", "", "", "", "");
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode = tmpFirstKyosaiKeiyakuCode;
                CurrentCondition.ReportingCompanyBranchCode = tmpFirstBranchCode;
                CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
                CurrentCondition.CurrentDbControl.OpenDb();



                CurrentCondition.CurrentDbControl.BeginTransaction();

                // databaseから一括処理を行う
                status = LoadData2(CurrentCondition.CurrentDbControl);
                if (status == 9016)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    return;
                }

                // Any status other than 9016 is committed here. Only status 0 goes on to
                // ImportData, which opens its own connection and transaction, so the connection is
                // closed before that call.
                CurrentCondition.CurrentDbControl.CommitTransaction();

                CurrentCondition.CurrentDbControl.CloseDb();
                if (status == 0 && !ImportData())
                {
                    status = -1;
                }

                EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception e)
            {
                // The rollback acts on whichever DbControl is current when the exception occurs:
                // the reporting company's before the switch, the upper company's after it.
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                status = -1;
            }
            finally
            {

                // 一時ファイルを削除
                if (File.Exists(_model._fileNmae))
                {
                    File.Delete(_model._fileNmae);
                }
                CurrentCondition.CurrentDbControl.CloseDb();
                // LoadInstance restores the saved condition, and ChangeAttachFileAndSaveToXml
                // reattaches the current connection to match it.
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();

                // 1秒以内だったら処理完了まで待つ
                int waitMiliSeconds = 1000;
                DateTime dtafter = DateTime.Now;
                TimeSpan ts = dtafter.Subtract(dt);
                int sleepTime = waitMiliSeconds - (int)Math.Min(ts.TotalMilliseconds, waitMiliSeconds);
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }

                // A nonzero status is reported here as ErrorOutputFile. An import that ImportData
                // did not commit sets status to -1, so it is reported here as well.
                if (status == 0)
                {
                    // Success is signalled only after the condition has been restored and the
                    // minimum display time has passed.
                    EventDelegation(EventFileGenerationDone);
                }
                else if (status != 9016)
                {
                    // Status 9016 never reaches this call; the W0280 warning shown in LoadData2 is
                    // its only feedback.
                    EventDelegation(ErrorOutputFile, status.ToString());
                }
            }
        }


        /// <summary>
        /// Loads the generated file. An empty _fileNmae means no file exists, so Map gets all ten
        /// INFORMATION titles and values as empty strings and 0 is returned; the caller then
        /// commits and goes on to ImportData.
        /// </summary>
        private int LoadData2(DbControl dbControl)
        {
            int status = 0;
            string fileName = _model._fileNmae;

            if (fileName == "")
            {
                Map.Put("INFORMATION_01_TITLE", "");
                Map.Put("INFORMATION_02_TITLE", "");
                Map.Put("INFORMATION_03_TITLE", "");
                Map.Put("INFORMATION_04_TITLE", "");
                Map.Put("INFORMATION_05_TITLE", "");
                Map.Put("INFORMATION_06_TITLE", "");
                Map.Put("INFORMATION_07_TITLE", "");
                Map.Put("INFORMATION_08_TITLE", "");
                Map.Put("INFORMATION_09_TITLE", "");
                Map.Put("INFORMATION_10_TITLE", "");

                Map.Put("INFORMATION_01_VALUE", "");
                Map.Put("INFORMATION_02_VALUE", "");
                Map.Put("INFORMATION_03_VALUE", "");
                Map.Put("INFORMATION_04_VALUE", "");
                Map.Put("INFORMATION_05_VALUE", "");
                Map.Put("INFORMATION_06_VALUE", "");
                Map.Put("INFORMATION_07_VALUE", "");
                Map.Put("INFORMATION_08_VALUE", "");
                Map.Put("INFORMATION_09_VALUE", "");
                Map.Put("INFORMATION_10_VALUE", "");

                return status;
            }

            // Shift_JIS is handed on to the unzip and CSV reader models for reading the file's
            // contents.
            string encoding = "shift_jis";

                status = LoadZipData(ref dbControl, fileName, encoding);
                if (status == 9016)
                {
                    // The progress bar is closed first; then warning W0280 is shown from this
                    // worker thread, and 9016 goes back for the caller to roll back.
                    EventDelegation(EventCloseProgressBar);
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0280");
                    status = 9016;
                }

            return status;
        }

        /// <summary>
        /// Unzips into TemporaryDirectoryPath and reads summary.xml. It then commits the caller's
        /// transaction, switches to the construction named in the summary and begins a new
        /// transaction there. Finally it deletes the extracted folder and runs the reader that
        /// matches the summary's OperationType.
        /// </summary>
        private int LoadZipData
                    (ref DbControl dbControl,
                    string fileName,
                    string encoding)
        {
            int status = 0;
            // tempDir stays empty; the extraction target passed to ExecuteUnzip is
            // CurrentCondition.TemporaryDirectoryPath.
            string tempDir = "";
            ZipConstruction = new GetConstructInfoFromCsvModel(fileName, tempDir, encoding, true, false);
            string extractFolder;
            status = ZipConstruction.ExecuteUnzip(fileName, CurrentCondition.TemporaryDirectoryPath, tempDir, encoding, out extractFolder);
            if (status != 0)
            {
                // A failed unzip returns its status as is; any value other than 9016 gets no
                // warning in LoadData2.
                return status;
            }
           

            // 展開されたファイルからsummary（ファイル構成情報）を取得
            SummaryXml = GetSummary();

            //summaryの構成名が定義されていなかったら処理を終了
            if (string.IsNullOrEmpty(SummaryXml.ConstructionCode))
            {
                return status;
            }
            // The open transaction is committed before the switch, because
            // ChangeDbAttachAndWriteSettingXml closes the connection and reopens another one when
            // it succeeds.
            CurrentCondition.CurrentDbControl.CommitTransaction();

            // summay_xmlの値で DB接続先を変更する

            bool upper_hit2 = false;

            // On success, dbControl is replaced through ref with the newly attached
            // CurrentDbControl; on failure, the connection is left as it was.
            upper_hit2 = ChangeDbAttachAndWriteSettingXml(ref dbControl, SummaryXml);

            // The new transaction belongs to whichever connection is now current, and the caller
            // commits or rolls it back.
            CurrentCondition.CurrentDbControl.BeginTransaction();
            ZipConstruction.DeleteZip(extractFolder);
            // A Construction summary only runs the content check, while a WorkingHistory summary
            // reads the CSV into ZipWorkingHistory for later use; any other OperationType leaves
            // status at 0.
            if (SummaryXml.OperationType == "Construction")
            {
                ZipConstruction = new GetConstructInfoFromCsvModel(fileName, tempDir, encoding, true, false);
                //（工事の場合は出力形式＝入力形式の為、読み込まない）
                status = ZipConstruction.ExecuteContentConfirm(CurrentCondition.CurrentDbControl);

            }
            if (SummaryXml.OperationType == "WorkingHistory")
            {

                int cnt = GetConstructionTreeUpperCompanies(dbControl).Rows.Count;

                ZipWorkingHistory = new GetWorkingHistoryInfoModel(fileName, tempDir, encoding, true, false);
                status = ZipWorkingHistory.ExecuteReadCsvFile(dbControl);
                // 締日はDBから取得
                ZipWorkingHistory.CutoffDay = CurrentCondition.SelectedConstructionCutoffDay;
            }

            return status;
        }

        /// <summary>
        /// データファイルを読み込んで、データベースに登録する
        /// </summary>
        private bool ImportData()
        {
            // isImported stays false on any exception thrown before ImportData2 returns, and that
            // false makes the worker set status -1.
            string importType = "";
            string fileExt = "";
            bool isImported = false;
            bool oldDateConfirmFlg = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                DbControl dbControl = CurrentCondition.CurrentDbControl;

                // summary.xml is read again from the temporary directory, which also rewrites Map
                // with its INFORMATION pairs.
                SummaryXml = GetSummary();

                // When the summary's construction cannot be attached, because a code is empty or
                // no construction row matches, the condition is filled from the summary and a new
                // construction database is created for it.
                if (!ChangeDbAttachAndWriteSettingXml(ref dbControl, SummaryXml))
                {
                    string tmpReportingCompanyKyosaiKeiyakuCode = SummaryXml.PrimaryKyosaiKeiyakuCode;
                    string tmpReportingCompanyBranchCode = SummaryXml.PrimaryBranchCode;
                    string tmpConstructionCode = SummaryXml.ConstructionCode;
                    string tmpConstructionName = SummaryXml.ConstructionName;
                    // The reporting company is captured before SetConstructionAllInformation runs,
                    // so CreateConstructionDbFile receives the values from before that call,
                    // together with the summary's prime contractor and construction code.
                    string tmpReportingCompanyKyosaiKeiyakuCode2 = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                    string tmpReportingCompanyBranchCode2 = CurrentCondition.ReportingCompanyBranchCode;

                    CurrentCondition.SetConstructionAllInformation(SummaryXml.PrimaryKyosaiKeiyakuCode
                                                                , SummaryXml.PrimaryBranchCode
                                                                , SummaryXml.ConstructionCode
                                                                , SummaryXml.PrimaryKyosaiKeiyakuName
                                                                , ""
                                                                , SummaryXml.ConstructionName
                                                                , ""
                                                                , SummaryXml.ConstructionStartingDate
                                                                , SummaryXml.ConstructionCompletionDate
                                                                , SummaryXml.CutoffDay
                                                                , SummaryXml.ReportType
                                                                , SummaryXml.FirstKyosaiKeiyakuCode
                                                                , SummaryXml.FirstBranchCode
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , ""
                                                                , "",""
                            );
                    // A false result throws, and the general catch turns that into UnexpectedError
                    // and a false return.
                    if (!CreateConstructionDbFile(
                        tmpReportingCompanyKyosaiKeiyakuCode2
                        , tmpReportingCompanyBranchCode2,
                        tmpReportingCompanyKyosaiKeiyakuCode, tmpReportingCompanyBranchCode, tmpConstructionCode))
                    {
                        string errorStr2 = "工事情報DBを作成できませんでした。";
                        NLogger.Error(errorStr2);
                        throw new Exception(errorStr2);
                    }
                    // The creation of the new construction is written to the action history under
                    // the summary's construction name.
                    AddActionHistorySaveNewConstruction(tmpConstructionName, null);
                }
                // The connection is closed so that ChangeAttachFileAndSaveToXml can attach the
                // file for the construction now in the condition; a failure throws as above.
                CurrentCondition.CurrentDbControl.CloseDb();
                if (!ChangeAttachFileAndSaveToXml())
                {
                    string errorStr = "工事情報DBに接続できませんでした。";
                    NLogger.Error(errorStr);
                    throw new Exception(errorStr);
                }
                // Staging and import share one transaction, committed only when ImportData2
                // returns true; otherwise the whole transaction is rolled back.
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                isImported = ImportData2(
                                      CurrentCondition.CurrentDbControl
                                    , fileExt
                                    , out importType
                                    , out oldDateConfirmFlg
                                    , out bool alreadyMessaged);

                if (isImported)
                {
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
                else
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                }
            }
            catch (SQLiteException e)
            {
                // Database errors roll back and raise ErrorDbError, while other exceptions raise
                // UnexpectedError without a rollback; in both cases the worker, given false, also
                // sets status -1.
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorDbError);
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                EventDelegation(UnexpectedError);
            }
            finally
            {
                // The connection is closed on every path, and the worker's finally later
                // reattaches it through LoadInstance.
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return isImported;

        }

        /// <summary>
        /// Stages data for every upper company first and imports only if all staging succeeded; any
        /// nonzero status, including WarnNoConstructionTreeDataFound, gives false. importType,
        /// oldDateConfirmFlg and alreadyMessaged are always returned as empty or false.
        /// </summary>
        private bool ImportData2(DbControl dbControl
                    , string fileExt
                    , out string importType
                    , out bool oldDateConfirmFlg
                    , out bool alreadyMessaged)
        {
            importType = "";
            oldDateConfirmFlg = false;
            string dataFilePath = _model._fileNmae;
            alreadyMessaged = false;
            bool resultFlg = true;

            int status = 0;
            // Each step runs its own tree query with the same parameters on the same connection
            // and transaction.
            status = CreateTemporaryZipTypeWorkingHistory(dbControl);
            if (status == 0)
            {
                status = ImportZipTypeWorkingHistory(dbControl);

            }
            if (status != 0)
            {
                resultFlg = false;
            }
            return resultFlg;
        }

        /// <summary>
        /// 工事施工体系図情報を作成時に規定回数上位会社まで処理を繰り返す
        /// </summary>
        /// <returns></returns>
        private int CreateTemporaryZipTypeWorkingHistory(DbControl dbControl)
        {
            // Stages working-history data for each upper company in the current construction's
            // tree, using ZipWorkingHistory as loaded in LoadZipData.
            int status = 0;
            DataTable constructionTreeDataOne = GetConstructionTreeUpperCompanies(dbControl);
            if (constructionTreeDataOne.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            string ownKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string ownBranchCode = CurrentCondition.ReportingCompanyBranchCode;


            // One timestamp is taken before the loop, so every upper company's staged data in this
            // run gets the same yyyyMMddHHmmss value.
            DateTime dt = DateTime.Now;

            string formatString = dt.ToString("yyyyMMddHHmmss");


            // The loop stops on the first nonzero status and returns it. Otherwise 0 is returned.
            foreach (DataRow row in constructionTreeDataOne.Rows)
            {

                // Each row supplies the upper company to trace, while the own codes stay those of
                // the reporting company for the whole loop.
                string traceKyosaiKeiyakuCode = row["upper_kyosai_keiyaku_code"].ToString();
                string traceBranchCode = row["upper_branch_code"].ToString();

                // 就業履歴を登録
                status = ZipWorkingHistory.ExecuteFetchTemporaryData(dbControl, ownKyosaiKeiyakuCode, ownBranchCode, traceKyosaiKeiyakuCode, traceBranchCode, formatString);
                if (status != 0)
                {
                    return status;
                }

            }

            return status;
        }

        /// <summary>
        /// 工事施工体系図情報を作成時に規定回数上位会社まで処理を繰り返す
        /// </summary>
        /// <returns></returns>
        private int ImportZipTypeWorkingHistory(DbControl dbControl)
        {
            // Second pass over the tree, querying it again rather than reusing the staging pass's
            // table; any staging failure stops ImportData2 before this runs.
            int status = 0;
            DataTable constructionTreeDataOne = GetConstructionTreeUpperCompanies(dbControl);

            if (constructionTreeDataOne.Rows.Count < 1)
            {
                return WarnNoConstructionTreeDataFound;
            }

            string ownKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string ownBranchCode = CurrentCondition.ReportingCompanyBranchCode;

            // This has the same ordering and status rule as the staging loop: it stops on the
            // first nonzero status and returns it.
            foreach (DataRow row in constructionTreeDataOne.Rows)
            {
                // The upper company is taken from the same columns as in the staging pass, so each
                // ExecuteFetchData call has a matching ExecuteFetchTemporaryData call before it.
                string traceKyosaiKeiyakuCode = row["upper_kyosai_keiyaku_code"].ToString();
                string traceBranchCode = row["upper_branch_code"].ToString();
                // DB作成一時保管から決まったフォーマットのDBを作成
                // 就業履歴を登録
                status = ZipWorkingHistory.ExecuteFetchData(dbControl, ownKyosaiKeiyakuCode, ownBranchCode, traceKyosaiKeiyakuCode, traceBranchCode);
                if (status != 0)
                {
                    return status;
                }
            }

            return status;
        }

        /// <summary>
        /// Reads summary.xml from the same TemporaryDirectoryPath given to ExecuteUnzip and copies
        /// its ten INFORMATION title/value pairs into Map, overwriting earlier entries. The parsed
        /// object is returned for its construction, company and operation fields.
        /// </summary>
        private SummaryXmlForExport GetSummary()
        {
            // 展開されたファイルからsummary（ファイル構成情報）を取得
            string xmlFilePath = Path.Combine(CurrentCondition.GetInstance().TemporaryDirectoryPath, "summary.xml");
            SummaryXmlForExport xml = SummaryXmlForExportOperation.ReadXmlFile(xmlFilePath);

            //common process
            Map.Put("INFORMATION_01_TITLE", xml.Information01Title);
            Map.Put("INFORMATION_01_VALUE", xml.Information01Value);
            Map.Put("INFORMATION_02_TITLE", xml.Information02Title);
            Map.Put("INFORMATION_02_VALUE", xml.Information02Value);
            Map.Put("INFORMATION_03_TITLE", xml.Information03Title);
            Map.Put("INFORMATION_03_VALUE", xml.Information03Value);
            Map.Put("INFORMATION_04_TITLE", xml.Information04Title);
            Map.Put("INFORMATION_04_VALUE", xml.Information04Value);
            Map.Put("INFORMATION_05_TITLE", xml.Information05Title);
            Map.Put("INFORMATION_05_VALUE", xml.Information05Value);
            Map.Put("INFORMATION_06_TITLE", xml.Information06Title);
            Map.Put("INFORMATION_06_VALUE", xml.Information06Value);
            Map.Put("INFORMATION_07_TITLE", xml.Information07Title);
            Map.Put("INFORMATION_07_VALUE", xml.Information07Value);
            Map.Put("INFORMATION_08_TITLE", xml.Information08Title);
            Map.Put("INFORMATION_08_VALUE", xml.Information08Value);
            Map.Put("INFORMATION_09_TITLE", xml.Information09Title);
            Map.Put("INFORMATION_09_VALUE", xml.Information09Value);
            Map.Put("INFORMATION_10_TITLE", xml.Information10Title);
            Map.Put("INFORMATION_10_VALUE", xml.Information10Value);

            return xml;
        }

        /// <summary>
        /// Builds the tree query for the selected construction. When the reporting company is the
        /// prime contractor (code and branch both equal), it is used as the first company;
        /// otherwise the selected first company is used. Example: prime contractor A/01 with
        /// reporting company A/01 gives first company A/01, while reporting company B/01 keeps the
        /// selected first company.
        /// </summary>
        private DataTable GetConstructionTreeUpperCompanies(DbControl dbControl)
        {
            HashMap param = new HashMap();
            param.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            param.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            param.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            string firstKyosaiKeiyakuCode = CurrentCondition.SelectedFirstKyosaiKeiyakuCode;
            string firstBranchCode = CurrentCondition.SelectedFirstBranchCode;
            if (
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode == CurrentCondition.ReportingCompanyKyosaiKeiyakuCode
                && CurrentCondition.SelectedContractorBranchCode == CurrentCondition.ReportingCompanyBranchCode
            )
            {
                firstKyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                firstBranchCode = CurrentCondition.ReportingCompanyBranchCode;
            }
            param.Put("first_kyosai_keiyaku_code", firstKyosaiKeiyakuCode);
            param.Put("first_branch_code", firstBranchCode);
            param.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            param.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);

            return _model.GetConstructionTreeData(dbControl, param);
        }

        /// <summary>
        /// Returns false without touching the connection when the summary lacks a construction
        /// code, prime company code or prime branch, or when no construction row matches. Otherwise
        /// it fills the condition, closes dbControl, reattaches through
        /// ChangeAttachFileAndSaveToXml and passes back the reopened CurrentDbControl through ref.
        /// </summary>
        private bool ChangeDbAttachAndWriteSettingXml(ref DbControl dbControl, SummaryXmlForExport xml)
        {

            if (xml.ConstructionCode == ""
                        || xml.PrimaryKyosaiKeiyakuCode == ""
                        || xml.PrimaryBranchCode == "") { return false; }

            HashMap param = new HashMap();
            param.Put("kyosai_keiyaku_code", xml.PrimaryKyosaiKeiyakuCode);
            param.Put("branch_code", xml.PrimaryBranchCode);
            param.Put("construction_code", xml.ConstructionCode);

            // 工事一覧からデータを取得する
            DataTable dataTable = _model.GetConstructionDataOne(
                dbControl, param);

            if (dataTable.Rows.Count < 1)
            {
                return false;
            }

            // Names, alias, dates, cutoff and report type come from the row, with DBNull turned
            // into empty strings; the codes and the first company come from the summary.
            DataRow dataRow = dataTable.Rows[0];
            CurrentCondition.SetConstructionAllInformation(
                xml.PrimaryKyosaiKeiyakuCode,
                xml.PrimaryBranchCode,
                xml.ConstructionCode,
                BrisaTra.Util.DbNullToStringEmpty(dataRow["kyosai_keiyaku_name"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["company_name_alias"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["construction_name"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["construction_name_alias"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["construction_starting_date"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["construction_completion_date"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["cutoff_date"]),
                BrisaTra.Util.DbNullToStringEmpty(dataRow["report_type"]),
                xml.FirstKyosaiKeiyakuCode,
                xml.FirstBranchCode,
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                "",
                ""
                );

            // Databaseの接続先を切り替える
            dbControl.CloseDb();
            // Runs after dbControl is closed and after the condition is set, so the file it
            // attaches is the one for the construction just written.
            ChangeAttachFileAndSaveToXml();
            dbControl = CurrentCondition.CurrentDbControl;
            dbControl.OpenDb();
            return true;
        }
        #endregion

    }
    /// <summary>
    /// Typed holder for the same five company fields that GetFirstCompanyInformation and
    /// GetUpperCompanyInformation put into each map: code, branch, corporate number, name and
    /// alias.
    /// </summary>
    public class WorkingHistoryExpansionTargetCompanyInfo
    {
        public string KyosaiKeiyakuCode { get; set; }

        public string BranchCode { get; set; }

        public string CorporateNumber { get; set; }

        public string KyosaiKeiyakuName { get; set; }

        public string CompanyNameAlias { get; set; }

    }
}
