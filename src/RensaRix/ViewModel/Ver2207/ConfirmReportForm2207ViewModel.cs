/*
 * Backs a report-output screen in two ways: it reads the companies with work history for the
 * selected construction into a list of maps for a combo box, and it runs report file generation on
 * a background thread. Input comes from the public properties the screen sets and from
 * CurrentCondition, whose shared database control each method opens and closes itself.
 * EventOutputFile starts OutputFile, which packs these values into one map and calls the model's
 * generation inside a transaction. It then copies the result paths back into ResultPath and
 * ResultPathList and reports progress and the final status through EventDelegation. The properties
 * should be set before EventOutputFile is called, because the worker thread reads them only when
 * it builds its map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using NLog;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// Holds the screen's input values and output paths; a single model instance, created in the
    /// constructor, serves both the combo box query and file generation.
    /// </summary>
    public class ConfirmReportForm2207ViewModel : BaseViewModel
    {
        /// <summary>
        /// Created once in the constructor; OutputFile copies ResultPath and ResultPathList from it
        /// after GenerateFile succeeds, so those values always belong to the latest successful run.
        /// </summary>
        private readonly ConfirmReportForm2207Model _model;
        #region field

        private Thread _startingThread;     // 開始フォームスレッド
        /// <summary>
        /// Replaced by each call to EventOutputFile, so only the newest output thread is referenced
        /// here.
        /// </summary>
        private Thread _outputThread;     // 出力処理スレッド

        /// <summary>
        /// HashMapを保持するフィールド
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 出力処理方法
        /// </summary>
        public string OutputOperationType { get; set; }

        /// <summary>
        /// 出力処理種別
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        /// 報告年月日（開始）
        /// </summary>
        public string ReportStartDate { get; set; }

        /// <summary>
        /// 報告年月日（終了）
        /// </summary>
        public string ReportEndDate { get; set; }

        /// <summary>
        /// 保存先フォルダ名
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// 資格者番号ファイルパス
        /// </summary>
        public string FormatNumber { get; set; }

        /// <summary>
        /// 処理結果資格者番号ファイルパス
        /// </summary>
        public string ResultPath { get; set; }
        /// <summary>
        /// 分割有の処理結果資格者番号ファイルパス配列
        /// </summary>
        public List<string> ResultPathList { get; set; }
        /// <summary>
        /// 証明書発行特別分割に切り替える
        /// </summary>
        public bool IsSpecialFileSplit { get; internal set; }

        /// <summary>
        /// 通知送信元企業の登録番号
        /// </summary>
        public string SourceUnitKyosaiKeiyakuCode { get; set; }

        /// <summary>
        /// 通知送信元企業の登録枝番
        /// </summary>
        public string SourceUnitBranchCode { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ<br/>
        /// </summary>
        public ConfirmReportForm2207ViewModel()
        {
            //メモリ初期化
            Map = new HashMap();
            this._model = new ConfirmReportForm2207Model();
        }

        #endregion

        /// <summary>
        /// コンボボックスの作業情報を取得する。<br/>
        /// </summary>
        /// <returns>作業情報</returns>
        public List<HashMap> GetSourceUnit()
        {
            // Rows from all three queries are appended in order: contractor, then first-tier, then
            // second-or-lower. No duplicates are removed, so a company returned by more than one
            // query appears more than once. On an exception the list keeps the rows added so far
            // and is still returned.
            List<HashMap> retSourceUnitList = new List<HashMap>();
            try
            {
                // DBのオープン
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The same filter map, holding the reporting company code, its branch and the
                // selected construction code, is passed to all three queries.
                HashMap retMap = new HashMap();

                retMap.Put("kyosai_keiyaku_code",
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);

                retMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                retMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                using (DataTable retSourceUnitDtbl =
                       this._model.GetHasWorkingHistoryContractorCompanyInformation(
                           CurrentCondition.CurrentDbControl, retMap))
                {
                    foreach (DataRow retDRow in retSourceUnitDtbl.Rows)
                    {
                        HashMap hMap = new HashMap();

                        // Each entry uses the same five keys whichever query it came from, and the
                        // own_ columns are stored under the plain kyosai_keiyaku_code and
                        // branch_code keys.
                        hMap.Put("kyosai_keiyaku_code", retDRow["own_kyosai_keiyaku_code"].ToString());

                        hMap.Put("branch_code", retDRow["own_branch_code"].ToString());

                        hMap.Put("kyosai_keiyaku_name", retDRow["kyosai_keiyaku_name"].ToString());

                        hMap.Put("company_name_alias", retDRow["company_name_alias"].ToString());

                        hMap.Put("corporate_number", retDRow["corporate_number"].ToString());

                        retSourceUnitList.Add(hMap);
                    }
                }

                //一次下請・二次以下下請有の情報を取得する
                using (DataTable retSourceUnitDtbl =
                       this._model.GetHasWorkingHistoryFirstCompanyInformation(
                           CurrentCondition.CurrentDbControl, retMap))
                {
                    foreach (DataRow retDRow in retSourceUnitDtbl.Rows)
                    {
                        HashMap hMap = new HashMap();

                        hMap.Put("kyosai_keiyaku_code", retDRow["own_kyosai_keiyaku_code"].ToString());

                        hMap.Put("branch_code", retDRow["own_branch_code"].ToString());

                        hMap.Put("kyosai_keiyaku_name", retDRow["kyosai_keiyaku_name"].ToString());

                        hMap.Put("company_name_alias", retDRow["company_name_alias"].ToString());

                        hMap.Put("corporate_number", retDRow["corporate_number"].ToString());

                        retSourceUnitList.Add(hMap);
                    }
                }

                //二次以下下請負有の情報を取得する
                using (DataTable retSourceUnitDtbl =
                       this._model.GetHasWorkingHistorySecondCompanyInformation(
                           CurrentCondition.CurrentDbControl, retMap))
                {
                    foreach (DataRow retDRow in retSourceUnitDtbl.Rows)
                    {
                        HashMap hMap = new HashMap();

                        hMap.Put("kyosai_keiyaku_code", retDRow["own_kyosai_keiyaku_code"].ToString());

                        hMap.Put("branch_code", retDRow["own_branch_code"].ToString());

                        hMap.Put("kyosai_keiyaku_name", retDRow["kyosai_keiyaku_name"].ToString());

                        hMap.Put("company_name_alias", retDRow["company_name_alias"].ToString());

                        hMap.Put("corporate_number", retDRow["corporate_number"].ToString());

                        retSourceUnitList.Add(hMap);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller never sees an exception; a
                // failed query simply leaves fewer entries in the list.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                // DBのクローズ
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return retSourceUnitList;
        }

        /// <summary>
        /// ファイル出力処理を開始する。<br/>
        /// </summary>
        public void EventOutputFile()
        {
            // As a background thread it does not keep the process alive on exit; this method
            // returns at once, and the outcome arrives only through the EventDelegation calls made
            // by OutputFile.
            this._outputThread = new Thread(OutputFile);
            this._outputThread.IsBackground = true;
            this._outputThread.Start();
        }

        /// <summary>
        /// ファイル出力処理。<br/>
        /// </summary>
        private void OutputFile()
        {
            // Start time for the minimum-duration wait in the finally block.
            DateTime startTime = DateTime.Now;
            
            // 進捗表示画面の初期状態をセット
            switch (this.OutputOperationType)
            {
                // Every value of OutputOperationType, null included, reaches this default branch,
                // so the screen always receives PdfConversionStart first.
                default:
                    // 通常出力処理
                    EventDelegation((int)Ipc.Status.PdfConversionStart);
                    break;
            }

            // result stays 0 unless GenerateFile returns or an exception is caught, and the finally
            // block uses it to choose the status sent to the screen.
            int result = 0;
            // Gathers every input that GenerateFile needs into one map; the screen properties and
            // CurrentCondition are read at this point, on the worker thread.
            HashMap exportMap = new HashMap();
            exportMap.Put("ExportPath", CurrentCondition.ExportDirectoryPath);
            exportMap.Put("FormatNumber", this.FormatNumber);
            exportMap.Put("OutputFileType", this.OutputType);
            exportMap.Put("OutputOperationType", this.OutputOperationType);
            exportMap.Put("own_kyosai_keiyaku_code",
                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            exportMap.Put("own_branch_code",
                CurrentCondition.ReportingCompanyBranchCode);
            exportMap.Put("own_kyosai_keiyaku_name",
                CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            exportMap.Put("construction_code",
                CurrentCondition.SelectedConstructionCode);
            exportMap.Put("construction_name",
                CurrentCondition.SelectedConstructionName);
            exportMap.Put("PRIME_CONTRACTOR_COMPANY_CODE",
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            exportMap.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE",
                CurrentCondition.SelectedContractorBranchCode);
            exportMap.Put("PRIME_CONTRACTOR_COMPANY_NAME",
                CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            exportMap.Put("construction_starting_date",
                CurrentCondition.SelectedConstructionStartingDate);
            exportMap.Put("construction_completion_date",
                CurrentCondition.SelectedConstructionCompletionDate);
            exportMap.Put("first_kyosai_keiyaku_code",
                CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            exportMap.Put("first_branch_code",
                CurrentCondition.SelectedFirstBranchCode);
            exportMap.Put("first_kyosai_keiyaku_name",
                CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            exportMap.Put("upper_kyosai_keiyaku_code",
                CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            exportMap.Put("upper_branch_code",
                CurrentCondition.SelectedUpperBranchCode);
            exportMap.Put("upper_kyosai_keiyaku_name",
                CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            exportMap.Put("REPORT_START_DATE", this.ReportStartDate);
            exportMap.Put("REPORT_END_DATE", this.ReportEndDate);
            exportMap.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            exportMap.Put("report_type",
                CurrentCondition.SelectedConstructionReportType);
            exportMap.Put("FOLDER_NAME", this.FolderName);
            exportMap.Put("kyosai_keiyaku_code",
                CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            exportMap.Put("branch_code",
                CurrentCondition.SelectedContractorBranchCode);
            exportMap.Put("construction_code",
                CurrentCondition.SelectedConstructionCode);
            exportMap.Put("electronic_application_status",
                CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            exportMap.Put("SourceUnitKyosaiKeiyakuCode", this.SourceUnitKyosaiKeiyakuCode);
            exportMap.Put("SourceUnitBranchCode", this.SourceUnitBranchCode);
            exportMap.Put("application_construction_code",
                CurrentCondition.SelectedApplicationConstructionCode);

            //DB Open
            try
            {
                // 進捗表示画面の現在位置をセット
                EventDelegation((int)Ipc.Status.PdfConversionExport, "OpenDB");
                CurrentCondition.CurrentDbControl.OpenDb("");

                //トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 進捗表示画面の現在位置をセット
                EventDelegation((int)Ipc.Status.PdfConversionExport, "Start Generation");
                //報告書報告書(軽量化)PDF生成
                DataTable proceduralTy =
                    this._model.GetConstructionDataOne(CurrentCondition.CurrentDbControl,
                        exportMap);

                // Rows[0] assumes the construction query returns at least one row; an empty table
                // throws here, and the catch turns that into a rollback and Error6001.
                string reportType = proceduralTy.Rows[0]["report_type"].ToString();

                // Puts the report_type read from the database under the key already filled from
                // CurrentCondition, just before GenerateFile reads the map.
                exportMap.Put("report_type", reportType);

                // IsSpecialFileSplit is passed through to choose the model's split mode; a
                // non-zero return is treated as an error or cancel status code.
                result = this._model.GenerateFile(CurrentCondition.CurrentDbControl, exportMap,
                    this.IsSpecialFileSplit);
                // On a non-zero result the screen receives that code here, and the finally block
                // may also send Error6001, as explained there.
                if (result != 0)
                {
                    //ロールバック
                    CurrentCondition.CurrentDbControl.RollbackTransaction();

                    // エラー発生
                    EventDelegation(result);
                    return;
                }

                // Copied before the commit; the finally block checks ResultPathList to choose
                // between the single-file and multi-file completion status.
                this.ResultPath = this._model.ResultPath;
                this.ResultPathList = this._model.ResultPathList;
                //コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();

                // 進捗表示画面の現在位置をセット
                EventDelegation((int)Ipc.Status.PdfConversionExport, "Transaction Done");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any exception from opening the database, querying, generating or committing ends
                // up here.
                CurrentCondition.CurrentDbControl.RollbackTransaction();

                result = (int)Ipc.Status.Error6001;
                return;
            }
            finally
            {
                // DBはクローズ
                CurrentCondition.CurrentDbControl.CloseDb("");

                // Holds the final status until at least 1000 ms have passed since startTime. For
                // example, an elapsed time of 300 ms gives a 700 ms sleep, while 1200 ms gives
                // -200 and no sleep.
                int executionTime = 1000;
                DateTime endTime = DateTime.Now;
                TimeSpan diff = endTime.Subtract(startTime);
                int confirmNowThread = executionTime - (int)diff.TotalMilliseconds;
                if (0 < confirmNowThread)
                {
                    Thread.Sleep(confirmNowThread);
                }

                // This runs even after the catch block's return. An exception sets result to a
                // non-zero value, so the screen is sent an error status after a rollback.
                if (result == 0)
                {
                    // When the model left a null or empty path list, the single-file completion
                    // status is sent; a list with any entries selects
                    // PdfConversionCompleteMultiFile instead.
                    if (this.ResultPathList == null || this.ResultPathList.Count == 0)
                    {
                        // 正常終了
                        EventDelegation((int)Ipc.Status.PdfConversionComplete, "Export PDF");
                    }
                    else
                    {
                        EventDelegation((int)Ipc.Status.PdfConversionCompleteMultiFile, "Export PDF");
                    }
                }
                else
                {
                    // For 90000, the only status sent is the EventDelegation(result) made before
                    // the return above. Any other non-zero code, including Error6001 from the
                    // catch, is sent as Error6001 with the code as text. So a generation error
                    // other than 90000 reaches the screen twice: once as its own code and once as
                    // Error6001.
                    if (result != 90000)//プログレス表示がキャンセル用の値の場合他何もしない
                    {
                        // 異常終了
                        EventDelegation((int)Ipc.Status.Error6001, result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Static, so it is shared by all instances; both methods write the exception message and
        /// the stack trace to it as separate entries.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
    }
}
