/*
 * Drives the external-file export screen: it reads company and password data through the shared
 * database connection held in CurrentCondition, checks conditions such as a matching construction
 * tree or unregistered workers, and runs file generation on a background thread. Each database
 * method here opens the connection, runs its query and then closes it, so nothing assumes the
 * connection stays open between calls. EventOutputFile starts OutputFileAll, which calls
 * OutputFile to raise a progress event, build a parameter map from CurrentCondition and the
 * properties the form has set, generate the files inside a transaction and record an export
 * history entry. OutputFileAll then turns the numeric result into a completion or error code sent
 * to the form through EventDelegation.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.View;
using RensaRix.ViewModel.Ver2010;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// データエクスポート画面のViewModelクラスです。
    /// </summary>
    public class DataExportFormViewModel : BaseViewModel
    {
        // モデルクラス
        readonly DataExportFormModel _model;

        /// <summary>
        /// Exceptions caught in this class are logged here as message and stack trace, and are also
        /// written to the console.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region イベントコード

        /// <summary>
        /// File Generation Done (Event Code: 1)
        /// </summary>
        public const int EventFileGenerationDone = 1;

        /// <summary>
        /// File Generation Done Special File Split (Event Code: 115)
        /// </summary>
        public const int EventFileGenerationSpecialFileSplitDone = 115;

        /// <summary>
        /// Progress bar is now show (Event Code: 10)
        /// </summary>
        public const int EventShownProgressBar = 10;

        /// <summary>
        /// アプリケーション画面下部のステータスバーに、プログレスバーと併せて表示するメッセージです。(Event Code: 11)
        /// </summary>
        public const int EventShownProgressBarMessage = 11;

        /// <summary>
        /// プログレスバーを閉じるイベントのコードです。(Event Code: 12)
        /// </summary>
        public const int EventCloseProgressBar = 12;
        #endregion

        #region エラーコード

        /// <summary>
        /// 外部出力ファイル作成に失敗 (Error Code: 3006)
        /// </summary>
        public const int ErrorOutputFile = 3006;

        /// <summary>
        /// 作業者の確認版がありません (Error Code: 3007)
        /// </summary>
        public const int ErrorNothingVersion = 3007;

        /// <summary>
        /// フォルダのアクセスが拒否されました (Error Code: 3009)
        /// </summary>
        public const int ErrorFolderPermissionError = 3009;
        #endregion

        #region 出力帳票

        /// <summary>
        /// 外部ファイル作成 施工体制台帳  (OutputOperationType)
        /// </summary>
        public const string OutputOperationTypeConstructionReport = "constructionReport";

        /// <summary>
        /// 外部ファイル作成 作業所ごとの就労履歴 (OutputOperationType)
        /// </summary>
        public const string OutputOperationTypeWorkingReport = "workingReport";

        /// <summary>
        /// 外部ファイル作成 作業者名簿 (OutputOperationType)
        /// </summary>
        public const string OutputOperationTypeBusinessReport = "businessReport";

        /// <summary>
        /// 出力形式の定数 ZIP
        /// </summary>
        public const string ZipOutput = "zip";

        /// <summary>
        /// 出力形式の定数 EXCEL
        /// </summary>
        public const string ExcelOutput = "excel";

        /// <summary>
        /// 出力形式の定数 PDF
        /// </summary>
        public const string PdfOutput = "pdf";
        public const string OutputFormat1 = "0";
        #endregion

        /// <summary>
        /// Progress events raised by OutputFile when generation starts, one for each
        /// OutputOperationType value; an unrecognised type raises none of them.
        /// </summary>
        public const int EventShowProgressBarOnCreateWorkingHistoryZip = 101;
        public const int EventShowProgressBarOnCreateConstructionZip = 102;
        public const int EventShowProgressBarOnCreateExcel = 103; // 業務帳票excel作成

        /// <summary>
        ///最初の工期初日
        /// </summary>
        public List<string> FirstDaysList { get; set; }

        /// <summary>
        /// 最初の工期最終日
        /// </summary>
        public List<string> LastDaysList { get; set; }

        /// <summary>
        /// 出力する帳票の種類を指します
        /// </summary>
        public string OutputOperationType { get; set; }

        /// <summary>
        /// 出力するファイルの形式
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        /// Report period start; placed unchanged into the generation map and history record, but
        /// converted with Util.FormatDateTimeStringChanger before the worker search.
        /// </summary>
        public string ReportStartDate { get; set; }

        public string ReportEndDate { get; set; }

        /// <summary>
        /// Password passed to generation and to the history record; LoadPassword and SavePassword
        /// handle the stored value separately, so the form must copy it here.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Sent to generation under the FOLDER_NAME key.
        /// </summary>
        public string FolderName { get; set; }
        /// <summary>
        /// Replaced by the model's list after a successful generation; a non-empty list makes
        /// OutputFileAll send EventFileGenerationSpecialFileSplitDone instead of
        /// EventFileGenerationDone.
        /// </summary>
        public List<string> ResultPathList { get; set; }

        /// <summary>
        /// 子画面からアクセスするための親画面
        /// </summary>
        public DataExportForm ParentForm { get; set; }

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public DataExportFormViewModel()
        {
            _model = new DataExportFormModel();
            // Starts empty so a run that never reaches a successful generation is treated as
            // having no split files.
            ResultPathList = new List<string>();
        }

        /// <summary>
        /// 工期の初日最終日をデータベースからチェックし、条件に当てはまるものを出力するためのリストを出します。
        /// </summary>
        /// <param name="constructionStartingDate"></param>
        /// <param name="constructionCompletionDate"></param>
        /// <param name="cutoffDay"></param>
        /// <param name="firstDaysList"></param>
        /// <param name="lastDaysList"></param>
        public void CaluculateConstructionPeriod(string constructionStartingDate, string constructionCompletionDate, string cutoffDay, out List<string> firstDaysList, out List<string> lastDaysList)
        {
            // The model fills both lists; the same list objects are returned through the out
            // parameters and kept in FirstDaysList and LastDaysList, so changes through either are
            // seen by both.
            this._model.CalculatePeriod(constructionStartingDate, constructionCompletionDate, cutoffDay, out firstDaysList, out lastDaysList);
            FirstDaysList = firstDaysList;
            LastDaysList = lastDaysList;
        }

        /// <summary>
        /// データベースから選択した施工体系の第1次指定の企業情報及び自社情報を取得します。<br/>
        /// データの有無を判定する必要があるため、返却値はList型をしています
        /// </summary>
        /// <returns></returns>
        public List<HashMap> GetFirstCompanyInformation()
        {
            // Returned empty, not null, when the query has no rows, so callers test Count to see
            // whether a first-tier company exists.
            List<HashMap> firstCompanyInformation = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dt = this._model.GetFirstCompanyInformation(
                CurrentCondition.CurrentDbControl,
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                CurrentCondition.SelectedContractorBranchCode,
                CurrentCondition.SelectedConstructionCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode);
            // The connection is closed before the loop; the rows are read from the DataTable
            // already filled by the model.
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dataRow in dt.Rows)
            {
                HashMap map = new HashMap();
                map.Put("first_kyosai_keiyaku_code", dataRow["first_kyosai_keiyaku_code"].ToString());
                map.Put("first_branch_code", dataRow["first_branch_code"].ToString());
                map.Put("first_kyosai_keiyaku_name", dataRow["first_kyosai_keiyaku_name"].ToString());
                // company_name_alias is exposed under firstCompanyNameAlias while the other keys
                // keep their column names; consumers must use these exact keys.
                map.Put("firstCompanyNameAlias", dataRow["company_name_alias"].ToString());
                // A DB null corporate number becomes an empty string through
                // Util.DbNullToStringEmpty.
                map.Put("corporate_number", Util.DbNullToStringEmpty(dataRow["corporate_number"]));
                firstCompanyInformation.Add(map);
            }

            return firstCompanyInformation;
        }

        /// <summary>
        /// データベースから選択した施工体系の⼀つ上段の第1次指定の企業情報及び自社情報を取得します。<br />
        /// </summary>
        /// <returns></returns>
        public List<HashMap> GetUpperCompanyInformation()
        {
            // Works like GetFirstCompanyInformation but for the company one tier above; the alias
            // is stored under upperCompanyNameAlias.
            List<HashMap> upperCompanyInformation = new List<HashMap>();

            CurrentCondition.CurrentDbControl.OpenDb("");
            DataTable dt = this._model.GetUpperCompanyInformation(
                CurrentCondition.CurrentDbControl,
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                CurrentCondition.SelectedContractorBranchCode,
                CurrentCondition.SelectedConstructionCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb("");

            foreach (DataRow dataRow in dt.Rows)
            {
                HashMap map = new HashMap();
                map.Put("upper_kyosai_keiyaku_code", dataRow["upper_kyosai_keiyaku_code"].ToString());
                map.Put("upper_branch_code", dataRow["upper_branch_code"].ToString());
                map.Put("upper_kyosai_keiyaku_name", dataRow["upper_kyosai_keiyaku_name"].ToString());
                map.Put("upperCompanyNameAlias", dataRow["company_name_alias"].ToString());
                map.Put("corporate_number", Util.DbNullToStringEmpty(dataRow["corporate_number"]));
                upperCompanyInformation.Add(map);
            }

            return upperCompanyInformation;
        }

        /// <summary>
        /// 個社情報及び現場情報を更新します。
        /// </summary>
        /// <param name="outputDirPath"></param>
        public void UpdateCurrentCondition(string outputDirPath)
        {
            // The path is stored before ChangeAttachFileAndSaveToXml runs, so whatever that method
            // saves already sees the new directory.
            CurrentCondition.OutputDirPath = outputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// データベースからパスワードを読み込みます。
        /// </summary>
        /// <returns></returns>
        public string LoadPassword(string outputOperationType)
        {
            // An empty result covers three cases: password entry every time, a failed lookup, or
            // an empty stored value.
            string password = "";
            // パスワードを毎回設定する場合はブランクにして返す
            if (CurrentCondition.PasswordChange == "EachTime")
            {
                return password;
            }

            string operationType;
            // Passwords are kept per category: the working report uses WorkingHistory and every
            // other value, including an unrecognised one, shares Construction.
            if (outputOperationType == OutputOperationTypeWorkingReport)
            {
                // 4は作業者ごとの就労履歴
                operationType = "WorkingHistory";
            }
            else
            {
                // 1~3は施工体制系のパスワード
                operationType = "Construction";
            }

            // A failed lookup is logged and leaves password empty; the method does not throw.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                string changeDate;
                password = this._model.GetPassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, operationType, out changeDate);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                // CloseDb runs in finally, so it is reached even when OpenDb or the lookup throws.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return password;
        }

        /// <summary>
        /// データベースにパスワードを保存します。
        /// </summary>
        /// <param name="outputOperationType"></param>
        /// <param name="password"></param>
        public void SavePassword(string outputOperationType, string password)
        {
            // Same mapping as LoadPassword, so a saved password is read back under the same
            // category.
            string operationType;
            if (outputOperationType == OutputOperationTypeWorkingReport)
            {
                operationType = "WorkingHistory";
            }
            else
            {
                operationType = "Construction";
            }

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The save runs in its own transaction; on an exception it is rolled back, the
                // error is logged and the method returns normally.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                this._model.SavePassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, operationType, password);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// Holds the thread most recently started by EventOutputFile; a second call replaces the
        /// reference without waiting for the earlier thread.
        /// </summary>
        Thread _outputThread;

        /// <summary>
        /// 外部出力スレッドを起動します。
        /// </summary>
        public void EventOutputFile()
        {
            // Generation runs off the UI thread, and results reach the form only through the
            // EventDelegation calls made from this thread.
            this._outputThread = new Thread(OutputFileAll);
            // As a background thread it does not keep the process alive if the application exits
            // during generation.
            this._outputThread.IsBackground = true;
            this._outputThread.Start();
        }

        /// <summary>
        /// 指定した選択した企業情報と画面から選択した内容が合っているかの判定をする
        /// </summary>
        /// <returns></returns>
        public bool FindConstructionTree(string kyosaiKeiyakuCode, string branchCode, string constructionCode, string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // The tree count comes from a fresh BaseModel rather than _model.
            BaseModel baseModel = new BaseModel();
            HashMap map = new HashMap();

            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("branch_code", branchCode);
            map.Put("construction_code", constructionCode);
            map.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            map.Put("own_branch_code", ownBranchCode);

            int result;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                // A query exception is logged and reported as false, the same answer as a zero
                // count.
                result = baseModel.GetConstructionTreeCount(CurrentCondition.CurrentDbControl, map);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return 0 < result;
        }

        /// <summary>
        /// 作業者の存在確認
        /// </summary>
        /// <returns>true:作業員リスト画面に存在していない作業員あり/false: 作業員リスト画面に存在していない作業員なし</returns>
        public bool FindNotRegisteredWorkerFromWorkingHistory()
        {
            BaseModel baseModel = new BaseModel();
            HashMap map = new HashMap();

            // Contractor codes use these key names while construction and first-tier codes use
            // snake_case keys; the model reads them by these exact names.
            map.Put("SelectedContractorKyosaiKeiyakuCode", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("SelectedContractorBranchCode", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            // Dates are converted by Util.FormatDateTimeStringChanger with false before the
            // search, unlike OutputFile, which passes them unchanged.
            map.Put("REPORT_START_DATE", Util.FormatDateTimeStringChanger(ReportStartDate, false));
            map.Put("REPORT_END_DATE", Util.FormatDateTimeStringChanger(ReportEndDate, false));

            int result;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                result = this._model.SearchNotRegisteredWorker(CurrentCondition.CurrentDbControl, map);
                // Both counts are added, so true means at least one worker is either not
                // registered or has zero stamps in the period; an exception gives false.
                result += this._model.SearchZeroStampWorker(CurrentCondition.CurrentDbControl, map);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return 0 < result;
        }

        /// <summary>
        /// 公開フォルダのアクセス権チェック
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            // On failure the form receives ErrorFolderPermissionError with its own code as text
            // before false is returned.
            if (!CanWriteFile(folderPath))
            {
                this.EventDelegation(ErrorFolderPermissionError, ErrorFolderPermissionError.ToString());
                return false;
            }
            return true;
        }

        private void OutputFileAll()
        {
            // OutputFile runs first, so ResultPathList and the model's summaryResult reflect this
            // run when they are checked below.
            int result = this.OutputFile();

            if (result == 0)
            {
                // Zero means success; a null or empty ResultPathList gives the plain completion
                // event, otherwise the split-file event.
                if (ResultPathList == null || ResultPathList.Count == 0)
                {
                    this.EventDelegation(EventFileGenerationDone);
                }
                else
                {
                    this.EventDelegation(EventFileGenerationSpecialFileSplitDone);
                }
            }
            else
            {
                //NotWorker（作業員未登録エラー）
                if (_model.summaryResult == int.Parse("1"))
                {
                    this.EventDelegation(ErrorNothingVersion);
                }
                else
                {
                    this.EventDelegation(ErrorOutputFile, result.ToString());
                }
            }
        }

        /// <summary>
        /// Returns 0 on success, the model's non-zero code when generation fails, or -1 when an
        /// exception is thrown.
        /// </summary>
        private int OutputFile()
        {
            // Used in finally to keep the progress bar visible for at least one second in total.
            DateTime start = DateTime.Now;
            switch (OutputOperationType)
            {
                case OutputOperationTypeConstructionReport:
                    this.EventDelegation(EventShowProgressBarOnCreateConstructionZip);
                    break;
                case OutputOperationTypeWorkingReport:
                    this.EventDelegation(EventShowProgressBarOnCreateWorkingHistoryZip);
                    break;
                case OutputOperationTypeBusinessReport:
                    this.EventDelegation(EventShowProgressBarOnCreateExcel);
                    break;
            }

            // Stays 0 unless GenerateFile runs and returns a code.
            int summaryResult = 0;
            HashMap map = new HashMap();
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            if (OutputOperationType == OutputOperationTypeBusinessReport)
            {
                // FormatNumber is added only for the business report; other types leave the key
                // unset.
                map.Put("FormatNumber", "99");
            }
            map.Put("OutputFileType", OutputType);
            map.Put("OutputOperationType", OutputOperationType);
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            map.Put("REPORT_START_DATE", ReportStartDate);
            map.Put("REPORT_END_DATE", ReportEndDate);
            // report_type here is the value from CurrentCondition; it is replaced below with the
            // value read for the construction.
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            map.Put("password", Password);
            map.Put("FOLDER_NAME", FolderName);
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            map.Put("SenderFormTitle", "外部ファイル作成"); //外部ファイル作成
            // site_id is taken from GetCcusGenbaId at the moment the map is built.
            map.Put("site_id", GetCcusGenbaId());
            map.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);
            try
            {
                // Progress messages are sent before and after opening the database so the status
                // bar shows each phase.
                EventDelegation(EventShownProgressBarMessage, "OpenDB");
                CurrentCondition.CurrentDbControl.OpenDb("");
                CurrentCondition.CurrentDbControl.BeginTransaction();
                EventDelegation(EventShownProgressBarMessage, "Start Generation");

                // Rows[0] needs the construction query to return at least one row; with none the
                // exception goes to the catch and the method returns -1.
                string electronicApplicationStatusToReportType = this._model.GetConstructionDataOne(
                    CurrentCondition.CurrentDbControl, map)
                    .Rows[0]["report_type"].ToString();
                map.Put("report_type", electronicApplicationStatusToReportType);

                //外部出力ファイルの作成
                summaryResult = this._model.GenerateFile(CurrentCondition.CurrentDbControl, map);

                // A non-zero code rolls back everything GenerateFile wrote and leaves
                // ResultPathList as it was.
                if (summaryResult != 0)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    return summaryResult;
                }

                // Taken before commit, and only when generation succeeded.
                ResultPathList = _model.ResultPathList;

                CurrentCondition.CurrentDbControl.CommitTransaction();
                EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // The catch rolls back, logs, and returns -1 so OutputFileAll reports
                // ErrorOutputFile.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                return -1;
            }
            finally
            {
                // This finally also runs after the early returns above, so the minimum wait
                // applies to failures as well as success.
                CurrentCondition.CurrentDbControl.CloseDb("");
                // 画面表示プログレスバーの終了条件に達しました。終了しにいくまで数秒。
                // TransactionをCloseしたり、帳票ファイルを開く処理でダメージを直接的に受けるの回避が必要な為、
                // 画面プログレスバー閉じるのを最低でも1秒待つための処理を記述してます。
                const int waitMilli = 1000;         // あと1秒待つ
                var calcEnd = DateTime.Now;         // 現在の時間取得
                var calcSpan = calcEnd.Subtract(start);     //終了条件チェック開始時間からの時間差
                // Example: if generation took 300 ms, Math.Min gives 300 and progressSpan is 1000
                // - 300 = 700 ms of sleep; after 1500 ms, Math.Min caps it at 1000, progressSpan
                // is 0 and there is no wait.
                var progressSpan = waitMilli - (int)Math.Min(calcSpan.TotalMilliseconds, waitMilli);    // 追加で待つ時間をミリ秒で表現
                if (0 < progressSpan)
                {
                    Thread.Sleep(progressSpan);     // 追加で progressSpan のミリ秒間待つ
                }
            }

            // Stays empty when no branch below sets it, for example a business report whose status
            // is neither Y nor N.
            string outputFormatType = "";

            List<string> filenames = new List<string>();
            // Read from the model after the transaction, and used only when generation succeeded.
            List<HashMap> generateFileList = _model.ListGenerateFile;

            // A history entry is recorded only on success; failure codes skip it and are returned
            // directly.
            if (summaryResult == 0)
            {
                switch (OutputOperationType)
                {
                    case OutputOperationTypeBusinessReport:
                        // Business report codes depend on status and format: Y gives 24 for PDF
                        // and 23 for Excel, N gives 22 for PDF and 21 for Excel.
                        bool electronicApplicationStatus = CurrentCondition.SelectedConstructionElectronicApplicationStatus == "Y";
                        if (electronicApplicationStatus)
                        {
                            switch (OutputType)
                            {
                                case PdfOutput:
                                    outputFormatType = "24";
                                    break;
                                case ExcelOutput:
                                    outputFormatType = "23";
                                    break;
                            }
                        }
                        else if (CurrentCondition.SelectedConstructionElectronicApplicationStatus == "N")
                        {
                            switch (OutputType)
                            {
                                case PdfOutput:
                                    outputFormatType = "22";
                                    break;
                                case ExcelOutput:
                                    outputFormatType = "21";
                                    break;
                            }
                        }
                        foreach (var generateFile in generateFileList)
                        {
                            string outputFileName = string.Empty;
                            // PDF uses OutputPdfFilename and Excel uses OutputFileName; any other
                            // OutputType adds an empty name to the list.
                            switch (OutputType)
                            {
                                case PdfOutput:
                                    outputFileName = generateFile.Get("OutputPdfFilename");
                                    break;
                                case ExcelOutput:
                                    outputFileName = generateFile.Get("OutputFileName");
                                    break;
                            }
                            System.IO.Path.GetFileName(outputFileName);
                            filenames.Add(outputFileName);
                        }
                        break;
                    // Construction and working reports both list each generated zip by
                    // WorkZipFileName and differ only in the code, 11 or 12.
                    case OutputOperationTypeConstructionReport:
                        outputFormatType = "11";

                        foreach (var generateFile in generateFileList)
                        {
                            filenames.Add(generateFile.Get("WorkZipFileName"));
                        }
                        break;
                    case OutputOperationTypeWorkingReport:
                        outputFormatType = "12";

                        foreach (var generateFile in generateFileList)
                        {
                            filenames.Add(generateFile.Get("WorkZipFileName"));
                        }
                        break;
                }

                // A separate view model records the export; upper-tier company values are stored
                // under receiver_ keys and the contractor under primary_ keys.
                IoFileHistoryFormViewModel vmFileHistory = new IoFileHistoryFormViewModel();
                vmFileHistory.Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                vmFileHistory.Map.Put("construction_name", CurrentCondition.SelectedConstructionName);
                vmFileHistory.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                vmFileHistory.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                vmFileHistory.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                vmFileHistory.Map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
                vmFileHistory.Map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
                vmFileHistory.Map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                vmFileHistory.Map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                vmFileHistory.Map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
                vmFileHistory.Map.Put("receiver_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                vmFileHistory.Map.Put("receiver_branch_code", CurrentCondition.SelectedUpperBranchCode);
                vmFileHistory.Map.Put("receiver_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
                vmFileHistory.Map.Put("REPORT_START_DATE", ReportStartDate);
                vmFileHistory.Map.Put("REPORT_END_DATE", ReportEndDate);
                vmFileHistory.Map.Put("password", Password);
                // The code chosen above and the collected names are passed as one history record.
                vmFileHistory.ExportFileHistory(outputFormatType, filenames.ToArray());

            }

            return summaryResult;
        }
    }
}
