/*
 * Drives the stamp receipt and payment report screen. It loads report lines into the shared
 * AllData object, rebuilds the payout and pasting figures from the monthly data, saves the lines
 * and generates the output file. Loading, rebuilding, saving and output each run on a background
 * thread. Each one opens CurrentCondition.CurrentDbControl, calls the model, closes the database
 * in finally, pads its run to at least one second, and then tells the view the result through
 * EventDelegation with the integer codes below. AllData must be set before a load or rebuild
 * starts, and ForceSaveMode before a save, because the workers read them.
 */
using System;
using System.Data;
using System.Linq;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using BrisaTra;
using NLog;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// Holds only the model, the last worker thread and the state that callers set: AllData,
    /// ForceSaveMode and HasCertificateReportData. All database access goes through
    /// CurrentCondition.
    /// </summary>
    internal class CertificateStampReportFormViewModel : BaseViewModel
    {
        #region NLog member
        static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #endregion
        #region Constants

        // 界面上的值
        public const int EventShowData = 1;
        public const int EventShowProgressBarOnLoading = 2;
        public const int EventNoDataFound = 3;

        /// <summary>
        /// EventShowProgressBarOnSaving is fired first by the save worker, before the database is
        /// opened.
        /// </summary>
        public const int EventShowProgressBarOnSaving = 11;
        public const int EventSaveDataSuccess = 12;
        public const int EventSaveDataFailure = 13;
        /// <summary>
        /// Codes 14, 15, 16 and 18 replace EventSaveDataSuccess after a successful save, chosen
        /// from ForceSaveMode in SaveCertificateStampReport.
        /// </summary>
        public const int EventSaveAndExit = 14;
        public const int EventSaveAndSelect = 15;
        public const int EventSaveAndChangeMonth = 16;
        public const int EventSaveAndReport = 18;

        /// <summary>
        /// EventShowProgressBarOnCreateExcel is fired first by the OutputFile worker.
        /// EventFileGenerationDone is fired when generation returns 0 without an exception.
        /// </summary>
        public const int EventShowProgressBarOnCreateExcel = 103;
        public const int EventFileGenerationDone = 20;

        public const int EventShownProgressBar = 21;
        /// <summary>
        /// OutputFile sends this code together with a short status text at each stage: open, start
        /// of generation and commit.
        /// </summary>
        public const int EventShownProgressBarMessage = 22;

        /// <summary>
        /// ErrorOutputFile is sent with the generator's return code as text.
        /// ErrorFolderPermissionError is sent by HasWritePermission.
        /// </summary>
        public const int ErrorOutputFile = 3006;
        public const int ErrorFolderPermissionError = 3009;
        #endregion

        #region Private Members
        /// <summary>
        /// Every query, save and file generation in this class goes through this model, always with
        /// CurrentCondition.CurrentDbControl as the connection.
        /// </summary>
        private readonly CertificateStampReportFormModel _model;
        #endregion

        /// <summary>
        /// Holds only the most recently started worker. Each Event method replaces it, and nothing
        /// in this class joins or checks it.
        /// </summary>
        private System.Threading.Thread _filteringThread;
        /// <summary>
        /// SaveMode tells the save worker which follow-up event to fire after a successful save.
        /// </summary>
        public enum SaveMode
        {
            /// <summary>
            /// SaveShowMessage has no case in the switch, so it leaves the result as
            /// EventSaveDataSuccess. Being the first member, it is also the default value of
            /// ForceSaveMode.
            /// </summary>
            SaveShowMessage,
            SaveAndSelect,
            SaveAndChangeMonth,
            SaveAndReport,
            SaveAndExit
        }

        /// <summary>
        /// ForceSaveMode is read only after a successful save, so it must be set before
        /// EventSaveRecords is called.
        /// </summary>
        public SaveMode ForceSaveMode { get; set; }
        /// <summary>
        /// AllData is shared by the caller and the worker threads. The load and rebuild workers
        /// read the keys from it and add lines to it, and the save and output workers read it.
        /// EventSaveRecords and EventOutputFile replace it; the two filtering methods use whatever
        /// it already holds.
        /// </summary>
        public Form3AllData AllData { get; set; }
        /// <summary>
        /// HasCertificateReportData is set by EventFilteringCertificateStampReportData to the same
        /// flag that picks the load path.
        /// </summary>
        public bool HasCertificateReportData { get; set; }
        #region ViewModel構成メソッド
        public CertificateStampReportFormViewModel()
        {
            // The model is created once and kept for the life of this view model.
            _model = new CertificateStampReportFormModel();
        }

        /// <summary>
        /// 内部データ存在チェック
        /// </summary>
        public bool IsExistCertificateData()
        {
            // True when SearchCertificateStampReport returns at least one row for AllData. The
            // database is closed in finally even when the query throws. The exception is logged
            // and then rethrown to the caller, unlike in the worker methods.
            bool result;
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                result = _model.SearchCertificateStampReport(CurrentCondition.CurrentDbControl, AllData).Rows.Count > 0;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return result;
        }

        /// <summary>
        /// 内部データからデータ取得
        /// </summary>
        public void GetSumFromCertificate(out long pastingStampsTotal, out long payoutStampsTotal)
        {
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                var dt = _model.GetSumCertificate(CurrentCondition.CurrentDbControl, AllData);
                // Both totals come from the first row as strings parsed with long.Parse. An empty
                // result makes Rows[0] throw, and a non-numeric value makes Parse throw. Either
                // error is logged and rethrown, and neither out value is usable then.
                pastingStampsTotal = long.Parse(dt.Rows[0].Field<string>("pasting_stamps_total"));
                payoutStampsTotal = long.Parse(dt.Rows[0].Field<string>("payout_stamps_total"));
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 再取得のデータから、合計取得
        /// </summary>
        public void GetSumFromMonthly(out long pastingStampsTotal, out long payoutStampsTotal)
        {
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                // When the report's contract code equals the reporter's, the Moto query is used;
                // otherwise the Under query is used with the reporting company's code and branch.
                // Called with true, the query gives the table read for pasting figures; called
                // with false, it gives the payout rows.
                DataTable tableForm1 = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                            ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, true) 
                                            : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                             AllData, 
                                                                             CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                             CurrentCondition.ReportingCompanyBranchCode, 
                                                                             true);
                DataTable table = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                        ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, false) 
                                        : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                         AllData, 
                                                                         CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                         CurrentCondition.ReportingCompanyBranchCode, 
                                                                         false);
                // Pasting takes column 4 of the first row only, while payout sums column 4 over
                // all rows. For example, payout rows of 10 and 5 give 15. An empty table gives 0.
                // Field<long> requires that column to hold long values.
                pastingStampsTotal = (tableForm1.Rows.Count <= 0) ? 0 : tableForm1.Rows[0].Field<long>(4);
                payoutStampsTotal = (table.Rows.Count <= 0) ? 0 : table.AsEnumerable().Sum(x => x.Field<long>(4));
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 印紙受払い報告書データのフィルタリング
        /// </summary>
        public void EventFilteringCertificateStampReportData(bool hasData)
        {
            // The flag is stored before the thread starts. It also decides the path: false builds
            // new lines from the stamp tables, and true reloads the saved report lines.
            HasCertificateReportData = hasData;
            // IsBackground lets the application exit without waiting for the load to finish. Load
            // errors are logged on this thread and not rethrown.
            _filteringThread = new System.Threading.Thread(() => FilterCertificateStampReport(hasData)) { IsBackground = true };
            _filteringThread.Start();
        }

        /// <summary>
        /// 印紙受払い報告書データのフィルタリング（再取得）
        /// </summary>
        public void EventFilteringCertificateStampReportDataRegetFromMonthly()
        {
            // This starts the rebuild from monthly data as a background thread. Like the load, it
            // logs its errors and reports them as no data instead of rethrowing.
            _filteringThread = new System.Threading.Thread(FilterCertificateStampReportRegetFromMonthly) { IsBackground = true };
            _filteringThread.Start();
        }

        /// <summary>
        /// 保存して抜ける
        /// </summary>
        public void EventSaveRecords(Form3AllData allData)
        {
            // AllData is replaced before the thread starts, so the worker saves exactly the object
            // passed in.
            AllData = allData;
            _filteringThread = new System.Threading.Thread(SaveCertificateStampReport) { IsBackground = true };
            _filteringThread.Start();
        }

        /// <summary>
        /// ファイル出力
        /// </summary>
        public void EventOutputFile(Form3AllData allData)
        {
            // The object passed in becomes AllData before the output worker starts, so generation
            // uses it.
            AllData = allData;
            _filteringThread = new System.Threading.Thread(OutputFile) { IsBackground = true };
            _filteringThread.Start();
        }

        /// <summary>
        /// フォルダ権限チェック
        /// </summary>
        public bool HasWritePermission(string folderPath)
        {
            // CanWriteFile comes from the base class. On false, the error event is fired on the
            // calling thread and the method returns false, so the caller should not start output.
            if (!CanWriteFile(folderPath))
            {
                EventDelegation(ErrorFolderPermissionError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 施工体制報告システム会社IDを取得する
        /// </summary>
        /// <returns></returns>
        public string GetReportingCompanyCcusCompanyId()
        {
            // The result stays "" when no row matches or when the query fails. Errors here are
            // logged and swallowed, not rethrown.
            string result = "";
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                var hashMap = new HashMap();
                // The lookup keys are the reporting company's contract code and branch code from
                // CurrentCondition, not AllData's codes.
                hashMap.Put("kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
                hashMap.Put("branch_code", CurrentCondition.ReportingCompanyBranchCode);

                var tableMain = _model.GetCcusCompanyId(CurrentCondition.CurrentDbControl, hashMap);
                if (tableMain.Rows.Count > 0)
                {
                    // Only the first column of the first row is used, passed through
                    // Util.DbNullToStringEmpty.
                    result = Util.DbNullToStringEmpty(tableMain.Rows[0][0]);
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
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return result;
        }
        #endregion

        #region private メソッド
        /// <summary>
        /// 印紙受払い報告書データを貼付枚数一覧とみなして、フィルタリング処理する
        /// </summary>
        /// <param name="hasData">データあり</param>
        private void FilterCertificateStampReport(bool hasData)
        {
            // The progress event goes out before any work, and startTime feeds the one-second
            // minimum in finally.
            EventDelegation(EventShowProgressBarOnLoading);
            var startTime = DateTime.Now;
            int rowCount = 0;
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                // With no saved report, lines are built from the pasting table, the payout table
                // and the stored acceptance records. Otherwise the saved lines are read back as
                // they are.
                if (!hasData)
                {
                    DataTable tableForm1 = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                                ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, true) 
                                                : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                                 AllData, 
                                                                                 CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                                 CurrentCondition.ReportingCompanyBranchCode, 
                                                                                 true);
                    DataTable tableForm3 = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                                ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, false) 
                                                : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                                 AllData, 
                                                                                 CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                                 CurrentCondition.ReportingCompanyBranchCode, 
                                                                                 false);
                    DataTable certificateStampReport = _model.SearchCertificateStampReport(CurrentCondition.CurrentDbControl, AllData);

                    // Acceptance records with an empty date are removed here, so only dated
                    // records are paired with payout rows below.
                    CreateAcceptanceDataTable(ref certificateStampReport);

                    // If all three tables are empty, no line is added and finally fires
                    // EventNoDataFound.
                    rowCount = tableForm1.Rows.Count + tableForm3.Rows.Count + certificateStampReport.Rows.Count;

                    if (rowCount != 0)
                    {
                        // 合計貼付枚数
                        int totalPayoutStamps = 0;
                        int row_num = 0;

                        //--------------------支払枚数一覧-----------------------
                        if (tableForm3.Rows.Count != 0)
                        {
                            // indexDenpyo pairs acceptance records with payout rows by position.
                            // The i-th payout row gets the i-th acceptance record.
                            int indexDenpyo = 0;
                            var ie = tableForm3.Rows.GetEnumerator();
                            while (ie.MoveNext())
                            {
                                var datCost = (DataRow)ie.Current;

                                // 受入日
                                string acceptance_date = "";
                                // 受入印紙枚数
                                int acceptance_stamps = 0;

                                if (indexDenpyo < certificateStampReport.Rows.Count)
                                {
                                    DataRow dtDenpyo = certificateStampReport.Rows[indexDenpyo];

                                    acceptance_date = dtDenpyo["acceptance_date"].ToString();
                                    // int.Parse throws if acceptance_stamps is not numeric, and
                                    // the exception aborts the whole load.
                                    acceptance_stamps = int.Parse(dtDenpyo["acceptance_stamps"].ToString());
                                }

                                // 帳票一行を登録
                                AllData.AddForm3LineData(new Form3LineData
                                {
                                    Row_number = row_num + 1,
                                    Acceptance_date = acceptance_date,
                                    Acceptance_stamps = acceptance_stamps,
                                    Pasting_date = "",
                                    Pasting_kyosai_worker_number = 0,
                                    Pasting_stamps = 0,
                                    Payout_date = "",
                                    Subcontract_name = datCost.Field<string>(2),
                                    Payout_kyosai_worker_number = (int)datCost.Field<long>(3),
                                    Payout_stamps = (int)datCost.Field<long>(4)
                                });

                                // The running payout total is used below for the first line's
                                // acceptance stamps when there are no acceptance records. Each
                                // long value is cast to int.
                                totalPayoutStamps += (int)datCost.Field<long>(4);
                                row_num++;
                                indexDenpyo++;
                            }

                            //宣伝証明書の受け入れ情報は、稼働情報より多い場合、余りを処理する
                            if (indexDenpyo < certificateStampReport.Rows.Count)
                            {
                                for (; indexDenpyo < certificateStampReport.Rows.Count; indexDenpyo++)
                                {
                                    DataRow dtDenpyo = certificateStampReport.Rows[indexDenpyo];

                                    // 受入日
                                    string acceptance_date = dtDenpyo["acceptance_date"].ToString();
                                    // 受入印紙枚数
                                    int acceptance_stamps = int.Parse(dtDenpyo["acceptance_stamps"].ToString());

                                    // 帳票一行を登録
                                    AllData.AddForm3LineData(new Form3LineData
                                    {
                                        Row_number = row_num + 1,
                                        Acceptance_date = acceptance_date,
                                        Acceptance_stamps = acceptance_stamps,
                                        Pasting_date = "",
                                        Pasting_kyosai_worker_number = 0,
                                        Pasting_stamps = 0,
                                        Payout_date = "",
                                        Subcontract_name = "",
                                        Payout_kyosai_worker_number = 0,
                                        Payout_stamps = 0
                                    });
                                }
                            }
                        }
                        else
                        {
                            // With no payout rows, each acceptance record becomes its own line.
                            if (certificateStampReport.Rows.Count != 0)
                            {
                                // With no acceptance records either, rowCount can only be nonzero
                                // through the pasting table. A single blank line is then added so
                                // that the pasting figures have a line to go on.
                                var ie = certificateStampReport.Rows.GetEnumerator();
                                while (ie.MoveNext())
                                {
                                    var dtDenpyoForm3 = (DataRow)ie.Current;

                                    // 受入日
                                    string acceptance_date = dtDenpyoForm3["acceptance_date"].ToString();
                                    // 受入印紙枚数
                                    int acceptance_stamps = int.Parse(dtDenpyoForm3["acceptance_stamps"].ToString());

                                    // 帳票一行を登録
                                    AllData.AddForm3LineData(new Form3LineData
                                    {
                                        Row_number = row_num + 1,
                                        Acceptance_date = acceptance_date,
                                        Acceptance_stamps = acceptance_stamps,
                                        Pasting_date = "",
                                        Pasting_kyosai_worker_number = 0,
                                        Pasting_stamps = 0,
                                        Payout_date = "",
                                        Subcontract_name = "",
                                        Payout_kyosai_worker_number = 0,
                                        Payout_stamps = 0
                                    });

                                    row_num++;
                                }
                            }
                            else
                            {
                                // 帳票一行を登録
                                AllData.AddForm3LineData(new Form3LineData
                                {
                                    Row_number = row_num + 1,
                                    Acceptance_date = "",
                                    Acceptance_stamps = 0,
                                    Pasting_date = "",
                                    Pasting_kyosai_worker_number = 0,
                                    Pasting_stamps = 0,
                                    Payout_date = "",
                                    Subcontract_name = "",
                                    Payout_kyosai_worker_number = 0,
                                    Payout_stamps = 0
                                });
                            }
                        }
                        // The pasting figures always go on the first line of the first page. Each
                        // branch above adds at least one line, so First() finds one whenever
                        // rowCount is not zero.
                        Form3LineData first = AllData.PageDataList.First().LineDataList.First();
                        //合計貼付枚数ともの貼付枚数を登録
                        if (tableForm1.Rows.Count != 0)
                        {
                            var datSagyo = tableForm1.Rows[0];
                            // Acceptance stamps are derived only when no acceptance records exist:
                            // pasting plus total payout. For example, pasting 20 with payout 7 and
                            // 3 gives 30. Otherwise the record's own value stays on the line.
                            if (certificateStampReport.Rows.Count == 0)
                            {
                                first.Acceptance_stamps = (int)datSagyo.Field<long>(4) + totalPayoutStamps;
                            }
                            first.Pasting_kyosai_worker_number = (int)datSagyo.Field<long>(3);
                            first.Pasting_stamps = (int)datSagyo.Field<long>(4);
                        }
                        else
                        {
                            if (certificateStampReport.Rows.Count == 0)
                            {
                                first.Acceptance_stamps = totalPayoutStamps;
                            }
                            first.Pasting_kyosai_worker_number = 0;
                            first.Pasting_stamps = 0;
                        }
                        // The lines are marked dirty because they were built from queries and not
                        // yet saved. The saved-data path below clears the flag.
                        AllData.IsDirtyAllData = true;
                    }
                }
                else
                {
                    // Saved lines store their numbers as strings, so each is read with int.Parse,
                    // and a non-numeric value throws. row_number is a long converted through its
                    // string form.
                    DataTable tableForm3 = _model.SearchCertificateStampReport(CurrentCondition.CurrentDbControl, AllData);
                    rowCount = tableForm3.Rows.Count;

                    var ie = tableForm3.Rows.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        // 帳票データ送信用のキーに、データベースの情報を保存する。
                        var dt = (DataRow)ie.Current;
                        var insert = new Form3LineData
                        {
                            Row_number = int.Parse(dt.Field<long>("row_number").ToString()),
                            Acceptance_date = dt.Field<string>("acceptance_date"),
                            Acceptance_stamps = int.Parse(dt.Field<string>("acceptance_stamps")),
                            Pasting_date = dt.Field<string>("pasting_date"),
                            Pasting_kyosai_worker_number = int.Parse(dt.Field<string>("pasting_kyosai_worker_number")),
                            Pasting_stamps = int.Parse(dt.Field<string>("pasting_stamps")),
                            Payout_date = dt.Field<string>("payout_date"),
                            Subcontract_name = dt.Field<string>("subcontract_name"),
                            Payout_kyosai_worker_number = int.Parse(dt.Field<string>("payout_kyosai_worker_number")),
                            Payout_stamps = int.Parse(dt.Field<string>("payout_stamps"))
                        };
                        AllData.AddForm3LineData(insert);
                    }

                    // The header fields are taken from the first saved row. If there are no rows,
                    // Rows[0] throws; the catch sets rowCount to 0 and finally reports
                    // EventNoDataFound.
                    AllData.Reporting_month = tableForm3.Rows[0].Field<string>("reporting_month");
                    AllData.Construction_completion_date = tableForm3.Rows[0].Field<string>("construction_completion_date");
                    AllData.Reporting_date = tableForm3.Rows[0].Field<string>("reporting_date");
                    AllData.IsDirtyAllData = false;
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // A failed load is reported as no data, so partly built lines are not shown.
                rowCount = 0;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
                // The result event comes no sooner than one second after start. For example, a 300
                // ms load sleeps 700 ms, and a load over 1000 ms does not sleep at all.
                int i_time_out = 1000;
                DateTime tmp_now = DateTime.Now;
                var ts = tmp_now.Subtract(startTime);
                int i_wait_time = i_time_out - (int)ts.TotalMilliseconds;
                if (0 < i_wait_time)
                {
                    System.Threading.Thread.Sleep(i_wait_time);
                }

                // The load fires exactly one result event, EventNoDataFound or EventShowData.
                if (rowCount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
                else
                {
                    EventDelegation(EventShowData);
                }
            }
        }

        /// <summary>
        /// 受入情報削除
        /// </summary>
        private void CreateAcceptanceDataTable(ref DataTable dt)
        {
            // The first AcceptChanges makes every row Unchanged. Delete then only marks a row, so
            // the Rows collection is not changed while the foreach runs. The second AcceptChanges
            // removes the marked rows. An Added row would be removed at once by Delete and would
            // break the enumeration.
            dt.AcceptChanges();
            foreach (DataRow item in dt.Rows)
            {
                // A null or DBNull acceptance date counts as empty here and gets its row deleted.
                if (string.Empty.Equals(Util.DbNullToStringEmpty(item["acceptance_date"])))
                {
                    item.Delete();
                }
            }
            dt.AcceptChanges();
        }

        /// <summary>
        /// 印紙受払い報告書データの再取得
        /// </summary>
        private void FilterCertificateStampReportRegetFromMonthly()
        {
            // The rebuild goes ahead only when SearchTrWorkingHistoryMonthly returns rows. Only
            // the row count is used, to decide that.
            EventDelegation(EventShowProgressBarOnLoading);
            var startTime = DateTime.Now;
            int rowCount = 0;
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                //一覧表データ読み込む
                rowCount = _model.SearchTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, AllData).Rows.Count;

                if(0 < rowCount)
                {
                    // These are the same two queries as in the initial load, chosen by comparing
                    // the contract codes.
                    DataTable tableForm1 = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                                ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, true) 
                                                : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                                 AllData, 
                                                                                 CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                                 CurrentCondition.ReportingCompanyBranchCode, 
                                                                                 true);
                    DataTable tableForm3 = (AllData.Kyosai_keiyaku_code == AllData.Reporter_kyosai_keiyaku_code) 
                                                ? _model.SearchDefaultStampMoto(CurrentCondition.CurrentDbControl, AllData, false) 
                                                : _model.SearchDefaultStampUnder(CurrentCondition.CurrentDbControl, 
                                                                                AllData, 
                                                                                CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, 
                                                                                CurrentCondition.ReportingCompanyBranchCode, 
                                                                                false);
                    // 合計貼付枚数
                    int totalPayoutStamps = 0;

                    // The page list is cleared for the rebuild before the payout rows are written
                    // back through UpdateForm3LineData. Each new line sets only the pasting and
                    // payout fields.
                    AllData.ClearPageDataListForReget();
                    int row_num = 0;

                    //--------------------支払枚数一覧-----------------------
                    var ie = tableForm3.Rows.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        var dat_cost = (DataRow)ie.Current;

                        // 帳票一行を登録
                        AllData.UpdateForm3LineData(new Form3LineData
                        {
                            Row_number = row_num + 1,
                            Pasting_date = "",
                            Pasting_kyosai_worker_number = 0,
                            Pasting_stamps = 0,
                            Payout_date = "",
                            Subcontract_name = dat_cost.Field<string>(2),
                            Payout_kyosai_worker_number = (int)dat_cost.Field<long>(3),
                            Payout_stamps = (int)dat_cost.Field<long>(4)
                        });

                        totalPayoutStamps += (int)dat_cost.Field<long>(4);
                        row_num++;
                    }
                    // If no page or line exists after the updates, First() throws. The catch then
                    // sets rowCount to 0.
                    Form3LineData first = AllData.PageDataList.First().LineDataList.First();
                    // Unlike the initial load, this step sets only the pasting worker number and
                    // stamps. It never changes acceptance stamps.
                    if (tableForm1.Rows.Count != 0)
                    {
                        var datSagyo = tableForm1.Rows[0];
                        first.Pasting_kyosai_worker_number = (int)datSagyo.Field<long>(3);
                        first.Pasting_stamps = (int)datSagyo.Field<long>(4);
                    }
                    else
                    {
                        first.Pasting_kyosai_worker_number = 0;
                        first.Pasting_stamps = 0;
                    }
                    // The rebuilt data is marked dirty so the caller knows it needs saving.
                    AllData.IsDirtyAllData = true;
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                rowCount = 0;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
                int i_time_out = 1000;
                DateTime tmp_now = DateTime.Now;
                var ts = tmp_now.Subtract(startTime);
                int i_wait_time = i_time_out - (int)ts.TotalMilliseconds;
                if (0 < i_wait_time)
                {
                    System.Threading.Thread.Sleep(i_wait_time);
                }
                // EventShowData is always fired here. When rowCount is 0, EventNoDataFound follows
                // it, unlike the load, which fires only one of the two.
                EventDelegation(EventShowData);
                if (rowCount == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// 保存して抜ける
        /// </summary>
        private void SaveCertificateStampReport()
        {
            // eventResult starts as success and changes only in the catch. opeCount is sent as "0"
            // with the result.
            EventDelegation(EventShowProgressBarOnSaving);
            var startTime = DateTime.Now;
            int eventResult = EventSaveDataSuccess;
            int opeCount = 0;
            try
            {
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                // On any exception from SaveRecord, the catch rolls back the transaction on the
                // same connection before finally closes it.
                _model.SaveRecord(CurrentCondition.CurrentDbControl, AllData);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // 鍵　トランザクションロールバック
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                eventResult = EventSaveDataFailure;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            // The one-second minimum runs after the database is closed, the same as in the load
            // workers.
            int i_time_out = 1000;
            DateTime tmp_now = DateTime.Now;
            var ts = tmp_now.Subtract(startTime);
            int i_wait_time = i_time_out - (int)ts.TotalMilliseconds;
            if (0 < i_wait_time)
            {
                System.Threading.Thread.Sleep(i_wait_time);
            }

            // 保存フラグをリセットする。
            if (eventResult == EventSaveDataSuccess)
            {
                AllData.IsDirtyAllData = false;
            }
            // 結果
            if (eventResult == EventSaveDataSuccess)
            {
                // Each SaveMode except SaveShowMessage maps to its own event code. A failed save
                // keeps EventSaveDataFailure whatever ForceSaveMode holds.
                switch (ForceSaveMode)
                {
                    case SaveMode.SaveAndSelect:
                        //SaveMode.SaveAndSelectがあるが、Event.SaveAndSelect定義があるから、Event.SaveAndSelectを代入する !
                        eventResult = EventSaveAndSelect;
                        break;
                    case SaveMode.SaveAndChangeMonth:
                        //SaveMode.SaveAndChangeMonthがあるが、Event.SaveAndChangeMonth定義があるから、
                        //Event.SaveAndChangeMonthを代入する !
                        eventResult = EventSaveAndChangeMonth;
                        break;
                    case SaveMode.SaveAndReport:
                        //SaveMode.SaveAndReportがあるが、Event.SaveAndReport定義があるから、Event.SaveAndReportを代入する !
                        eventResult = EventSaveAndReport;
                        break;
                    case SaveMode.SaveAndExit:
                        //SaveMode.SaveAndExitがあるが、Event.SaveAndExit定義があるから、Event.SaveAndExitを代入する !
                        eventResult = EventSaveAndExit;
                        break;
                }
            }

            // 結果Event発火
            EventDelegation(eventResult, opeCount.ToString());
        }

        /// <summary>
        /// 印紙受払い報告書帳票印刷
        /// </summary>
        private void OutputFile()
        {
            // GenerateFile runs inside a transaction that is committed on success and rolled back
            // on an exception.
            var startTime = DateTime.Now;
            EventDelegation(EventShowProgressBarOnCreateExcel);
            int rc = 0 ;
            bool failed = false;
            try
            {
                EventDelegation(EventShownProgressBarMessage,"OpenDB");
                //鍵　開く
                CurrentCondition.CurrentDbControl.OpenDb();
                //トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                //印紙受払い報告書COMMON
                EventDelegation(EventShownProgressBarMessage,"Start Generation");
                // A nonzero rc is a failure even without an exception. For example, rc 2 fires
                // ErrorOutputFile with "2". If GenerateFile throws, rc stays 0 and failed turns
                // true, so "0" is sent.
                rc = _model.GenerateFile(CurrentCondition.CurrentDbControl, AllData);

                // transaction commit
                CurrentCondition.CurrentDbControl.CommitTransaction();
                EventDelegation(EventShownProgressBarMessage,"Transaction Done");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // transaction rollback
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // The exception is not rethrown, as nothing catches it on this worker thread.
                // finally reports the failure as ErrorOutputFile.
                failed = true;
            }
            finally
            {
                //鍵　閉じる
                CurrentCondition.CurrentDbControl.CloseDb();
                int i_time_out = 1000;
                DateTime tmp_now = DateTime.Now;
                var ts = tmp_now.Subtract(startTime);
                int i_wait_time = i_time_out - (int)ts.TotalMilliseconds;
                if (0 < i_wait_time)
                {
                    System.Threading.Thread.Sleep(i_wait_time);
                }
                // Success needs both a zero return code and no exception. Either one failing leads
                // to ErrorOutputFile.
                if (rc == 0 && !failed)
                {
                    EventDelegation(EventFileGenerationDone);
                }
                else
                {
                    EventDelegation(ErrorOutputFile,rc.ToString());
                }
            }
        }

        #endregion
    }
}
