/*
 * Backs the screen that assigns workers to one construction site. It filters candidate workers and
 * the site's current worker list, and it saves the selection. Filtering runs on a background
 * thread that opens one connection for both searches and stores the results in Map: candidates
 * under DataTableObject1, and the site's list as one table under both DataTableObject2 and
 * DataTableObject3. The thread then waits out at least one second and raises grid, dialog and
 * warning events in a fixed order. Saving runs on the calling thread as five model steps in one
 * transaction, with inputs taken from Map.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using RensaRix.Define;
using RensaRix.Model;
using NLog;
using BrisaTra;
using RensaRix.Common;


namespace RensaRix.ViewModel
{
    /// <summary>
    /// 建退共データ・作業員一括登録登録画面の画面操作に対応するビューモデルです。
    /// </summary>
    public class ConstructionAndWorkerFormViewModel : BaseViewModel
    {
        /// <summary>検索した作業員を更新することを表すイベントディスパッチID</summary>
        public const int IdUpdateWorkers = 1;
        /// <summary>就労を更新することを表すイベントディスパッチID</summary>
        public const int IdUpdateConstructionsAndWorkers = 2;
        
        /// <summary>該当する作業員のデータがないことを表すイベントディスパッチID</summary>
        public const int WarnNoWorkersFound = 25;
        
        /// <summary>処理中ダイアログの表示/を表すイベントディスパッチID</summary>
        public const int EventShowProgressBarOnLoading = 101;
        /// <summary>データの絞込が完了したことを表すイベントディスパッチID</summary>
        public const int EventEndOfFilteringData = 102;
        /// <summary>更新に成功して画面を閉じることを表すイベントディスパッチID</summary>
        public const int EventUpdateSuccessByClose = 104;
        /// <summary>並び順の変更時の処理中ダイアログの表示/を表すイベントディスパッチID</summary>
        public const int EventShowProgressBarOnMoving = 201;

        /// <summary>ロガー</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>モデルクラス</summary>
        private readonly ConstructionAndWorkerFormModel _model;
        /// <summary>データの絞込処理用のスレッド</summary>
        private Thread _filteringThread;

        /// <summary>
        /// 工事一覧情報を格納したプロパティです。
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// デフォルトのコンストラクタです。
        /// モデルを初期化し、工事一覧を格納するプロパティを初期化、空の情報を格納しておきます。
        /// </summary>
        public ConstructionAndWorkerFormViewModel()
            : base()
        {
            // Map carries the site and applicant keys and SEARCH_WORD into the searches and holds
            // their result tables.
            Map = new HashMap();
            _model = new ConstructionAndWorkerFormModel();
        }

        /// <summary>
        /// データの絞込を行うスレッドを起動し、作業員情報を絞り込みます。
        /// </summary>
        /// <param name="withoutSelectedWorkers">
        /// trueに指定した場合、選択中の作業員を含まない条件のみで絞り込みを行います。
        /// falseに指定した場合は選択中の作業員を含む条件のみで絞り込みを行います。
        /// </param>
        public void EventFilteringData(bool withoutSelectedWorkers)
        {
            // Unlike the save thread, this one keeps normal priority. Exceptions inside
            // FilterWorkers are logged there and end the filtering with the dialog closed.
            _filteringThread = new Thread(delegate()
            {
                this.FilterWorkers(withoutSelectedWorkers);
            })
            {
                IsBackground = true
            };
            //スレッド開始
            _filteringThread.Start();
        }

        /// <summary>
        /// 保存する際の情報を作成し、その情報を指定して建退共データ・作業員一括登録の情報を保存します。
        /// </summary>
        /// <returns>保存時の処理が成功の場合true、失敗の場合false</returns>
        public bool SaveSelectedWorkers()
        {
            //選択状態の情報
            var dataTable = (DataTable)Map.GetObject("DataTableObject2");
            //工事名称コード
            var constructionCode = Map.Get("construction_code");
            //共済契約者コード
            var kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
            //支部枝番
            var branchCode = Map.Get("branch_code");
            //申請者共済契約者コード
            var ownKyosaiKeiyakuCode = Map.Get("own_kyosai_keiyaku_code");
            //申請者支部枝番
            var ownBranchCode = Map.Get("own_branch_code");
            // The needed keys are copied into a separate map for the model; DataTableObject2 is
            // the table stored by SearchConstructionsAndWorkers, with whatever row states it has
            // gained since then.
            var parameters = new HashMap();
            parameters.Put("DataTableObject2", dataTable);
            parameters.Put("construction_code", constructionCode);
            parameters.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            parameters.Put("branch_code", branchCode);
            parameters.Put("own_kyosai_keiyaku_code", ownKyosaiKeiyakuCode);
            parameters.Put("own_branch_code", ownBranchCode);

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // Order inside the transaction: update old rows, save, delete, then monthly
                // history before history. Any exception rolls all five steps back and returns
                // false; the exception is logged, not rethrown.
                _model.UpdateOldRecords(CurrentCondition.CurrentDbControl, parameters);
                _model.SaveRecords(CurrentCondition.CurrentDbControl, parameters, CurrentCondition.UserName);
                _model.DeleteRecords(CurrentCondition.CurrentDbControl, parameters);
                _model.DeleteRecordsWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, parameters);
                _model.DeleteRecordsWorkingHistory(CurrentCondition.CurrentDbControl, parameters);
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return true;
        }

        /// <summary>
        /// 並び順の変更時の処理中ダイアログを表示、または絞込の完了を通知します。
        /// </summary>
        /// <param name="isClose">画面の閉じるボタンでの閉じる場合はtrue</param>
        public void EventActionOpenCloseWaitDialogOnMoving(bool isClose = false)
        {
            // false shows the moving dialog (201); true raises EventEndOfFilteringData (102), the
            // same event that ends filtering.
            if (!isClose)
            {
                EventDelegation(EventShowProgressBarOnMoving);
            }
            else
            {
                EventDelegation(EventEndOfFilteringData);
            }
        }

        /// <summary>
        /// イベントディスパッチで更新し、成功時に画面を閉じることを通知します。
        /// </summary>
        public void EventActionUpdateAndClose()
        {
            EventDelegation(EventUpdateSuccessByClose);
        }

        /// <summary>
        /// データの絞込を行います。
        /// </summary>
        /// <param name="withoutSelectedWorkers">画面の上部の作業員のイベントのみで実行する場合はtrue、
        /// 下部の工事一覧の表の検索も一緒に行う場合、つまり初期表示時など全て行う場合はfalse</param>
        private void FilterWorkers(bool withoutSelectedWorkers)
        {
            //処理中ダイアログを表示する
            EventDelegation(EventShowProgressBarOnLoading);

            //処理開始日時を退避
            var perfStart = DateTime.Now;

            // The no-worker warning is never raised after a failure, because the failure path
            // returns before reaching it.
            var isNoWorkerFound = false;
            var isFailed = false;
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                // The candidate search always runs, and both searches share this one open
                // connection.
                isNoWorkerFound = SercchWorkers();
                if (!withoutSelectedWorkers) //選択中のデータ（画面下の表のデータ）を加味しない場合は上の一覧画面と下の一覧画面を連続で更新する必要があるので先に画面下の表の更新を行う
                {
                    SearchConstructionsAndWorkers();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                isFailed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            //ダイアログを閉じるのが早いと感じるユーザーがいるので1秒の猶予をある。
            int waitTime = 1000;//1秒
            var finish = DateTime.Now;
            var waitSpan = finish.Subtract(perfStart);
            int sleepTime = waitTime - (int)waitSpan.TotalMilliseconds;
            if (0 < sleepTime)
            {
                System.Threading.Thread.Sleep(sleepTime);
            }

            // After a failure only the dialog is closed, once it has had time to open.
            if (isFailed)
            {
                EventDelegation(EventEndOfFilteringData);
                return;
            }

            // The grid events come before EventEndOfFilteringData, and the no-worker warning comes
            // last, after that event.
            EventDelegation(IdUpdateWorkers);
            if (!withoutSelectedWorkers) //フィルターロジック選択中のデータ（画面下の表のデータ）を加味しない場合は上の一覧画面と下の一覧画面を連続で更新する必要があるので先に画面下の表の更新を行う
            {
                EventDelegation(IdUpdateConstructionsAndWorkers);
            }
            EventDelegation(EventEndOfFilteringData);
            if(isNoWorkerFound){
                EventDelegation(WarnNoWorkersFound);
            }

        }

        /// <summary>
        /// 作業員の情報を検索して表示します。
        /// </summary>
        /// <returns>1件も見つからなかった場合true、1件以上見つかった場合false</returns>
        private bool SercchWorkers()
        {
            // Candidates are searched by the applicant's contract code and the search word only;
            // the branch and site keys are not used here.
            var dataTable =_model.SearchWorkers(CurrentCondition.CurrentDbControl, Map.Get("own_kyosai_keiyaku_code"), Map.Get("SEARCH_WORD"));

            // Two columns are added to the returned table, and its rows are filled in place after
            // it is put in Map, so Map ends up holding the finished rows.
            dataTable.Columns.Add("KyosaiWorkerCodeDisplay");
            dataTable.Columns.Add("KyosaiWorkerCodeSort");
            Map.Put("DataTableObject1", dataTable);
            foreach (DataRow dr in dataTable.Rows)
            {
                dr["registered_at"] = Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);
                dr["KyosaiWorkerCodeDisplay"] = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(dr["kyosai_worker_code"].ToString());
                // ハイフン付き形式が10桁の場合が存在するのでそちらを指定する桁数に変更
                if (dr["kyosai_worker_code"].ToString().Length == 9)
                {
                    // For a 9-character code the sort key is the display string with a space
                    // inserted after its third character; other lengths use the display string
                    // unchanged.
                    dr["KyosaiWorkerCodeSort"] = dr["KyosaiWorkerCodeDisplay"].ToString().Substring(0, 3) + " " + dr["KyosaiWorkerCodeDisplay"].ToString().Substring(3);
                }
                else
                {
                    dr["KyosaiWorkerCodeSort"] = dr["KyosaiWorkerCodeDisplay"];
                }
            }

            // true means no candidate row was found, which FilterWorkers turns into the warning.
            return dataTable.Rows.Count == 0;
        }

        /// <summary>
        /// 作業員と建退共の情報を検索して表示します。
        /// </summary>
        private void SearchConstructionsAndWorkers()
        {
            var dataTable = _model.SearchConstructionsAndWorkers(CurrentCondition.CurrentDbControl, Map.Get("kyosai_keiyaku_code"), Map.Get("branch_code"), Map.Get("construction_code"), Map.Get("own_kyosai_keiyaku_code"), Map.Get("own_branch_code"));
            dataTable.Columns.Add("KyosaiWorkerCodeDisplay");
            dataTable.Columns.Add("KyosaiWorkerCodeSort");
            // Both keys hold the same DataTable object, so a change made through one is seen
            // through the other.
            Map.Put("DataTableObject2", dataTable);
            Map.Put("DataTableObject3", dataTable);
            foreach (DataRow dr in dataTable.Rows)
            {
                dr["registered_at"] = Util.FormatDateTimeStringChangerLong(dr["registered_at"].ToString(), true);
                dr["KyosaiWorkerCodeDisplay"] = ApplicationCommon.GetKyosaiWorkerCodeWithHyphen(dr["kyosai_worker_code"].ToString());
                // ハイフン付き形式が10桁の場合が存在するのでそちらを指定する桁数に変更
                if (dr["kyosai_worker_code"].ToString().Length == 9)
                {
                    dr["KyosaiWorkerCodeSort"] = dr["KyosaiWorkerCodeDisplay"].ToString().Substring(0, 3) + " " + dr["KyosaiWorkerCodeDisplay"].ToString().Substring(3);
                }
                else
                {
                    dr["KyosaiWorkerCodeSort"] = dr["KyosaiWorkerCodeDisplay"];
                }
            }
        }

        /// <summary>
        /// 選択中の作業員のコードを昇順に並べて取得します。
        /// </summary>
        /// <returns>作業員コードのリスト</returns>
        public List<string> MapWorkerCode()
        {
            // Column 1 of the site table is read as the worker code; deleted rows are skipped
            // because their values cannot be read.
            var dataRows = ((DataTable)Map.GetObject("DataTableObject2")).Rows;

            var data = new List<string>();
            for (int i = 0; i < dataRows.Count; i++)
            {
                if (dataRows[i].RowState != DataRowState.Deleted)
                {
                    String workerCode = dataRows[i][1].ToString();
                    data.Add(workerCode);
                }
            }
            // string.CompareTo orders the codes with the current culture's comparison, not
            // ordinally.
            data.Sort((a, b) => a.CompareTo(b));
            return data;
        }
    }
}
