/*
 * Backs a WinForms export screen that lists constructions and writes CSV files for the selected
 * rows, then packs them into zip files. OutputOperationType picks between worker working-report
 * CSVs and construction-information CSVs. The form fills Map with the selected row indexes, send
 * dates and creation stamp, and sets GridConstructionList, Password and SelectedOutputFolderName.
 * FilterData and OutputFile then run on a background thread and answer only through
 * EventDelegation codes, with Map also carrying the list table back. Each database step opens and
 * closes CurrentCondition.CurrentDbControl around its own work. The current construction in
 * CurrentCondition is switched per grid row and persisted through ChangeAttachFileAndSaveToXml, so
 * SaveInstance/LoadInstance calls bracket those switches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using NLog;
using System.Windows.Forms;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// State lives across calls. Map carries inputs from the form and the result table back to it,
    /// and _Thread holds the last background worker. CurrentCondition, used here but not declared
    /// in this class, is changed and persisted by most methods.
    /// </summary>
    public class DenshiFileExportFormViewModel : BaseViewModel
    {
        #region フィールド

        /// <summary>
        /// These codes are passed to EventDelegation to tell the form what happened.
        /// EventVaryTechnicianId and EventOverTotalStamps also come back as return codes from model
        /// calls, and OutputFile maps them back to events of the same number.
        /// </summary>
        public const int EventFileGenerationDone = 1;
        /// <summary>
        /// Raised instead of EventFileGenerationDone when IsSpecialZipSplit is set, with the
        /// SpecialZipSplitTypeEnum value sent as text.
        /// </summary>
        public const int EventFileGenerationSpecialZipSplitDone = 115;
        public const int EventShownProgressBar = 10;
        public const int EventShownProgressBarMessage = 11;
        public const int EventCloseProgressBar = 12;
        public const int ErrorOutputFile = 3006;
        public const int ErrorFolderPermissionError = 3009;
        public const int EventShowData = 101;
        public const int EventShowProgressBarOnLoading = 102;
        public const int EventNoDataFound = 103;
        public const int EventShowProgressBarOnCreateWorkingReportCSV = 401;
        public const int EventShowProgressBarOnCreateConstructionInfoCSV = 402;
        public const int EventNoFileCreated = 16;
        /// <summary>
        /// Also the value CheckTechnicianId returns when one worker shows two different technician
        /// IDs.
        /// </summary>
        public const int EventVaryTechnicianId = 9005;
        public const int EventOverTotalStamps = 9006;

        /// <summary>
        /// 画面入力チェックのエラー番号（画面がメッセージIDに置き換える。16 は W0476）
        /// </summary>
        public enum VALIDATE_DIRECT_INPUT
        {
            FAILED_MULTIPLE_CONSTRUCTION_AGGREGATE = 16
        }

        /// <summary>
        /// Values compared against OutputOperationType; only the constructionInfo value selects the
        /// construction search in FilterData.
        /// </summary>
        public const string OutputOperationTypeWorkingReportCSV = "workingReport";
        /// <summary>
        /// In OutputFile this value does not equal OutputOperationTypeWorkingReportCSV, so its
        /// generation runs in the same final branch as construction info. After the loop it is
        /// still zipped as a working report.
        /// </summary>
        public const string OutputOperationTypeWorkingReportCSVRegistered = "workingReport2";
        public const string OutputOperationTypeConstructionInfoCSV = "constructionInfo";


        /// <summary>
        /// Overwritten by both EventFilteringData and EventOutputFile, so EventGetFiltering joins
        /// whichever worker was started last.
        /// </summary>
        private Thread _Thread;
        /// <summary>
        /// Built once in the constructor with the same CurrentCondition this class keeps changing.
        /// It also keeps the two temporary split-folder paths between OutputFile steps.
        /// </summary>
        private readonly DenshiFileExportFormModel _model;
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 出力操作タイプ
        /// workingReport:作業員情報CSVファイル作成
        /// workingReport2:作業員情報CSVファイル作成（登録済み）
        /// constructionInfo：工事情報CSVファイル作成
        /// </summary>
        public string OutputOperationType { get; set; }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 選択された電子申請結果連携先フォルダの名前
        /// </summary>
        public string SelectedOutputFolderName { get; set; }

        /// <summary>
        /// 返却用HashMap
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 工事一覧グリッド
        /// </summary>
        public DataGridView GridConstructionList { get; set; }

        /// <summary>
        /// Tells which of the two dated temporary folders received files after a split zip run. The
        /// aliases below share the three numbers, so any of them compares equal to its base value.
        /// </summary>
        public enum SpecialZipSplitTypeEnum
        {
            None = 0,
            Both = 1,
            BeforeOnly = 2,
            AfterOnly = 3,

            // The forms that show the split message (I0051, I0052, I0053 in this order) name the
            // three values by their own names.
            ForType2021_10 = Both,
            ForType2020_10 = BeforeOnly,
            ForNormalCutoffDate = AfterOnly,
            TantouNo = Both,
            TantouBranch = BeforeOnly,
            Proration = AfterOnly,
            OriginalJyurouData = Both,
            PersonalJyurouData = BeforeOnly,
            ProrationJyurouData = AfterOnly,
        }

        /// <summary>
        /// 特例対応チェック結果
        /// </summary>
        public bool IsSpecialZipSplit { get; internal set; }
        #endregion

        /// <summary>
        /// コンストラク.
        /// </summary>
        public DenshiFileExportFormViewModel()
        {
            // Map must exist before the form puts the selection and dates into it.
            Map = new HashMap();
            _model = new DenshiFileExportFormModel(CurrentCondition);
        }

        /// <summary>
        /// 一覧データを検索する
        /// </summary>
        public void EventFilteringData()
        {
            // The search runs off the UI thread; the form learns its progress only through the
            // events FilterData raises.
            _Thread = new Thread(() => IgnoreLoggedException(FilterData)) { IsBackground = true };
            _Thread.Start();
        }

        /// <summary>
        /// 検索中の一覧データの検索が終わるまで待つ（画面がウェイトダイアログを開いた後に呼ぶ）
        /// </summary>
        public void EventGetFiltering()
        {
            // If no search was ever started, _Thread is null and the call does nothing. Otherwise
            // it blocks until FilterData, including its one-second pad, has finished.
            _Thread?.Join();
        }

        /// <summary>
        /// 一覧データを検索する
        /// </summary>
        public void FilterData()
        {
            // Raised before any database work so the form can show its wait dialog while the
            // worker runs.
            EventDelegation(EventShowProgressBarOnLoading);

            // Start stamp for the minimum-duration pad in the finally block.
            DateTime startTime = DateTime.Now;

            // Stays 0 if the search throws before the count is taken, so the finally block also
            // reports no data in that case.
            int resultLength = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("DenshiFileExportFormViewModel.FilterData");

                // Any OutputOperationType other than constructionInfo, including workingReport2,
                // uses the working-report search.
                DataTable table;
                // 工事情報CSVファイル
                if (OutputOperationType == OutputOperationTypeConstructionInfoCSV)
                {
                    //工事一覧データを読み込む
                    table = _model.SearchConstructionListForConstructionInfo(CurrentCondition.CurrentDbControl, Map);
                }
                // work CSVファイル
                else
                {
                    //工事一覧データを読み込む
                    table = _model.SearchConstructionListForWorkingReport(CurrentCondition.CurrentDbControl, Map);
                }

                resultLength = table.Rows.Count;
                // Same key GetInitData fills, so the form rebinds one slot both at start-up and
                // after a search. The row count is stored as text.
                Map.Put("DataTableObject1", table);
                Map.Put("RowCount1", table.Rows.Count.ToString());

                // The rows are reformatted after the table is already in Map. Because it is the
                // same object, the form sees the formatted registered_at values when EventShowData
                // fires.
                foreach (DataRow dataRow in table.Rows)
                {
                    dataRow["registered_at"] = 
                        Util.FormatDateTimeStringChangerLong(dataRow["registered_at"].ToString(), true);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown. The finally block still closes the database
                // and raises the display events before the exception leaves the worker.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");

                // Pads the search to at least one second so the wait dialog does not flash. For
                // example, 300 ms elapsed gives a 700 ms sleep. 1500 ms is capped at 1000 by
                // Math.Min, which gives 0, so there is no sleep.
                int idealMilisLimit = 1000;
                DateTime checkPoint = DateTime.Now;
                TimeSpan passedTime = checkPoint.Subtract(startTime);
                int sleepMilisTime = idealMilisLimit - (int)Math.Min(passedTime.TotalMilliseconds, idealMilisLimit);
                if (0 < sleepMilisTime)
                {
                    Thread.Sleep(sleepMilisTime);
                }
                
                // Sits in finally, so the grid is refreshed even after a failed search.
                EventDelegation(EventShowData);
                if (resultLength == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// 初期データを取得する
        /// </summary>
        public void GetInitData()
        {
            //工事一覧初期表示用データテーブル作成
            DataTable dtConstructionInit = new DataTable();
            // Builds an empty table with the grid's column set so the list can bind and show
            // headers before the first search.
            dtConstructionInit.Columns.Add("construction_code", typeof (string));
            dtConstructionInit.Columns.Add("construction_name", typeof (string));
            dtConstructionInit.Columns.Add("construction_name_alias", typeof (string));
            dtConstructionInit.Columns.Add("cutoff_date", typeof (string));
            dtConstructionInit.Columns.Add("registered_at", typeof (string));
            dtConstructionInit.Columns.Add("construction_starting_date  ", typeof (string));
            dtConstructionInit.Columns.Add("construction_completion_date", typeof(string));
            dtConstructionInit.Columns.Add("report_type", typeof(string));
            dtConstructionInit.Columns.Add("construction_name_disp", typeof(string));
            dtConstructionInit.Columns.Add("cutoff_date_disp", typeof(string));
            // Typed bool so the grid can show it as a check column.
            dtConstructionInit.Columns.Add("selected", typeof(bool));
            dtConstructionInit.Columns.Add("multiple_construction_aggregation_status", typeof(string));
            dtConstructionInit.Columns.Add("multiple_construction_aggregation_status_display", typeof(string));
            dtConstructionInit.Columns.Add("application_construction_code", typeof (string));

            // Stored under the same key FilterData later replaces.
            Map.Put("DataTableObject1", dtConstructionInit);

            EventDelegation(EventShowData);
        }

        /// <summary>
        /// 作業員履歴テーブルの未登録作業員の確認
        /// </summary>
        /// <returns>True:未登録作業員が存在する False:未登録作業員は存在しない</returns>
        public bool FindNotRegisteredWorkerFromWorkingHistory()
        {
            // Total of problem counts over every selected row; only whether it ends above zero
            // matters.
            int rowNum = 0;

            HashMap param = new HashMap();
            // 処理対象となる工事
            param.Put("SelectedContractorKyosaiKeiyakuCode", Map.Get("kyosai_keiyaku_code"));
            param.Put("SelectedContractorBranchCode", Map.Get("branch_code"));
            param.Put("electronic_application_status", "Y");
            param.Put("REPORT_START_DATE", Map.Get("SendStartDate"));
            param.Put("REPORT_END_DATE", Map.Get("SendEndDate"));

            // Paired with LoadInstance after the loop, because each row below replaces the current
            // construction in CurrentCondition.
            CurrentCondition.SaveInstance();
            
            // SELECTED_LIST holds indexes into GridConstructionList.Rows, and DataBoundItem gives
            // the DataRow behind each grid row.
            foreach(int rowIndex in (List<int>)Map.GetObject("SELECTED_LIST")){
                DataGridViewRow gridRow = GridConstructionList.Rows[rowIndex]; 
                DataRowView dataItem = (DataRowView)GridConstructionList.Rows[rowIndex].DataBoundItem;
                
                // Makes this row the current construction, and persists it, before its counts are
                // read.
                ChangeConstructionFromGridViewRow(dataItem.Row);

                param.Put("construction_code", Util.DbNullToStringEmpty(gridRow.Cells["construction_code"].Value));
                try
                {
                    CurrentCondition.CurrentDbControl.OpenDb("");

                    // 作業員登録不備件数
                    rowNum += _model.SearchNotRegisteredWorker(CurrentCondition.CurrentDbControl, param);
                    // Two counts are added per row. A worker found by both searches counts twice,
                    // which does not change the true/false result.
                    rowNum += _model.SearchZeroStampWorker(CurrentCondition.CurrentDbControl, param);
                }
                catch(Exception ex)
                {
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    // Any database failure ends the check at once with false, so rows after the
                    // failing one are not examined.
                    return false;
                }
                finally
                {
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
            }
            CurrentCondition.LoadInstance();
            // Persists the condition after the state saved at the start has been brought back.
            ChangeAttachFileAndSaveToXml();
           
            // For example, counts of 0 and 2 on one row and 0 and 0 on another give 2, so the
            // result is true.
            return (rowNum > 0);
        }

        /// <summary>
        /// グリッドの行から、工事情報を変更する
        /// </summary>
        /// <param name="row">行</param>
        public void ChangeConstructionFromGridViewRow(DataRow row)
        {
            string constructionCode = Util.DbNullToStringEmpty(row["construction_code"].ToString());
            string constructionName = Util.DbNullToStringEmpty(row["construction_name"].ToString());
            string constructionNameAlias = Util.DbNullToStringEmpty(row["construction_name_alias"].ToString());
            string constructionStartingDate = Util.DbNullToStringEmpty(row["construction_starting_date"].ToString());
            string constructionCompletionDate = Util.DbNullToStringEmpty(row["construction_completion_date"].ToString());
            string cutoffDate = Util.DbNullToStringEmpty(row["cutoff_date"].ToString());
            string reportType = Util.DbNullToStringEmpty(row["report_type"].ToString());
            string applicationConstructionCode = Util.DbNullToStringEmpty(row["application_construction_code"].ToString());
            // The reporting company's code, branch, name and alias fill every company slot of the
            // call. The grid row supplies only the construction fields and the application
            // construction code.
            CurrentCondition.SetConstructionAllInformation(
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode,
                constructionCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                CurrentCondition.ReportingCompanyCompanyNameAlias,
                constructionName,
                constructionNameAlias,
                constructionStartingDate,
                constructionCompletionDate,
                cutoffDate,
                reportType,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                CurrentCondition.ReportingCompanyCompanyNameAlias,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                CurrentCondition.ReportingCompanyBranchCode,
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                CurrentCondition.ReportingCompanyCompanyNameAlias,
                "Y",
                CurrentCondition.SelectedConstructionIcon,
                applicationConstructionCode, "", "","");
            // Persists the switched construction so later reads of the condition see it.
            ChangeAttachFileAndSaveToXml();
        }

        // 現在の設定パス
        public void UpdateCurrentCondition(string outputDirPath)
        {
            //電子申請結果フォルダパスを設定する
            CurrentCondition.OutputDirPath = outputDirPath;
            // Persists the new folder immediately.
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// The event output datafile.
        /// </summary>
        public void EventOutputFile()
        {
            // OutputFile reports progress and results only through EventDelegation from this
            // worker thread.
            _Thread = new Thread(OutputFile) {IsBackground = true};
            _Thread.Start();
        }

        public bool HasWritePermission(string folderPath)
        {
            // CanWriteFile decides; on false the form gets ErrorFolderPermissionError and the
            // caller gets false.
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError);
                return false;
            }
            return true;
        }

        public string LoadPassword()
        {
            string password = "";
            // With the EachTime setting the stored password is never read and the empty initial
            // value is returned without opening the database.
            if (CurrentCondition.PasswordChange == "EachTime")
            {
                return password;
            }
            const string passwordType = "DenshiFileExport";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("DenshiFileExportFormViewModel.LoadPassword()");
                string createdAt;
                // The creation time comes back through createdAt but is not used here.
                password = _model.GetPassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, passwordType, out createdAt);
            }
            catch (Exception ex)
            {
                // On failure the error is only logged and the method returns its initial empty
                // value.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("DenshiFileExportFormViewModel.LoadPassword()");
            }

            return password;
        }

        /// <summary>
        /// 設定変更されたパスワードを保存する。
        /// </summary>
        /// <param name="password"></param>
        public void SavePassword(string password)
        {
            const string passwordType = "DenshiFileExport";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The save runs in a transaction so a failed write is rolled back.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                _model.SavePassword(CurrentCondition.CurrentDbControl, CurrentCondition.UserName, passwordType, password);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The exception is swallowed after the rollback. The method returns nothing, so
                // the caller cannot tell success from failure.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 選択された工事IDをチェックする
        /// </summary>
        public bool CheckSiteIdByConstruction() {
            // Becomes true at the first selected construction for which CheckCcusCompanyId returns
            // true, and the loop stops there.
            bool dupSkFlag = false;
            try
            {
                foreach (int rowIndex in (List<int>) Map.GetObject("SELECTED_LIST"))
                {
                    HashMap map = new HashMap();
                    map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    DataGridViewRow gridRow = GridConstructionList.Rows[rowIndex];
                    // The reporting company's code and branch plus the row's construction code
                    // identify the construction to check.
                    map.Put("construction_code", Util.DbNullToStringEmpty(gridRow.Cells["construction_code"].Value));
                    dupSkFlag = CheckCcusCompanyId(map, true);
                    if(dupSkFlag){
                        break;                        
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // An exception gives the same true result as a found case, so the caller treats a
                // failed check as a failed selection.
                dupSkFlag = true;
            }
            return dupSkFlag;
        }

        /// <summary>
        /// 報告者事業所情報を検索する
        /// </summary>
        /// <returns>結果</returns>
        public HashMap SearchReporterBranchBusinessInfo() {
            HashMap resultMap = new HashMap();
            try
            {
                HashMap paramMap = new HashMap();
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                paramMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                CurrentCondition.CurrentDbControl.OpenDb("");
                DataTable dtRet = _model.SearchBranchBusinessInfo(CurrentCondition.CurrentDbControl, paramMap);
                // Only the first row is read. With no rows, or after an exception, the returned
                // map has neither key.
                if (dtRet.Rows.Count > 0) {
                    resultMap.Put("branch_business_code", dtRet.Rows[0]["branch_business_code"].ToString());
                    resultMap.Put("branch_business_name", dtRet.Rows[0]["branch_business_name"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return resultMap;
        }

        //新規登録工事の代表工事着工年月をチェックする
        public bool CheckRepresentativeConstructionStartingDate(string constructionCode, string startingDate) {
            // Starts false, so a missing construction row or any exception also returns false.
            bool result = false;
            try
            {
                HashMap paramMap = new HashMap();
                paramMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                paramMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                paramMap.Put("construction_code", constructionCode);

                CurrentCondition.CurrentDbControl.OpenDb("");
                DataTable dtRet = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, paramMap);
                if (dtRet.Rows.Count > 0) {
                    string aggreagateDiv = dtRet.Rows[0]["multiple_construction_aggregation_status"].ToString();
                    // Only constructions whose aggregation status is "1" are compared; any other
                    // status passes.
                    if ("1".Equals(aggreagateDiv)) {
                        // Compares year and month as numbers from the first six characters. For
                        // example, a stored start of 20210415 gives 202104 and an input of
                        // 20210301 gives 202103; 202104 is greater, so the result is false. A
                        // value shorter than six characters makes Substring throw, which lands in
                        // the catch and returns false.
                        if (int.Parse(dtRet.Rows[0]["construction_starting_date"].ToString().Substring(0, 6)) > int.Parse(startingDate.Substring(0, 6))) {
                            result = false;
                        }else{
                            result = true;
                        }
                    }else{//非該当
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return result;
        }

        #region privateメソッド

        /// <summary>
        /// CSVファイル作成処理
        /// </summary>
        private void OutputFile()
        {
            // Start stamp for the one-second minimum pad near the end.
            DateTime sltTime = DateTime.Now;
            //progress
            if (OutputOperationType == OutputOperationTypeConstructionInfoCSV) {
                // Picks the progress message by operation type before any work starts.
                EventDelegation(EventShowProgressBarOnCreateConstructionInfoCSV);
            }else{
                EventDelegation(EventShowProgressBarOnCreateWorkingReportCSV);
            }
            
            int rtn = 0;
            int workingReportCount = 0;

            // Paired with LoadInstance at both exits (the catch block and the end of the method),
            // since every row below replaces the current construction.
            CurrentCondition.SaveInstance();
            string createdAt = Map.Get("CREATED_AT");
            // Staging folder named after CREATED_AT under the chosen folder. CreateDirectory also
            // succeeds when the folder already exists.
            DirectoryInfo outputDir = Directory.CreateDirectory(Path.Combine(SelectedOutputFolderName, createdAt));
            // Empties the work space once before the run.
            _model.ClearWorkSpace(CurrentCondition, true);
            // While generating, OutputDirPath points at the staging folder; the same path is
            // passed to the model as FOLDER_NAME.
            CurrentCondition.OutputDirPath = outputDir.FullName;

            // 改修対応　予約機能
            if(IsSpecialZipSplit){   // 特例対応チェック
                // The two temporary folders are made under TemporaryDirectoryPath and their paths
                // kept on the model. The split zip step and the file counts after the loop read
                // them back.
                _model.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                Directory.CreateDirectory(_model.TempFolderOfBeforeAmendmentDate);
                _model.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                Directory.CreateDirectory(_model.TempFolderOfAfterAmendmentDate);                
            }
            // ここまで

            foreach (int rowIndex in (List<int>)Map.GetObject("SELECTED_LIST")){

                HashMap map = new HashMap();
                DataRowView dataItem = (DataRowView)GridConstructionList.Rows[rowIndex].DataBoundItem;
                // Sets CurrentCondition to this row, so the map built below reads its values from
                // the condition.
                ChangeConstructionFromGridViewRow(dataItem.Row);

                try
                {
                    if (OutputOperationType == OutputOperationTypeConstructionInfoCSV) { 
                        // For construction info the work space is cleared per row, so each
                        // construction's zip, made after this row, holds only that row's files.
                        _model.ClearWorkSpace(CurrentCondition, true);
                    }

                    //ある会社のある工事現場で作業している作業員の
                    //ある期間の作業時間の合計を作るDML文作成
                    map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
                    // Collects every input the model's generation calls read from one map, mostly
                    // copied from CurrentCondition after the row switch.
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
                    map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
                    map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
                    map.Put("password", Password);
                    map.Put("FOLDER_NAME", CurrentCondition.OutputDirPath);
                    map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
                    // Send range, reporting date and creation stamp come from the form's Map
                    // unchanged.
                    map.Put("SendStartDate", Map.Get("SendStartDate"));
                    map.Put("SendEndDate", Map.Get("SendEndDate"));
                    map.Put("reporting_date", Map.Get("reporting_date"));
                    map.Put("CREATED_AT", Map.Get("CREATED_AT"));
                    map.Put("application_construction_code", dataItem.Row["application_construction_code"].ToString());

                    EventDelegation(EventShownProgressBarMessage,"OpenDB");

                    // Only the plain working-report type reaches this branch; workingReport2 and
                    // construction info go to the else further down.
                    if (OutputOperationType == OutputOperationTypeWorkingReportCSV) {
                        // Status "1" marks a construction that aggregates others; dt1 below lists
                        // the constructions it gathers.
                        if ("1".Equals(Util.DbNullToStringEmpty(dataItem.Row["multiple_construction_aggregation_status"].ToString()))) {
                            // Paired with LoadInstance2 between months and after the loop, because
                            // each month switches the condition to every gathered construction in
                            // turn.
                            CurrentCondition.SaveInstance2();
                            CurrentCondition.CurrentDbControl.OpenDb("");

                            HashMap param1 = new HashMap();
                            param1.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                            param1.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                            param1.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                            // 値集合工事情報テーブル
                            DataTable dt1 = _model.SearchMultipleConstructionAggregation(CurrentCondition.CurrentDbControl, param1);
                            CurrentCondition.CurrentDbControl.CloseDb("");
                            // index
                            int index1 = 1;

                            //対象年月、チェック
                            HashMap param3 = new HashMap();
                            param3.Put("SendStartDate", map.Get("SendStartDate"));
                            param3.Put("SendEndDate", map.Get("SendEndDate"));
                            string cutoffDate2 = map.Get("cutoff_date");
                            // The cutoff day is zero-padded to two digits: "5" becomes "05", while
                            // "20" stays as it is.
                            if (cutoffDate2.Length == 1) {
                                cutoffDate2 = "0" + cutoffDate2;
                            }
                            param3.Put("cutoff_date", cutoffDate2);
                            // One entry per reporting month in the send range; each gets its own
                            // statement rebuild and generation.
                            List<DateTime> reportingDateList = _model.GetReportingDateList(CurrentCondition.CurrentDbControl, param3);
                            foreach(DateTime dt4 in reportingDateList) {
                                //締め日を基にして、締め日の短いを算出
                                DateTime startDay3;
                                DateTime endDay3;
                                // Turns the month and cutoff day into that month's period; both
                                // ends go into map as StartDay and EndDay for
                                // GenerateFileMultipleConstruction.
                                Util.GetCutoffDate(dt4, int.Parse(cutoffDate2), out startDay3, out endDay3);

                                string startDay = startDay3.ToString("yyyyMMdd");
                                string endDay = endDay3.ToString("yyyyMMdd");

                                map.Put("StartDay", startDay);
                                map.Put("EndDay", endDay);

                                CurrentCondition.CurrentDbControl.OpenDb("");
                                // Clears the statement rows before each month so that month's file
                                // is built only from the inserts that follow.
                                _model.DeleteWorkingHistoryReportStatement(CurrentCondition.CurrentDbControl);
                                CurrentCondition.CurrentDbControl.CloseDb("");

                                // 対象作業員チェック用
                                List<CheckRegisteredTechnicianIdForRepresentative> workerList2 = new List<CheckRegisteredTechnicianIdForRepresentative>();

                                // 値集合工事情報を
                                foreach (DataRow dr2 in dt1.Rows) {
                                    // Switches to the gathered construction by code only; its
                                    // names and dates are passed empty.
                                    CurrentCondition.SetConstructionAllInformation(
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                         CurrentCondition.ReportingCompanyBranchCode,
                                         dr2["construction_code"].ToString(),
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                                         CurrentCondition.ReportingCompanyCompanyNameAlias,"","","","","","",
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                         CurrentCondition.ReportingCompanyBranchCode,
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                                         CurrentCondition.ReportingCompanyCompanyNameAlias,
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                                         CurrentCondition.ReportingCompanyBranchCode,
                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuName,
                                         CurrentCondition.ReportingCompanyCompanyNameAlias,
                                         "Y",
                                         CurrentCondition.SelectedConstructionIcon,
                                         CurrentCondition.SelectedApplicationConstructionCode, "", "","");
                                    ChangeAttachFileAndSaveToXml();

                                    CurrentCondition.CurrentDbControl.OpenDb("");
                                    HashMap param = new HashMap();

                                    // 請負会社
                                    param.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                                    param.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                                    // 工事
                                    param.Put("construction_code", dr2["construction_code"].ToString());

                                    // 月締め迄作業員履歴情報を作る
                                    param.Put("working_year_month_cutoff_date", endDay);
                                    // index1 is set once before the month loop and never reset.
                                    // With 3 gathered constructions and 2 months, the file_id
                                    // values run from 1 to 6.
                                    param.Put("file_id", index1.ToString());
                                    rtn = _model.InsertWorkingHistoryReportStatement(CurrentCondition.CurrentDbControl, param);
                                    // A non-zero return is thrown, and rtn keeps the code so the
                                    // catch block can choose the event.
                                    if (0 != rtn) { throw new Exception(rtn.ToString()); }

                                    // 証明書IDチェック
                                    rtn = CheckTechnicianId(workerList2, param);
                                    // workerList2 is shared by all gathered constructions of one
                                    // month. The same worker with two different technician IDs
                                    // across them therefore stops the run with
                                    // EventVaryTechnicianId.
                                    if (0 != rtn) { throw new Exception(rtn.ToString()); }

                                    CurrentCondition.CurrentDbControl.CloseDb("");
                                    index1++;
                                }
                                // Brings back the state saved at the start of the branch and saves
                                // it again, so the next month also starts from the aggregating
                                // construction.
                                CurrentCondition.LoadInstance2();
                                CurrentCondition.SaveInstance2();
                                ChangeAttachFileAndSaveToXml();

                                // 作業員情報を基にしてCSVファイルを作る
                                CurrentCondition.CurrentDbControl.OpenDb("");
                                rtn = _model.GenerateFileMultipleConstruction(CurrentCondition.CurrentDbControl, map);
                                if (0 != rtn) { throw new Exception(rtn.ToString()); }

                                // In this branch the counter can rise once per month, not once per
                                // row. Later code only tests whether it is above zero.
                                if (0 < _model.GetCountOfCreatedCsvFiles()) { workingReportCount++; }

                                CurrentCondition.CurrentDbControl.CloseDb("");
                            }
                            // Final restore of the aggregating construction before the next
                            // selected row.
                            CurrentCondition.LoadInstance2();
                            ChangeAttachFileAndSaveToXml();
                        }
                        else {
                            CurrentCondition.CurrentDbControl.OpenDb("");
                            // Each normal row commits its own transaction, so rows finished before
                            // a later failure stay committed.
                            CurrentCondition.CurrentDbControl.BeginTransaction();
                            EventDelegation(EventShownProgressBarMessage, "Start Generation");

                            // 作業員情報を基にしてCSVファイルを作る
                            rtn = _model.GenerateFile(CurrentCondition.CurrentDbControl, map, IsSpecialZipSplit);
                            // The split flag is passed so the model can place files into the two
                            // temporary folders.
                            if (0 != rtn) { throw new Exception(rtn.ToString()); }

                            if (0 < _model.GetCountOfCreatedCsvFiles()) { workingReportCount++; }

                            CurrentCondition.CurrentDbControl.CommitTransaction();
                            EventDelegation(EventShownProgressBarMessage, "Transaction Done");
                        }
                    }
                    else {
                        CurrentCondition.CurrentDbControl.OpenDb("");
                        CurrentCondition.CurrentDbControl.BeginTransaction();
                        EventDelegation(EventShownProgressBarMessage, "Start Generation");

                        // Shared by construction info and workingReport2.
                        rtn = _model.GenerateFile(CurrentCondition.CurrentDbControl, map, IsSpecialZipSplit);
                        if (0 != rtn) { throw new Exception(rtn.ToString()); }

                        if (0 < _model.GetCountOfCreatedCsvFiles()) { workingReportCount++; }

                        CurrentCondition.CurrentDbControl.CommitTransaction();
                        EventDelegation(EventShownProgressBarMessage, "Transaction Done");
                    }
                }
                catch (Exception ex)
                {
                    // Any failure stops the whole run: the remaining selected rows are not
                    // processed.
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    CurrentCondition.CurrentDbControl.RollbackTransaction();

                    // rtn still holds the code that was thrown. An exception raised by anything
                    // else leaves the last model return code in rtn, which leads to
                    // ErrorOutputFile unless it matches one of the two codes.
                    if(rtn==EventVaryTechnicianId)
                    {
                        EventDelegation(EventVaryTechnicianId);
                    }
                    else if(rtn==EventOverTotalStamps)
                    {
                        EventDelegation(EventOverTotalStamps);
                    }else
                    {
                        EventDelegation(ErrorOutputFile);
                    }
                    //work CSVファイルの途中、出力失敗した、既に作ったファイル削除処理の追加（ロジック）
                    if (Directory.Exists(outputDir.FullName)) {
                        Directory.Delete(outputDir.FullName, true);
                    }
                    // Restores the saved condition and the chosen folder before leaving.
                    CurrentCondition.LoadInstance();
                    CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                    ChangeAttachFileAndSaveToXml();
                    return;
                }
                finally
                {
                    // Runs on every row, including the early return from the catch block.
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
                if (OutputOperationType == OutputOperationTypeConstructionInfoCSV) {
                    CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                    // Construction info is zipped once per row. rtn is overwritten each time, so
                    // the final check sees the last row's zip result.
                    rtn = _model.ExecuteOutputZipFile();
                }
            }
            SpecialZipSplitTypeEnum specialSplitType = SpecialZipSplitTypeEnum.None;
            DirectoryInfo dir1, dir2;
            // 工事情報CSVファイル作成「worek CSVファイル換算時、zipファイル作成」
            if (OutputOperationType != OutputOperationTypeConstructionInfoCSV && 0 < workingReportCount) {
                // OutputDirPath is pointed back at the chosen folder before zipping; the staging
                // folder is deleted below.
                CurrentCondition.OutputDirPath = SelectedOutputFolderName;
                // 改修対応　予約機能
                if(IsSpecialZipSplit){
                    rtn = _model.ExecuteOutputZipFileForSpecialZipSplit();
                                       
                    dir1 = new DirectoryInfo(_model.TempFolderOfBeforeAmendmentDate);
                    dir2 = new DirectoryInfo(_model.TempFolderOfAfterAmendmentDate);
                    // Classification by file presence. For example, 2 files in the before folder
                    // and none in the after folder gives BeforeOnly (2); files in both gives Both
                    // (1).
                    if (dir1.GetFiles().Length == 0 && dir2.GetFiles().Length == 0) {
                        specialSplitType = SpecialZipSplitTypeEnum.None;
                    } else if (dir1.GetFiles().Length != 0 && dir2.GetFiles().Length != 0) {
                        specialSplitType = SpecialZipSplitTypeEnum.Both;
                    } else if (dir1.GetFiles().Length == 0) {
                        specialSplitType = SpecialZipSplitTypeEnum.AfterOnly;
                    } else if (dir2.GetFiles().Length == 0) {
                        specialSplitType = SpecialZipSplitTypeEnum.BeforeOnly;
                    }
                }else{
                    rtn = _model.ExecuteOutputZipFile();
                }                
                // 改修対応　ここまで
            }
            // Work space and staging folder are removed on the success path too.
            _model.ClearWorkSpace(CurrentCondition, true);
            Directory.Delete(outputDir.FullName, true);

            // Same one-second pad as FilterData. For example, 400 ms elapsed gives a 600 ms sleep.
            int idealMilisLimit1 = 1000;
            DateTime checkPoint1 = DateTime.Now;
            TimeSpan passedTime1 = checkPoint1.Subtract(sltTime);
            int sleepMilisTime1 = idealMilisLimit1 - (int)Math.Min(passedTime1.TotalMilliseconds, idealMilisLimit1);
            if (0 < sleepMilisTime1)
            {
                Thread.Sleep(sleepMilisTime1);
            }

            // The counter also rises for construction-info rows that produced CSVs, so this test
            // covers both types.
            if (workingReportCount == 0)
            {
                //ファイルが見つからない場合、該当する工事が利用できません。
                EventDelegation(EventNoFileCreated);
            }
            else if (rtn == 0)
            {
                // 改修対応　予約機能
                if(IsSpecialZipSplit){
                    // The split type is sent as its number in text. For construction info the
                    // split step never runs, so the value stays None and "0" is sent.
                    EventDelegation(EventFileGenerationSpecialZipSplitDone, ((int)specialSplitType).ToString());
                }else{
                    EventDelegation(EventFileGenerationDone);
                }
                // 改修対応　ここまで
            }
            else
            {
                // A non-zero zip result is passed along as text with the error.
                EventDelegation(ErrorOutputFile, rtn.ToString());
            }
            // Restores the condition saved at the start and persists it with the chosen folder as
            // the output path.
            CurrentCondition.LoadInstance();
            CurrentCondition.OutputDirPath = SelectedOutputFolderName;
            ChangeAttachFileAndSaveToXml();
        }

        /// <summary>
        /// 技能者証明書ID不備不備の一致確認
        /// </summary>
        /// <param name="workerList">対象作業員情報</param>
        /// <param name="map">MAP</param>
        /// <returns></returns>
        private int CheckTechnicianId(List<CheckRegisteredTechnicianIdForRepresentative> workerList, HashMap map)
        {
            // Stays 0 unless a mismatch is found; the loop stops at the first mismatch.
            int rtnErrEvent = 0;
            foreach(DataRow row in _model.SearchWorkerFromWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, map).Rows) {
                // Rows without a technician ID are ignored and never enter the list.
                if (!string.IsNullOrEmpty(row["technician_id"].ToString())) {
                    //リストが空の場合、または、無い社員ID
                    List<CheckRegisteredTechnicianIdForRepresentative> workerItemList = workerList.Where(x => (x.OwnKyosaiKeiyakuCode == row["own_kyosai_keiyaku_code"].ToString() && x.KyosaiWorkerCode == row["kyosai_worker_code"].ToString())).ToList();
                    // A worker is keyed by own_kyosai_keiyaku_code plus kyosai_worker_code. The
                    // first row with an ID for that key records the ID.
                    if (workerItemList.Count == 0) {
                        //社員リストにないので、追加する
                        CheckRegisteredTechnicianIdForRepresentative workerItem = new CheckRegisteredTechnicianIdForRepresentative();
                        workerItem.OwnKyosaiKeiyakuCode = row["own_kyosai_keiyaku_code"].ToString();
                        workerItem.KyosaiWorkerCode = row["kyosai_worker_code"].ToString();
                        workerItem.TechnicianId = row["technician_id"].ToString();
                        workerList.Add(workerItem);
                    }
                    else {
                        //社員リストに、社員の技能者証明書情報があるので、作業員IDと証明書IDがあるかチェックを行う
                        CheckRegisteredTechnicianIdForRepresentative tmpWorkerItem = workerItemList[0];
                        // A later row for the same key with a different ID returns
                        // EventVaryTechnicianId. A matching ID adds nothing and the check moves
                        // on.
                        if (row["technician_id"].ToString() != tmpWorkerItem.TechnicianId) {
                            rtnErrEvent = EventVaryTechnicianId;
                            break;
                        }
                    }
                }
            }
            //リターン値
            return rtnErrEvent;
        }

        #endregion
    }
}
