/*
 * Drives the worker list screen. It filters workers into a grid table, registers workers from QR
 * text or from the input form, validates and updates them, and deletes selected workers after
 * checking every construction database. It also builds a QR-code report and an Excel output. The
 * form and this view model exchange inputs and results through the shared Map, and outcomes reach
 * the screen only as codes raised through EventDelegation. Each operation opens and closes
 * CurrentCondition.CurrentDbControl itself; deletion temporarily repoints it at other database
 * files and restores it with LoadInstance. The duplicate checks read the DataTableObject1 that
 * FilterWorker stores, and GenerateFile reads ComboCheckedRecords from Map.
 */
using System;
using System.Collections.Generic;
using RensaRix.Define;
using RensaRix.Model;
using BrisaTra;
using System.Threading;
using System.Data;
using NLog;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2010;
using System.IO;
using System.Text;


namespace RensaRix.ViewModel
{
    public class WorkerListFormViewModel : BaseViewModel
    {
        /// <summary>
        /// Records failures caught in FilterWorker, DeleteWorkerPhysically, GenerateFile and
        /// OutputReport; the other catch blocks only write the exception to the console.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        #region
        // 被共済者情報CSVのグリッド項目数
        private const int FormatWorkerInfo = 21; //任意帳票なので、現在未対応
        #endregion

        #region -------------------- constants & enums ---------------------

        // イベント
        public const int EventShowData = 1;

        // コマンド
        public const int CmdFetchNewData = 2;

        /// <summary>被共済者削除成功</summary>
        public const int InfoDeleteWorkerSuccess = 105;


        /// <summary>被共済者情報を保存しました</summary>
        public const int InfoSaveWorkerDone = 128;

        /// <summary>被共済者情報を登録しました</summary>
        public const int InfoAddWorkerDone = 129;

        /// <summary>写真台帳ファイルの作成が完了しました</summary>
        public const int InfoGenerateFileDone = 131;

        public const int ConfirmSaveWorkerInfo = 1003;

        /// <summary>被共済者情報QRコードの読み込みに成功しました</summary>
        public const int ConfirmAddQrCodeData = 1006;

        /// <summary>
        /// Raised by DeleteSelectedWorkers once at least one grid row is selected; the deletion
        /// itself happens in DeleteWorkerPhysically.
        /// </summary>
        public const int ConfirmDeleteWorker = 1099;
        /// <summary>
        /// Raised by FilterWorker right after EventShowData when the query returns zero rows.
        /// </summary>
        public const int EventNoDataFound = 2025;

        /// <summary>
        /// Raised by AddQrCodeData when the model's ValidateQrCode check fails, before any worker
        /// code is read.
        /// </summary>
        public const int WarnCannotAddQrCodeData = 2027;

        /// <summary>被共済者情報は既に登録されています</summary>
        public const int WarnWorkerAlreadyRegistered = 2040;

        /// <summary>QRコードの被共済者番号が一致しません</summary>
        public const int WarnWorkerCodeNotMatch = 2041;

        /// <summary>被共済者を選択してください</summary>
        public const int WarnNoWorkerSelected = 2053;

        /// <summary>被共済者情報を削除出来ませんでした</summary>
        public const int ErrorDeleteWorkerFailed = 3011;

        /// <summary>被共済者情報を保存出来ませんでした</summary>
        public const int ErrorSaveWorkerFailed = 3030;

        /// <summary>写真出力ファイルの作成に失敗しました</summary>
        public const int ErrorOutputFile = 3040;

        /// <summary>
        /// Raised at the start of FilterWorker and GenerateFile, before any database work begins.
        /// </summary>
        public const int EventShowProgressBarOnLoading = 4001;

        /// <summary>被共済者情報の検索に失敗しました</summary>
        public const int EventSearchFailure = 110;

        /// <summary>
        /// GenerateTypePDF and GenerateTypeEXCEL are the values offered for GenerateType, which
        /// OutputReport forwards unchanged to ExportForExcelFile.
        /// </summary>
        public const int GenerateTypePDF = 1;


        public const int GenerateTypeEXCEL = 2;


        /// <summary>
        /// QR画像ファイルの高さと幅（ページ・ヘッダ情報）
        /// </summary>
        public const int QrImageHeightAndWidthOfHeader = 80;



        /// <summary>
        /// QR画像ファイルの高さと幅（被共済者情報行）
        /// </summary>
        public const int QrImageHeightAndWidthOfStatement = 80;


        /// <summary>
        /// 被共済者情報なし
        /// </summary>
        public const int NotExistsWorker = 101;

        /// <summary>
        /// 被共済者情報あり
        /// </summary>
        public const int ExistsWorker = 102;

        /// <summary>
        /// 被共済者情報チェックエラー
        /// </summary>
        public const int ErrorExistsCheck = 103;

        /// <summary>
        /// QR画像ファイルの拡張子
        /// </summary>
        public const string QrImageExtension = ".png";


        #endregion

        #region -------------------- private fields ------------------------
        /// <summary>
        /// Data-access model for this screen. It is created once in the constructor and receives
        /// the current Map through the Map setter. Per-call condition maps are also registered on
        /// it under the key HashMapForCondition.
        /// </summary>
        private readonly WorkerListFormModel _model;
        /// <summary>
        /// Key-value store shared with the form. Inputs such as kyosai_keiyaku_code, FilterWord,
        /// HiddenMode, QRCODE_TEXT, SELECTED_LIST and ComboCheckedRecords are read from it.
        /// FilterWorker writes DataTableObject1 and RowCount1 back into it.
        /// </summary>
        private HashMap _map;
        #endregion

