/*
 * Backs the Excel5 export screen. It builds the cutoff period choices, looks up first-tier and
 * upper company rows, checks the selected construction and generates a report or a template file
 * on a background thread. Most inputs come from the shared CurrentCondition. Most database calls
 * here open and close CurrentCondition.CurrentDbControl around their own work. EventOutputFile
 * stores the template flag and starts OutputFile, which generates inside one transaction, waits so
 * at least one second passes, writes export history on success and reports through EventDelegation
 * codes. EventOutputTemplateFile follows the same path through OutputTemplateFile and the second
 * model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RensaRix.Define;
using RensaRix.Common;
using RensaRix.Model;
using NLog;
using SqliteController;
using RensaRix.View;
using RensaRix.Model.Ver2010;

namespace RensaRix.ViewModel.Ver2010
{
    public class Excel5FileExportFormViewModel : BaseViewModel
    {

        private static readonly Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        public HashMap Map { get; set; }

        /// <summary>
        /// Serves the company lookups and the report generation in OutputFile, and supplies the
        /// ListGenerateFile that OutputFile reads.
        /// </summary>
        private readonly DataExportFormModel _model;

        /// <summary>
        /// Holds only the most recently started worker thread; each start replaces the reference.
        /// </summary>
        private System.Threading.Thread _outputThread;

        //作成完了
        public const int EventFileGenerationDone = 1;

        /// <summary>
        /// Event codes for EventDelegation. Code 11 carries a progress text as its second argument,
        /// and code 103 is the first event both generation threads send.
        /// </summary>
        public const int EventShownProgressBar = 10;

        public const int EventShownProgressBarMessage = 11;

        public const int EventCloseProgressBar = 12;

        /// <summary>
        /// ErrorOutputFile is also used as errorNo when generation throws, and it is sent with the
        /// numeric code as text.
        /// </summary>
        public const int ErrorOutputFile = 3006;

        public const int ErrorNothingVersion = 3007;

        public const int ErrorFolderPermissionError = 3008;

        public const int ErrorOverRowsLimitForm5ForInput = 3009;
        
        // generating processing bar
        public const int EventShowProgressBarOnCreateExcel = 103;

        //ViewModel独自プロパティ
        public List<String> FirstDaysList
        {
            get;
            set;
        }

        public List<String> LastDaysList
        {
            get;
            set;
        }

        public string OutputOperationType
        {
            get;
            set;
        }

        public string OutputType
        {
            get;
            set;
        }

        public string ReportStartDate
        {
            get;
            set;
        }

        public string ReportEndDate
        {
            get;
            set;
        }
        public string Password
        {
            get;
            set;
        }

        //選択したフォルダ
        public string FolderName
        {
            get;
            set;
        }

        /// <summary>
        /// Generates the template business report and supplies ListGenerateFile for
        /// OutputTemplateFile.
        /// </summary>
        private readonly Model.Ver2010.Excel5FileExportFormModel _model2;

        public View.Ver2010.Excel5FileExportForm ParentForm{ get; set; }
        //Initialに一回
        public Excel5FileExportFormViewModel()
        {
            Map = new HashMap();
            _model = new DataExportFormModel();
            _model2 = new Model.Ver2010.Excel5FileExportFormModel();

        }

        /// <summary>
        /// Written by EventOutputFile before its thread starts and passed to the model as
        /// TemplateFlg; empty until then.
        /// </summary>
        private string _templateFlg = string.Empty;

        //請負期間作成 ※日付型変換不可
        public void CaluculateConstructionPeriod(string constructionStartingDate, string constructionCompletionDate, string cutoffDay, out List<String> firstDaysList, out List<String> lastDaysList )
        { 
            // Both out lists start empty, so callers always get lists. With no start date or
            // cutoff day they stay empty, and FirstDaysList and LastDaysList keep their previous
            // values.
            firstDaysList = new List<string>();
            lastDaysList = new List<string>();

            if (string.IsNullOrEmpty(constructionStartingDate) || string.IsNullOrEmpty(cutoffDay))
            {
                return;
            }

            // Only the start date and cutoff day are checked above, so an empty completion date is
            // still converted and passed on.
            var constructionStartingDateStr = DataExportFormModel.YmdStr2DateStr(constructionStartingDate);
            var constructionCompletionDateStr = DataExportFormModel.YmdStr2DateStr(constructionCompletionDate);

            // Each dictionary entry fills the same index in both lists: its value goes to
            // firstDaysList and its key to lastDaysList, so FirstDaysList[i] and LastDaysList[i]
            // belong together.
            var tmpDic = ApplicationCommon.GetCutoffDateListForDropDownList(DateTime.Today, cutoffDay, constructionStartingDateStr, constructionCompletionDateStr, isIsolation: true);
            foreach (var tmpPair in tmpDic)
            {
                firstDaysList.Add(tmpPair.Value);
                lastDaysList.Add(tmpPair.Key);
            }

            FirstDaysList = firstDaysList;
            LastDaysList = lastDaysList;
        }

        //元請情報
        public List<HashMap> GetFirstCompanyInformation()
        {
            // Queries first-tier company rows for the selected contractor, construction and
            // reporting company, then copies five columns into one HashMap per row.
            // company_name_alias and corporate_number are renamed to firstCompanyNameAlias and
            // first_corporate_number. No rows gives an empty list.
            var list = new List<HashMap>();
            CurrentCondition.CurrentDbControl.OpenDb();
            var dt = _model.GetFirstCompanyInformation(CurrentCondition.CurrentDbControl,
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode ,CurrentCondition.SelectedContractorBranchCode,
                CurrentCondition.SelectedConstructionCode,CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb();

            foreach (DataRow tmpRow in dt.Rows)
            {
                var map = new HashMap();
                map.Put("first_kyosai_keiyaku_code", tmpRow["first_kyosai_keiyaku_code"].ToString());
                map.Put("first_branch_code", tmpRow["first_branch_code"].ToString());
                map.Put("first_kyosai_keiyaku_name", tmpRow["first_kyosai_keiyaku_name"].ToString());
                map.Put("firstCompanyNameAlias", tmpRow["company_name_alias"].ToString());
                map.Put("first_corporate_number", tmpRow["corporate_number"].ToString());

                list.Add(map);
            }
            return list;
        }

        //上位者情報
        public List<HashMap> GetUpperCompanyInformation()
        {
            // Same pattern as GetFirstCompanyInformation, using upper_ keys and
            // upperCompanyNameAlias.
            var list = new List<HashMap>();
            CurrentCondition.CurrentDbControl.OpenDb();
            var dt = _model.GetUpperCompanyInformation(CurrentCondition.CurrentDbControl, 
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, 
                    CurrentCondition.SelectedConstructionCode 
                    ,CurrentCondition.ReportingCompanyKyosaiKeiyakuCode , CurrentCondition.ReportingCompanyBranchCode);
            CurrentCondition.CurrentDbControl.CloseDb();

            foreach (DataRow tmpRow in dt.Rows)
            {
                var map = new HashMap();
                map.Put("upper_kyosai_keiyaku_code", tmpRow["upper_kyosai_keiyaku_code"].ToString());
                map.Put("upper_branch_code", tmpRow["upper_branch_code"].ToString());
                map.Put("upper_kyosai_keiyaku_name", tmpRow["upper_kyosai_keiyaku_name"].ToString());
                map.Put("upperCompanyNameAlias", tmpRow["company_name_alias"].ToString());
                map.Put("upper_corporate_number", tmpRow["corporate_number"].ToString());

                list.Add(map);
            }
            return list;
        }

        //UpdateCurrentCondition
        public void UpdateCurrentCondition(string outputDirPath)
        {
            //グローバル変数に格納
            CurrentCondition.OutputDirPath = outputDirPath;

            //会社DBファイルに保存
            ChangeAttachFileAndSaveToXml();
        }

        //ファイル出力
        public void EventOutputFile(HashMap map)
        {
            // The flag is captured on the calling thread before the worker starts, so OutputFile
            // sees this run's value.
            _templateFlg = map.Get("TemplateFlg");

            // Generation runs in the background so the form stays responsive. Its results come
            // back through EventDelegation.
            _outputThread = new System.Threading.Thread(OutputFile);

            _outputThread.IsBackground = true;

            _outputThread.Start();

        }

        /// <summary>
        /// constructionCode And primary kyosai_keiyaku_code And branch_code
        /// </summary>
        public bool FindConstructionAndWorker(string primeKyosaiKeiyakuCode, string primeBranchCode,
           string firstKyosaiKeiyakuCode, string firstBranchCode, string upperKyosaiKeiyakuCode, string upperBranchCode,
           string ownKyosaiKeiyakuCode, string ownBranchCode, string constructionCode
        )
        {
            // Returns true when the model finds at least one matching row. Any exception is logged
            // and yields false, and finally closes the connection on every path.
            var baseModel = new BaseModel();
            var count = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                var dataTableObject = baseModel.GetConstructionAndWorker(CurrentCondition.CurrentDbControl,
                    primeKyosaiKeiyakuCode, primeBranchCode, firstKyosaiKeiyakuCode, firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode,
                     ownKyosaiKeiyakuCode, ownBranchCode, constructionCode);

                count = dataTableObject.Rows.Count;
                return 0 < count;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return false;
        }

        /// <summary>
        /// Same check as in the result report view model, but this one sends this class's
        /// ErrorFolderPermissionError, 3008.
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            bool result = true;
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError);
                result = false;
            }
            return result;
        }

        //ファイル出力
        public void EventOutputTemplateFile()
        {
            // Starts OutputTemplateFile in the background. Unlike EventOutputFile, it takes no map
            // and leaves _templateFlg as it is.
            _outputThread = new System.Threading.Thread(OutputTemplateFile);

            _outputThread.IsBackground = true;

            _outputThread.Start();

        }

        // database constructure same.constructure_code check
        public bool IsExistSameConstruction(string constructionCode)
        {
            // A null or empty code, or the default company database file, returns false without
            // touching the database.
            if (string.IsNullOrEmpty(constructionCode))
            {
                return false;
            }

            // _defaultComany case return false
            if (
                System.IO.Path.GetFileName(
                    CurrentCondition.CompanyDbFilePath) == "_defaultCompany.sqlite3")
            {
                return false;
            }

            var mainMenuFormModel = new MainMenuFormModel();

            DataTable dataTableObject;


            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                dataTableObject = mainMenuFormModel.GetSameConstruction(CurrentCondition.CurrentDbControl, constructionCode);


                // A match stores the whole result table in Map under DataTableObject1 for the
                // caller, and no match leaves Map unchanged. Unlike FindConstructionAndWorker,
                // errors here are logged and rethrown rather than turned into false.
                if (0 == dataTableObject.Rows.Count)
                {
                    return false;
                }

                Map.Put("DataTableObject1", dataTableObject);

                return true;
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
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        public void SetConstructionInfoToCurrentCondition()
        {
            SetConstructionInfoToCurrentConditionCore();
        }

        public bool IsProrateDestinationConstruction()
        {
            // True when the selected construction row has a site_id_sub_number of 1 or more, or a
            // jv_status of "2"; either test alone is enough. Example: sub number 0 with jv_status
            // "2" returns true.
            var dr = GetDataRowConstructionDataOne();

            // sub_number >=1        
            if (1 <= BrisaTra.Util.DbNullToZero(dr["site_id_sub_number"]))
            {
                return true;
            }

            // jv status == 2
            if (dr["jv_status"].ToString() == "2")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// JiMukumiaiOwn construction return true
        /// </summary>
        public bool IsJimukumiaiOwnConstruction()
        {
            // Joins the reporting company code and branch code, and the result needs at least two
            // characters or Substring throws. Returns true only when it begins with "00" and the
            // selected construction code is the twenty-zero string. Example: "0012345601" with
            // that construction code gives true.
            var ownCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode +
                            CurrentCondition.ReportingCompanyBranchCode;

            // ownCode ==00XXXXXX
            if (!ownCode.Substring(0, 2).Equals("00"))
            {
                return false;
            }

            // 選択中工事 is 00000000000000000000
            if (!CurrentCondition.SelectedConstructionCode.Equals("00000000000000000000"))
            {
                return false;
            }

            return true; 
        }

        //ファイル出力(Thread)
        private void OutputFile()
        {
            // Start time for the one-second minimum duration enforced in finally.
            var beginTime = System.DateTime.Now;

            EventDelegation(EventShowProgressBarOnCreateExcel);

            //初期値
            string formatNumber = "105";                        //5号帳票
            // The format number defaults to "105" and becomes "1051" when the reporting company is
            // the selected contractor, matching on both code and branch code.
            if (CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode &&
                    CurrentCondition.ReportingCompanyBranchCode == CurrentCondition.SelectedContractorBranchCode)
            {
                formatNumber = "1051";
            }

            //辞書生成
            var map = new HashMap();
            //パス・ファイル名入力
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);          //保存パス
            map.Put("OutputFileType", OutputType);                                //出力ファイル形式
            map.Put("OutputOperationType", OutputOperationType);                  //出力処理
            map.Put("FormatNumber", formatNumber);                                //フォーム番号
            
            //事業者情報(報告企業)入力
             map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode );   //共済契約者コード
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);                    //支店コード
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);    //組合・会社名

            //工事情報
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode); //工事コード
            map.Put("construction_name", CurrentCondition.SelectedConstructionName); //工事名

            //元請情報
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  //共済契約者コード
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);  //支店コード
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);  //会社・組合名

            //工期情報
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);    //工事開始日
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate); //工事終了予定日
            
            //上位事業者情報
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);        //共済契約者コード
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);                       //支店コード
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);        //組合・会社名

            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);        //共済契約者コード
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);                       //支店コード
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);        //組合・会社名
            
            //報告書情報
            map.Put("REPORT_START_DATE",ReportStartDate);                                                 //作成期間(自)
            map.Put("REPORT_END_DATE",ReportEndDate);                                                     //作成期間(至)
            map.Put("cutoff_date",CurrentCondition.SelectedConstructionCutoffDay);                        //締日
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);                       //報告書様式(種類)

            map.Put("password", Password);                                                                //パスワード

            map.Put("FOLDER_NAME", FolderName);

            //画面保持中データ
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);       //工事直近_共済契約者コード
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                      //工事直近_支店コード
            // construction_code is put a second time with the same value, so the entry does not
            // change.
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);                    //工事直近_工事コード
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            map.Put("SenderFormTitle", "Excel5号様式作成");                                   //MessageBox タイトル
            // The flag captured by EventOutputFile reaches the model through the map.
            map.Put("TemplateFlg", _templateFlg);
            
            map.Put("application_construction_code",
                CurrentCondition.SelectedApplicationConstructionCode);
            int errorNo;

            try
            {
                // Progress texts go out through EventShownProgressBarMessage at each stage of the
                // run.
                EventDelegation(EventShownProgressBarMessage, "OpenDB");

                CurrentCondition.CurrentDbControl.OpenDb();
                // The report type lookup and generation share this transaction, so a throw in
                // either rolls both back.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                
                EventDelegation(EventShownProgressBarMessage, "Start Generation");

                //工事直近_報告書様式(種類)
                var reportType = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, map).Rows[0]["report_type"].ToString();
                // The report_type taken from CurrentCondition is replaced by the value in the
                // first construction row. With no rows, Rows[0] throws and the catch sets
                // ErrorOutputFile.
                map.Put("report_type", reportType);
                
                // The return value is the outcome code dispatched by the switch below.
                errorNo = _model.GenerateFile(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
                EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // The error is reported as an output error after the wait below, so the wait
                // dialog has opened before it is closed.
                errorNo = ErrorOutputFile;
            }
            finally
            {
                // The connection is closed before the wait, so it is released while the thread
                // sleeps.
                CurrentCondition.CurrentDbControl.CloseDb();

                //要件(遷移時CL完走がなおまだ生成中の時実施完了してから遷移)
                int waitTime = 1000;
                // Sleeps for whatever remains of 1000 ms since beginTime. Example: generation
                // taking 300 ms sleeps 700 ms, while 1500 ms gives a negative remainder and no
                // sleep.
                var endTime = System.DateTime.Now;
                var processTakeTime = endTime.Subtract(beginTime);
                var waitTimeTo = waitTime - (int)processTakeTime.TotalMilliseconds;
                if (0 < waitTimeTo)
                {
                    System.Threading.Thread.Sleep(waitTimeTo);
                }
                //応答なし回避End
            }

            var fileName = "";
            List<string> fileList = new List<string>();
            // The generated file list is read from the model after the transaction and is used
            // only when errorNo is 0.
            List<HashMap> generateFile = _model.ListGenerateFile;

            if(errorNo==0)
            {
                // History is written with category "14", each generated OutputFileName, and the
                // contractor, tier and period values from map.
                fileName = "14";
                foreach (HashMap t in generateFile)
                {
                    fileList.Add(t.Get("OutputFileName"));
                }
                
                //ファイル履歴
                IoFileHistoryFormViewModel ioFileHistoryFormVm = new IoFileHistoryFormViewModel();
                ioFileHistoryFormVm.Map.Put("primary_kyosai_keiyaku_code", map.Get("PRIME_CONTRACTOR_COMPANY_CODE"));
                ioFileHistoryFormVm.Map.Put("primary_branch_code", map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE"));
                ioFileHistoryFormVm.Map.Put("primary_kyosai_keiyaku_name", map.Get("PRIME_CONTRACTOR_COMPANY_NAME"));
                ioFileHistoryFormVm.Map.Put("first_kyosai_keiyaku_code", map.Get("first_kyosai_keiyaku_code"));
                ioFileHistoryFormVm.Map.Put("first_branch_code", map.Get("first_branch_code"));
                ioFileHistoryFormVm.Map.Put("first_kyosai_keiyaku_name", map.Get("first_kyosai_keiyaku_name"));
                ioFileHistoryFormVm.Map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                ioFileHistoryFormVm.Map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                ioFileHistoryFormVm.Map.Put("receiver_kyosai_keiyaku_name", map.Get("upper_kyosai_keiyaku_name"));
                ioFileHistoryFormVm.Map.Put("REPORT_START_DATE", map.Get("REPORT_START_DATE"));
                ioFileHistoryFormVm.Map.Put("REPORT_END_DATE", map.Get("REPORT_END_DATE"));
                ioFileHistoryFormVm.ExportFileHistory(fileName, fileList.ToArray());
            }


            // 0 fires EventFileGenerationDone and 1 fires ErrorNothingVersion. The model's
            // row-limit code fires ErrorOverRowsLimitForm5ForInput. Any other code, including
            // ErrorOutputFile from the catch, fires ErrorOutputFile with the code as text.
            switch (errorNo){
            case 0:
                EventDelegation(EventFileGenerationDone);
                break;
            case 1:
                EventDelegation(ErrorNothingVersion);
                break;
            default:
                if (errorNo == OutputDesignatedFileFormModel.iErrorOverRowsLimitForm5ForInput)
                {
                    EventDelegation(ErrorOverRowsLimitForm5ForInput);
                    break;
                }
                EventDelegation(ErrorOutputFile, errorNo.ToString());
                break;
            }
        }

        //ファイル出力(Thread)
        private void OutputTemplateFile()
        {
            // Same flow as OutputFile, but the map holds only the export path, folder, contractor,
            // construction and site values, and _model2 builds the business report.
            var beginTime = System.DateTime.Now;
            
            EventDelegation(EventShowProgressBarOnCreateExcel);

            //辞書生成
            var map = new HashMap();

            //パス・ファイル名入力
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);          //保存パス
            map.Put("FOLDER_NAME", FolderName);
            
            //元請情報
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);  //共済契約者コード
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);  //会社・組合名

            //工事情報
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode); //工事コード
            map.Put("construction_name", CurrentCondition.SelectedConstructionName); //工事名
            // GetCcusGenbaId is evaluated here on the worker thread, before the database is opened
            // for generation.
            map.Put("site_id", GetCcusGenbaId()); //site_id of ccusGenba

            int errorNo;

            try
            {

                EventDelegation(EventShownProgressBarMessage, "OpenDB");

                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                EventDelegation(EventShownProgressBarMessage, "Start Generation");

                // Any exception from generation rolls back and is reported as ErrorOutputFile
                // after the wait.
                errorNo = _model2.GenerateBusinessReport(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();

                EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                errorNo = ErrorOutputFile;
            }
            finally
            {
                // Same one-second minimum as in OutputFile.
                CurrentCondition.CurrentDbControl.CloseDb();
                
                //要件(遷移時CL完走がなおまだ生成中の時実施完了してから遷移)
                int waitTime = 1000;
                var endTime = System.DateTime.Now;
                var processTakeTime = endTime.Subtract(beginTime);
                var waitTimeTo = waitTime - (int)processTakeTime.TotalMilliseconds;
                if (0 < waitTimeTo)
                {
                    System.Threading.Thread.Sleep(waitTimeTo);
                }
                //応答なし回避End
            }

            var fileName = "";
            List<string> fileList = new List<string>();
            List<HashMap> generateFile = _model2.ListGenerateFile;

            if (errorNo == 0)
            {
                // History is written with the same category and key set as OutputFile.
                fileName = "14";
                foreach (HashMap t in generateFile)
                {
                    fileList.Add(t.Get("OutputFileName"));
                }

                //ファイル履歴
                IoFileHistoryFormViewModel ioFileHistoryFormVm = new IoFileHistoryFormViewModel();
                ioFileHistoryFormVm.Map.Put("primary_kyosai_keiyaku_code", map.Get("PRIME_CONTRACTOR_COMPANY_CODE"));
                ioFileHistoryFormVm.Map.Put("primary_branch_code", map.Get("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE"));
                ioFileHistoryFormVm.Map.Put("primary_kyosai_keiyaku_name", map.Get("PRIME_CONTRACTOR_COMPANY_NAME"));
                ioFileHistoryFormVm.Map.Put("first_kyosai_keiyaku_code", map.Get("first_kyosai_keiyaku_code"));
                ioFileHistoryFormVm.Map.Put("first_branch_code", map.Get("first_branch_code"));
                ioFileHistoryFormVm.Map.Put("first_kyosai_keiyaku_name", map.Get("first_kyosai_keiyaku_name"));
                ioFileHistoryFormVm.Map.Put("receiver_kyosai_keiyaku_code", map.Get("upper_kyosai_keiyaku_code"));
                ioFileHistoryFormVm.Map.Put("receiver_branch_code", map.Get("upper_branch_code"));
                ioFileHistoryFormVm.Map.Put("receiver_kyosai_keiyaku_name", map.Get("upper_kyosai_keiyaku_name"));
                ioFileHistoryFormVm.Map.Put("REPORT_START_DATE", map.Get("REPORT_START_DATE"));
                ioFileHistoryFormVm.Map.Put("REPORT_END_DATE", map.Get("REPORT_END_DATE"));
                ioFileHistoryFormVm.ExportFileHistory(fileName, fileList.ToArray());
            }

            // Matches the dispatch in OutputFile except that there is no row-limit case, so every
            // code other than 0 and 1 fires ErrorOutputFile.
            switch (errorNo)
            {
                case 0:
                    EventDelegation(EventFileGenerationDone);
                    break;
                case 1:
                    EventDelegation(ErrorNothingVersion);
                    break;
                default:
                    EventDelegation(ErrorOutputFile, errorNo.ToString());
                    break;
            }
        }
    }
}
