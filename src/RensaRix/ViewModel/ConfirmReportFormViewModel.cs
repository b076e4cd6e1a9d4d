/*
 * Backs the renewal-meeting submission list screen. Each public Event method starts a background
 * thread that works against CurrentCondition.CurrentDbControl and reports progress and outcome
 * through numeric EventDelegation codes, padding each run to at least one second so a preparing
 * screen can show. Startup checks monthly history data. OutputFile has ConfirmReportFormModel
 * build preview or exported reports and copies its ResultPath and ResultPathList. GenerateFile
 * fills worker-report work tables, writes QR images into a temporary QR folder and then exports an
 * Excel sheet. The public and thread-entry methods open and close the shared connection, while the
 * private helpers they call rely on the connection and transaction they already opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.ViewModel.Ver2010;
using SqliteController;
using BrisaTra;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 更新会提出物一覧画面
    /// </summary>
    public class ConfirmReportFormViewModel : BaseViewModel
    {
        #region 変数宣言


        /// <summary>
        /// マップ
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 締め情報に登録されている締日
        /// </summary>
        public string CutoffDay { get; set; }

        /// <summary>
        /// 締日を年月日形式にしたもの
        /// </summary>
        public string CutoffDateYmd { get; set; }

        /// <summary>
        /// 作業月1（稼働年月日の始まり）
        /// </summary>
        public string WorkingYearMonth1 { get; set; }

        /// <summary>
        /// 作業月2（稼働年月日の終わり）
        /// </summary>
        public string WorkingYearMonth2 { get; set; }

        /// <summary>
        /// 出力区分(プレビュー/導出）
        /// </summary>
        public string OutputOperationType { get; set; }

        /// <summary>
        /// 出力区分（Excel/PDF）
        /// </summary>
        public string OutputType { get; set; }

        /// <summary>
        /// 工事開始年月
        /// </summary>
        public string ReportStartDate { get; set; }

        /// <summary>
        /// 工事終了年月
        /// </summary>
        public string ReportEndDate { get; set; }

        /// <summary>
        /// フォルダ名
        /// </summary>
        public string FolderName { get; set; }

        /// <summary>
        /// 出力した帳票のフォーマット№
        /// </summary>
        public string FormatNumber { get; set; }

        /// <summary>
        /// ファイル出力時の作成場所
        /// </summary>
        public string ResultPath { get; set; }

        /// <summary>
        /// ファイル出力時の作成場所(特殊対応)
        /// </summary>
        public List<string> ResultPathList { get; set; }

        /// <summary>
        /// 締日を年月日形式にしたもの
        /// </summary>
        public string WorkingYearMonthCutOffDate { get; set; }

        /// <summary>
        /// ファイル出力タイプ
        /// </summary>
        public int GenerateType { get; set; }

        /// <summary>
        /// ログクラス
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ファイル分割出力対応
        /// </summary>
        public bool IsSpecialFileSplit { get; internal set; }

        /// <summary>
        /// スレッド
        /// </summary>
        private Thread _startingThread;

        /// <summary>
        /// スレッド
        /// </summary>
        private Thread _outputThread;

        /// <summary>
        /// モデルクラスを使用するため
        /// </summary>
        private readonly ConfirmReportFormModel _model;

        /// <summary>
        /// モデルクラスを使用するため
        /// </summary>
        private readonly CompanyFormModel _companyFormModel;

        #endregion 変数宣言

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfirmReportFormViewModel()
        {
            // Map starts empty. ValidateInputData and SaveRecordToMonthlyReport read its
            // reporting_date entry, and SaveRecordToMonthlyReport also reads ReferenceNumber, so
            // the screen must fill these before calling them.
            Map = new HashMap();
            _model = new ConfirmReportFormModel();
            _companyFormModel = new CompanyFormModel();
            // Starts as an empty list so readers see no split output until OutputFile replaces it
            // with the model's list after a successful generation.
            ResultPathList = new List<string>();
        }

        /// <summary>
        /// 更新会提出物一覧画面初回表示時処理
        /// </summary>
        public void EventLoadData()
        {
            // Runs CreateAndGetReportData off the form's thread; IsBackground lets the process
            // exit without waiting for this thread to finish.
            _startingThread = new Thread(CreateAndGetReportData)
            {
                IsBackground = true
            };
            // The field keeps only the latest thread reference; nothing in this class joins or
            // stops it.
            _startingThread.Start();
        }

        /// <summary>
        /// 更新会提出物一覧画面「データなし」時のメッセージ
        /// </summary>
        public void EventNoDataMessage()
        {
            // Code 2 is raised at once, as CreateAndGetReportData does for its status bar, and the
            // follow-up code comes from the thread one second later.
            EventDelegation(2);
            // A local thread is used here, so this path does not disturb _startingThread or
            // _outputThread.
            Thread startingThread = new Thread(ShowNoDataMessageAfterWait)
            {
                IsBackground = true
            };
            startingThread.Start();
        }

        /// <summary>
        /// 会社情報を取得します
        /// </summary>
        /// <param name="ownKyosaiKeiyakuCode">自社共済契約者コード</param>
        /// <param name="ownBranchCode">自社枝番</param>
        /// <returns>共済契約者情報</returns>
        public HashMap GetCompanyData(string ownKyosaiKeiyakuCode, string ownBranchCode)
        {
            // Returned empty when no company row matches, so callers must check for keys rather
            // than assume they exist.
            HashMap map = new HashMap();

            try
            {
                // Opened with Constant.StrEmpty, the same argument every open and close in this
                // class uses.
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);

                DataTable dt = _companyFormModel.GetCompanyData(CurrentCondition.CurrentDbControl, ownKyosaiKeiyakuCode, ownBranchCode);

                // Only the first row is read; any further rows returned for the same code pair are
                // ignored.
                if (dt.Rows.Count > 0)
                {
                    DataRow row = dt.Rows[0];
                    map.Put("company_type", row["company_type"].ToString());
                    // Column names are remapped onto own_* keys (kyosai_keiyaku_code becomes
                    // own_kyosai_keiyaku_code), matching the own_* keys the output maps in this
                    // class use for the reporting company.
                    map.Put("own_kyosai_keiyaku_code", row["kyosai_keiyaku_code"].ToString());
                    map.Put("own_branch_code", row["branch_code"].ToString());
                    map.Put("own_kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
                    map.Put("post_code", row["post_code"].ToString());
                    map.Put("prefecture", row["prefecture"].ToString());
                    map.Put("address_1", row["address_1"].ToString());
                    map.Put("address_2", row["address_2"].ToString());
                    map.Put("address_3", row["address_3"].ToString());
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.StackTrace);
                // Rethrows after logging so the caller sees the failure; the finally block still
                // closes the connection first.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);
            }
            return map;
        }
        /// <summary>
        /// ＰＤＦファイル出力様式によるメッセージ出力可否を判定する
        /// </summary>
        public string CanShowPdfFormat2()
        {
            string message = string.Empty;
            // Returns the message id W0299 only when the selected construction's electronic
            // application status equals "Y" exactly (ordinal, case-sensitive); any other value
            // gives an empty string, meaning no message.
            if (CurrentCondition.SelectedConstructionElectronicApplicationStatus.Equals("Y"))
            {
                //電子化対象
                message = "W0299";
                return message;
            }

            return message;
        }

        /// <summary>
        /// 一次会社の会社情報を取得します
        /// </summary>
        /// <returns>会社情報(リスト)</returns>
        public List<HashMap> GetFirstCompanyInformation()
        {
            List<HashMap> list = new List<HashMap>();
            
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                // The query uses the contractor, construction and reporting-company keys from
                // CurrentCondition, and the connection is closed right after it, before rows are
                // copied, so the loop works only on the in-memory DataTable.
                DataTable dt = _model.GetFirstCompanyInformation(CurrentCondition.CurrentDbControl,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode, 
                    CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedConstructionCode,
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                    CurrentCondition.ReportingCompanyBranchCode);
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);

                foreach (DataRow row in dt.Rows)
                {
                    HashMap map = new HashMap();
                    // One map per row. company_name_alias is exposed under firstCompanyNameAlias,
                    // while the other keys keep their column names.
                    map.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
                    map.Put("first_branch_code", row["first_branch_code"].ToString());
                    map.Put("first_kyosai_keiyaku_name", row["first_kyosai_keiyaku_name"].ToString());
                    map.Put("firstCompanyNameAlias", row["company_name_alias"].ToString());
                    map.Put("corporate_number", row["corporate_number"].ToString());
                    list.Add(map);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.StackTrace);
                // Failures are logged and rethrown to the caller.
                throw;
            }
            return list;
        }

        /// <summary>
        /// 上位会社の会社情報を取得します
        /// </summary>
        /// <returns>会社情報(リスト)</returns>
        public List<HashMap> GetUpperCompanyInformation()
        {
            List<HashMap> list = new List<HashMap>();
            
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                // Same flow as GetFirstCompanyInformation, reading upper_* columns and exposing
                // the alias as upperCompanyNameAlias.
                DataTable dt = _model.GetUpperCompanyInformation(CurrentCondition.CurrentDbControl,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode, 
                    CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedConstructionCode,
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                    CurrentCondition.ReportingCompanyBranchCode);
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);

                foreach (DataRow row in dt.Rows)
                {
                    HashMap map = new HashMap();
                    map.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
                    map.Put("upper_branch_code", row["upper_branch_code"].ToString());
                    map.Put("upper_kyosai_keiyaku_name", row["upper_kyosai_keiyaku_name"].ToString());
                    map.Put("upperCompanyNameAlias", row["company_name_alias"].ToString());
                    map.Put("corporate_number", row["corporate_number"].ToString());
                    list.Add(map);
                }
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.StackTrace);
                // Failures are logged and rethrown to the caller.
                throw;
            }

            return list;
        }

        /// <summary>
        /// 月報情報管理テーブル(tw_working_history_monthly)に帳票作成時の情報を登録します
        /// </summary>
        /// <returns>成否(True = 成功)</returns>
        public bool SaveRecordToMonthlyReport()
        {
            // Stays false when the save throws, because the catch below rolls back and swallows
            // the exception instead of rethrowing.
            bool result = false;

            HashMap map = new HashMap();
            //自社・入力情報
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode); //共済契約者コード
            // These nine identifying keys match those built in CheckReportData; the cutoff date
            // here comes from WorkingYearMonthCutOffDate rather than CutoffDateYmd.
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);             //枝番
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);           //工事コード
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode); //一次会社共済契約者コード
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);               //一次会社枝番
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode); //上位会社共済契約者コード
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);               //上位会社枝番
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode); //報告会社共済契約者コード
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);               //報告会社枝番
            map.Put("working_year_month_cutoff_date", WorkingYearMonthCutOffDate);             //稼動年月締日
            // The single reporting_date and ReferenceNumber values from Map fill all four numbered
            // slots. reporting_date is in compact yyyyMMdd form only if ValidateInputData has
            // already run on it.
            map.Put("reporting_date_01", Map.Get("reporting_date"));                           //帳票作成日
            map.Put("reporting_date_02", Map.Get("reporting_date"));                           //帳票作成日
            map.Put("reporting_date_03", Map.Get("reporting_date"));                           //帳票作成日
            map.Put("reporting_date_04", Map.Get("reporting_date"));                           //帳票作成日
            map.Put("reference_number_01", Map.Get("ReferenceNumber"));                        //参照番号
            map.Put("reference_number_02", Map.Get("ReferenceNumber"));                        //参照番号
            map.Put("reference_number_03", Map.Get("ReferenceNumber"));                        //参照番号
            map.Put("reference_number_04", Map.Get("ReferenceNumber"));                        //参照番号
            // Both the registered and updated user are set to the current user on every save.
            map.Put("registered_user", CurrentCondition.UserName);                             //登録者
            map.Put("updated_user", CurrentCondition.UserName);                                //修正者

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                // The transaction begins only after the open succeeds. It commits whenever the
                // model call returns, even if that call returns false.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                result = _model.SaveRecordToMonthlyReport(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                // Roll back, then the finally block closes the connection; the method reports
                // failure through its false return only.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);
            }

            return result;
        }

        /// <summary>
        /// 月報情報管理テーブルから提出物リストの情報を取得します
        /// </summary>
        /// <returns>提出物リストの情報</returns>
        public DataTable GetMonthlyReport()
        {
            // This initial empty table is what callers receive if the query throws, since the
            // catch does not rethrow.
            DataTable result = new DataTable();

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                // The read runs inside a transaction with the same open, commit, rollback and
                // close order as the save.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The filter uses the same ten keys the save writes, including
                // WorkingYearMonthCutOffDate, so a record saved earlier can be found again here.
                result = _model.GetMonthlyReport(CurrentCondition.CurrentDbControl,
                    CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                    CurrentCondition.SelectedContractorBranchCode,
                    CurrentCondition.SelectedConstructionCode,
                    CurrentCondition.SelectedFirstKyosaiKeiyakuCode,
                    CurrentCondition.SelectedFirstBranchCode,
                    CurrentCondition.SelectedUpperKyosaiKeiyakuCode,
                    CurrentCondition.SelectedUpperBranchCode,
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                    CurrentCondition.ReportingCompanyBranchCode,
                    WorkingYearMonthCutOffDate);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);
            }

            return result;
        }

       /// <summary>
        /// 更新会提出物一覧画面「帳票選択」ボタン押下時処理
        /// </summary>
        public void EventOutputFile()
        {
            // Shares _outputThread with EventGenerateFile. Starting one while another runs only
            // replaces the reference and does not wait for the earlier thread.
            _outputThread = new Thread(OutputFile)
            {
                IsBackground = true
            };
            _outputThread.Start();
        }


        /// <summary>
        /// 検収書の出力時 入力値の整合性を確認する
        /// </summary>
        /// <returns>エラー番号</returns>
        public string ValidateInputData()
        {
            string message = "";
            // Trim strips surrounding spaces before the emptiness and format checks.
            string reportingDate = Map.Get("reporting_date").Trim();

            // 帳票作成予定日でエラーをチェック
            // 入力なしか
            if (string.IsNullOrEmpty(reportingDate))
            {
                // An empty entry and a badly formatted one both return W0104, so the caller cannot
                // tell them apart.
                message = "W0104";
                return message;
            }

            // 検収書作成日 (yyyy/01/01）形式の場合にtrue（処理は進む）
            DateTime dtTemp;
            // Only text matching the slash-separated year/month/day pattern passes. An impossible
            // date such as a thirteenth month fails the parse instead of rolling over.
            if (!DateTime.TryParseExact(reportingDate, "yyyy/MM/dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtTemp))
            {
                message = "W0104";
                return message;
            }

            // On success the Map entry is replaced with the compact yyyyMMdd form that
            // SaveRecordToMonthlyReport stores. The entry then has no slashes, so this check
            // should run once per user entry.
            Map.Put("reporting_date", dtTemp.ToString("yyyyMMdd"));

            // An empty string means the input passed.
            return message;
        }

        /// <summary>
        /// 更新会提出物一覧画面「エクセルに出力」ボタン押下時処理
        /// </summary>
        public void EventGenerateFile()
        {
            // Runs GenerateFile off the form's thread; the background flag lets the application
            // exit without waiting for it.
            _outputThread = new Thread(GenerateFile)
            {
                IsBackground = true
            };
            _outputThread.Start();
        }

        /// <summary>
        /// 履歴情報管理テーブルに作成ファイル情報を登録する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isExcel"></param>
        public void CreateFileHistory(string filePath, bool isExcel)
        {
            // The single path is wrapped in a one-element array for ExportFileHistory.
            string[] pathList = { filePath };
            //excel出力か、pdf出力かで操作コードを変える
            string opeCode;
            // Excel output records operation code "73"; any other output records "74".
            if (isExcel)
            {
                opeCode = "73";
            }
            else
            {
                opeCode = "74";
            }
            // A fresh history view model is created for each call.
            IoFileHistoryFormViewModel history = new IoFileHistoryFormViewModel();
            history.ExportFileHistory(opeCode, pathList);
        }

        /// <summary>
        /// 更新会提出物一覧画面初回表示時のデータ作成を実施する
        /// </summary>
        private void CreateAndGetReportData()
        {
            // ステータスバー表示
            EventDelegation(2);

            // 準備中画面を表示させる必要があるため、1秒かかるように仕立てる
            DateTime Start = System.DateTime.Now;

            // Result handling below: a negative result raises 81, zero raises 3 (the same code the
            // no-data path sends), and a positive value raises no extra code.
            int result = 0;
            
            try
            {

                // CheckReportData runs inside this transaction and uses this open connection.
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // 指定・予定データチェック処理
                result = CheckReportData();

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // Forces the failure branch in the finally block, so an exception raises code 81.
                result = -1;
            }
            finally
            {
                // The order is close, then pad time, then hide the status bar and send the result
                // code, so messages appear only after the one-second minimum.
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);

                // 経過時間チェック
                int minusTime = 1000;
                DateTime End = System.DateTime.Now;
                var ts = End.Subtract(Start);
                // Example: if the check took 300 ms, sleep is 1000 - 300 = 700 ms. If it took 1200
                // ms, sleep is -200 and no wait happens.
                int sleep = minusTime - (int)ts.TotalMilliseconds;
                if (0 < sleep)
                {
                    Thread.Sleep(sleep);
                }

                // 遅延していた場合は子画面の制御なので時間調整後に実施する
                EventDelegation(1);     // ステータスバー非表示

                // A positive result falls through both branches, leaving only the status-bar code
                // 1 sent.
                if (result < 0)
                {
                    EventDelegation(81);
                }
                else if (result == 0)
                {
                    EventDelegation(3);
                }
            }
        }

        /// <summary>
        /// 指定・予定データチェック処理
        /// </summary>
        /// <returns>result 実行結果</returns>
        private int CheckReportData()
        {
            // 入力項目
            HashMap map = new HashMap();
            //自社・入力情報
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode); //共済契約者コード
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);             //枝番
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);           //工事コード
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode); //一次会社共済契約者コード
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);               //一次会社枝番
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode); //上位会社共済契約者コード
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);               //上位会社枝番
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode); //報告会社共済契約者コード
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);               //報告会社枝番
            // CutoffDateYmd must be set before EventLoadData, because this is its only use in the
            // check.
            map.Put("CutoffDateYmd", CutoffDateYmd);                                                //締日を年月日形式にしたもの

            // Returns the model's integer unchanged; CreateAndGetReportData acts only on its sign.
            return _model.CheckTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, map);
        }

        /// <summary>
        /// 更新会提出物の帳票をプレビュー/導出する
        /// </summary>
        private void OutputFile()
        {
            // 結果コード
            int result = 0;

            // 準備中画面を表示させる必要があるため、1秒かかるように仕立てる
            DateTime Start = System.DateTime.Now;

            // Only the "businessReport" operation type raises code 103 at the start; other types
            // start without a status code.
            if (OutputOperationType == "businessReport")
            {
                // ステータスバー表示
                EventDelegation(103);
            }

            // 画面入力情報を取得
            HashMap map = new HashMap();
            // ターゲット出力先
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);

            //自社・入力情報
            map.Put("FormatNumber", FormatNumber);                             // 書式番号
            // OutputType and OutputOperationType come straight from the properties the screen set
            // before EventOutputFile.
            map.Put("OutputFileType", OutputType);                             // 出力ファイルタイプ(Excel, PDF)
            map.Put("OutputOperationType", OutputOperationType);               // 出力帳票プレビュー/出力
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode); //報告会社共済契約者コード
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);               // 報告会社枝番
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);   // 報告会社社名
            // construction_code is put again further down with the same value.
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);            //工事コード
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);            //工事名
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);       // 元請会社コード
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);       // 元請会社枝番
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);       // 元請会社社名
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);     //工事開始日
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate); //工事完成日
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);       // 一次共済契約者コード
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);                      // 一次枝番
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);       // 一次社名
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);       // 上位共済契約者コード
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);                      // 上位枝番
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);       // 上位社名
            // REPORT_START_DATE and REPORT_END_DATE come from ReportStartDate and ReportEndDate as
            // the screen set them.
            map.Put("REPORT_START_DATE", ReportStartDate);                     // 工事開始年月
            map.Put("REPORT_END_DATE", ReportEndDate);                         // 工事終了年月
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);      // 締日
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);     // 工事の帳票種別
            map.Put("FOLDER_NAME", FolderName);                                // コントロールIDから取得したフォルダ名
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);        // 工事の共済契約者コード
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                       // 工事の枝番
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);                     // 工事の工事コード
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus); // 工事の電子化対象
            // Carries the electronic-application construction code alongside the regular
            // construction code.
            map.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode); // 電子化対象の工事コード

            try
            {
                // Code 11 with text is sent at each stage, so progress text follows the open and
                // the start of generation.
                EventDelegation(11, "OpenDB");
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                CurrentCondition.CurrentDbControl.BeginTransaction();
                EventDelegation(11, "Start Generation");

                // Report type is re-read from the construction row and overwrites the report_type
                // taken from CurrentCondition above. An empty table makes Rows[0] throw, which the
                // catch turns into -1.
                DataTable RepptTable = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, map);
                string reportType = RepptTable.Rows[0]["report_type"].ToString();
                map.Put("report_type", reportType);

                // IsSpecialFileSplit is passed through to the model, which then may fill
                // ResultPathList.
                result = _model.GenerateFile(CurrentCondition.CurrentDbControl, map, IsSpecialFileSplit);

                // A non-zero model code is sent to EventDelegation and the method returns before
                // the commit. The finally block still closes the connection, pads the time, and
                // then also sends 3006 with that code as text.
                if (result!=0)
                {
                    EventDelegation(result);//エラー処理
                    return;
                }

                // ResultPath and ResultPathList are copied only after a zero result.
                ResultPath = _model.ResultPath;
                ResultPathList = _model.ResultPathList;

                CurrentCondition.CurrentDbControl.CommitTransaction();
                EventDelegation(11, "Transaction Done");

            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                // The rollback runs only for exceptions; the early-return path above skips both
                // commit and rollback.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                result = -1;
            }
            finally
            {
                // The connection is closed on every path, including the early return.
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);

                // 経過時間チェック
                int minusTime = 1000;
                DateTime End = System.DateTime.Now;
                var ts = End.Subtract(Start);
                int sleep = minusTime - (int)ts.TotalMilliseconds;
                if (0 < sleep)
                {
                    Thread.Sleep(sleep);
                }

                // On success, code 15 is sent when no split path list exists (null or empty), and
                // 115 when the model produced paths.
                if (0 == result)
                {
                    if (ResultPathList == null || ResultPathList.Count == 0)
                        EventDelegation(15, "Export PDF");
                    else
                        EventDelegation(115, "Export PDF");

                }
                else
                    EventDelegation(3006, result.ToString());
            }
        }

        /// <summary>
        /// 更新会提出物一覧画面の帳票をEXCEL導出する
        /// </summary>
        private void GenerateFile()
        {
            // 準備中画面を表示させる必要があるため、1秒かかるように仕立てる
            DateTime Start = System.DateTime.Now;
            //結果コード
            int result = 3006;    //エラーメッセージ

            // result starts at 3006, so any exception before OutputReport returns ends in the
            // error code.
            try
            {
                // ステータスバー表示
                EventDelegation(2);

                // 出力ディレクトリのクリア
                _model.ClearWorkSpace(CurrentCondition, true);

                // The workspace is cleared before the connection opens, so a failure there leaves
                // no transaction to roll back.
                CurrentCondition.CurrentDbControl.OpenDb(Constant.StrEmpty);
                CurrentCondition.CurrentDbControl.BeginTransaction();

                //ワーカー別工事内訳リストに出力するデータを連携ワークテーブルへ作成
                CreateTwWorkingHistoryForWorkerReportByConstruction();

                // hash値の作成
                string companyid = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode; // 共済契約者コードよりIDを取得
                string companyname = CurrentCondition.ReportingCompanyKyosaiKeiyakuName; // 共済契約者名よりIDを取得
                // The timestamp makes each run's hash differ even for the same company.
                string now = RensaRix.Common.ApplicationCommon.GetNowYmdhmsShort(); // 現在時刻(日時秒)を取得
                string sourceCode = companyid + companyname + now;
                // The source string is code + name + timestamp concatenated with no separator,
                // hashed and cut to six characters.
                string hash = CreateHashCode(sourceCode);
                
                // 作成日付
                DateTime DtCreateDate = System.DateTime.Now;
                // createDate is today's date as yyyyMMdd, passed to both helpers below.
                string createDate = DtCreateDate.ToString("yyyyMMdd");

                // 作業者証明書に出力するデータをワークテーブルへ作成
                InsertWorkerReport(hash, createDate);

                // QRコードを作成し作業者ヘッダー・フッターテーブルに登録する
                CreateQrImageFileAndFooter(hash, createDate);

                //エクセルへの登録処理を実施する
                result = OutputReport();
                // OutputReport catches its own exceptions and returns a code, so the transaction
                // commits whether or not the Excel export succeeded.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception err)
            {
                Console.WriteLine(@"" + err);
                NLogger.Error(err.Message);
                NLogger.Error(err.StackTrace);
                // Failures before OutputReport roll back all work-table writes made in this
                // transaction.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb(Constant.StrEmpty);

                // 経過時間チェック
                int minusTime = 1000;
                DateTime End = System.DateTime.Now;
                var ts = End.Subtract(Start);
                int sleep = minusTime - (int)ts.TotalMilliseconds;
                if (0 < sleep)
                {
                    Thread.Sleep(sleep);
                }

                // Code 16 is the success message and 3006 the output-error message; any non-zero
                // result maps to 3006.
                if (0 == result)
                {
                    // ファイルが正常に出力されました。
                    EventDelegation(16);
                }
                else
                {
                    // 出力時にエラーが発生しました。
                    EventDelegation(3006);
                }
            }
        }

        /// <summary>
        /// ワーカー別工事内訳リストに出力するデータを連携ワークテーブルへ作成
        /// </summary>
        private void CreateTwWorkingHistoryForWorkerReportByConstruction()
        {
            // 共通の入力項目
            HashMap map = new HashMap();
            // ターゲット出力先
            map.Put("ExportPath", CurrentCondition.ExportDirectoryPath);

            //自社・入力情報
            map.Put("FormatNumber", FormatNumber);                             // 書式番号
            // This map is built the same way as in OutputFile, except it has no
            // application_construction_code key.
            map.Put("OutputFileType", OutputType);                             // 出力ファイルタイプ(Excel, PDF)
            map.Put("OutputOperationType", OutputOperationType);               // 出力帳票プレビュー/出力
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode); //報告会社共済契約者コード
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);               // 報告会社枝番
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);   // 報告会社社名
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);            //工事コード
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);            //工事名
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);       // 元請会社コード
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);       // 元請会社枝番
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);       // 元請会社社名
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);     //工事開始日
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate); //工事完成日
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);       // 一次共済契約者コード
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);                      // 一次枝番
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);       // 一次社名
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);       // 上位共済契約者コード
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);                      // 上位枝番
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);       // 上位社名
            map.Put("REPORT_START_DATE", ReportStartDate);                     // 工事開始年月
            map.Put("REPORT_END_DATE", ReportEndDate);                         // 工事終了年月
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);      // 締日
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);     // 工事の帳票種別
            map.Put("FOLDER_NAME", FolderName);                                // コントロールIDから取得したフォルダ名
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);        // 工事の共済契約者コード
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                       // 工事の枝番
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);                     // 工事の工事コード
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus); // 工事コードの電子化対象

            // As in OutputFile, the report type is re-read from the construction row. An empty
            // table throws here, and the exception propagates to GenerateFile's catch.
            DataTable RepptTable = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, map);
            string reportType = RepptTable.Rows[0]["report_type"].ToString();
            map.Put("report_type", reportType);

            // Fills the work table within GenerateFile's open transaction.
            _model.CreateTwWorkingHistoryForWorkerReportByConstruction(CurrentCondition.CurrentDbControl, map);
        }

        /// <summary>
        /// hash値の作成
        /// </summary>
        /// <param name="source">MD5生成元文字列。</param>
        /// <returns>source文字列をMD5したハッシュ文字列</returns>
        private string CreateHashCode(string source)
        {
            // Keeps the first six characters of the Util.GetMd5 result. That short code ties
            // together the header, the statement rows and the QR data.
            return Util.GetMd5(source).Substring(0, 6);
        }

        /// <summary>
        /// 作業者証明書に出力するデータをワークテーブルへ作成
        /// </summary>
        /// <param name="hashCode">hash値</param>
        /// <param name="createDate">帳票作成日</param>
        private void InsertWorkerReport(string hashCode, string createDate)
        {
            // テーブル削除
            _model.DeleteWorkerReport(CurrentCondition.CurrentDbControl);

            // 工事内訳情報(様式４－２)のデータを作業者証明書ワークテーブルに登録する
            _model.InsertWorkerReportByConstructionStatement(CurrentCondition.CurrentDbControl, hashCode);

            // 工事内訳情報(様式４－２)のヘッダ情報を作業者証明書ワークテーブルに登録する
            HashMap map = new HashMap();
            // The header gets the same hash code passed to the statement insert above, which links
            // the header and statement rows.
            map.Put("hash_code", hashCode);                                                       // hash値
            // The header's kyosai_keiyaku_code is the reporting company, while contractor_* holds
            // the selected contractor.
            map.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);   // 作業員を含めた場合の下請契約者の共済契約者コード
            map.Put("kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);   // 作業員を含めた場合の下請契約者の共済契約者名
            // The branch code is the fixed value "0000000".
            map.Put("branch_business_code", "0000000");                                           // 作業員を含めた場合の下請契約者のセンター枝番
            map.Put("contractor_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode); // 当月送りだした会社(上位契約者)の共済契約者コード
            map.Put("contractor_branch_code", CurrentCondition.SelectedContractorBranchCode);     // 当月送りだした会社(上位契約者)のセンター枝番
            // The electronic-application construction code wins when non-empty; otherwise the
            // regular construction code is used. CreateQrImageFileAndFooter and OutputReport apply
            // the same rule to find this header.
            if (string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode)) {
                map.Put("construction_code", CurrentCondition.SelectedConstructionCode);          // 工事コード
            }else {
                map.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode); // 電子化対象の工事コード
            }
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);              // 工事名称

            _model.InsertWorkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, map);
        }

        /// <summary>
        /// QRコードを作成する
        /// </summary>
        /// <param name="hashCode">hash値</param>
        /// <param name="createDate">作成日</param>
        private void CreateQrImageFileAndFooter(string hashCode, string createDate)
        {
            // 作業者証明書ヘッダーを取得する
            HashMap map = new HashMap();
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);    // 工事の共済契約者コード
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                   // 工事の枝番
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);                 // 工事の工事コード
            // Same choice as InsertWorkerReport, so the lookup finds the header row inserted just
            // before.
            if (string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode)) {
                map.Put("construction_code", CurrentCondition.SelectedConstructionCode);          // 工事コード
            }else {
                map.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode); // 電子化対象の工事コード
            }
            // DtHeader.Rows[0] is read in CreateHeaderQrSource, so a header row must exist at this
            // point.
            DataTable DtHeader = _model.SelectWworkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, map);

            // 報告会社・契約下請会社のどちらかで法人番号を取得できた場合はQRコードのパスを登録しない
            bool ownMember = true;
            // ownMember starts true and becomes false when either company has a non-empty
            // corporate_number. In that case the images are still written, but empty strings are
            // stored instead of their paths.
            DataTable ownTable = _model.GetCorporateNumber(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
            // DbNullToStringEmpty lets a DBNull corporate number count as empty, so it keeps
            // ownMember true.
            if (ownTable.Rows.Count > 0 && string.Empty != Util.DbNullToStringEmpty(ownTable.Rows[0]["corporate_number"])) {
                ownMember = false;
            }
            DataTable contractorTable = _model.GetCorporateNumber(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode);
            // The contractor check is independent of the reporting-company check; either one alone
            // clears ownMember.
            if (contractorTable.Rows.Count > 0 && string.Empty != Util.DbNullToStringEmpty(contractorTable.Rows[0]["corporate_number"])) {
                ownMember = false;
            }

            // 作業者証明書の明細を取得する
            DataTable DtStatement = _model.SelectWworkerReportByConstructionStatement(CurrentCondition.CurrentDbControl);

            // 書き出し先のパス
            string dirpath = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "QR");
            
            // 存在しないディレクトリパスの場合はディレクトリを作成する
            Directory.CreateDirectory(dirpath);

            ///
            /// ヘッダ部分
            ///
            // 先頭文字＋全角スペースから始まると、QRコードが52桁で固定値になるので、出力前にトリムする
            // QRコードの生成元文字列に',' が使用できないので、String.Formatを使わない

            // ヘッダーの出力文字列を作成
            List<string> list = CreateHeaderQrSource(DtHeader, DtStatement);
            // Header elements are joined with commas and end in a newline, for example a list
            // ["1","A","B"] gives "1,A,B\n".
            string headerQrSource = CreateQrSource(list);

            // 書き出し先のファイルパス
            string headerFileName = Path.Combine(dirpath, "Head.png");
            // QRコードの作成
            CreateQrImageFile(headerQrSource, headerFileName);
            // 法人番号を取得できた場合はQRコードのパスを登録しない
            _model.UpdateWorkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, hashCode, (ownMember ? headerFileName : string.Empty));

            // フッターのQR用のデータを作成
            List<string> list2 = new List<string>();
            // Every footer page QR begins with the header line, then holds that page's row lines.
            list2.Add(headerQrSource);
            // pageRowCount counts the rows placed on the current page starting from 1, and
            // pageNumber names the footer image for that page.
            int pageRowCount = 1;
            int pageNumber = 1;

            ///
            /// 明細部分
            ///
            foreach (DataRow row in DtStatement.Rows)
            {
                // フッター用ページ数のインクリメント
                // 10行出力ごとに１枚の帳票なので、11行目に到達した場合、フッター領域にQRコードを設定する
                if (pageRowCount > 10)
                {
                    // The footer is written when the eleventh row arrives, so it covers the
                    // previous ten. Example with 23 rows: rows 11 and 21 trigger Page1 and Page2,
                    // and the last block writes Page3 for rows 21 to 23.
                    string footerFileName = Path.Combine(dirpath, "Page" + pageNumber + ".png");
                    CreateQrImageFile(CreateQrSource(list2, true), footerFileName);
                    // 法人番号を取得できた場合はQRコードのパスを登録しない
                    _model.InsertWorkerReportByConstructionFooter(CurrentCondition.CurrentDbControl,
                    hashCode,
                    pageNumber,
                    (ownMember ? footerFileName : string.Empty));

                    // 11行目以上の場合、別ページのフッターになるため、フッター用データをパージする
                    // ページヘッダのデータをセットし直す
                    list2 = new List<string>();
                    // The list restarts with only the header line for the next page.
                    list2.Add(headerQrSource);

                    // 明細行のカウント数をリセット
                    pageRowCount = 1;

                    // フッター用ページ数のインクリメント
                    pageNumber++;
                }

                // 明細部分のQRコードを出力する
                List<string> statementQrList = CreateStatementQrSource(row);
                // Row images are named by row_number, so two rows with the same number write to
                // the same file.
                string rowNumber = row["row_number"].ToString();
                string statementQrFileName = Path.Combine(dirpath, "Row" + rowNumber + ".png");
                CreateQrImageFile(CreateQrSource(statementQrList), statementQrFileName);
                // 法人番号を取得できた場合はQRコードのパスを登録しない
                _model.UpdateWorkerReportByConstructionStatement(CurrentCondition.CurrentDbControl,
                    hashCode, rowNumber,
                    (ownMember ? statementQrFileName : string.Empty));

                // フッター部分のQRコードを作成するためのデータを作成する
                list2.Add(CreateQrSource(statementQrList));

                // Counted after the row is added, so after ten rows the counter is 11 and the next
                // row triggers the footer.
                pageRowCount++;
            }

            ///
            /// フッター部分
            ///
            // フッター部分のQRコードがある場合は登録する
            if (list2.Count > 1)
            {
                // The final page uses the current pageNumber, which the loop already advanced past
                // every footer it wrote.
                string footerFileName = Path.Combine(dirpath, "Page" + pageNumber + ".png");
                CreateQrImageFile(CreateQrSource(list2, true), footerFileName);
                // 法人番号を取得できた場合はQRコードのパスを登録しない
                _model.InsertWorkerReportByConstructionFooter(CurrentCondition.CurrentDbControl, hashCode, pageNumber, (ownMember ? footerFileName : string.Empty));
            }
        }

        /// <summary>
        /// ヘッダーのQRコード出力文字列を作成
        /// </summary>
        /// <param name="headerDt">工事内訳情報(様式４－２)のヘッダ情報</param>
        /// <param name="statementDt">工事内訳情報(様式４－２)の明細情報</param>
        /// <returns>QRコード出力文字列</returns>
        private List<string> CreateHeaderQrSource(DataTable headerDt, DataTable statementDt){

            List<string> list = new List<string>();
            // The order is fixed: marker "1", hash, create date, marker "2", reporting company
            // code, branch code, contractor code, contractor branch, construction code, row count.
            list.Add("1");
            list.Add(headerDt.Rows[0]["hash_code"].ToString());
            list.Add(headerDt.Rows[0]["create_date"].ToString());
            list.Add("2");
            list.Add(headerDt.Rows[0]["kyosai_keiyaku_code"].ToString());
            list.Add(headerDt.Rows[0]["branch_business_code"].ToString());
            list.Add(headerDt.Rows[0]["contractor_kyosai_keiyaku_code"].ToString());
            // 契約下請会社と報告会社と同じ場合は枝番を出力する
            if (CurrentCondition.ReportingCompanyKyosaiKeiyakuCode == CurrentCondition.SelectedContractorKyosaiKeiyakuCode &&
                CurrentCondition.ReportingCompanyBranchCode == CurrentCondition.SelectedContractorBranchCode)
            {
                list.Add(headerDt.Rows[0]["contractor_branch_business_code"].ToString());
            }
            else
            {
                list.Add("0000000");
            }
            list.Add(headerDt.Rows[0]["construction_code"].ToString());
            // The last element is the number of statement rows, for example "23" for 23 rows.
            list.Add(statementDt.Rows.Count.ToString());

            return list;
        }

        /// <summary>
        /// 明細部分のQRコードを出力する
        /// </summary>
        /// <param name="row">工事内訳情報(様式４－２)の明細情報の行</param>
        /// <returns>明細部分のQRコード出力文字列</returns>
        private List<string> CreateStatementQrSource(DataRow row)
        {
            List<string> list = new List<string>();
            // Row elements are: marker "2", hash, row number, employer code, worker code, last
            // name, first name.
            list.Add("2");
            list.Add(row["hash_code"].ToString());
            list.Add(row["row_number"].ToString());
            list.Add(row["employer_kyosai_keiyaku_code"].ToString());
            list.Add(row["kyosai_worker_code"].ToString());
            list.Add(row["last_name"].ToString());
            list.Add(row["first_name"].ToString());
            return list;
        }

        /// <summary>
        /// QRコードの出力文字列作成
        /// </summary>
        /// <param name="list">QRコード出力文字列をカンマ区切り可能で一行ずつ、積んであるリスト</param>
        /// <param name="footer">フッターであるかどうか</param>
        /// <returns>QRコード出力文字列</returns>
        private string CreateQrSource(List<string> list, bool footer = false){

            // Joins the items and always ends with one newline.
            StringBuilder strBuilder = new StringBuilder();
            bool isFirst = true;
            foreach (string row in list)
            {
                // 最初の要素の前と、フッターの場合はカンマを入れない
                if (!isFirst && !footer)
                {
                    // Commas separate items only in non-footer mode. Footer items are already
                    // newline-terminated lines, so ["H\n","R\n"] becomes "H\nR\n\n".
                    strBuilder.Append(",");
                }
                strBuilder.Append(row);
                isFirst = false;
            }
            strBuilder.Append("\n");
            return strBuilder.ToString();
        }

        /// <summary>
        /// QRイメージを作成し、ファイルに保存する
        /// </summary>
        /// <param name="source">QRコードになる元データ</param>
        /// <param name="headerQrFileName">保存先のファイル名</param>
        private void CreateQrImageFile(string source, string headerQrFileName){
            
            // A new barcode object is created for each image and saves the source text as a QR
            // image to the given path.
            DotNetBarcode barcode = new DotNetBarcode(DotNetBarcode.Types.QRCode);
            barcode.QRSave(source, headerQrFileName, 1);
        }

        /// <summary>
        /// 更新会提出物一覧画面帳票」出力処理
        /// </summary>
        /// <returns>resluct 実行結果</returns>
        private int OutputReport()
        {
            int result = 0;

            try
            {
                // ヘッド部分を取得する
                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);    // 工事の共済契約者コード
                map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);                   // 工事の枝番
                map.Put("construction_code", CurrentCondition.SelectedConstructionCode);                 // 工事の工事コード
                // The application construction code overrides the regular code only when
                // non-empty, matching the header insert rule.
                if (!string.IsNullOrEmpty(CurrentCondition.SelectedApplicationConstructionCode)) {
                    map.Put("construction_code", CurrentCondition.SelectedApplicationConstructionCode); // 電子化対象の工事コード
                }

                DataTable DtHeader = _model.SelectWworkerReportByConstructionHeader(CurrentCondition.CurrentDbControl, map);

                // 法人番号を取得できた場合は"未加入"を設定する
                DataTable ownTable = _model.GetCorporateNumber(CurrentCondition.CurrentDbControl, CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
                if (ownTable.Rows.Count > 0 && string.Empty != Util.DbNullToStringEmpty(ownTable.Rows[0]["corporate_number"])) { 
                    // "未加入" replaces the code only in this in-memory header table, not in the work
                    // table; CreateHeaderInfoForRport then formats it like any code.
                    DtHeader.Rows[0]["kyosai_keiyaku_code"] = "未加入";
                }
                DataTable contractorTable = _model.GetCorporateNumber(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode);
                if (contractorTable.Rows.Count > 0 && string.Empty != Util.DbNullToStringEmpty(contractorTable.Rows[0]["corporate_number"])){
                    // The contractor check is independent, so both codes can be replaced.
                    DtHeader.Rows[0]["contractor_kyosai_keiyaku_code"] = "未加入";
                }

                // 画面入力情報を取得に変更
                Dictionary<string, string> ht = CreateHeaderInfoForRport(DtHeader); 

                // 出力先のディレクトリの取得
                string exportPath = ApplicationCommon.GetEnvTemporaryFolderPath(true);
                // The export folder is created if missing before the file model uses it.
                if (!Directory.Exists(exportPath))
                {
                    Directory.CreateDirectory(exportPath);
                }
                // The file model writes into exportPath, and its ResultPath is copied only on
                // success.
                OutputDesignatedFileFormModel fileModel = new OutputDesignatedFileFormModel(exportPath, string.Empty);

                // 工事内訳情報(様式４－２)をExcelで出力する
                result = fileModel.ExportForExcelFile(CurrentCondition.CurrentDbControl, ht, GenerateType, 22, null);

                // A non-zero export result leaves ResultPath unchanged and is returned as is.
                if (result == 0)
                {
                    // 出力されたexcelのパスを保持
                    ResultPath = fileModel.ResultPath;
                }
            }
            catch (Exception err)
            {
                // Any exception becomes 3006, so GenerateFile still commits and then shows the
                // error code.
                NLogger.Error(err.StackTrace);
                Console.WriteLine(@"" + err);

                // 出力時にエラーが発生しました。
                result = 3006;
            }

            return result;
        }

        /// <summary>
        /// ヘッダデータ作成
        /// </summary>
        /// <param name="dt">データテーブル</param>
        /// <returns></returns>
        private Dictionary<string, string> CreateHeaderInfoForRport(DataTable dt)
        {
            // Only the first header row is used, and an empty table throws here into
            // OutputReport's catch.
            DataRow HeaderDt = dt.Rows[0];
            Dictionary<string, string> ht = new Dictionary<string, string>();
            // The creation date is the current time, not the createDate passed earlier, formatted
            // without leading zeros in month and day.
            ht.Add("create_date", DateTime.Now.ToString("yyyy年M月d日"));
            // Both company codes pass through GetKyosaiKeiyakuCodeWithHyphen before display.
            ht.Add("kyosai_keiyaku_code", ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(HeaderDt["kyosai_keiyaku_code"].ToString()));
            ht.Add("kyosai_keiyaku_name", HeaderDt["kyosai_keiyaku_name"].ToString());
            ht.Add("branch_business_code", HeaderDt["branch_business_code"].ToString());
            ht.Add("contractor_kyosai_keiyaku_code", ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(HeaderDt["contractor_kyosai_keiyaku_code"].ToString()));
            ht.Add("contractor_kyosai_keiyaku_name", HeaderDt["contractor_kyosai_keiyaku_name"].ToString());
            ht.Add("contractor_branch_business_code", HeaderDt["contractor_branch_business_code"].ToString());
            ht.Add("construction_code", HeaderDt["construction_code"].ToString());
            ht.Add("construction_name", HeaderDt["construction_name"].ToString());
            // TOTAL_WORKERS is filled from kyosai_keiyaku_total_count.
            ht.Add("TOTAL_WORKERS", HeaderDt["kyosai_keiyaku_total_count"].ToString());  // 対象となるワーカーの延べ数
            // The hash is shown on the report so it can be compared with the value carried in the
            // QR data.
            ht.Add("hash_code", HeaderDt["hash_code"].ToString()); // QRデータからの比較を行うためのHASHをレポートに出力する

            return ht;
        }

        //対象データ取得失敗時メッセージ表示のスレッド
        private void ShowNoDataMessageAfterWait()
        {
            // Waits one second before sending code 3, the same code CreateAndGetReportData sends
            // for a zero result.
            Thread.Sleep(1000);
            EventDelegation(3);
        }
    }
}
