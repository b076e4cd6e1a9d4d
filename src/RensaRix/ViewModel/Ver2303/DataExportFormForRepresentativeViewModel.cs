/*
 * Runs the representative data flow for the set of constructions returned by
 * GetDtMultipleConstructionBeingSet. It has three jobs: a background load that totals monthly
 * stamp counts, synchronous checks for workers missing from the working history, and a background
 * export that builds report files for each cutoff period in the report span. Every pass over that
 * set saves CurrentCondition, makes each construction the current selection in turn, and restores
 * the saved selection with LoadInstance and ChangeAttachFileAndSaveToXml in a finally block.
 * ConstructionCodeBeingSetList is the state the steps share: the load or the check fills it, and
 * the export thread loops over it. The background methods report results only through
 * EventDelegation codes, after running for at least one second.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using BrisaTra;
using RensaRix.Model;
using RensaRix.Define;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.ViewModel.Ver2303
{
    /// <summary>
    /// ExportFormForRepresentativeForm用ViewModel
    /// </summary>
    public class DataExportFormForRepresentativeViewModel : BaseViewModel
    {
        #region プロパティ・フィールド
        /// <summary>
        /// Raised through EventDelegation when OutputFileForRepresentative ends with a result of 0.
        /// Any other result raises 3006 with the result text instead.
        /// </summary>
        public const int EventFileGenerationDone = 1;
        public const int EventFileGenerationSpecialFileSplitDone = 115;
        /// <summary>
        /// Value of OutputOperationType that turns on the business report path. That path raises
        /// event 103 before work starts, forces the format number to "99", and passes a print type
        /// code and a file list to the file history export.
        /// </summary>
        public const string OutputOperationTypeBusinessReport = "businessReport";
        public const string ZipOutput = "zip";
        /// <summary>
        /// ExcelOutput and PdfOutput are compared with OutputType to choose the print type code and
        /// the ListGenerateFile key (OutputFileName or OutputPdfFilename) that holds each file
        /// path. Any other OutputType leaves the code empty and adds empty paths.
        /// </summary>
        public const string ExcelOutput = "excel";
        public const string PdfOutput = "pdf";

        /// <summary>
        /// One model is reused across calls. After CreateDataForRepresentativeOutput, its
        /// ResultPath and ListGenerateFile hold that call's output, so they are read straight after
        /// it.
        /// </summary>
        private readonly Model.Ver2303.DataExportFormForRepresentativeModel _model;
        /// <summary>
        /// Each thread field keeps a reference only to the last thread started. Starting a new load
        /// or output replaces the reference without waiting for the previous thread.
        /// </summary>
        private Thread _startingThread;
        private Thread _outputThread;

        /// <summary>
        /// 締日（年月日）
        /// </summary>
        public string CutoffDateYmd { get; set; }

        /// <summary>
        /// 出力処理タイプ
        /// </summary>
        public String OutputOperationType { get; set; }

        /// <summary>
        /// 出力ファイルタイプ
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        /// 報告期間_開始日
        /// </summary>
        public string ReportStartDate { get; set; }

        /// <summary>
        /// 報告期間_終了日
        /// </summary>
        public string ReportEndDate { get; set; }
        /// <summary>
        /// 出力先フォルダ名
        /// </summary>
        public string FolderName { get; set; }
        /// <summary>
        /// 出力フォーマット番号
        /// </summary>
        public string FormatNumber { get; set; }
        /// <summary>
        /// PDF Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// 結果の格納先
        /// </summary>
        public string ResultPath { get; set; }

        /// <summary>
        /// Construction codes from GetDtMultipleConstructionBeingSet. Both
        /// FindNotRegisteredWorkerFromWorkingHistoryForRepresentative and
        /// GetSumTotalStampsWorkingHistoryMonthlyBeingSet replace this list. The export thread
        /// loops over it, so while it is still the empty list made in the constructor, no
        /// per-construction data is built.
        /// </summary>
        public List<string> ConstructionCodeBeingSetList { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataExportFormForRepresentativeViewModel()
        {
            this._model = new Model.Ver2303.DataExportFormForRepresentativeModel();
            // Starts as an empty list, so the export loop can iterate it before any load or check
            // has run.
            ConstructionCodeBeingSetList = new List<string>();
        }

        #region イベント処理系

        /// <summary>
        /// 詳細画面からデータ読み込み処理
        /// </summary>
        public void EventLoadDataForRepresentative()
        {
            // Runs the load and stamp totalling off the calling thread. IsBackground lets the
            // process exit without waiting for this thread. Completion reaches the caller only
            // through the event codes raised in CreateAndGetReportDataForRepresentative.
            _startingThread = new Thread(CreateAndGetReportDataForRepresentative);
            _startingThread.IsBackground = true;
            _startingThread.Start();
        }

        /// <summary>
        /// Starts the export on a background thread in the same way as the load. The thread reads
        /// ConstructionCodeBeingSetList when it runs, so a load or check should already have filled
        /// the list, or no construction is processed.
        /// </summary>
        public void EventOutputFileForRepresentative()
        {
            _outputThread = new Thread(StartOutputFileForRepresentative);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }

        /// <summary>
        /// Counts unregistered workers plus zero-stamp workers for the report span across every
        /// construction in the set. Returns true when the total is above zero. CurrentCondition is
        /// switched to each construction in turn and restored in finally. Any exception is logged
        /// and rethrown, whereas FindNotRegisteredWorkerFromWorkingHistory answers errors with
        /// false.
        /// </summary>
        public bool FindNotRegisteredWorkerFromWorkingHistoryForRepresentative()
        {
            int resultCount = 0;
            try
            {
                // Snapshot taken before the loop overwrites the selected construction. The finally
                // block's LoadInstance returns to this snapshot even when a step throws.
                CurrentCondition.SaveInstance();
                //作業履歴登録者無しチェック
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The list field is replaced before the loop, so it holds the full set even if a
                // later construction fails.
                var dtMultipleConstructionList = _model.GetDtMultipleConstructionBeingSet(CurrentCondition.CurrentDbControl);
                ConstructionCodeBeingSetList = dtMultipleConstructionList.AsEnumerable().Select(x => x.Field<string>("construction_code")).ToList();
                CurrentCondition.CurrentDbControl.CloseDb("");
                foreach (DataRow dr in dtMultipleConstructionList.Rows)
                {
                    string _constructionCode = dr.Field<string>("construction_code");
                    HashMap contractorSearchConditionMap = new HashMap();
                    contractorSearchConditionMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    contractorSearchConditionMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    contractorSearchConditionMap.Put("construction_code", _constructionCode);

                    //工事情報データ取得
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Rows[0] requires the lookup to find the construction. An empty table throws
                    // here and ends the whole check through the catch below.
                    DataRow ctwDr = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, contractorSearchConditionMap).Rows[0];
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // Values are read with ToString, so a DBNull column becomes an empty string
                    // rather than null.
                    string kyosai_keiyaku_code = ctwDr["kyosai_keiyaku_code"].ToString();
                    string branch_code = ctwDr["branch_code"].ToString();
                    string kyosai_keiyaku_name = ctwDr["kyosai_keiyaku_name"].ToString();
                    string company_name_alias = ctwDr["company_name_alias"].ToString();
                    string construction_name = ctwDr["construction_name"].ToString();
                    string construction_name_alias = ctwDr["construction_name_alias"].ToString();
                    string construction_starting_date = ctwDr["construction_starting_date"].ToString();
                    string construction_completion_date = ctwDr["construction_completion_date"].ToString();
                    string cutoff_date = ctwDr["cutoff_date"].ToString();
                    string report_type = ctwDr["report_type"].ToString();
                    string electronic_application_status = ctwDr["electronic_application_status"].ToString();

                    //工事関係接続確認・必要時工事を切替
                    ChangeConstructionConnection(kyosai_keiyaku_code, branch_code, _constructionCode);

                    string icon = GetSelectedConstructionIcon(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                    string applicationConstructionCode = GetSelectedApplicationConstructionCode(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                    //CurrentConditionに工事情報格納
                    CurrentCondition.SetConstructionMainInformation(kyosai_keiyaku_code, branch_code, _constructionCode, kyosai_keiyaku_name, company_name_alias, construction_name, construction_name_alias, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status, icon, applicationConstructionCode);
                    // These run only after the construction fields are stored in CurrentCondition.
                    // The finally block repeats ChangeAttachFileAndSaveToXml after LoadInstance,
                    // so that call follows every change of selection in this class.
                    SetConstructionInfoToCurrentConditionCore();
                    ChangeAttachFileAndSaveToXml();

                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // The keys come from the CurrentCondition values just set, so both counts are
                    // limited to this construction. The report dates are converted with
                    // FormatDateTimeStringChanger before use.
                    HashMap conditionMap = new HashMap();
                    conditionMap.Put("SelectedContractorKyosaiKeiyakuCode", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    conditionMap.Put("SelectedContractorBranchCode", CurrentCondition.SelectedContractorBranchCode);
                    conditionMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    conditionMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                    conditionMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);

                    conditionMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
                    conditionMap.Put("REPORT_START_DATE", Util.FormatDateTimeStringChanger(ReportStartDate, false));
                    conditionMap.Put("REPORT_END_DATE", Util.FormatDateTimeStringChanger(ReportEndDate, false));

                    // Both counts go into one total, so the result cannot tell which search found
                    // workers.
                    resultCount += _model.SearchNotRegisteredWorker(CurrentCondition.CurrentDbControl, conditionMap);
                    // 手帳記入日ゼロ　カウント
                    resultCount += _model.SearchZeroStampWorker(CurrentCondition.CurrentDbControl, conditionMap);
                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                // 契約コードが保持しているCurrentConditionに戻す
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
            // Only whether the total is above zero matters. For example, counts 0 and 2 for one
            // construction and 0 and 0 for another give 2, so the method returns true.
            return 0 < resultCount;
        }

        /// <summary>
        /// Runs the same check for the currently selected construction only, using the
        /// Representative variants of both searches. Errors are logged and answered with false, so
        /// a failed query gives the same answer as finding nobody.
        /// </summary>
        public bool FindNotRegisteredWorkerFromWorkingHistory()
        {
            // kyosai_keiyaku_code,branch_code,保有会社と同じだと元請け
            BaseModel baseModel = new BaseModel();
            HashMap conditionMap = new HashMap();
            conditionMap.Put("SelectedContractorKyosaiKeiyakuCode", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            conditionMap.Put("SelectedContractorBranchCode", CurrentCondition.SelectedContractorBranchCode);
            conditionMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            conditionMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            conditionMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            conditionMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            conditionMap.Put("REPORT_START_DATE", Util.FormatDateTimeStringChanger(ReportStartDate, false));
            conditionMap.Put("REPORT_END_DATE", Util.FormatDateTimeStringChanger(ReportEndDate, false));

            int returnCount;
            try
            {
                // One connection covers both searches. The finally block closes it on success, on
                // the early false return, and on any error.
                CurrentCondition.CurrentDbControl.OpenDb("");
                returnCount = _model.SearchNotRegisteredWorkerRepresentative(CurrentCondition.CurrentDbControl, conditionMap);
                returnCount += _model.SearchZeroStampWorkerRepresentative(CurrentCondition.CurrentDbControl, conditionMap);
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

            return 0 < returnCount;
        }
        #endregion

        #region  スレッド処理

        /// <summary>
        /// 手帳月別集計処理(スレッド用)
        /// </summary>
        private void CreateAndGetReportDataForRepresentative()
        {
            // Event 2 is raised on the worker thread before any database work starts.
            EventDelegation(2);
            DateTime startTime = DateTime.Now;
            // Ends as the summed total, or as -1 after an exception.
            int resultValue = 0;
            try
            {
                // This connection wraps GetSumTotalStampsWorkingHistoryMonthlyBeingSet, which
                // opens and closes the connection again for each construction. The finally block
                // below closes it once more.
                CurrentCondition.CurrentDbControl.OpenDb("");
                resultValue = GetSumTotalStampsWorkingHistoryMonthlyBeingSet();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                resultValue = -1;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
                // Pads the run to at least one second. If the work took 300 ms, the thread sleeps
                // 700 ms before raising the result event. If it took longer than one second, there
                // is no sleep.
                int minimumWaitTime = 1000;
                TimeSpan elapsed = DateTime.Now.Subtract(startTime);
                int waitTime = minimumWaitTime - (int)elapsed.TotalMilliseconds;
                if (0 < waitTime)
                {
                    Thread.Sleep(waitTime);
                }
                // A negative result raises 81 and zero raises 3. A positive total raises neither
                // event, so the caller gets no completion signal in that case.
                if (resultValue < 0)
                {
                    EventDelegation(81);
                }
                else if (resultValue == 0)
                {
                    //成功した場合
                    EventDelegation(3);
                }
            }
        }

        /// <summary>
        /// 手帳月別集計処理(スレッド用)
        /// </summary>
        private int GetSumTotalStampsWorkingHistoryMonthlyBeingSet()
        {
            // 当処理は現場閉所対応（OFF）・元下査定対応の両方が必要になる。
            // まず、元下査定対応を行い、そのあと現場閉所対応を行うようにする。
            int totalSum = 0;
            // Adds up the monthly stamp total of every construction in the set for CutoffDateYmd
            // and returns the sum. It switches CurrentCondition to each construction the same way
            // the check does. Exceptions are logged and rethrown, and the caller turns them into
            // -1. The finally block restores the saved selection either way.
            try
            {
                CurrentCondition.SaveInstance();
                CurrentCondition.CurrentDbControl.OpenDb("");
                var dtMultipleConstructionList = _model.GetDtMultipleConstructionBeingSet(CurrentCondition.CurrentDbControl);
                // Filling the list here lets a load alone prepare the export, because
                // StartOutputFileForRepresentative passes this list on.
                ConstructionCodeBeingSetList = dtMultipleConstructionList.AsEnumerable().Select(x => x.Field<string>("construction_code")).ToList();
                CurrentCondition.CurrentDbControl.CloseDb("");
                foreach (DataRow dr in dtMultipleConstructionList.Rows)
                {
                    string _constructionCode = dr.Field<string>("construction_code");
                    HashMap contractorSearchConditionMap = new HashMap();
                    contractorSearchConditionMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    contractorSearchConditionMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    contractorSearchConditionMap.Put("construction_code", _constructionCode);

                    //工事情報データ取得
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Same lookup as in the check: the first row must exist, or the loop ends in
                    // the catch.
                    DataRow ctwDr = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, contractorSearchConditionMap).Rows[0];
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    string kyosai_keiyaku_code = ctwDr["kyosai_keiyaku_code"].ToString();
                    string branch_code = ctwDr["branch_code"].ToString();
                    string kyosai_keiyaku_name = ctwDr["kyosai_keiyaku_name"].ToString();
                    string company_name_alias = ctwDr["company_name_alias"].ToString();
                    string construction_name = ctwDr["construction_name"].ToString();
                    string construction_name_alias = ctwDr["construction_name_alias"].ToString();
                    string construction_starting_date = ctwDr["construction_starting_date"].ToString();
                    string construction_completion_date = ctwDr["construction_completion_date"].ToString();
                    string cutoff_date = ctwDr["cutoff_date"].ToString();
                    string report_type = ctwDr["report_type"].ToString();
                    string electronic_application_status = ctwDr["electronic_application_status"].ToString();

                    //工事関係接続確認・必要時工事を切替
                    ChangeConstructionConnection(kyosai_keiyaku_code, branch_code, _constructionCode);

                    string icon = GetSelectedConstructionIcon(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                    string applicationConstructionCode = GetSelectedApplicationConstructionCode(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                    //CurrentConditionに工事情報格納
                    CurrentCondition.SetConstructionMainInformation(kyosai_keiyaku_code, branch_code, _constructionCode, kyosai_keiyaku_name, company_name_alias, construction_name, construction_name_alias, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status, icon, applicationConstructionCode);
                    SetConstructionInfoToCurrentConditionCore();
                    ChangeAttachFileAndSaveToXml();


                    CurrentCondition.CurrentDbControl.OpenDb("");
                    HashMap conditionMap = new HashMap();
                    // Unlike the check, this map uses kyosai_keiyaku_code and branch_code keys. It
                    // also adds the upper company, the reporting company and CutoffDateYmd, which
                    // is passed exactly as the caller set it.
                    conditionMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    conditionMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    conditionMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    conditionMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                    conditionMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);

                    conditionMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                    conditionMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
                    conditionMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                    conditionMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
                    conditionMap.Put("CutoffDateYmd", this.CutoffDateYmd);

                    // Totals add across constructions; for example, results of 4 and 6 give 10.
                    totalSum += _model.GetSumTotalStampsWorkingHistoryMonthly(
                        CurrentCondition.CurrentDbControl, conditionMap);

                    CurrentCondition.CurrentDbControl.CloseDb("");
                }
                // Returning inside try still runs finally, so the selection is restored before the
                // caller sees the total.
                return totalSum;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                throw;
            }
            finally
            {
                // 契約コードが保持しているCurrentConditionに戻す
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
        }

        /// <summary>
        /// データ出力処理(スレッド用)
        /// </summary>
        private void OutputFileForRepresentative(List<string> constructionCodeBeingSetList)
        {
            // For each cutoff period in the report span, builds data for every construction in the
            // list. Then, with the original selection restored, it adds summary records, writes
            // the output and records file history. Any exception sets the result to -1. After at
            // least one second, the last result decides between EventFileGenerationDone and 3006.
            DateTime startTime = DateTime.Now;
            int resultValue = 0;

            // Only the business report path raises event 103, and it does so before any work.
            if (this.OutputOperationType == OutputOperationTypeBusinessReport)
            {
                // 文書出力対象者（業務報告書）
                // ファイル分割の他の帳票のスレッド診療を使うので、分岐している。
                EventDelegation(103);
            }


            // Filled from CurrentCondition as it stands when the thread runs, before any
            // per-construction switch. Keys that are put twice keep the later value.
            HashMap conditionMap = new HashMap();
            conditionMap.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            conditionMap.Put("FormatNumber", FormatNumber);
            // The later Put replaces the earlier FormatNumber, so the business report always uses
            // "99" whatever FormatNumber holds.
            if (this.OutputOperationType == OutputOperationTypeBusinessReport)
            {
                conditionMap.Put("FormatNumber", "99");
            }
            conditionMap.Put("OutputFileType", OutputType); //"excel"
            conditionMap.Put("OutputOperationType", OutputOperationType); //"filewrite"
            conditionMap.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            conditionMap.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            conditionMap.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            conditionMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            conditionMap.Put("construction_name", CurrentCondition.SelectedConstructionName);
            conditionMap.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            conditionMap.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            conditionMap.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            conditionMap.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            conditionMap.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            conditionMap.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            conditionMap.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            conditionMap.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            conditionMap.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            conditionMap.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            conditionMap.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            conditionMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            conditionMap.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            conditionMap.Put("FOLDER_NAME", FolderName);
            conditionMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            conditionMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            conditionMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            conditionMap.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            conditionMap.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);

            try
            {
                // Event 11 carries progress text. It is raised around opening the database and
                // again after the period loop.
                EventDelegation(11, "OpenDB");
                CurrentCondition.CurrentDbControl.OpenDb("");
                EventDelegation(11, "Start Generation");
                // 汎用の作業履歴テンポラリ削除
                WorkingHistoryModel.DeleteWorkingHistoryTemporary(CurrentCondition.CurrentDbControl);

                // report_typeの値を取得し保存
                var tmpDataRow = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, conditionMap).Rows[0];
                // The report_type read from the database row replaces the CurrentCondition value
                // put in the map above.
                string reportType = tmpDataRow["report_type"].ToString();
                conditionMap.Put("report_type", reportType);
                // report_typeは採寸情報テーブルの配管材工数精算が必要かどうかを入れているので、それを代入している。
                CurrentCondition.CurrentDbControl.CloseDb("");

                // 締日
                string cutoffday = CurrentCondition.SelectedConstructionCutoffDay;
                // A one-digit cutoff day gets a leading zero; for example, "5" becomes "05".
                // GetReportingListWithSelectedSpan parses it back to the integer 5.
                if (cutoffday.Length == 1)
                {
                    cutoffday = "0" + cutoffday;
                }

                // Periods come back oldest first, so reports are built in date order.
                foreach (var selectedCutoffDate in GetReportingListWithSelectedSpan(cutoffday, this.ReportStartDate, this.ReportEndDate))
                {
                    // 選んだ帳票作成対象の締日のループ
                    // 作業履歴テンポラリ前削除
                    CurrentCondition.SaveInstance();
                    // Together with the SaveInstance just above, this deep copy keeps the map as
                    // it was before the inner loop overwrites its construction fields. The copy is
                    // put back after the loop, so each period starts from the original selection.
                    var currentConditionMap = Util.DeepClone(conditionMap);
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Clears the TW working history once per period, before the per-construction
                    // builds run.
                    _model.DeleteTwWorkingHistory(CurrentCondition.CurrentDbControl);
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // 元下査定対応なので、自社が工事担当していなくても処理対象の工事コード分の印刷出力分を処理して帳票を作る必要がある
                    foreach (var _constructionCode in constructionCodeBeingSetList)
                    {
                        // Each listed construction becomes the current selection the same way as
                        // in the check and the load, even when the reporting company is not that
                        // construction's contractor.
                        HashMap contractorSearchConditionMap = new HashMap();
                        contractorSearchConditionMap.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                        contractorSearchConditionMap.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                        contractorSearchConditionMap.Put("construction_code", _constructionCode);

                        //工事情報データ取得
                        CurrentCondition.CurrentDbControl.OpenDb("");
                        // Rows[0] requires the row. An empty result throws into the catch, which
                        // sets the result to -1.
                        DataRow ctwDr = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, contractorSearchConditionMap).Rows[0];
                        CurrentCondition.CurrentDbControl.CloseDb("");

                        string kyosai_keiyaku_code = ctwDr["kyosai_keiyaku_code"].ToString();
                        string branch_code = ctwDr["branch_code"].ToString();
                        string kyosai_keiyaku_name = ctwDr["kyosai_keiyaku_name"].ToString();
                        string company_name_alias = ctwDr["company_name_alias"].ToString();
                        string construction_name = ctwDr["construction_name"].ToString();
                        string construction_name_alias = ctwDr["construction_name_alias"].ToString();
                        string construction_starting_date = ctwDr["construction_starting_date"].ToString();
                        string construction_completion_date = ctwDr["construction_completion_date"].ToString();
                        string cutoff_date = ctwDr["cutoff_date"].ToString();
                        string report_type = ctwDr["report_type"].ToString();
                        string electronic_application_status = ctwDr["electronic_application_status"].ToString();

                        //工事関係接続確認・必要時工事を切替
                        ChangeConstructionConnection(kyosai_keiyaku_code, branch_code, _constructionCode);

                        string icon = GetSelectedConstructionIcon(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                        string applicationConstructionCode = GetSelectedApplicationConstructionCode(kyosai_keiyaku_code, branch_code, _constructionCode, false);
                        //CurrentConditionに工事情報格納
                        CurrentCondition.SetConstructionMainInformation(kyosai_keiyaku_code, branch_code, _constructionCode, kyosai_keiyaku_name, company_name_alias, construction_name, construction_name_alias, construction_starting_date, construction_completion_date, cutoff_date, report_type, electronic_application_status, icon, applicationConstructionCode);
                        SetConstructionInfoToCurrentConditionCore();
                        ChangeAttachFileAndSaveToXml();

                        // The shared map is overwritten for each construction, so after the loop
                        // it holds the last construction's values until the snapshot replaces it.
                        conditionMap.Put("construction_code", _constructionCode);
                        conditionMap.Put("construction_name", ctwDr["construction_name"].ToString());
                        conditionMap.Put("construction_starting_date", ctwDr["construction_starting_date"].ToString());
                        conditionMap.Put("construction_completion_date", ctwDr["construction_completion_date"].ToString());
                        conditionMap.Put("electronic_application_status", ctwDr["electronic_application_status"].ToString());
                        conditionMap.Put("SelectedCutoffDate", selectedCutoffDate);
                        CurrentCondition.CurrentDbControl.OpenDb("");

                        // A nonzero result returns at once, and later constructions and periods
                        // are skipped. The finally block still runs, restores the selection and
                        // raises 3006 with that value.
                        resultValue = _model.CreateDataForRepresentativeMakeDataByBeingSet(CurrentCondition.CurrentDbControl, conditionMap);
                        if (resultValue != 0)
                        {
                            return;
                        }
                        CurrentCondition.CurrentDbControl.CloseDb("");
                    }
                    // Restores the selection saved at the top of this period before the summary
                    // and output steps run.
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();

                    // Swaps in the snapshot, so the output map carries the original construction
                    // plus only this period's SelectedCutoffDate.
                    conditionMap = currentConditionMap;
                    conditionMap.Put("SelectedCutoffDate", selectedCutoffDate);
                    CurrentCondition.CurrentDbControl.OpenDb("");

                    HashMap hm = WorkingHistoryModel.MakeHashMapForCreateWorkingHistoryTemporary(conditionMap, null);
                    // twテンポラリに次テーブルから作るかどうか判断するのに工事関係がいるので、工事情報を取得後に貼り付けている
                    WorkingHistoryModel.UpdateWorkingHistoryDataForAddSummaryRecordsForRepresentative(CurrentCondition.CurrentDbControl, hm);

                    // 元下査定用Excel出力
                    resultValue = _model.CreateDataForRepresentativeOutput(CurrentCondition.CurrentDbControl, conditionMap);
                    // ResultPath is copied even when the output call fails. Each later period
                    // overwrites it, so it ends with the last period's value.
                    ResultPath = _model.ResultPath;
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // Stays empty unless the business report path matches a status and an output
                    // type below.
                    string printTypeCode = "";

                    List<string> printFilePathList = new List<string>();
                    List<HashMap> listMap = _model.ListGenerateFile;
                    // A nonzero output result skips the history export for this period, but the
                    // loop moves on to the next period. The result from that later period is what
                    // the final event reports.
                    if (resultValue == 0)
                    {
                        if (this.OutputOperationType == OutputOperationTypeBusinessReport)
                        {
                            // Only the statuses "Y" and "N" set a code. Any other status leaves
                            // printTypeCode empty, but the file list is still gathered.
                            switch (CurrentCondition.SelectedConstructionElectronicApplicationStatus)
                            {
                                case "Y":
                                    switch (OutputType)
                                    {
                                        case PdfOutput:
                                            printTypeCode = "24";   // 業務報告書PDF帳票印刷
                                            break;
                                        case ExcelOutput:
                                            printTypeCode = "23";   // 業務報告書Excel帳票印刷
                                            break;
                                    }
                                    break;
                                case "N":
                                    switch (OutputType)
                                    {
                                        case PdfOutput:
                                            printTypeCode = "22";   // 業務報告書PDF帳票出力
                                            break;
                                        case ExcelOutput:
                                            printTypeCode = "21";   // 業務報告書Excel帳票出力
                                            break;
                                    }
                                    break;

                            }

                            // Lists every file the model generated. The path is empty when
                            // OutputType is neither pdf nor excel.
                            foreach (var item in listMap)
                            {

                                string printFilePath = string.Empty;
                                switch (OutputType)
                                {
                                    case PdfOutput:
                                        printFilePath = item.Get("OutputPdfFilename");
                                        break;
                                    case ExcelOutput:
                                        printFilePath = item.Get("OutputFileName");
                                        break;
                                }
                                String fName = Path.GetFileName(printFilePath);
                                printFilePathList.Add(printFilePath);
                            }
                        }

                        // The history export runs once for each period whose output succeeded.
                        // Outside the business report path it receives an empty code and an empty
                        // file list.
                        IoFileHistoryFormViewModel fileHistoryVM = new IoFileHistoryFormViewModel();
                        fileHistoryVM.Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                        fileHistoryVM.Map.Put("construction_name", CurrentCondition.SelectedConstructionName);
                        fileHistoryVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                        fileHistoryVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                        fileHistoryVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
                        fileHistoryVM.Map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
                        fileHistoryVM.Map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
                        fileHistoryVM.Map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                        fileHistoryVM.Map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                        fileHistoryVM.Map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
                        fileHistoryVM.Map.Put("receiver_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                        fileHistoryVM.Map.Put("receiver_branch_code", CurrentCondition.SelectedUpperBranchCode);
                        fileHistoryVM.Map.Put("receiver_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
                        // The raw report dates are passed here, whereas the worker checks convert
                        // them with FormatDateTimeStringChanger first.
                        fileHistoryVM.Map.Put("REPORT_START_DATE", this.ReportStartDate);
                        fileHistoryVM.Map.Put("REPORT_END_DATE", this.ReportEndDate);
                        fileHistoryVM.Map.Put("password", this.Password);

                        fileHistoryVM.ExportFileHistory(printTypeCode, printFilePathList.ToArray());
                    }
                }
                EventDelegation(11, "Transaction Done");

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                // Any exception sets the result to -1, including one from Rows[0], the cutoff-day
                // parsing or the date parsing.
                resultValue = -1;
            }

            finally
            {
                // 契約コードが保持しているCurrentConditionに戻す
                CurrentCondition.LoadInstance();
                // Restores the selection after a normal end, an early return or an exception. This
                // also covers the case where an early return skipped a period's own LoadInstance.
                ChangeAttachFileAndSaveToXml();

                // Same one-second minimum as the load thread, applied before the final event.
                int minimumWaitTime = 1000;
                TimeSpan elapsed = DateTime.Now.Subtract(startTime);
                int waitTime = minimumWaitTime - (int)elapsed.TotalMilliseconds;
                if (0 < waitTime)
                {
                    Thread.Sleep(waitTime);
                }
                // resultValue keeps the last value assigned. An exception sets it to -1, so
                // failure (3006) is signalled instead of success (1).
                if (resultValue == 0)
                {
                    EventDelegation(EventFileGenerationDone);
                }
                else
                {
                    EventDelegation(3006, resultValue.ToString());
                }
            }
        }

        /// <summary>
        /// Splits the report span into cutoff periods, walking back from the end date. Each step
        /// asks Util.GetCutoffDate for the period of ed, keeps that period's end date unless it
        /// falls before the start date, and moves ed to the day before that period's start. The
        /// list is sorted ascending before it is returned.
        /// </summary>
        private List<DateTime> GetReportingListWithSelectedSpan(string cutoffDay, string reportStart, string reportEnd)
        {
            List<DateTime> reportingList = new List<DateTime>();
            // Int32.Parse and DateTime.Parse throw on text they cannot read, and the export's
            // catch turns that into -1. DateTime.Parse follows the current culture.
            int _cutoffDay = Int32.Parse(cutoffDay);
            DateTime sd = DateTime.Parse(reportStart);
            DateTime ed = DateTime.Parse(reportEnd);

            while (true) {
                DateTime _sd;
                DateTime _ed;
                Util.GetCutoffDate(ed, _cutoffDay, out _sd, out _ed);
                // A period is kept while its end is on or after the start date, so a period that
                // only partly overlaps the start is still included.
                if (_ed < sd) {
                    break;
                }
                reportingList.Add(_ed);
                ed = _sd.AddDays(-1);
            }

            // Ends are collected newest first, so sorting restores ascending order. For example,
            // ends found as the third, second and first period come back in first-to-third order.
            reportingList.Sort();
            return reportingList;
        }

        /// <summary>
        /// データ出力処理開始(スレッド用)
        /// </summary>
        private void StartOutputFileForRepresentative()
        {
            // Passes the list field as it stands when this thread runs. A load or check that
            // finishes later replaces the field but not the list already handed over.
            OutputFileForRepresentative(ConstructionCodeBeingSetList);
        }
        #endregion
        #endregion
    }
}
