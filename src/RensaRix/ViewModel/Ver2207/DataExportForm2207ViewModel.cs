/*
 * Drives the external file export screen. It gathers the screen's selections and the shared
 * CurrentCondition values into one HashMap. It then runs the model's file generation inside a
 * database transaction on a background thread and reports the outcome back to the form through
 * EventDelegation codes. EventOutputFile starts OutputFileAll, which calls OutputFile and picks a
 * completion or error event from its return value, the model's summaryResult and ResultPathList.
 * GetSourceUnit separately reads the companies with work history for the selected construction so
 * the form can list report destinations; like OutputFile, it opens the shared CurrentDbControl
 * connection and closes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using RensaRix.Define;
using RensaRix.Model.Ver2207;
using RensaRix.View;
using RensaRix.ViewModel.Ver2010;
using NLog;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 外部ファイル作成画面ビューモデル
    /// </summary>
    /// <remarks>
    /// 外部ファイル作成画面の操作ロジックを定義する。<br />
    /// </remarks>
    public class DataExportForm2207ViewModel : BaseViewModel
    {
        /// <summary>イベント：ファイル生成処理完了(通常処理)</summary>
        /// <remarks>ファイル生成処理完了ダイアログを表示した後に、プログレスバーを終了する。<br /></remarks>
        public const int EventFileGenerationDone = 1;

        /// <summary>イベント：ファイル生成処理完了(ダイヤルアップ分割)</summary>
        /// <remarks>ダイヤルアップ分割ファイルの出力先フォルダを開く。<br /></remarks>
        public const int EventFileGenerationSpecialFileSplitDone = 115;

        /// <summary>イベント：ファイル出力 プログレスバー表示</summary>
        /// <remarks>
        /// ファイル出力処理中の「お待ち下さい。」プログレスバーを表示する。<br />
        /// </remarks>
        public const int EventShownProgressBar = 10;

        /// <summary>イベント：ファイル出力 プログレスバー表示メッセージ</summary>
        /// <remarks>
        /// ファイル出力プログレスバーにメッセージを表示する。<br />
        /// </remarks>
        public const int EventShownProgressBarMessage = 11;

        /// <summary>イベント：ファイル出力 プログレスバー終了</summary>
        /// <remarks>
        /// ファイル出力処理中の「お待ち下さい。」プログレスバーを終了する。<br />
        /// </remarks>
        public const int EventCloseProgressBar = 12;

        /// <summary>エラー：ファイル出力処理失敗</summary>
        /// <remarks>
        /// 想定外の異常が発生している。<br />
        /// </remarks>
        public const int ErrorOutputFile = 3006;

        /// <summary>エラー：対象ファイルなし</summary>
        /// <remarks>
        /// 出力対象のデータがない場合にファイルを出力しない。<br />
        /// </remarks>
        public const int ErrorNothingVersion = 3007;

        /// <summary>エラー：フォルダ作成エラー</summary>
        /// <remarks>
        /// 出力先フォルダの作成に失敗したときのエラー。<br />
        /// </remarks>
        public const int ErrorFolderPermissionError = 3009;

        /// <summary>出力内容：施工体制報告書</summary>
        /// <remarks>
        /// 施工体制報告書を出力する。<br/>
        /// [出力対象帳票IDを受け取って帳票ファイルを出力する]
        /// </remarks>
        public const string OutputOperationTypeConstructionReport = "constructionReport";

        /// <summary>出力内容：作業員名簿</summary>
        /// <remarks>
        /// 作業員名簿を出力する。<br />
        /// [受注者の作業員名簿を出力する]
        /// </remarks>
        public const string OutputOperationTypeWorkingReport = "workingReport";

        /// <summary>出力内容：契約内容報告書</summary>
        /// <remarks>
        /// 契約内容報告書を出力する。<br />
        /// </remarks>
        public const string OutputOperationTypeBusinessReport = "businessReport";

        /// <summary>出力形式：ZIP</summary>
        /// <remarks>
        /// 出力先がZIPの場合に使用する。<br />
        /// </remarks>
        public const string ZipOutput = "zip";

        /// <summary>出力形式：Excel</summary>
        /// <remarks>
        /// 出力先がExcelの場合に使用する。<br />
        /// </remarks>
        public const string ExcelOutput = "excel";

        /// <summary>出力形式：PDF</summary>
        /// <remarks>
        /// 出力先がPDFの場合に使用する。<br />
        /// </remarks>
        public const string PdfOutput = "pdf";

        /// <summary>帳票ID：施工体制報告書</summary>
        /// <remarks>
        /// 施工体制報告書表紙の帳票IDを定義。<br />
        /// </remarks>
        public const string OutputFormat1 = "0";


        /// <summary>イベント：作業員名簿zip作成中 プログレスバー表示</summary>
        /// <remarks>
        /// 作業員名簿zip作成処理中の「ファイル出力中。しばらくお待ち下さい。」プログレスバーを表示する。<br />
        /// </remarks>
        public const int EventShowProgressBarOnCreateWorkingHistoryZip = 101;

        /// <summary>イベント：施工体制zip作成中 プログレスバー表示</summary>
        /// <remarks>
        /// 施工体制zip作成処理中の「ファイル出力中。しばらくお待ち下さい。」プログレスバーを表示する。<br />
        /// </remarks>
        public const int EventShowProgressBarOnCreateConstructionZip = 102;

        /// <summary>イベント：Excel作成中 プログレスバー表示</summary>
        /// <remarks>
        /// Excel作成処理中の「ファイル出力中。しばらくお待ち下さい。」プログレスバーを表示する。<br />
        /// </remarks>
        public const int EventShowProgressBarOnCreateExcel = 103;

        /// <summary>
        /// 外部ファイル作成画面モデル
        /// </summary>
        private readonly DataExportForm2207Model _model;

        /// <summary>
        /// 「ファイル出力」処理スレッド
        /// </summary>
        private Thread _outputThread = null;
        #region プロパティ
        /// <summary>
        /// アプリケーションログ出力用オブジェクト
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>月初日リスト</summary>
        /// <remarks>
        /// 月初日リスト。<br />
        /// </remarks>
        public List<string> FirstDaysList { get; set; }

        /// <summary>月末日リスト</summary>
        /// <remarks>
        /// 月末日リスト。<br />
        /// </remarks>
        public List<string> LastDaysList { get; set; }

        /// <summary>出力内容</summary>
        /// <remarks>
        /// 出力内容。<br />
        /// </remarks>
        public string OutputOperationType { get; set; }

        /// <summary>出力形式</summary>
        /// <remarks>
        /// 出力形式。<br />
        /// </remarks>
        public string OutputType { get; set; }

        /// <summary>報告書提出期間開始日</summary>
        /// <remarks>
        /// 報告書提出期間開始日。<br />
        /// </remarks>
        public string ReportStartDate { get; set; }

        /// <summary>報告書提出期間終了日</summary>
        /// <remarks>
        /// 報告書提出期間終了日。<br />
        /// </remarks>
        public string ReportEndDate { get; set; }

        /// <summary>ZIP用パスワード</summary>
        /// <remarks>
        /// ZIP用パスワード。<br />
        /// </remarks>
        public string Password { get; set; }

        /// <summary>フォルダ名</summary>
        public string FolderName { get; set; }

        /// <summary>
        /// ダイヤルアップファイル分割処理で作成したフォルダのパス
        /// </summary>
        public List<string> ResultPathList { get; set; }
        #endregion
        /// <summary>
        /// 共通情報.現場IDを参照元IDに設定すると
        /// 下請編成表.作業所IDに参照元IDがない作業員名簿が出力されなくなるため
        /// 作業所ID取得条件が参照元の下請編成表の会社を指定できるようにする。
        /// </summary>
        public string SourceUnitKyosaiKeiyakuCode { get; set; }
        public string SourceUnitBranchCode { get; set; }

        /// <summary>呼出し元フォーム</summary>
        /// <remarks>
        /// 呼出し元フォーム画面。<br />
        /// </remarks>
        public DataExportForm ParentForm { get; set; }

        /// <summary>
        /// ビューモデル クラスの新規インスタンスを初期します。
        /// </summary>
        public DataExportForm2207ViewModel()
        {
            // The model is created once per view model and keeps state between calls: after
            // GenerateFile has run, OutputFile reads its ResultPathList and ListGenerateFile, and
            // OutputFileAll reads its summaryResult.
            _model = new DataExportForm2207Model();
            // Starts empty rather than null. OutputFileAll treats a null or empty list as the
            // ordinary completion case, and OutputFile replaces it with the model's list only
            // after a successful generation.
            ResultPathList = new List<string>();
        }

        /// <summary>
        /// 出力内容ごとの報告先項目の出力。
        /// </summary>
        /// <returns>項目リスト</returns>
        /// <remarks>項目リストをSendFormFormで使用する。</remarks>
        public List<HashMap> GetSourceUnit()
        {
            // Rows from the three model queries are appended in call order (contractor, then
            // First, then Second) with no de-duplication, so a company returned by more than one
            // query appears more than once in the list.
            List<HashMap> resultList = new List<HashMap>();

            // On any exception the error is written to the console and the log, and the rows
            // gathered so far are returned. The caller can therefore receive a partial or empty
            // list instead of an exception.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The same filter map, holding the reporting company codes and the selected
                // construction, is passed to all three queries. The keys use plain names, while
                // the result rows are read from own_ prefixed columns.
                HashMap info = new HashMap();
                info.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                info.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);
                info.Put("construction_code", CurrentCondition.SelectedConstructionCode);

                foreach (DataRow reportData in _model.GetHasWorkingHistoryContractorCompanyInformation(CurrentCondition.CurrentDbControl, info).Rows)
                {
                    HashMap item = new HashMap();
                    // Each row is mapped to the same five keys, renaming own_kyosai_keiyaku_code
                    // and own_branch_code to kyosai_keiyaku_code and branch_code, so the form can
                    // handle entries from every query alike. A DBNull column becomes an empty
                    // string through ToString.
                    item.Put("kyosai_keiyaku_code", reportData["own_kyosai_keiyaku_code"].ToString());
                    item.Put("branch_code", reportData["own_branch_code"].ToString());
                    item.Put("kyosai_keiyaku_name", reportData["kyosai_keiyaku_name"].ToString());
                    item.Put("company_name_alias", reportData["company_name_alias"].ToString());
                    item.Put("corporate_number", reportData["corporate_number"].ToString());

                    resultList.Add(item);
                }

                foreach (DataRow reportData in _model.GetHasWorkingHistoryFirstCompanyInformation(CurrentCondition.CurrentDbControl, info).Rows)
                {
                    HashMap item = new HashMap();
                    item.Put("kyosai_keiyaku_code", reportData["own_kyosai_keiyaku_code"].ToString());
                    item.Put("branch_code", reportData["own_branch_code"].ToString());
                    item.Put("kyosai_keiyaku_name", reportData["kyosai_keiyaku_name"].ToString());
                    item.Put("company_name_alias", reportData["company_name_alias"].ToString());
                    item.Put("corporate_number", reportData["corporate_number"].ToString());

                    resultList.Add(item);
                }

                foreach (DataRow reportData in _model.GetHasWorkingHistorySecondCompanyInformation(CurrentCondition.CurrentDbControl, info).Rows)
                {
                    HashMap item = new HashMap();
                    item.Put("kyosai_keiyaku_code", reportData["own_kyosai_keiyaku_code"].ToString());
                    item.Put("branch_code", reportData["own_branch_code"].ToString());
                    item.Put("kyosai_keiyaku_name", reportData["kyosai_keiyaku_name"].ToString());
                    item.Put("company_name_alias", reportData["company_name_alias"].ToString());
                    item.Put("corporate_number", reportData["corporate_number"].ToString());

                    resultList.Add(item);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine((e));
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
            }
            finally
            {
                // Runs whether or not a query failed, so the connection opened above is closed on
                // every path, including the exception path that returns a partial list.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }

            return resultList;
        }

        /// <summary>
        /// 外部ファイル出ス画面 - [OK]ボタン押下時の処理
        /// </summary>
        public void EventOutputFile()
        {
            // The export runs off the UI thread so the form can keep handling the progress events
            // raised while files are generated. IsBackground lets the process exit without waiting
            // for this thread to finish.
            _outputThread = new Thread(OutputFileAll);
            _outputThread.IsBackground = true;
            _outputThread.Start();
        }

        /// <summary>
        /// 外部ファイル出力処理スレッド
        /// </summary>
        private void OutputFileAll()
        {
            DateTime startTime = DateTime.Now;

            // 外部ファイル出力処理
            int result = OutputFile();

            // Success splits on ResultPathList. An empty or null list raises the normal completion
            // event; folders recorded by the dial-up split raise
            // EventFileGenerationSpecialFileSplitDone so the form can open them.
            if (result == 0)
            {
                if (this.ResultPathList == null || this.ResultPathList.Count == 0)
                {
                    // MSG017(ファイル出力 正常終了)
                    this.EventDelegation(EventFileGenerationDone);
                }
                else
                {
                    this.EventDelegation(EventFileGenerationSpecialFileSplitDone);
                }
            }
            else
            {
                // On failure, a model summaryResult of 1 is reported as no target data
                // (ErrorNothingVersion) without a code. Any other failure raises ErrorOutputFile
                // with the numeric result as text, for example -1 when OutputFile caught an
                // exception.
                if (this._model.summaryResult == int.Parse("1"))
                {
                    // MSG110(対象ファイルなし)
                    this.EventDelegation(ErrorNothingVersion);
                }
                else
                {
                    // MSG008(ファイル出力 異常終了)
                    this.EventDelegation(ErrorOutputFile, result.ToString());
                }
            }
        }

        /// <summary>
        /// 外部ファイル出力処理
        /// </summary>
        private int OutputFile()
        {
            // Start time for the minimum display wait applied in the finally block, measured from
            // before the progress bar event is raised.
            var startTime = DateTime.Now;
            this.EventDelegation(EventShowProgressBarOnCreateExcel);

            string outputOperationType = this.OutputOperationType;
            var result = 0;

            #region 画面から値を収集
            HashMap condition = new HashMap();
            condition.Put("ExportPath", CurrentCondition.ExportDirectoryPath);

            // Only the business report sets FormatNumber, to the report ID 99; the other operation
            // types pass no FormatNumber in the condition.
            if (outputOperationType == OutputOperationTypeBusinessReport)
            {
                //外部ファイルの出力で契約内容報告書が生成されるように契約内容報告書の帳票IDを定義。
                condition.Put("FormatNumber", "99");
            }
            condition.Put("OutputFileType", this.OutputType);
            condition.Put("OutputOperationType", this.OutputOperationType);

            // The model receives every value only through these key strings, so each key must stay
            // spelled as it is read there. The own_ keys carry the reporting company,
            // PRIME_CONTRACTOR_ the selected contractor, and first_ and upper_ the selected first
            // and upper companies.
            condition.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            condition.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            condition.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);

            condition.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            condition.Put("construction_name", CurrentCondition.SelectedConstructionName);

            condition.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            condition.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            condition.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);

            condition.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            condition.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);

            condition.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            condition.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            condition.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);

            condition.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            condition.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            condition.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);

            condition.Put("REPORT_START_DATE", this.ReportStartDate);
            condition.Put("REPORT_END_DATE", this.ReportEndDate);

            condition.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            condition.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            condition.Put("password", this.Password);
            condition.Put("FOLDER_NAME", this.FolderName);

            // ZIPファイル作成用に一時必要な情報
            condition.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            // Here kyosai_keiyaku_code and branch_code hold the selected contractor, not the
            // reporting company carried by the own_ keys, although GetSourceUnit uses the same key
            // names for the reporting company.
            condition.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            condition.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            condition.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);

            condition.Put("SenderFormTitle", "外部ファイル作成");

            condition.Put("site_id", GetCcusGenbaId());

            // [チーム作業員名簿の対応]
            condition.Put("SourceUnitKyosaiKeiyakuCode", this.SourceUnitKyosaiKeiyakuCode);
            // These source unit codes are null unless the form set them before the export started,
            // since the constructor leaves them unset; the model receives them as they are.
            condition.Put("SourceUnitBranchCode", this.SourceUnitBranchCode);

            condition.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);
            #endregion

            // Opening the database, the transaction and the generation share one try block, so any
            // exception rolls back and returns -1. The progress message events report each stage
            // to the form as it is reached.
            try
            {
                // プログレスバー表示
                this.EventDelegation(EventShownProgressBarMessage, "OpenDB");

                // DBオープン
                CurrentCondition.CurrentDbControl.OpenDb("");

                // トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // プログレスバー表示
                this.EventDelegation(EventShownProgressBarMessage, "Start Generation");

                // The report type is read again from the construction record and replaces the
                // CurrentCondition value put earlier, so generation uses the stored value. An
                // empty result makes Rows[0] throw IndexOutOfRangeException, which the catch below
                // turns into a rollback and -1.
                string reporttype = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, condition).Rows[0]["report_type"].ToString();
                condition.Put("report_type", reporttype);

                //承認状況修正対応
                result = this._model.GenerateFile(CurrentCondition.CurrentDbControl, condition);
                // A nonzero result from GenerateFile rolls back and returns at once. The finally
                // block still closes the database and applies the minimum wait, but no history is
                // registered for the failed run.
                if (result != 0)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    return result;
                }
                // Copied only after a successful generation, so OutputFileAll sees the split
                // folders only for a run that goes on to commit.
                this.ResultPathList = _model.ResultPathList;

                // コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();

                // プログレスバー表示
                this.EventDelegation(EventShownProgressBarMessage, "Transaction Done");
            }
            catch (Exception e)
            {
                Console.WriteLine((e));
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                return -1;
            }
            finally
            {
                // DBクローズ
                CurrentCondition.CurrentDbControl.CloseDb("");

                // Pads the whole operation to at least one second so the progress bar stays
                // visible that long. If the work took 300 ms, diffTime is 700 and the thread
                // sleeps 700 ms; at 1000 ms or more diffTime is zero or negative and nothing
                // waits. Being in finally, this also runs on the rollback and exception paths.
                var minTime = 1000;
                var afterTime = DateTime.Now;
                var endTime = afterTime.Subtract(startTime);
                var diffTime = minTime - (int)endTime.TotalMilliseconds;

                if (0 < diffTime)
                {
                    Thread.Sleep(diffTime);
                }
            }

            // 履歴情報登録
            string kind = "";
            // Collects the generated file names for the history record; kind, set just above, is
            // the history category code chosen by the switch below and stays empty if no case
            // matches.
            List<string> filePath = new List<string>();
            // ListGenerateFile holds one map per generated file, and each branch below reads a
            // different key from it depending on the operation type and output format.
            List<HashMap> fileList = _model.ListGenerateFile;
            // 成功しているか？
            if (result == 0)
            {
                // History kind codes by operation: the business report uses 21 to 24 depending on
                // application status and format, the construction report uses 11 and the workers'
                // roster uses 12.
                switch (this.OutputOperationType)
                {
                    // 契約内容報告書
                    case OutputOperationTypeBusinessReport:
                        {
                            // For the business report, kind depends on both the electronic
                            // application status and the output type. Y with PDF gives 24, Y with
                            // Excel 23, N with PDF 22 and N with Excel 21; any other status or
                            // output type, such as zip, leaves kind empty.
                            switch (this.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
                            {
                                // 電子申請対象
                                case "Y":
                                    switch (this.OutputType)
                                    {
                                        // PDF
                                        case PdfOutput:
                                            kind = "24";
                                            break;
                                        // Excel
                                        case ExcelOutput:
                                            kind = "23";
                                            break;
                                    }
                                    break;
                                // 電子申請対象外
                                case "N":
                                    switch (this.OutputType)
                                    {
                                        // PDF
                                        case PdfOutput:
                                            kind = "22";
                                            break;
                                        // Excel
                                        case ExcelOutput:
                                            kind = "21";
                                            break;
                                    }
                                    break;
                            }

                            foreach (HashMap resultFiles in fileList)
                            {
                                string outputFileName = string.Empty;
                                // The file name key follows the output type: OutputPdfFilename for
                                // PDF and OutputFileName for Excel. For any other type, an empty
                                // string is still added for that file.
                                switch (this.OutputType)
                                {
                                    // PDF
                                    case PdfOutput:
                                        outputFileName = resultFiles.Get("OutputPdfFilename");
                                        break;
                                    // Excel
                                    case ExcelOutput:
                                        outputFileName = resultFiles.Get("OutputFileName");
                                        break;
                                }

                                filePath.Add(outputFileName);
                            }

                            break;
                        }
                    // 施工体制報告書
                    case OutputOperationTypeConstructionReport:
                        kind = "11";
                        // The construction report and the roster both record the WorkZipFileName
                        // of each generated entry, whatever OutputType was chosen on the screen.
                        foreach (HashMap resultFiles in fileList)
                        {
                            filePath.Add(resultFiles.Get("WorkZipFileName"));
                        }
                        break;

                    // 作業員名簿
                    case OutputOperationTypeWorkingReport:
                        kind = "12";
                        foreach (HashMap resultFiles in fileList)
                        {
                            filePath.Add(resultFiles.Get("WorkZipFileName"));
                        }
                        break;
                }

                // 作業ファイル履歴に登録
                IoFileHistoryFormViewModel ioFileHistoryModel = new IoFileHistoryFormViewModel();
                // The history map repeats the current selection under its own key names. The
                // contractor is stored under primary_ keys and the upper company under receiver_
                // keys, unlike the condition map above.
                ioFileHistoryModel.Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                ioFileHistoryModel.Map.Put("construction_name", CurrentCondition.SelectedConstructionName);
                ioFileHistoryModel.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                ioFileHistoryModel.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
                ioFileHistoryModel.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);

                ioFileHistoryModel.Map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
                ioFileHistoryModel.Map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);

                ioFileHistoryModel.Map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
                ioFileHistoryModel.Map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
                ioFileHistoryModel.Map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);

                ioFileHistoryModel.Map.Put("receiver_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
                ioFileHistoryModel.Map.Put("receiver_branch_code", CurrentCondition.SelectedUpperBranchCode);
                ioFileHistoryModel.Map.Put("receiver_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);

                ioFileHistoryModel.Map.Put("REPORT_START_DATE", this.ReportStartDate);
                ioFileHistoryModel.Map.Put("REPORT_END_DATE", this.ReportEndDate);
                ioFileHistoryModel.Map.Put("password", this.Password);

                // History is written only after a committed generation. It receives the kind code
                // and every collected file name as an array, in the order of ListGenerateFile.
                ioFileHistoryModel.ExportFileHistory(kind, filePath.ToArray());
            }

            // On this path result is 0, because nonzero results from GenerateFile and caught
            // exceptions return earlier.
            return result;
        }
    }
}