        #region -------------------- accessors ------------------------------

        public HashMap Map
        {
            get { return _map; }
            set
            {
                _map = value;
                // Hands the same value to the model, so what the model reads from its Map matches
                // what this view model reads.
                _model.Map = _map;
            }
        }

        /// <summary>form</summary>
        public Form Form { private get; set; }

        /// <summary>帳票種別</summary>
        public int GenerateType { get; set; }

        /// <summary>ファイル保存先のフルパス</summary>
        public string ResultPath { get; set; }

        /// <summary>filtering thread</summary>
        private Thread _filteringThread;

        #endregion

        #region -------------------- constructor ----------------------------

        /// <summary>
        /// Map stays unset here. Callers assign it before calling the operations that read it, such
        /// as FilterWorker, AddQrCodeData or ValidateInputData.
        /// </summary>
        public WorkerListFormViewModel()
        {
            _model = new WorkerListFormModel();
        }
        #endregion

        #region -------------------- operations methods ---------------------

        /// <summary>
        /// Runs FilterWorker on a new background thread, so the query and its minimum one-second
        /// wait do not block the caller. Results arrive only through the events FilterWorker
        /// raises. The thread is kept in _filteringThread, which EventGenerateFile also overwrites.
        /// </summary>
        public void EventFilteringWorkerData()
        {
            // FilterWorker has already logged the error and raised the failure event.
            _filteringThread = new Thread(() => IgnoreLoggedException(FilterWorker))
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }

