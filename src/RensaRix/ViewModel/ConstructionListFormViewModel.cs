/*
 * Backs the construction list screen: it searches construction records into a shared HashMap on a
 * background thread and deletes selected constructions together with their database files.
 * FilterData raises the progress-bar event, opens the current database, stores the result table
 * and its row count in Map, reformats dates and adds a hyphenated contract-code column. It then
 * pads the elapsed time to at least one second before raising the show-data, failure or no-data
 * events. Deletion takes two calls: DeleteSelectedConstruction only checks the selection and
 * raises the confirmation event, and ExecuteDeleteConstructionPhysically removes each selected
 * row. During deletion CurrentCondition is switched to each target construction, and the state
 * saved beforehand is reloaded afterwards unless the construction selected before the loop was
 * itself deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Define.Ver2201;
using RensaRix.Model;
using NLog;
using BrisaTra;

namespace RensaRix.ViewModel
{
    /// <summary>
    /// 工事一覧 ViewModelクラス
    /// </summary>
    public class ConstructionListFormViewModel : BaseViewModel
    {
        #region 定数定義
        /// <summary>
        /// データグリッドビューリフレッシュ 通知メッセージ
        /// </summary>
        public const int InfoRefreshDataGrid = 2;

        /// <summary>
        /// 工事情報削除 通知メッセージ
        /// </summary>
        public const int ConfirmDeleteConstruction = 5;

        /// <summary>
        /// 未選択 警告メッセージ
        /// </summary>
        public const int WarnNoConstructionSelected = 30;

        /// <summary>
        /// 工事情報削除完了 通知メッセージ
        /// </summary>
        public const int DeleteConstructionDone = 50;

        /// <summary>
        /// 工事情報削除失敗 エラーメッセージ
        /// </summary>
        public const int DeleteConstructionFailed = 60;

        /// <summary>
        /// データ読込完了 イベント通知要求
        /// </summary>
        public const int EventShowData = 101;

        /// <summary>
        /// ProgressBar表示 イベント通知要求
        /// </summary>
        public const int EventShowProgressBarOnLoading = 102;

        /// <summary>
        /// NoDataFound 通知要求
        /// </summary>
        public const int EventNoDataFound = 103;

        /// <summary>
        /// 検索失敗 通知要求
        /// </summary>
        public const int EventSearchFailure = 110;
        #endregion

        #region プロパティ定義

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Model
        /// </summary>
        private readonly ConstructionListFormModel _model;

        /// <summary>
        /// HashMap
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// Form（プロパティをセットされた際に一括取得しておく）
        /// ※Genaraterに引数を渡せないため、事後で渡せるようにプロパティで渡してもらう。（オーバーライドして対応するか迷ったが見通し悪いので）
        /// </summary>
        private Form _form;

        /// <summary>
        /// Threading
        /// </summary>
        private Thread _filteringThread;

        /// <summary>
        /// Form（プロパティをセットされた際に一括取得しておく）
        /// </summary>
        public Form Form
        {
            // Only this class reads the form; the delete loop passes it to the confirmation
            // dialog.
            private get => _form;

            set { _form = value; }
        }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConstructionListFormViewModel()
        {
            // The model is given this same HashMap instance, so the view model and the model read
            // and write one set of entries.
            Map = new HashMap();
            _model = new ConstructionListFormModel { Map = Map };
        }
        #endregion


        #region Eventから呼ばれる処理

        /// <summary>
        /// フォーム読込後イベント
        /// DataTableをDataGridに反映する際、１件ずつ反映のため、非同期実行
        /// </summary>
        public void EventFilteringData()
        {
            // FilterData runs on a background thread so the form is not blocked while the progress
            // bar is shown, and IsBackground keeps the thread from holding the process open on
            // exit.
            _filteringThread = new Thread(() => IgnoreLoggedException(FilterData)) { IsBackground = true };
            _filteringThread.Start();
        }

        #endregion

        #region その他処理

        /// <summary>
        /// Executeの非同期処理用メソッド
        /// </summary>
        public void FilterData()
        {
            // Raised before the query starts so the progress bar is visible for the whole search.
            EventDelegation(EventShowProgressBarOnLoading);
            // Kept so that finally can work out how much of the minimum display time remains.
            var startDateTime = DateTime.Now;
            // Ends as the row count on success or -1 on failure; finally picks events from it: -1
            // raises search failure, 0 raises show-data then no-data, and a positive count raises
            // show-data only.
            var anyDataFound = 0;
            try
            {
                // Opened here and closed in finally, whether the search succeeds or throws.
                CurrentCondition.CurrentDbControl.OpenDb();

                // 検索結果のDataTableをReturnValueに格納
                Map.Put("DataTableObject3", _model.SearchConstructionList(
                    CurrentCondition.CurrentDbControl, Map.Get("FilterWord"),
                    Map.Get("HiddenMode"),
                    CurrentCondition.ReportingCompanyKyosaiKeiyakuCode,
                    CurrentCondition.ReportingCompanyBranchCode));

                // The table is read back out of Map after being stored, and the cast expects a
                // DataTable under that key.
                var constructionDataDt = (DataTable) Map.GetObject("DataTableObject3");

                // The display column is added after the query and filled in the loop below, so the
                // raw kyosai_keiyaku_code column keeps its value.
                constructionDataDt.Columns.Add("KyosaiKeiyakuCodeDisplay");

                // 検索結果件数カウント用
                anyDataFound = constructionDataDt.Rows.Count;

                // The count is stored as text under RowCount3 for the screen to read.
                Map.Put("RowCount3", constructionDataDt.Rows.Count.ToString());

                // 日付データの編集
                foreach (DataRow oneline in constructionDataDt.Rows)
                {
                    // Both date columns are overwritten in place with the long format from Util,
                    // so the table no longer holds the raw values.
                    oneline["imported_at"] = Util.FormatDateTimeStringChangerLong(oneline["imported_at"].ToString());
                    oneline["registered_at"] = Util.FormatDateTimeStringChangerLong(oneline["registered_at"].ToString());
                    oneline["KyosaiKeiyakuCodeDisplay"] =
                        ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(oneline["kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                Console.WriteLine(ex);
                // The exception is logged and rethrown, but the finally block still runs first and
                // raises the failure event in place of the display events.
                anyDataFound = -1;
                throw;
            }
            finally
            {
                // The database is closed before the delay, so the connection is not held open
                // while the thread sleeps.
                CurrentCondition.CurrentDbControl.CloseDb();

                // ProgressBarの内部カウントが見えない程度にディレイ
                const int prgTimeMs = 1000;
                var endDateTime = DateTime.Now;
                var ts = endDateTime.Subtract(startDateTime);
                // Example: a search taking 300 ms leaves restTime 700, so the thread sleeps 700 ms
                // and the bar shows for about one second in all; a search of 1200 ms gives -200
                // and no sleep.
                var restTime = prgTimeMs - (int) ts.TotalMilliseconds;
                if (0 < restTime)
                {
                    Thread.Sleep(restTime);
                }

                // A failed search has no new table for the screen to show, so it raises the failure
                // event instead.
                EventDelegation(anyDataFound < 0 ? EventSearchFailure : EventShowData);
                // With zero rows the show-data event is raised first and no-data second, so the
                // screen gets both in that order.
                if (anyDataFound == 0)
                {
                    EventDelegation(EventNoDataFound);
                }
            }
        }

        /// <summary>
        /// 選択行の削除
        /// </summary>
        public void DeleteSelectedConstruction()
        {
            // SELECTED_LIST holds the grid row indexes to delete; an empty list raises the warning
            // and returns without asking for confirmation.
            if (((List<int>) Map.GetObject("SELECTED_LIST")).Count == 0)
            {
                EventDelegation(WarnNoConstructionSelected);
                return;
            }
            // This only raises the confirmation event; the deletion itself is done by
            // ExecuteDeleteConstructionPhysically.
            EventDelegation(ConfirmDeleteConstruction);
        }

        /// <summary>
        /// 工事情報削除処理
        /// 管理テーブルから削除後、工事用DB削除
        /// </summary>
        /// <param name="grid">対象DataGridView</param>
        public void ExecuteDeleteConstructionPhysically(DataGridView grid)
        {
            // The state is saved before the loop rewrites CurrentCondition for each row; finally
            // reloads it through LoadInstance.
            CurrentCondition.SaveInstance();
            // キーとなる情報を保持
            var selectedConstructionCode = CurrentCondition.SelectedConstructionCode;

            // 閲覧者証明書の現場代理人選択情報をクリア
            CurrentCondition.InitializeConstructionInformation();
            // ChangeAttachFileAndSaveToXml follows each change to CurrentCondition, here and after
            // each deletion, so the saved XML matches the cleared construction information.
            ChangeAttachFileAndSaveToXml();

            // deletedNum sums the rows deleted, errorNum counts rows whose transaction failed, and
            // mainFlag records whether the construction selected before the loop was among those
            // deleted.
            var deletedNum = 0;
            var errorNum = 0;
            var mainFlag = false;
            try
            {
                // A failure inside the per-row try only increments errorNum and the loop goes on
                // to the next row; a failure outside it, such as opening the database or counting
                // related data, leaves the loop and sets deletedNum to -1.
                foreach (var index in (List<int>) Map.GetObject("SELECTED_LIST"))
                {
                    // 対象行取得
                    var oneLine = grid.Rows[index];

                    // Cells are read by position (0 construction code, 1 name, 4 contract code, 5
                    // branch code), so reordering the grid columns changes which keys are deleted.
                    var kyosaiKeiyakuCode = Util.DbNullToStringEmpty(oneLine.Cells[4].Value);
                    var branchCode = Util.DbNullToStringEmpty(oneLine.Cells[5].Value);
                    var constructionCode = Util.DbNullToStringEmpty(oneLine.Cells[0].Value);
                    var constructionName = Util.DbNullToStringEmpty(oneLine.Cells[1].Value);

                    // These three keys identify the construction both for the related-data count
                    // and for the delete.
                    var constructionConditionMap = new HashMap();
                    constructionConditionMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                    constructionConditionMap.Put("branch_code", branchCode);
                    constructionConditionMap.Put("construction_code", constructionCode);

                    // 現在保持している会社、工事情報を操作対象の物に更新  ※後工程でリカバリ
                    CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, "",
                        "", "", "", "", "", "", "", "", "", "");
                    // CurrentCondition is pointed at the target construction, and the control is
                    // rebuilt by AttachDbControl from the current file path and password, so the
                    // queries below use this row's settings.
                    CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl,
                        CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.GetConnection();

                    // 関連する明細データ件数カウント
                    var sumRelateDataCnt = _model.GetCountOfRelationalDataToConstruction(
                        CurrentCondition.CurrentDbControl, constructionConditionMap);
                    // 削除確認メッセージ
                    var confirmMessage =
                        "以下の工事情報は、他のデータに登録されています。" + "\n" + "削除すると一部画面・帳票で工事情報を表示できなくなります。" + "\n\n" +
                        "本当に削除してよろしいですか？\n\n　共済契約者番号：\n　　" + kyosaiKeiyakuCode +
                        "\n\n　支店コード：\n　　" + branchCode +
                        "\n\n　工事コード：\n　　" + constructionCode +
                        "\n\n　工事名：\n　　" + constructionName;

                    // 削除確認
                    var result = (2 <= sumRelateDataCnt)
                        ? DialogResult.Yes == ApplicationCommon.MessageBoxQuestionYesNo(Form, confirmMessage)
                        : true;
                    // The prompt appears only when the related-data count is 2 or more; with 0 or
                    // 1 the row is deleted at once. Answering No skips the row without counting it
                    // as deleted or as an error.
                    if (result)
                    {
                        // トランザクション開始
                        try
                        {
                            // The first transaction removes the construction record, and file
                            // removal runs in a second transaction after reopening, so a failure
                            // after the first commit rolls back only the second.
                            CurrentCondition.CurrentDbControl.BeginTransaction();

                            // 選択行削除
                            var cnt = _model.DeleteConstructionPhysically(CurrentCondition.CurrentDbControl,
                                constructionConditionMap);
                            // Zero deleted rows counts as a failure: the throw reaches the inner
                            // catch, which rolls back and adds to errorNum.
                            if (cnt == 0)
                            {
                                throw new Exception("company delete error. kyosaiWorkerCode = " + kyosaiKeiyakuCode +
                                                    " branchCode = " + branchCode + " constructionCode = " +
                                                    constructionCode + " constructionName = " + constructionName);
                            }
                            else
                            {
                                CurrentCondition.CurrentDbControl.CommitTransaction();
                            }
                            // The database is closed before the construction information is
                            // cleared and saved, then reopened for the file step.
                            CurrentCondition.CurrentDbControl.CloseDb();

                            // 閲覧者証明書の現場代理人選択情報をクリア
                            CurrentCondition.InitializeConstructionInformation();
                            ChangeAttachFileAndSaveToXml();

                            // Reopened so that the file-management record is deleted under a fresh
                            // transaction.
                            CurrentCondition.CurrentDbControl.OpenDb();
                            CurrentCondition.CurrentDbControl.GetConnection();

                            // データベーストランザクション
                            CurrentCondition.CurrentDbControl.BeginTransaction();
                            // 工事ファイル(ファイル管理情報、工事ファイル)削除処理
                            DeleteConstructionDbFile(kyosaiKeiyakuCode, branchCode, constructionCode);
                            CurrentCondition.CurrentDbControl.CommitTransaction();
                            CurrentCondition.CurrentDbControl.CloseDb();

                            // Only the count from the first step is added, and only after both
                            // transactions have committed.
                            deletedNum += cnt;

                            // 編集ON中の工事情報削除がされた場合は、編集ON終了
                            if (selectedConstructionCode == constructionCode)
                            {
                                // Setting mainFlag makes finally skip LoadInstance, so the saved
                                // state of the deleted construction is not loaded back.
                                mainFlag = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rolls back whichever transaction is open at the time of the failure,
                            // then closes the database.
                            CurrentCondition.CurrentDbControl.RollbackTransaction();
                            CurrentCondition.CurrentDbControl.CloseDb();
                            NLogger.Error(ex.Message);
                            NLogger.Error(ex.StackTrace);
                            // 1件矛盾があればNGとする
                            errorNum++;
                        }
                        // ※保持している値が操作対象の工事情報のままなので、次データ選択前のタイミングでリカバリ
                    }
                }
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // -1 marks a failure outside the per-row handling and forces the failure event
                // below.
                deletedNum = -1;
            }
            finally
            {
                // 編集ON時の工事情報を保持している場合はリカバリ
                if (!mainFlag)
                {
                    // Puts back the condition saved at the start and writes it out again.
                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();
                }
            }

            // Any per-row error or an outer failure raises only the failure event, even if some
            // rows were deleted, and no history is written.
            if (0 < errorNum || deletedNum < 0)
            {
                EventDelegation(DeleteConstructionFailed);
                return;
            }
            // Nothing deleted, for example when every prompt was answered No, ends without any
            // event.
            if (deletedNum < 1)
            {
                return;
            }
            // The history entry records the total number of rows deleted.
            AddActionHistoryDeleteConstruction(deletedNum);
            EventDelegation(DeleteConstructionDone);
        }

        /// <summary>
        /// 工事ファイル(ファイル管理情報、工事ファイル)削除処理
        /// </summary>
        private void DeleteConstructionDbFile(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            string existDbFilePath = "";
            string existDbFilePathAbsolute = "";
            string reNamedAbsolute = "";
            // The same map serves both the file-info lookup and the deletion of the
            // file-management record, so both use the reporter keys and the construction keys.
            var ht = new HashMap();
            ht.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            ht.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode);
            ht.Put("construction_code", constructionCode);
            ht.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            ht.Put("branch_code", branchCode);
            ht.Put("FileOperationCode", "DeleteFile");
            var dtFileController = _model.GetConstructionFileInfo(CurrentCondition.CurrentDbControl, ht);

            // No management row means there is no file to remove; the five-part key is logged and
            // the method returns normally, so the caller still commits.
            if (dtFileController.Rows.Count < 1)
            {
                var key1 = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + "_" +
                           CurrentCondition.ReportingCompanyBranchCode + "_" + kyosaiKeiyakuCode + "_" +
                           branchCode + "_" + constructionCode;
                NLogger.Info("DeleteConstructionDbFile() 工事ファイル管理登録無しにつきスキップ key = " + key1);
                return;
            }

            // ファイルのリネーム処理
            var folderName = Util.DbNullToStringEmpty(dtFileController.Rows[0]["FOLDER_NAME"]);
            var fileName = Util.DbNullToStringEmpty(dtFileController.Rows[0]["FILE_NAME"]);
            // The file path is the folder and file name from the first row only, placed under
            // ConstructionsDirectoryPath.
            existDbFilePath = Path.Combine(folderName, fileName);
            existDbFilePathAbsolute = Path.Combine(CurrentCondition.ConstructionsDirectoryPath, existDbFilePath);
            // fileExists is kept so that the rename and the final delete happen only when the file
            // is on disk; a missing file still lets the record be deleted.
            var fileExists = File.Exists(existDbFilePathAbsolute);
            if (fileExists)
            {
                try
                {
                    // The file is renamed with a .deleting suffix instead of being deleted, so it
                    // can be moved back if removing its record fails.
                    reNamedAbsolute = existDbFilePathAbsolute + ".deleting";
                    File.Move(existDbFilePathAbsolute, reNamedAbsolute);
                    NLogger.Info("DeleteConstructionDbFile() 工事用DBファイルリネーム [" + fileName + ".deleting]");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    // A failed rename is rethrown before the record is touched, so the caller's
                    // catch rolls back the open transaction.
                    throw;
                }
            }
            try
            {
                // Removes the file-management record inside the caller's open transaction.
                _model.DeleteConstructionDbFileInformation(
                    CurrentCondition.CurrentDbControl, ht);
                var reporterKyosaiKeiyakuCode = ht.Get("ReporterKyosaiKeiyakuCode");
                var reporterBranchCode = ht.Get("ReporterBranchCode");
                var constructionKyosaiKeiyakuCode = ht.Get("kyosai_keiyaku_code");
                var constructionBranchCode = ht.Get("branch_code");
                var constructionConstructionCode = ht.Get("construction_code");
                var key2 = reporterKyosaiKeiyakuCode + "_" + reporterBranchCode + "_" +
                           constructionKyosaiKeiyakuCode + "_" + constructionBranchCode + "_" +
                           constructionConstructionCode;
                NLogger.Info("DeleteConstructionDbFile() 工事ファイル管理削除完了 key = " + key2);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // 異常時は、リネームしたファイルを戻す
                File.Move(reNamedAbsolute, existDbFilePathAbsolute);
                NLogger.Info("DeleteConstructionDbFile() 異常につき工事用DBファイルリネーム戻す [" + fileName + "]");
                // After the file is moved back, the error is rethrown so the caller rolls back the
                // record deletion.
                throw;
            }

            // 工事用DBファイル(リネーム工事用DBファイル)削除処理
            if (fileExists)
            {
                // The renamed file is deleted only after its record was removed; the caller
                // commits once this method returns.
                File.Delete(reNamedAbsolute);
                NLogger.Info("DeleteConstructionDbFile() 工事用DBファイルリネーム削除完了 [" + fileName + ".deleting]");
            }

            NLogger.Info("DeleteConstructionDbFile() 完了");
        }

        #endregion
    }
}
