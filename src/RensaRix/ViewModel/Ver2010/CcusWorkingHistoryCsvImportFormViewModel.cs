/*
 * Drives the screen that imports a CCUS working-history list file. The screen checks the file and
 * loads it into temporary tables, reads those tables back into DtTempHeader and DtTempDetail for a
 * grid, saves worker codes edited in the grid, and judges each detail row against the registered
 * workers. It then writes the importable rows to daily and per-cutoff-period records. Each long
 * step runs on a background thread: it first sends a progress notification through
 * EventDelegation, waits a second, and sends its result code and message from a finally block. The
 * threads share Map, DtTempDetail and CurrentCondition.CurrentDbControl, each opening and closing
 * that connection itself, and PutConstructionKeys refills Map's key entries before each database
 * step. Import needs the upper company codes that GetConstructionTreeTable puts in Map and takes
 * only rows that CanImportDisplay has marked "0".
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using NLog;
using SqliteController;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2010
{
    /// <summary>
    /// CCUS就業履歴一覧ファイル取込画面　ViewModelクラス。
    /// </summary>
    public class CcusWorkingHistoryCsvImportFormViewModel : BaseViewModel
    {
        #region 列挙体

        /// <summary>
        /// 一時データの状態
        /// </summary>
        public enum TemporaryDataStatusEnum
        {
            /// <summary>一時データなし</summary>
            Empty,

            /// <summary>ファイルを読み込んだが一時保存していない</summary>
            UnRegistered,

            /// <summary>一時保存済み</summary>
            TemporaryRegistration
        }

        #endregion

        #region フィールド

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// WorkingYearMonth is read from this same instance by both the file-read step and the
        /// import step, so one model instance serves the ViewModel for its whole life.
        /// </summary>
        private readonly CcusWorkingHistoryCsvImportFormModel _model;

        /// <summary>
        /// スレッドを格納する変数です
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// 取込可否表示の後に取込へ進むか
        /// </summary>
        private bool _isImport;

        #endregion

        #region プロパティ

        /// <summary>
        /// 呼出元画面
        /// </summary>
        public Form Form { get; set; }

        /// <summary>
        /// 画面との受け渡し
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 一時データの状態
        /// </summary>
        public TemporaryDataStatusEnum TemporaryDataStatus { get; set; }

        /// <summary>
        /// 取込ヘッダー
        /// </summary>
        public DataTable DtTempHeader { get; set; }

        /// <summary>
        /// 取込明細（グリッド表示）
        /// </summary>
        public DataTable DtTempDetail { get; set; }

        /// <summary>
        /// 取込ファイルの対象年月(ex."2023-06")
        /// </summary>
        public string WorkingYearMonth => _model.WorkingYearMonth;

        /// <summary>
        /// グリッド上の1日目の列番号
        /// </summary>
        public int ColumnNumberDate01StampsIdxOnGrid => DtTempDetail.Columns.IndexOf("date_01_stamps");

        /// <summary>
        /// 取込ファイルの保存先（CCUSフォルダ）
        /// </summary>
        public string CCUSFolderFullPath => CurrentCondition.ServerTopDirectory + CcusWorkingHistoryCsvImportFormModel.CCUSFolderName;

        /// <summary>
        /// グリッドから出力したCSVファイルのパス
        /// </summary>
        public string CSVFromGridFullPath { get; set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CcusWorkingHistoryCsvImportFormViewModel()
        {
            _model = new CcusWorkingHistoryCsvImportFormModel();
            Map = new HashMap();
            DtTempHeader = new DataTable();
            // Both tables start with no columns, so ColumnNumberDate01StampsIdxOnGrid gives -1
            // until SearchTemp replaces DtTempDetail.
            DtTempDetail = new DataTable();
            TemporaryDataStatus = TemporaryDataStatusEnum.Empty;
            CSVFromGridFullPath = string.Empty;
        }

        #region 画面表示

        /// <summary>
        /// 選択中の工事の工事階層（一次・上位・自社）をマップに入れる
        /// </summary>
        public void GetConstructionTreeTable()
        {
            // The model query reads the construction and company keys from Map, so they must be
            // refreshed before it runs.
            PutConstructionKeys();
            CurrentCondition.CurrentDbControl.OpenDb();
            try
            {
                DataTable dt = _model.GetConstructionTreeTable(CurrentCondition.CurrentDbControl, Map,
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
                // With no row, the Map entries are left as they were, holding either values from
                // an earlier call or nothing. The import step later copies
                // upper_kyosai_keiyaku_code and upper_branch_code from Map as the receiver codes.
                if (0 < dt.Rows.Count)
                {
                    DataRow row = dt.Rows[0];
                    Map.Put("first_kyosai_keiyaku_code", row["first_kyosai_keiyaku_code"].ToString());
                    Map.Put("first_branch_code", row["first_branch_code"].ToString());
                    Map.Put("upper_kyosai_keiyaku_code", row["upper_kyosai_keiyaku_code"].ToString());
                    Map.Put("upper_branch_code", row["upper_branch_code"].ToString());
                    Map.Put("FirstCompanyName", row["first_kyosai_keiyaku_name"].ToString());
                    Map.Put("upper_company_name", row["upper_kyosai_keiyaku_name"].ToString());
                    Map.Put("reporter_company_name", row["own_kyosai_keiyaku_name"].ToString());
                }
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 選択中の工事の現場IDを取得する
        /// </summary>
        public string GetSiteId()
        {
            // Besides returning the ID, it stores the ID under site_id so later model calls given
            // Map can read it.
            string siteId = GetCcusGenbaId();
            Map.Put("site_id", siteId);
            return siteId;
        }

        /// <summary>
        /// 取込ヘッダーを取得する
        /// </summary>
        /// <param name="isFilterConstruction">true: 選択中の工事で絞り込む</param>
        public void GetDtHeader(bool isFilterConstruction)
        {
            PutConstructionKeys();
            CurrentCondition.CurrentDbControl.OpenDb();
            try
            {
                // Replaces the table object rather than filling the old one, so anything still
                // holding the previous DtTempHeader keeps the old rows.
                DtTempHeader = _model.GetHeaderDt(CurrentCondition.CurrentDbControl, Map, isFilterConstruction);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 入力フォルダを記憶する
        /// </summary>
        /// <param name="inputDirPath">選択したファイルのフォルダ</param>
        public void UpdateCurrentCondition(string inputDirPath)
        {
            // A folder that does not exist is ignored silently, and the remembered input folder
            // stays unchanged.
            if (!Directory.Exists(inputDirPath))
            {
                return;
            }
            CurrentCondition.InputDirPath = inputDirPath;
            ChangeAttachFileAndSaveToXml();
        }

        #endregion

        #region 一時テーブル

        /// <summary>
        /// 一時テーブルを空にする
        /// </summary>
        public void DeleteTempTables()
        {
            PutConstructionKeys();
            CurrentCondition.CurrentDbControl.OpenDb();
            try
            {
                _model.DeleteTempTables(CurrentCondition.CurrentDbControl, Map);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            // Only the header rows are cleared here; DtTempDetail keeps whatever it held until the
            // next search replaces it.
            DtTempHeader.Rows.Clear();
        }

        /// <summary>
        /// ファイルの内容を確認して一時テーブルに入れる（バックグラウンド）
        /// </summary>
        /// <param name="filePath">取込ファイル</param>
        public void EventReadCSVFileConfirmAndInsertTemp(string filePath)
        {
            // Stored on the calling thread before the worker starts, so the background insert step
            // finds the file and folder names in Map.
            Map.Put("FILE_NAME", Path.GetFileName(filePath));
            Map.Put("FOLDER_NAME", Path.GetDirectoryName(filePath));
            // The path travels as the thread's start object and is cast back to string in
            // ReadCSVFileConfirmAndInsertTemp.
            _thread = new Thread(ReadCSVFileConfirmAndInsertTemp);
            // Background threads do not keep the process alive when the screen closes.
            _thread.IsBackground = true;
            _thread.Start(filePath);
        }

        /// <summary>
        /// 一時テーブルから一覧を取り出す（バックグラウンド）
        /// </summary>
        public void EventSearchTemp()
        {
            _thread = new Thread(SearchTemp);
            _thread.IsBackground = true;
            _thread.Start();
        }

        /// <summary>
        /// グリッドで直した被共済者番号を一時テーブルに保存する（バックグラウンド）
        /// </summary>
        public void EventSaveTemp()
        {
            // Runs on the calling thread before the worker starts, so DtTempDetail already holds
            // the hyphen-free codes when UpdateTempDetailTable reads it.
            CopyDisplayedWorkerCode();
            _thread = new Thread(SaveTemp);
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void ReadCSVFileConfirmAndInsertTemp(object filePath)
        {
            // This first notification has the screen open its progress dialog; the final
            // EventDelegation in the finally block closes it.
            EventDelegation(CcusWorkingHistoryCsvImportFormModel.EventShowProgressBarOnCheckData);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            int result = 0;
            string message = string.Empty;
            try
            {
                string messageId = _model.ExecuteReadCsvFileConfirm((string)filePath);
                // A non-empty message ID means the file was rejected. The return skips all table
                // changes, but the finally block still runs and sends ErrorConfirm with that ID as
                // the message.
                if (!string.IsNullOrEmpty(messageId))
                {
                    result = CcusWorkingHistoryCsvImportFormModel.ErrorConfirm;
                    message = messageId;
                    return;
                }

                PutConstructionKeys();
                // The model's year-month has its hyphens removed, so a value such as "YYYY-MM" is
                // stored as "YYYYMM".
                Map.Put("WORKING_YEAR_MONTH", _model.WorkingYearMonth.Replace("-", ""));
                Map.Put("construction_name", CurrentCondition.SelectedConstructionName);
                Map.Put("PrimeCompanyName", CurrentCondition.SelectedContractorKyosaiKeiyakuName);

                CurrentCondition.CurrentDbControl.OpenDb();
                // The old temporary rows are deleted and the new rows inserted in one transaction,
                // so a failure during the insert leaves the earlier temporary data in place.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                _model.DeleteTempTables(CurrentCondition.CurrentDbControl, Map);
                _model.InsertTempTable(CurrentCondition.CurrentDbControl, Map);
                CurrentCondition.CurrentDbControl.CommitTransaction();

                result = CcusWorkingHistoryCsvImportFormModel.InfoConfirmedOk;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                // Undoes any partial delete or insert before the error code is sent.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                result = CcusWorkingHistoryCsvImportFormModel.iErrorOther;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                // Sending from finally means the screen always receives a closing code, whether
                // the file was accepted, rejected, or threw.
                EventDelegation(result, message);
            }
        }

        private void SearchTemp()
        {
            EventDelegation(CcusWorkingHistoryCsvImportFormModel.EventShowProgressBarOnSearchTemp);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            int result = 0;
            string message = string.Empty;
            try
            {
                PutConstructionKeys();
                CurrentCondition.CurrentDbControl.OpenDb();
                DtTempHeader = _model.GetHeaderDt(CurrentCondition.CurrentDbControl, Map, true);
                // The detail lookup is keyed by the first header row's import_date. With no header
                // rows the key is empty, and WORKING_YEAR_MONTH in Map keeps whatever value it had
                // before.
                string importDate = 0 < DtTempHeader.Rows.Count ? DtTempHeader.Rows[0]["import_date"].ToString() : string.Empty;
                if (0 < DtTempHeader.Rows.Count)
                {
                    Map.Put("WORKING_YEAR_MONTH", DtTempHeader.Rows[0]["working_year_month"].ToString());
                }
                DataTable dt = _model.GetDetailDt(CurrentCondition.CurrentDbControl, importDate);

                // 画面で直せる被共済者番号の列（3列目、ハイフン付き）と、その並べ替え用の列
                dt.Columns.Add("KyosaiWorkerCodeDisplay", typeof(string)).SetOrdinal(2);
                // Appended after all other columns; it exists only so the grid can sort the
                // editable code column.
                dt.Columns.Add("KyosaiWorkerCodeSort", typeof(string));
                foreach (DataRow row in dt.Rows)
                {
                    // The display column holds the hyphenated form of the stored code. For a
                    // 9-character raw code, the sort key is that display text with a space
                    // inserted after its first three characters; other lengths sort by the display
                    // text as is.
                    row["KyosaiWorkerCodeDisplay"] = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(row["kyosai_worker_code"].ToString());
                    // ハイフン付き形式が10桁の場合が存在するのでそちらを指定する桁数に変更
                    row["KyosaiWorkerCodeSort"] = row["kyosai_worker_code"].ToString().Length == 9
                        ? row["KyosaiWorkerCodeDisplay"].ToString().Substring(0, 3) + " " + row["KyosaiWorkerCodeDisplay"].ToString().Substring(3)
                        : row["KyosaiWorkerCodeDisplay"];
                }
                // DtTempDetail is replaced only after every row is filled, so an exception above
                // leaves the previous table untouched.
                DtTempDetail = dt;

                result = CcusWorkingHistoryCsvImportFormModel.SearchTempComplete;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                result = CcusWorkingHistoryCsvImportFormModel.iErrorOther;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(result, message);
            }
        }

        private void SaveTemp()
        {
            EventDelegation(CcusWorkingHistoryCsvImportFormModel.EventShowProgressBarSaveTemp);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            int result = 0;
            string message = string.Empty;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // The model reads the grid's table as it stands, so edits must already have been
                // copied into kyosai_worker_code.
                _model.UpdateTempDetailTable(CurrentCondition.CurrentDbControl, DtTempDetail);
                CurrentCondition.CurrentDbControl.CommitTransaction();

                result = CcusWorkingHistoryCsvImportFormModel.SaveTempComplete;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                // Rolls back any partly applied updates so the temporary detail table stays as it
                // was before the save.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                result = CcusWorkingHistoryCsvImportFormModel.iErrorOther;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(result, message);
            }
        }

        #endregion

        #region 取込可否

        /// <summary>
        /// 明細ごとに取込可否を判定して表示しなおす（バックグラウンド）
        /// </summary>
        /// <param name="isImport">true: 判定の後に取込へ進む</param>
        /// <param name="form">呼出元画面</param>
        public void EventCanImportDisplay(bool isImport, Form form)
        {
            // The flag and form are stored in fields for CanImportDisplay to read on the worker
            // thread. Form must be a live window, because the worker calls Invoke on it.
            _isImport = isImport;
            Form = form;
            _thread = new Thread(CanImportDisplay);
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void CanImportDisplay()
        {
            EventDelegation(CcusWorkingHistoryCsvImportFormModel.EventShowProgressBarRedisplay);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            int result = 0;
            string message = string.Empty;
            try
            {
                PutConstructionKeys();
                CurrentCondition.CurrentDbControl.OpenDb();
                // Grouping by code and keeping the first row lets ToDictionary accept duplicate
                // worker codes instead of throwing.
                var workers = _model.GetWorkerDt(CurrentCondition.CurrentDbControl, Map).AsEnumerable()
                    .GroupBy(x => x["kyosai_worker_code"].ToString()).ToDictionary(x => x.Key, x => x.First());
                // Holds the codes of workers registered to the selected construction, used below
                // as a membership test.
                var constructionWorkers = new HashSet<string>(_model.GetConstructionAndWorkerDt(CurrentCondition.CurrentDbControl, Map)
                    .AsEnumerable().Select(x => x["kyosai_worker_code"].ToString()));

                // グリッドに結び付いた明細は画面のスレッドで書き換える
                Form.Invoke((MethodInvoker)delegate
                {
                    // The displayed codes are copied first so the judgement uses the codes as
                    // edited in the grid, not as they were loaded.
                    CopyDisplayedWorkerCode();
                    foreach (DataRow row in DtTempDetail.Rows)
                    {
                        string code = row["kyosai_worker_code"].ToString();
                        // The checks run in order: empty code gives 2, a code with no registered
                        // worker gives 3, a registered worker not on this construction gives 4
                        // with the name still filled in, and anything else gives 1.
                        if (string.IsNullOrEmpty(code))
                        {
                            SetImportWhether(row, "2．被共済者番号がありません", null);
                        }
                        else if (!workers.TryGetValue(code, out DataRow worker))
                        {
                            SetImportWhether(row, "3．被共済者が登録されていません", null);
                        }
                        else if (!constructionWorkers.Contains(code))
                        {
                            SetImportWhether(row, "4．被共済者が工事に登録されていません", worker);
                        }
                        else
                        {
                            SetImportWhether(row, "1．取込可", worker);
                        }
                    }
                });

                // The two result codes tell the screen whether to stop after redisplaying or go on
                // to start the import.
                result = (_isImport
                    ? CcusWorkingHistoryCsvImportFormModel.RedisplayCompleteToImport
                    : CcusWorkingHistoryCsvImportFormModel.RedisplayCompleteOnly);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                result = CcusWorkingHistoryCsvImportFormModel.iErrorOther;
            }
            finally
            {
                // Closes the connection opened before the worker lookups, even if the Invoke step
                // threw.
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(result, message);
            }
        }

        /// <summary>
        /// 明細の取込可否と被共済者名を設定する（import_whether "0" が取込可）
        /// </summary>
        private static void SetImportWhether(DataRow row, string message, DataRow worker)
        {
            row["message"] = message;
            // Only a message beginning with "1" and a full-width period counts as importable. For
            // example, "1．取込可" sets "0", while the "2．", "3．" and "4．" messages set "1", and
            // import later takes only rows marked "0".
            row["import_whether"] = message.StartsWith("1．") ? "0" : "1";
            // With no worker row, the kana and name columns are set to empty strings rather than
            // left with older values.
            row["worker_name_kana"] = worker == null ? "" : worker["worker_name_kana"].ToString();
            row["last_name"] = worker == null ? "" : worker["last_name"].ToString();
            row["first_name"] = worker == null ? "" : worker["first_name"].ToString();
        }

        /// <summary>
        /// グリッドで入力した被共済者番号を明細に写す（画面と同じくハイフンを除く）
        /// </summary>
        private void CopyDisplayedWorkerCode()
        {
            // Until SearchTemp has added the display column, nothing is copied and the stored
            // codes stay as loaded.
            if (!DtTempDetail.Columns.Contains("KyosaiWorkerCodeDisplay"))
            {
                return;
            }
            foreach (DataRow row in DtTempDetail.Rows)
            {
                // Surrounding spaces and every hyphen are removed, so " 123-456 " becomes
                // "123456".
                row["kyosai_worker_code"] = row["KyosaiWorkerCodeDisplay"].ToString().Trim().Replace("-", "");
            }
        }

        #endregion

        #region 取込

        /// <summary>
        /// 取込可の明細を就労実績に取り込む（バックグラウンド）
        /// </summary>
        public void EventImportTempToWorkingHistory()
        {
            _thread = new Thread(ImportTempToWorkingHistory);
            _thread.IsBackground = true;
            _thread.Start();
        }

        private void ImportTempToWorkingHistory()
        {
            EventDelegation(CcusWorkingHistoryCsvImportFormModel.EventShowProgressBarImportFile);
            // 待機ダイアログは画面が別スレッドから開くので、開く前に終わりの通知で閉じないよう1秒待つ
            Thread.Sleep(1000);
            int result = 0;
            string message = string.Empty;
            try
            {
                PutConstructionKeys();
                // One timestamp, in the form yyyyMMddHHmmss, is shared by every row written in
                // this run.
                string now = DateTime.Now.ToString("yyyyMMddHHmmss");
                Map.Put("registered_user", CurrentCondition.UserName);
                Map.Put("registered_at", now);
                Map.Put("updated_user", CurrentCondition.UserName);
                Map.Put("updated_at", now);
                // The receiver is the upper company that GetConstructionTreeTable put in Map;
                // CreateImportFileHistory later copies these receiver codes.
                Map.Put("receiver_kyosai_keiyaku_code", Map.Get("upper_kyosai_keiyaku_code"));
                Map.Put("receiver_branch_code", Map.Get("upper_branch_code"));

                string workingYearMonth = _model.WorkingYearMonth.Replace("-", "");
                Map.Put("WORKING_YEAR_MONTH", workingYearMonth);
                // Gives the first day of the import month. A malformed year-month makes ParseExact
                // throw, which ends in ErrorImport.
                DateTime firstDay = DateTime.ParseExact(workingYearMonth + "01", "yyyyMMdd", null);

                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                DbControl db = CurrentCondition.CurrentDbControl;
                // Only rows that CanImportDisplay marked "0" are imported; rows never judged, or
                // judged not importable, are skipped.
                foreach (DataRow row in DtTempDetail.AsEnumerable().Where(x => x.Field<string>("import_whether") == "0"))
                {
                    var workerInfo = new WorkerInfo
                    {
                        Kyosai_worker_code = row["kyosai_worker_code"].ToString(),
                        Last_name = row["last_name"].ToString(),
                        First_name = row["first_name"].ToString(),
                        Worker_Name_Kana = row["worker_name_kana"].ToString()
                    };

                    // 日別の就労実績
                    DataTable dtWorkingHistory = _model.GetDtWorkingHistory(db, Map, row);
                    // An existing daily record for the row is updated. Otherwise a new one is
                    // inserted with the next row number, one past the value the model returns.
                    if (0 < dtWorkingHistory.Rows.Count)
                    {
                        _model.UpdateWorkingHistory(db, Map, row, dtWorkingHistory.Rows[0]);
                    }
                    else
                    {
                        _model.InsertWorkingHistory(db, Map, row, _model.GetNextRowNumberOnDaily(db, Map, row) + 1, workerInfo);
                    }

                    // 取込月にかかる締め期間ごとの集計
                    foreach (var period in GetCutoffPeriods(firstDay))
                    {
                        // For each cutoff period, the stamp totals and the CCUS-type flag are
                        // summed across every calendar month the period spans, and the first and
                        // last months are clipped to the period's days.
                        int total = 0;
                        bool hasCcus = false;
                        for (DateTime month = new DateTime(period.Item1.Year, period.Item1.Month, 1); month <= period.Item2; month = month.AddMonths(1))
                        {
                            // For example, a period from the 21st of one month to the 20th of the
                            // next reads days 21 to the month's end in the first month, then days
                            // 1 to 20 in the second.
                            int startDay = month.Month == period.Item1.Month && month.Year == period.Item1.Year ? period.Item1.Day : 1;
                            int endDay = month.Month == period.Item2.Month && month.Year == period.Item2.Year
                                ? period.Item2.Day : DateTime.DaysInMonth(month.Year, month.Month);
                            string ym = month.ToString("yyyyMM");
                            total += _model.GetTotalStampsWorkingHistory(db, Map, workerInfo, ym, startDay, endDay);
                            hasCcus |= _model.GetHasInputTypeCcusType1(db, Map, workerInfo, ym, startDay, endDay);
                        }
                        // The monthly record is keyed by the period's closing date in yyyyMMdd
                        // form.
                        _model.UpsertWHMonthly(db, Map, row, workerInfo, period.Item2.ToString("yyyyMMdd"), total, hasCcus);
                    }

                    // The worker's technician ID is updated only when the imported row carries a
                    // non-empty one.
                    if (!string.IsNullOrEmpty(row["technician_id"].ToString()))
                    {
                        _model.UpdateWorkerTechnicianId(db, Map, row, workerInfo);
                    }
                }
                // Every row is written in one transaction, so an exception on any row rolls back
                // all rows written by this run.
                CurrentCondition.CurrentDbControl.CommitTransaction();

                result = CcusWorkingHistoryCsvImportFormModel.InfoImportDone;
            }
            catch (Exception ex)
            {
                NLogger.Error(ex);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // Import failures report ErrorImport, unlike the other steps, which report
                // iErrorOther.
                result = CcusWorkingHistoryCsvImportFormModel.ErrorImport;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                EventDelegation(result, message);
            }
        }

        /// <summary>
        /// 取込月の日がかかる締め期間（開始日, 締め日）の一覧
        /// </summary>
        private List<Tuple<DateTime, DateTime>> GetCutoffPeriods(DateTime firstDay)
        {
            var periods = new List<Tuple<DateTime, DateTime>>();
            // A cutoff day that is not a number falls back to 99 before being passed to
            // Util.GetCutoffDate.
            int cutoffDay = int.TryParse(CurrentCondition.SelectedConstructionCutoffDay, out int day) ? day : 99;
            // The last day of the import month; for a month starting on the 1st of June this is
            // June 30.
            DateTime lastDay = firstDay.AddMonths(1).AddDays(-1);
            for (DateTime baseDate = firstDay; baseDate <= lastDay;)
            {
                Util.GetCutoffDate(baseDate, cutoffDay, out DateTime startDate, out DateTime endDate);
                periods.Add(Tuple.Create(startDate, endDate));
                // The next period starts the day after the current closing date. Periods keep
                // being added while that start still falls within the import month, so a period
                // crossing into the next month is included once.
                baseDate = endDate.AddDays(1);
            }
            return periods;
        }

        /// <summary>
        /// 取込ファイルの履歴を作成する
        /// </summary>
        public void CreateImportFileHistory()
        {
            // The receiver codes copied here are only set by the import step, so this is meant to
            // run after ImportTempToWorkingHistory.
            var fileHistoryFormViewModel = new IoFileHistoryFormViewModel();
            fileHistoryFormViewModel.Map.Put("first_kyosai_keiyaku_code", Map.Get("first_kyosai_keiyaku_code"));
            fileHistoryFormViewModel.Map.Put("first_branch_code", Map.Get("first_branch_code"));
            fileHistoryFormViewModel.Map.Put("receiver_kyosai_keiyaku_code", Map.Get("receiver_kyosai_keiyaku_code"));
            fileHistoryFormViewModel.Map.Put("receiver_branch_code", Map.Get("receiver_branch_code"));
            // 一時保存でCCUSフォルダに写したファイル、なければ取り込んだ元のファイル
            var files = DtTempHeader.AsEnumerable().Select(x =>
            {
                string copied = Path.Combine(CCUSFolderFullPath, x["file_name"].ToString());
                // Prefers the copy held in the CCUS folder and falls back to the original folder
                // and file name recorded in the header row.
                return File.Exists(copied) ? copied : Path.Combine(x["folder_name"].ToString(), x["file_name"].ToString());
            }).ToArray();
            fileHistoryFormViewModel.ImportFileHistory(IoFileHistoryFormViewModel.TypeCcusWorkingHistory, files);
        }

        #endregion

        #region CSV表示

        /// <summary>
        /// グリッドの内容をCSVファイルに出力する
        /// </summary>
        /// <returns>0:成功</returns>
        public int CreateCsvFileFromGrid()
        {
            // Writes to the temporary directory, with a timestamp in the file name so that each
            // export creates a separate file.
            string path = Path.Combine(CurrentCondition.TemporaryDirectoryPath,
                "CCUS就業履歴取込予定_" + ApplicationCommon.GetNowYmdhmsShort() + ".csv");
            int result = _model.CreateCSVFileFromGrid(DtTempDetail, path);
            if (result == 0)
            {
                // The path is kept only when the model returns 0, so a failed export leaves the
                // previous path or the empty string in place.
                CSVFromGridFullPath = path;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 選択中の工事と報告会社のキーをマップに入れる
        /// </summary>
        private void PutConstructionKeys()
        {
            // The reporting company appears under two key pairs, own_* and Reporter*, with the
            // same values, so queries reading either name find it.
            Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            Map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            Map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            Map.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            Map.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
        }
    }
}