        #endregion
        /// <summary>
        /// Filter worker data on worker list screen
        /// </summary>
        public void FilterWorker()
        {
            EventDelegation(EventShowProgressBarOnLoading);
            // Start time for the padding in the finally block, which keeps the loading state up
            // for at least one second.
            DateTime prevTime = DateTime.Now;
            int count = 0;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // 被共済者情報取得
                var dt = _model.GetWorker(
                    CurrentCondition.CurrentDbControl,
                    Map.Get("kyosai_keiyaku_code"),
                    Map.Get("FilterWord"),
                    Map.Get("HiddenMode")
                );
                // Two columns computed for the grid: a display form of kyosai_worker_code from
                // GetKyosaiWorkerCodeWithHyphen, and a sort key built from that display form.
                dt.Columns.Add("KyosaiWorkerCodeDisplay");
                dt.Columns.Add("KyosaiWorkerCodeSort");
                foreach (DataRow row in dt.Rows)
                {
                    // Date columns are rewritten in place with the Util formatters; registered_at
                    // and updated_at use the long variant.
                    string formatDate = BrisaTra.Util.FormatDateTimeStringChanger(row["first_book_delivered_date"].ToString());
                    row["first_book_delivered_date"] = formatDate;
                    string formatDathSubmit = BrisaTra.Util.FormatDateTimeStringChanger(row["last_updated_date_of_book"].ToString());
                    row["last_updated_date_of_book"] = formatDathSubmit;
                    row["registered_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(row["registered_at"].ToString());
                    row["updated_at"] = BrisaTra.Util.FormatDateTimeStringChangerLong(row["updated_at"].ToString());
                    row["KyosaiWorkerCodeDisplay"] = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(row["kyosai_worker_code"].ToString());
                    // The sort key puts every 9-character code before every other code. A
                    // 9-character code gets the prefix 00 and any other gets 1, and 0 orders
                    // before 1 in a string comparison. For example, a 9-digit code's key starts
                    // with 00 and a 10-digit code's key starts with 1, so the 9-digit row sorts
                    // first whatever its remaining digits.
                    if (row["kyosai_worker_code"].ToString().Length == 9)
                    {
                        row["KyosaiWorkerCodeSort"] = "00" + row["KyosaiWorkerCodeDisplay"].ToString();
                    }
                    else
                    {
                        row["KyosaiWorkerCodeSort"] = "1" + row["KyosaiWorkerCodeDisplay"]?.ToString();
                    }
                    
                }
                // count drives the events in finally: 0 adds EventNoDataFound, and the catch sets
                // it to -1 to select EventSearchFailure instead of EventShowData.
                count = dt.Rows.Count;
                // MapWorkerCode later indexes DataTableObject1 for duplicate checks, so
                // AddQrCodeData and CheckExistsWorker see only the rows of the last successful
                // filter.
                Map.Put("DataTableObject1", dt);
                Map.Put("RowCount1", dt.Rows.Count.ToString());
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Error(e.StackTrace);
                Console.WriteLine(e);
                // Marks the failure for the finally block before rethrowing, so the failure event
                // is raised before the exception leaves the method.
                count = -1;
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                var sleepTime = 1000;
                var currentTime = DateTime.Now;
                var elapsedTime = currentTime.Subtract(prevTime);
                // Pads the run to one second. A query that took 300 ms sleeps another 700 ms,
                // while one that took 1200 ms gives a negative value and no sleep.
                var loadingTime = sleepTime - (int)elapsedTime.TotalMilliseconds;
                if (0 < loadingTime)
                    Thread.Sleep(loadingTime);
                // A failed query has no new table for the screen to show, so it raises the failure
                // event instead.
                EventDelegation(count < 0 ? EventSearchFailure : EventShowData);
                // EventNoDataFound is raised after EventShowData, so the empty grid is drawn
                // before the notice appears.
                if (count == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }
        /// <summary>
        /// Add QR code data on worker list form
        /// </summary>
        /// <param name="lastName"></param>
        /// <param name="firstName"></param>
        /// <returns></returns>
        public bool AddQrCodeData(out string lastName, out string firstName)
        {
            Map.Get("QRCODE_TEXT");
            lastName = "";
            firstName = "";
            // exist records whether the code is already in the loaded grid table; it is passed to
            // SaveRecord along with the record.
            bool exist = false;

            // QR読取値の検証
            if (_model.ValidateQrCode())
            {
                // After validation, the QR text is read as the string array stored under
                // QRCODE_ARRAY. As the Puts below use it, index 1 is the worker code, 2 and 3 are
                // the last and first name, 4 is the last update date of the book and 5 is the
                // number of books.
                string[] qrCodeArray = Map.GetObject("QRCODE_ARRAY") as string[];

                var workerCode = qrCodeArray[1];

                if (workerCode == null)
                {
                    EventDelegation(WarnWorkerCodeNotMatch);
                    return false;
                }

                // 前後に空白がある場合を考慮し、Trimを行う
                workerCode = workerCode.Trim();
                // The check-digit test depends on the code's length. Nine characters call
                // CheckWorkerCode with false, and ten characters whose third character is 1 call
                // it with true. Anything else stays false and is rejected; for example, a
                // 10-character code with 3 in the third position fails without calling
                // CheckWorkerCode.
                var flag = false;
                if (workerCode.Length == 9)
                {
                    flag = ApplicationCommon.CheckWorkerCode(workerCode, false);
                }
                else if (workerCode.Length == 10 && workerCode.Substring(2, 1).Equals("1"))
                {
                    flag = ApplicationCommon.CheckWorkerCode(workerCode, true);
                }
                if (!flag)
                {
                    EventDelegation(WarnWorkerCodeNotMatch);
                    return false;
                }
                
                // 存在チェック
                if (MapWorkerCode().ContainsKey(workerCode))
                {
                    exist = true;
                }

                // 会社マスタに登録
                var companyMap = new HashMap();
                _model.Map.Put("HashMapForCondition", companyMap);

                string kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
                companyMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);

                companyMap.Put("kyosai_worker_code", workerCode);
                companyMap.Put("corporate_number", "");

                // Names go through Util.KatakanaHanToZen, then every ? is removed and the result
                // is trimmed. The same cleaned values are returned through lastName and firstName.
                var datasetLastName = Util.KatakanaHanToZen(qrCodeArray[2]).Replace("?", "").Trim();// remove character ? in string
                companyMap.Put("last_name", datasetLastName);
                lastName = datasetLastName;

                var datasetFirstName = Util.KatakanaHanToZen(qrCodeArray[3]).Replace("?", "").Trim();
                companyMap.Put("first_name", datasetFirstName);
                firstName = datasetFirstName;

                companyMap.Put("stamp_type", "");
                companyMap.Put("first_book_delivered_date", "");
                companyMap.Put("last_updated_date_of_book", qrCodeArray[4]);
                companyMap.Put("number_of_book", qrCodeArray[5]);
                companyMap.Put("technician_id", "");
                companyMap.Put("remarks", "");
                companyMap.Put("additional_text_01", "");
                companyMap.Put("additional_text_02", "");
                companyMap.Put("additional_text_03", "");
                companyMap.Put("group_01", "");
                companyMap.Put("group_02", "");
                companyMap.Put("record_status", "Y");

                var now = DateTime.Now;
                // Both registered_at and updated_at get this 14-digit local timestamp, from year
                // to second, while imported_at stays empty.
                var nowYmdhms = now.ToString("yyyyMMddHHmmss");

                companyMap.Put("imported_at", "");

                // 以下の項目は、名刀改CS版の工番差し込み時にセットされた値でInsertすると
                // 被共済者情報一括登録時に登録日時等が古い状態でInsertされるため修正
                companyMap.Put("registered_at", nowYmdhms);
                SetUserNameInMap(companyMap);
                companyMap.Put("updated_at", nowYmdhms);
                companyMap.Put("updated_user", "");

                // The save runs in its own transaction. Any exception rolls it back and is
                // rethrown to the caller, so the method returns true only after a commit.
                try
                {
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    _model.SaveRecord(CurrentCondition.CurrentDbControl, companyMap, exist);
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                    throw;
                }
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            else
            {
                EventDelegation(WarnCannotAddQrCodeData);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check exists worker on worker list form
        /// </summary>
        /// <returns></returns>
        public int CheckExistsWorker()
        {
            // Uses the same code rules as AddQrCodeData, but reads the code straight from
            // QRCODE_TEXT by splitting on commas. Any exception, such as a text with fewer than
            // two comma-separated fields, ends in ErrorExistsCheck.
            try
            {
                string workerCode = Map.Get("QRCODE_TEXT").Split(',')[1];
                if (workerCode == null)
                {
                    return ErrorExistsCheck;
                }

                // 前後に空白がある場合を考慮し、Trimを行う
                workerCode = workerCode.Trim();
                var flag = false;
                if (workerCode.Length == 9)
                {
                    flag = ApplicationCommon.CheckWorkerCode(workerCode, false);
                }
                else if (workerCode.Length == 10 && workerCode.Substring(2, 1).Equals("1"))
                {
                    flag = ApplicationCommon.CheckWorkerCode(workerCode, true);
                }
                if (!flag)
                {
                    return ErrorExistsCheck;
                }
                // 存在チェック
                if (MapWorkerCode().ContainsKey(workerCode))
                {
                    return ExistsWorker;
                }
                return NotExistsWorker;
            }
            catch (Exception)
            {
                return ErrorExistsCheck;
            }
        }
        /// <summary>
        /// Add a worker to db from input field on worker list screen
        /// </summary>
        /// <returns></returns>
        public bool AddWorkerDirect()
        {
            // Writes the form's Map itself as the record, passing exist false. Any exception rolls
            // back and returns false, and the exception is only written to the console, so the
            // caller gets no detail.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                SetUserNameInMap(Map);
                _model.SaveRecord(CurrentCondition.CurrentDbControl, Map, false);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return true;
        }
        /// <summary>
        /// Update worker to db from input field on worker list screen
        /// </summary>
        /// <returns></returns>
        public bool UpdateWorker()
        {
            // Updates through a new WorkerFormModel rather than _model and discards its return
            // value. Success therefore means only that no exception occurred before the commit.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                SetUserNameInMap(Map);
                _ = new WorkerFormModel().UpdateRecord(CurrentCondition.CurrentDbControl, Map);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                CurrentCondition.CurrentDbControl.CloseDb();
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return true;
        }

        /// <summary>
        /// 選択された被共済者情報を削除する
        /// </summary>
        public void DeleteSelectedWorkers()
        {
            // SELECTED_LIST holds grid row indexes; DeleteWorkerPhysically reads the same list.
            var selectedList = (List<int>)Map.GetObject("SELECTED_LIST");
            if (selectedList.Count == 0)
            {
                EventDelegation(WarnNoWorkerSelected);
                return;
            }

            // Only asks for confirmation through the event; nothing is deleted here.
            EventDelegation(ConfirmDeleteWorker);
        }

        /// <summary>
        /// 選択された被共済者情報を削除する
        /// </summary>
        /// <param name="grid"></param>
        public void DeleteWorkerPhysically(DataGridView grid)
        {
            // selectedCount sums the rows deleted so far and decides the success message. result
            // holds the last outcome: 1 for a worker the user chose to keep, the model's delete
            // count otherwise, and -1 after any exception.
            var selectedCount = 0;
            var result = 0;
            try
            {
                // インデックスファイルの格納場所を取得
                CurrentCondition.SaveInstance();
                CurrentCondition.CurrentDbControl = AttachDbControl(
                    CurrentCondition.CurrentDbControl,
                    CurrentCondition.IndexDbFilePath,
                    CurrentCondition.IndexDbPassword);

                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.GetConnection();
                // One row per construction database, giving folder_name and file_name relative to
                // ConstructionsDirectoryPath.
                var dt = _model.SelectConstructionDbFilePath(CurrentCondition.CurrentDbControl);

                CurrentCondition.CurrentDbControl.CloseDb();

                var selectedList = (List<int>)Map.GetObject("SELECTED_LIST");
                var map = new HashMap();
                // One condition map is reused for every selected row, and its two codes are
                // overwritten at the start of each iteration.
                _model.Map.Put("HashMapForCondition", map);
                foreach (var selected in selectedList)
                {
                    var selectedRow = 0;
                    string kyosaiKeiyakuCode = grid.Rows[selected].Cells["kyosai_keiyaku_code"].Value.ToString();
                    string kyosaiWorkerCode = grid.Rows[selected].Cells["kyosai_worker_code"].Value.ToString();

                    map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                    map.Put("kyosai_worker_code", kyosaiWorkerCode);

                    // Stops at the first construction database that has any related record for
                    // this worker. selectedRow then becomes 2, which triggers the extra question
                    // below.
                    for (var index = 0; index < dt.Rows.Count; index++)
                    {
                        // dbファイルのパスを作成
                        var dbFilePath = System.IO.Path.Combine(CurrentCondition.ConstructionsDirectoryPath, Path.Combine(dt.Rows[index]["folder_name"].ToString(), dt.Rows[index]["file_name"].ToString()));

                        // 対象の工事データに被共済者が含まれているか確認
                        CurrentCondition.CurrentDbControl = AttachDbControl(
                            CurrentCondition.CurrentDbControl,
                            dbFilePath,
                            CurrentCondition.CurrentDbPassword);

                        CurrentCondition.CurrentDbControl.OpenDb();
                        CurrentCondition.CurrentDbControl.GetConnection();
                        var count = _model.GetCountOfRelationalDataToWorker(CurrentCondition.CurrentDbControl, map);

                        CurrentCondition.CurrentDbControl.CloseDb();

                        if (0 < count)
                        {
                            selectedRow = 2;
                            break;
                        }
                    }

                    // The question names the worker by code and by the grid's last and first name,
                    // separated by a space.
                    const string confirmMsg1 =
                        "以下の被共済者は、工事別被共済者情報に登録されています。\n" +
                        "削除すると一部のデータ（氏名等）を表示できなくなります。\n\n" +
                        "本当に削除してよろしいですか？\n\n" +
                        "　被共済者番号：";
                    const string confirmMsg2 = "\n\n　氏名　　　　：";
                    var msg = confirmMsg1 + kyosaiWorkerCode + confirmMsg2
                        + grid.Rows[selected].Cells["last_name"].Value + " "
                        + grid.Rows[selected].Cells["first_name"].Value;

                    // A worker linked to a construction is deleted only if the user answers Yes.
                    // Any other answer skips the worker with result 1, which raises no message by
                    // itself. Workers with no related record are deleted without this question.
                    if ((selectedRow >= 1) && (DialogResult.Yes != ApplicationCommon.MessageBoxQuestionYesNo(Form, msg)))
                    {
                        // 該当工事の工事別被共済者情報に存在する被共済者は削除対象外
                        result = 1;
                        continue;
                    }

                    // カレント状態に戻す
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();

                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.GetConnection();
                    CurrentCondition.CurrentDbControl.BeginTransaction();

                    result = _model.DeleteWorkerPhysically(CurrentCondition.CurrentDbControl, map);

                    selectedCount += result;

                    // A delete that affects no row is turned into an exception, which rolls back
                    // this row's transaction and sets result to -1. For example, with three rows
                    // selected, if the first is deleted and the third returns 0, the first stays
                    // deleted but ErrorDeleteWorkerFailed is raised.
                    if (result == 0)
                        throw new Exception("worker delete error. kyosaiWorkerCode = " + kyosaiWorkerCode);

                    CurrentCondition.CurrentDbControl.CommitTransaction();
                    CurrentCondition.CurrentDbControl.CloseDb();
                }
                // One action-history entry records the total deleted count, and it is written only
                // when at least one row was deleted.
                if (0 < selectedCount)
                {
                    // カレント状態に戻す
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();

                    CurrentCondition.CurrentDbControl.OpenDb();

                    CurrentCondition.CurrentDbControl.GetConnection();
                    AddActionHistoryDeleteWorker(selectedCount, CurrentCondition.CurrentDbControl);
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.StackTrace);
                Console.WriteLine(e);
                result = -1;
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // カレント状態に戻す
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
                // resultCode picks at most one message, with ErrorDeleteWorkerFailed taking
                // precedence over InfoDeleteWorkerSuccess. When nothing was deleted and nothing
                // failed, for example when every linked worker was declined, no message is raised.
                var resultCode = 0;
                if (result < 0)
                {
                    resultCode = ErrorDeleteWorkerFailed;
                }
                else if (0 < selectedCount)
                {
                    resultCode = InfoDeleteWorkerSuccess;
                }
                if (resultCode != 0)
                {
                    EventDelegation(resultCode);
                }

                // CmdFetchNewData is raised in every case, after any message.
                EventDelegation(CmdFetchNewData);
            }
        }

        /// <summary>
        /// Get map worker code on worker list form
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> MapWorkerCode()
        {
            // Builds a lookup from the first column of DataTableObject1 to its row index, or
            // returns null when no filter has stored a table yet.
            var dt = (DataTable) Map.GetObject("DataTableObject1");
            if (dt == null)
            {
                return null;
            }

            var rows = dt.Rows;
            var result = new Dictionary<string, int>();
            for (int i = 0; i < rows.Count; i++)
            {
                // Dictionary.Add throws on a duplicate key, and the string cast fails if the first
                // column holds a non-string value such as DBNull.
                result.Add((string) rows[i][0], i);
            }

            return result;
        }


        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="editMode"></param>
        /// <returns></returns>
        public string ValidateInputData(bool editMode = false)
        {
            // Returns the first failing message code, or an empty string when every check passes.
            // The checks run in this order, so a missing worker code is reported before any name
            // error.
            var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
            var kyosaiWorkerCode = Map.Get("kyosai_worker_code").Trim();

            if (string.IsNullOrEmpty(kyosaiWorkerCode)) return "W0031"; // 被共済者番号を入力してください。
            // Accepts exactly 9 or 10 characters from 0 to 9.
            if (!System.Text.RegularExpressions.Regex.IsMatch(kyosaiWorkerCode, @"^[0-9]{9}$") 
                && !System.Text.RegularExpressions.Regex.IsMatch(kyosaiWorkerCode, @"^[0-9]{10}$")) return "W0034"; //被共済者番号は9桁(00始まり)または10桁(1始まり)の数値を入力してください。
            // Same length rule as the QR paths: a 10-digit code needs 1 as its third character
            // before its check digit is tested, so 1234567890 returns W0126.
            var flag = false;
            if (kyosaiWorkerCode.Length == 9)
            {
                flag = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode, false);
            }
            else if (kyosaiWorkerCode.Length == 10 && kyosaiWorkerCode.Substring(2, 1).Equals("1"))
            {
                flag = ApplicationCommon.CheckWorkerCode(kyosaiWorkerCode, true);
            } 
            if (!flag) return "W0126"; // チェック数字が正しくありません
            if (string.IsNullOrEmpty(Map.Get("last_name").Trim())) return "W0032"; // 被共済者情報　姓を入力してください。
            if (string.IsNullOrEmpty(Map.Get("first_name").Trim())) return "W0033"; // 被共済者情報　名を入力してください。

            if (!System.Text.RegularExpressions.Regex.IsMatch(kyosaiWorkerCode, @"^[0-9]{1,11}$")) return "W0034"; // 被共済者情報　被共済者番号を半角数値で入力してください
            // Names must be 1 to 50 characters from the range ァ through ー, plus the full-width
            // period, the full-width space and the two sound marks. Half-width katakana and
            // hiragana fail.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Map.Get("last_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$")) return "W0241"; // 被共済者情報　姓　は、カタカナで50文字以内で入力してください。
            if (!System.Text.RegularExpressions.Regex.IsMatch(Map.Get("first_name").Trim(), @"^[ァ-ー．　゛゜]{1,50}$")) return "W0242"; // 被共済者情報　名　は、カタカナで50文字以内で入力してください。
            
            // number_of_book may be empty. Otherwise it must be 1 to 99 with no leading zero, so 5
            // and 99 pass while 05, 0 and 100 return W0150.
            var numOfBook = Map.Get("number_of_book").Trim();
            if (!string.IsNullOrEmpty(numOfBook) && !System.Text.RegularExpressions.Regex.IsMatch(numOfBook, @"^[1-9][0-9]?$")) return "W0150";  // 被共済者情報冊数は1～99の数値を入力してください

            if (!string.IsNullOrEmpty(numOfBook))
            {
                if (int.Parse(numOfBook) < 1 || int.Parse(numOfBook) > 99)
                {
                    return "W0150";
                }
            }    
            // Length limits count trimmed characters: 50 for remarks and 300 for each additional
            // text.
            if (50 < Map.Get("remarks").Trim().Length) return "W0243"; // 被共済者情報　備考　は　、50文字以内で入力してください。
            if (300 < Map.Get("additional_text_01").Trim().Length) return "W0244"; // 被共済者情報　任意テキスト項目01　は　、300文字以内で入力してください。
            if (300 < Map.Get("additional_text_02").Trim().Length) return "W0245"; // 被共済者情報　任意テキスト項目02　は　、300文字以内で入力してください。
            if (300 < Map.Get("additional_text_03").Trim().Length) return "W0246"; // 被共済者情報　任意テキスト項目03　は　、300文字以内で入力してください。


            // Edit mode returns before the duplicate lookup, so only new records are checked
            // against the database.
            if (editMode) return string.Empty;


            //被共済者情報存在チェック
            var dt = GetWorker(kyosaiKeiyakuCode, kyosaiWorkerCode);
            if (dt.Rows.Count > 0 && dt.Rows.Count != 0) return "W0040"; //被共済者情報は既に登録されています。

            return string.Empty;
        }

        /// <summary>被共済者情報を取得する</summary>
        private DataTable GetWorker(string kyosaiKeiyakuCode, string kyosaiWorkerCode)
        {
            // Opens and closes the shared connection around a single query through a new
            // WorkerFormModel.
            CurrentCondition.CurrentDbControl.OpenDb();

            var dt = new WorkerFormModel().GetWorker(CurrentCondition.CurrentDbControl, kyosaiKeiyakuCode, kyosaiWorkerCode);

            CurrentCondition.CurrentDbControl.CloseDb();

            return dt;
        }

        #region Generate file
        /// <summary>
        /// ファイルを出力する
        /// </summary>
        public void EventGenerateFile()
        {
            // Runs GenerateFile on a background thread, reusing the _filteringThread field. The
            // outcome arrives as an InfoGenerateFileDone or ErrorOutputFile event.
            _filteringThread = new Thread(GenerateFile)
            {
                IsBackground = true
            };
            _filteringThread.Start();
        }
        /// <summary>
        /// Generate file
        /// </summary>
        private void GenerateFile()
        {
            var prevTime = DateTime.Now;
            // result starts as ErrorOutputFile and is replaced only by OutputReport's return
            // value, so a failure before that point reports an error.
            var result = ErrorOutputFile;
            string kyosaiKeiyakuCode;
            string kyosaiKeiyakuName;
            string nowYmdhm;
            string source;
            string hashCode;
            try
            {
                EventDelegation(EventShowProgressBarOnLoading);

                // ClearWorkSpace runs before the transaction opens. All inserts and updates below
                // share one transaction, committed only after OutputReport returns.
                _model.ClearWorkSpace(CurrentCondition);
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();

                kyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
                kyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
                nowYmdhm = ApplicationCommon.GetNowYmdhmsShort();

                // The six-character hash tags this run's header, statement rows and QR texts. It
                // comes from the contract code, contract name and current short timestamp.
                source = kyosaiKeiyakuCode + kyosaiKeiyakuName + nowYmdhm;
                hashCode = CreateHashCode(source);

                var now = DateTime.Now;
                var nowYmd = now.ToString("yyyyMMdd");

                // 被共済者帳票
                InsertWorkerReport(hashCode);
                // qrファイルを出力
                CreateQrImageFile(hashCode, nowYmd);

                result = OutputReport();

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception e)
            {
                NLogger.Error(e.StackTrace);
                Console.WriteLine(e);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // Returning here still runs finally, which waits out the one-second minimum and
                // raises the event chosen from result.
                return;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
                var sleepTime = 1000;
                var currentTime = DateTime.Now;
                var elapsedTime = currentTime.Subtract(prevTime);
                var loadingTime = sleepTime - (int)elapsedTime.TotalMilliseconds;
                if (0 < loadingTime)
                    Thread.Sleep(loadingTime);
                // Only a zero from OutputReport counts as success; any other value raises
                // ErrorOutputFile rather than the code that was returned.
                if (result == 0)
                {
                    EventDelegation(InfoGenerateFileDone);
                }
                else
                {
                    EventDelegation(ErrorOutputFile);
                }
            }
        }

        /// <summary>
        /// HashCode作成
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string CreateHashCode(string source)
        {
            // Keeps the first six characters of the string Util.GetMd5 returns for the source.
            return BrisaTra.Util.GetMd5(source).Substring(0, 6);
        }

        private void InsertWorkerReport(string hashCode)
        {
            // Earlier report rows are deleted before this run's header and statements are
            // inserted.
            _model.DeleteWorkerReport(CurrentCondition.CurrentDbControl);

            var kyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;
            var kyosaiKeiyakuName = CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            var branchBusinessCode = string.Empty;

            // The table under ComboCheckedRecords supplies the statement rows and, through its row
            // count, CountOfTotalWorkers. branch_business_code is always empty here.
            var dt = (DataTable)Map.GetObject("ComboCheckedRecords");
            var col = dt.Rows.Count;

            var map = new HashMap();
            map.Put("hash_code", hashCode);
            map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            map.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);
            map.Put("branch_business_code", branchBusinessCode);
            map.Put("CountOfTotalWorkers", col.ToString());

            _model.InsertWorkerReportHeader(CurrentCondition.CurrentDbControl, map);
            _model.InsertWorkerReportStatement(CurrentCondition.CurrentDbControl, map, dt);
        }
        /// <summary>
        /// qrファイル(png)を作成する。
        /// </summary>
        /// <param name="hashCode">テキスト化されたQR用文字列</param>
        /// <param name="createDate">作成日（QR帳票レコード用）</param>
        private void CreateQrImageFile(string hashCode, string createDate)
        {
            var kyosaiKeiyakuCode = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode;

            var branchBusinessCode = string.Empty;

            var dt = (DataTable)Map.GetObject("ComboCheckedRecords");
            // totalRecordCount becomes the header's last QR field, taken from the same
            // ComboCheckedRecords table that InsertWorkerReport counted.
            var totalRecordCount = dt.Rows.Count;

            var dir = System.IO.Path.Combine(CurrentCondition.TemporaryDirectoryPath, "QR");

            // Directory.CreateDirectory does nothing when the QR folder already exists.
            Directory.CreateDirectory(dir);

            var header = CreateHeaderQrSource(
                hashCode,
                createDate,
                kyosaiKeiyakuCode,
                branchBusinessCode,
                totalRecordCount
            );

            var fileName = System.IO.Path.Combine(dir, "Head" + QrImageExtension);

            // The header QR is written to Head.png, and that path is stored on the report header.
            CreateQrImageFile(
                CreateQrSource(header),
                QrImageHeightAndWidthOfHeader,
                fileName);

            _model.UpdateWorkerReportHeader(
                CurrentCondition.CurrentDbControl,
                hashCode,
                fileName);

            // Each page QR combines the header line with up to ten row lines, so footer starts
            // with the header line and is refilled the same way for every page.
            var footer = new List<string>();
            footer.Add(CreateQrSource(header));

            var rowIndex = 1;
            var tmpPage = 1;

            foreach (DataRow r in _model.SelectWworkerReportStatement(CurrentCondition.CurrentDbControl).Rows)
            {
                // A page is flushed when the eleventh row arrives. With 23 rows, Page1 holds rows
                // 1 to 10 and Page2 rows 11 to 20 here, and Page3 with rows 21 to 23 is written
                // after the loop.
                if (10 < rowIndex)
                {
                    // フッタの出力
                    fileName = System.IO.Path.Combine(dir, "Page" + tmpPage.ToString() + QrImageExtension);
                    CreateQrImageFile(CreateQrSource(footer, true), QrImageHeightAndWidthOfHeader, fileName);

                    _model.InsertWorkerReportFooter(CurrentCondition.CurrentDbControl, hashCode, tmpPage, fileName);

                    // リスト入れ直し
                    footer = new List<string>();
                    footer.Add(CreateQrSource(header));
                    rowIndex = 1;
                    tmpPage++;
                }

                var rowNumber = r["row_number"].ToString();
                var kyosaiWorkerCode = r["kyosai_worker_code"].ToString();
                var lastName = r["last_name"].ToString();
                var firstName = r["first_name"].ToString();

                var rowRecord = CreateStatementQrSource(
                    hashCode,
                    rowNumber,
                    kyosaiKeiyakuCode,
                    kyosaiWorkerCode,
                    lastName,
                    firstName
                );

                // Each row gets its own QR file named by row_number, and that path is stored on
                // the matching statement row.
                fileName = System.IO.Path.Combine(dir, "Row" + rowNumber + QrImageExtension);

                CreateQrImageFile(
                    CreateQrSource(rowRecord),
                    QrImageHeightAndWidthOfStatement,
                    fileName
                );

                _model.UpdateWorkerReportStatement(CurrentCondition.CurrentDbControl, hashCode, rowNumber, fileName);
                footer.Add(CreateQrSource(rowRecord));
                rowIndex++;
            }

            // フッタの出力
            if (1 < footer.Count)
            {
                // The final partial page is written only when footer holds at least one row line
                // beyond the header, so zero rows produce no page file.
                fileName = System.IO.Path.Combine(dir, "Page" + tmpPage.ToString() + QrImageExtension);
                CreateQrImageFile(CreateQrSource(footer, true), QrImageHeightAndWidthOfHeader, fileName);
                _model.InsertWorkerReportFooter(CurrentCondition.CurrentDbControl, hashCode, tmpPage, fileName);
            }
        }

        private List<string> CreateHeaderQrSource(string hashCode, string createDate, 
            string kyosaiKeiyakuCode, string branchBusinessCode, int totalCount)
        {
            // Ten fields in fixed positions: a literal 1, the hash, the creation date as yyyyMMdd,
            // another literal 1, the contract code, the branch code, three empty fields and the
            // total worker count.
            var result = new List<string>();
            result.Add("1");
            result.Add(hashCode);
            result.Add(createDate);
            result.Add("1");
            result.Add(kyosaiKeiyakuCode);
            result.Add(branchBusinessCode);
            // 行は会社レベルのため
            result.Add("");
            result.Add("");
            result.Add("");
            result.Add(totalCount.ToString());

            return result;
        }

        private List<string> CreateStatementQrSource(string hashCode, string rowNumber,
            string kyosaiKeiyakuCode, string kyosaiWorkerCode, string lastName, string firstName)
        {
            // Seven fields: a literal 2, the hash, the row number, the contract code, the worker
            // code, the last name and the first name. Position 0 holds 2 here and 1 in header
            // lists.
            var result = new List<string>();
            result.Add("2");
            result.Add(hashCode);
            result.Add(rowNumber);

            result.Add(kyosaiKeiyakuCode);

            result.Add(kyosaiWorkerCode);
            result.Add(lastName);
            result.Add(firstName);

            return result;
        }

        private string CreateQrSource(List<string> list, bool footer = false)
        {
            // Joins items with commas and ends with a newline, so a list of 2, h and 3 becomes
            // 2,h,3 and a line break. With footer true no commas are inserted. Page lists hold
            // complete lines that already end in newlines, so a page text is the header line
            // followed by one line per row.
            var rtn = new StringBuilder();
            var head = true;

            foreach (var item in list)
            {
                if ((!head) && (!footer))
                {
                    rtn.Append(",");
                }
                rtn.Append(item);
                head = false;
            }

            rtn.Append("\n");
            return rtn.ToString();
        }

        private void CreateQrImageFile(string source, int size, string headerQrFileName)
        {
            // Encodes source as a QR code and saves it to the given path through DotNetBarcode.
            new DotNetBarcode(DotNetBarcode.Types.QRCode).QRSave(source, headerQrFileName, 1);
        }
        #endregion
        #region Write to excel file
        /// <summary>
        /// Excelファイルにデータを出力する。
        /// </summary>
        /// <returns></returns>
        private int OutputReport()
        {
            // Returns 0 on success and stores the generated file's path in ResultPath for the
            // form. Any exception, including an empty header table, returns ErrorOutputFile.
            var result = 0;
            try
            {
                var dt = _model.SelectWworkerReportHeader(CurrentCondition.CurrentDbControl);
                var map = CreateHeaderInfoForRport(dt);
                // 4.3.1 出力対象フォルダ
                String path = ApplicationCommon.GetEnvTemporaryFolderPath(true);
                // The temporary output folder is created when missing, before the export model
                // writes into it.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                OutputDesignatedFileFormModel model = new OutputDesignatedFileFormModel(path, "");

                // GenerateType and the item count FormatWorkerInfo go straight to the export model
                // together with the header map.
                result = model.ExportForExcelFile(CurrentCondition.CurrentDbControl,
                    map, GenerateType, FormatWorkerInfo);

                if (result == 0)
                {
                    ResultPath = model.ResultPath;
                }
            }
            catch (Exception e)
            {
                NLogger.Error(e.StackTrace);
                Console.WriteLine(e);
                result = ErrorOutputFile;
            }

            return result;
        }

        private Dictionary<string, string> CreateHeaderInfoForRport(DataTable dt)
        {
            // Only the first header row is used; an empty table throws here, and OutputReport
            // turns that into ErrorOutputFile.
            var row = dt.Rows[0];

            var map = new Dictionary<string, string>();
            // The date uses the year, month and day markers, with no leading zeros on the month or
            // day.
            map.Add("create_date", DateTime.Now.ToString("yyyy年M月d日"));
            // The contract code is shown in hyphenated form, and the branch code is always empty.
            map.Add("kyosai_keiyaku_code", ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(row["kyosai_keiyaku_code"].ToString()));
            map.Add("kyosai_keiyaku_name", row["kyosai_keiyaku_name"].ToString());
            map.Add("branch_business_code", string.Empty);

            map.Add("TOTAL_WORKERS", row["kyosai_keiyaku_total_count"].ToString());
            map.Add("hash_code", row["hash_code"].ToString());
            return map;
        }

        /// <summary>
        /// Excel出力履歴を出力テーブルへ記録する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="isExcel"></param>
        public void CreateFileHistory(string filePath, bool isExcel)
        {
            // Records one output file. isExcel selects form type 71 and anything else selects 72,
            // and the history view model writes the entry.
            var outputList = new string[1];
            outputList[0] = filePath;
            // 帳票種別取得
            var formType = isExcel ? "71" : "72";

            var model = new IoFileHistoryFormViewModel();
            model.ExportFileHistory(formType, outputList);
        }
        #endregion
    }


}
