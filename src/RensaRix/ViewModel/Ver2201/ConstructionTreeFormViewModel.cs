/*
 * Drives the construction tree screen: it loads tree rows (a parent row for each first-level
 * company, with child rows under it) from the model into ConstructionTreeItemInfoList. When a
 * cutoff date is set, it merges monthly working-history totals into those rows and drops rows
 * without them. It also deletes the checked parents' trees or their working history. Every
 * database operation opens CurrentCondition.CurrentDbControl, fills Map through SetValuesToMap,
 * calls ConstructionTreeFormModel and closes the connection in a finally block. Search and both
 * deletes run on background threads and report progress and outcome through EventDelegation with
 * the Event* constants, while delete confirmations run on the form's UI thread through Invoke.
 * Deletes act on the list built by the last search, using each item's DeleteCheck.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2201;
using RensaRix.View.Ver2201;

namespace RensaRix.ViewModel.Ver2201
{
    /// <summary>
    /// [26-15-07] 工事ツリーフォームビューモデルクラス
    /// </summary>
    class ConstructionTreeFormViewModel : BaseViewModel
    {
        #region --- プロパティ ---

        /// <summary>
        /// ハッシュマップ
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 選択された「（現在の状況を見る）締切日」年月
        /// </summary>
        public string WorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// 工事ツリーテーブルの画面表示用情報リスト
        /// </summary>
        public List<ConstructionTreeItemInfo> ConstructionTreeItemInfoList { get; set; }

        /// <summary>
        /// [26-4-1] イベント通知値
        /// </summary>
        public const int EventShownProgressBarSerching = 10;
        /// <summary>
        /// The values group by use: 10 to 12 drive the wait dialog, 0 to 2 end a search, 100 to 102
        /// end a delete, 9000 marks a failed delete and 9999 a failed search. Each one is passed to
        /// EventDelegation somewhere below, so the receiving side must recognise the same numbers.
        /// </summary>
        public const int EventShownProgressBarDeleting = 11;
        public const int EventCloseWaitDialog = 12;
        public const int EventSearchComplete = 0;
        public const int EventSearchConstructionTreeZero = 1;
        public const int EventSearchWhHistoryZero = 2;
        public const int EventDeleteConstructionTreeComplete = 100;
        public const int EventDeleteWorkingHistoryComplete = 101;
        public const int EventDeleteCencel = 102;
        public const int EventDeleteFailed = 9000;
        public const int iErrorOther = 9999;

        #endregion --- プロパティ ---

        #region --- フィールド ---

        /// <summary>
        /// Created once in the constructor, the model runs every query and delete. On each call it
        /// receives the shared CurrentDbControl and a HashMap of parameters.
        /// </summary>
        private readonly ConstructionTreeFormModel _model;
        /// <summary>
        /// Holds only the thread started last, because each of the three Event* starter methods
        /// assigns a new thread here.
        /// </summary>
        private Thread _Thread;

        #endregion --- フィールド ---

        #region --- コンストラクタ ---

        /// <summary>
        /// [26-15-07] コンストラクタ
        /// </summary>
        public ConstructionTreeFormViewModel()
        {
            Map = new HashMap();
            // Starts as an empty string rather than null because SetValuesToMap calls Replace on
            // it. An empty value also selects the branch that leaves both WorkingYearMonth keys
            // blank.
            WorkingYearMonthCutoffDate = string.Empty;
            ConstructionTreeItemInfoList = new List<ConstructionTreeItemInfo>();
            _model = new ConstructionTreeFormModel();
        }
        #endregion -- コンストラクタ ---
        #region --- 公開メソッド ---

        /// <summary>
        /// [26-15-07] 会社名表示取得
        /// </summary>
        public string GetCompanyNameDisplay(string kyosaiKeiyakuCode, string branchCode,
                                            string kyosaiKeiyakuName, string companyNameAlias ,string corporateNumber)
        {
            // The code is first converted together with the corporate number by
            // GetKyosaiKeiyakuCodeWithHyphenOrMikanyu. GetCompanyCodeAndName then formats that
            // converted result, not the raw code, with the branch, name and alias.
            string cpnKyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber);
            return ApplicationCommon.GetCompanyCodeAndName(cpnKyosaiKeiyakuCode, branchCode, kyosaiKeiyakuName, companyNameAlias, true);
        }

        /// <summary>
        /// [26-15-07] 工事ツリーが存在するかを判定
        /// </summary>
        /// <returns>判定結果(true:存在する, false:存在しない)</returns>
        public bool HasConstructionTree()
        {
            // Runs the same tree query as GetConstructionTreeItemInfoList, but on the calling
            // thread and without building any items; the result is true only when at least one row
            // comes back.
            try
            {
                // The query receives Map, so SetValuesToMap must run after OpenDb and before the
                // model call.
                CurrentCondition.CurrentDbControl.OpenDb();

                // Hashmapに値をセット
                this.SetValuesToMap();

                // Gridに表示する情報を取得
                DataTable dt = this._model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, this.Map, CurrentCondition.SelectedConstructionIcon);

                // 工事ツリー行があるか
                return (0 < dt.Rows.Count) ? true : false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // A bare throw rethrows the original exception with its stack trace after logging,
                // and the finally block still closes the connection.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// [26-15-07] 最終日の出面月締日取得
        /// </summary>
        /// 戻り値：出面月締日(YYYYMMdd)
        public string GetLastDayWorkingHistoryMonthly()
        {
            string returnValue = "";

            try
            {
                // Follows the same open, fill Map, query and close pattern as HasConstructionTree;
                // the string returned is whatever the model gives back, and any exception reaches
                // the caller.
                CurrentCondition.CurrentDbControl.OpenDb();

                // Hashmapに値をセット
                this.SetValuesToMap();

                // 最終日の出面月締日取得
                returnValue = this._model.GetLastDayWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, this.Map);
               
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return returnValue;
            
        }

        /// <summary>
        /// [26-15-07] 工事ツリーグリッド表示情報検索処理
        /// 前画面から渡される旧工事ファイルDBパスとDB工事ファイル情報を元に、工事ツリーテーブルの内容を表示する
        /// 画面の表示処理として別スレッドで実装。メイン画面側とイベント通知によるやり取りを行う
        /// </summary>
        public void EventSearchConstructionTree()
        {
            // The search runs on a background thread, which does not keep the process alive on its
            // own. This method returns at once, and results arrive only through EventDelegation,
            // after which ConstructionTreeItemInfoList holds the rows.
            _Thread = new Thread(GetConstructionTreeItemInfoList);
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        /// <summary>
        /// The lambda captures form so the worker can call form.Invoke to show confirmation dialogs
        /// on the UI thread; like the search, this returns immediately and the outcome comes back
        /// as an event.
        /// </summary>
        public void EventDeleteConstructionTree(ConstructionTreeForm form)
        {
            //// 工事ツリーファイル削除
            _Thread = new Thread(() => {
                this.DeleteConstructionTree(form);
            });
            _Thread.IsBackground = true;
            _Thread.Start();
        }


        /// <summary>
        /// [26-15-07] 出面削除ボタン押下時のイベント
        /// </summary>
        public void EventDeleteWorkingHistory(ConstructionTreeForm form)
        {
            //// 出面一時ファイル削除
            _Thread = new Thread(() => {
                // Uses the same threading pattern as EventDeleteConstructionTree, but the worker
                // clears working history for the selected month instead of deleting tree rows.
                this.DeleteWorkingHistory(form);
            });
            _Thread.IsBackground = true;
            _Thread.Start();
        }

        #endregion --- 公開メソッド ---

        #region --- 非公開メソッド ---

        /// <summary>
        /// [26-15-07] Hashmapに値を用意する
        /// </summary>
        private void SetValuesToMap()
        {
            // Copies the current selection from CurrentCondition into Map on every call. Callers
            // therefore invoke it after changing CurrentCondition or WorkingYearMonthCutoffDate
            // and before each model call.
            this.Map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            this.Map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            this.Map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            // Slashes are removed so that a value in YYYY/MM/DD form reaches the query as
            // YYYYMMDD.
            this.Map.Put("working_year_month_cutoff_date", this.WorkingYearMonthCutoffDate.Replace("/", ""));
            this.Map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            this.Map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            this.Map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);

            // WorkingYearMonth1 and WorkingYearMonth2 are six-digit year-month values. With no
            // cutoff date both are empty; with cutoff day "99" only WorkingYearMonth2 is set;
            // otherwise WorkingYearMonth1 also gets the month before it.
            if (string.IsNullOrEmpty(WorkingYearMonthCutoffDate))
            {
                Map.Put("WorkingYearMonth1", string.Empty);
                Map.Put("WorkingYearMonth2", string.Empty);
            }
            else if (CurrentCondition.SelectedConstructionCutoffDay == "99")
            {
                Map.Put("WorkingYearMonth1", string.Empty);
                // Substring(0, 6) keeps the year and month of the slash-free string, so the value
                // needs at least six characters once slashes are removed.
                Map.Put("WorkingYearMonth2", WorkingYearMonthCutoffDate.Replace("/", "").Substring(0, 6));
            }
            else
            {
                // AddMonths(-1) also moves the year back: a January cutoff date gives December of
                // the previous year for WorkingYearMonth1, while WorkingYearMonth2 stays January.
                Map.Put("WorkingYearMonth1", ((DateTime)Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate)).AddMonths(-1).ToString("yyyyMMdd").Substring(0, 6));
                Map.Put("WorkingYearMonth2", WorkingYearMonthCutoffDate.Replace("/", "").Substring(0, 6));
            }

            // USER_NAME is written whichever branch above was taken.
            Map.Put("USER_NAME", CurrentCondition.UserName);
        }

        /// <summary>
        /// [26-15-07] 工事ツリーグリッド表示情報検索処理
        /// 前画面から渡される旧工事ファイルDBパスとDB工事ファイル情報を元に、工事ツリーテーブルの内容を表示する
        /// 画面の表示処理として別スレッドで実装する。
        /// 呼び出し側スレッドは、イベント通知待ちが発生し、ラウンドロビン状態となる
        /// 当メソッド内の処理で異常が発生した場合は、イベント 9999 を通知する。
        /// </summary>
        private void GetConstructionTreeItemInfoList()
        {
            // 処理開始時間取得
            DateTime startTime = DateTime.Now;

            // This starts at EventSearchComplete (0), so a run that returns normally with rows
            // reports completion. The catch sets iErrorOther, and the finally block then sends
            // the one notice based on this value.
            int doResultEventType = 0;

            try
            {
                // ウエイトダイアログ表示
                EventDelegation(EventShownProgressBarSerching);

                // The wait dialog event is sent before the connection opens, so the dialog appears
                // even when opening fails.
                CurrentCondition.CurrentDbControl.OpenDb();

                // Hashmapに値をセット
                this.SetValuesToMap();

                // Gridに表示する情報を取得
                DataTable dt = this._model.GetDtConstructionTree(CurrentCondition.CurrentDbControl, this.Map, CurrentCondition.SelectedConstructionIcon);

                // 工事ツリー行があるか
                if (0 == dt.Rows.Count)
                {
                    // 戻り値リストを初期化
                    ConstructionTreeItemInfoList = new List<ConstructionTreeItemInfo>();

                    // 工事ツリー行無し
                    doResultEventType = EventSearchConstructionTreeZero;
                    // Returning from inside try still runs the finally block, which closes the
                    // connection, waits out the minimum time and sends
                    // EventSearchConstructionTreeZero. The list is left empty rather than holding
                    // earlier rows.
                    return;
                }

                // 戻り値リストを初期化
                ConstructionTreeItemInfoList = new List<ConstructionTreeItemInfo>();

                // 濃淡用
                bool needPaint = true;

                //// Gridに表示するリストを作成する。
                foreach (DataRow dr in dt.Rows)
                {
                    // Both row kinds read the same columns. Parents display the first_* company
                    // and children display the own_* and child_* company, but every item keeps
                    // both code pairs so the summary rows can be matched later.
                    string firstKyosaiKeiyakuCode = dr.Field<string>("first_kyosai_keiyaku_code");
                    string firstBranchCode = dr.Field<string>("first_branch_code");
                    var firstCorporateNumber = dr.Field<string>("first_corporate_number");
                    string firstKyosaiKeiyakuName = dr.Field<string>("first_kyosai_keiyaku_name");
                    string firstCompanyNameAlias = dr.Field<string>("first_company_name_alias");
                    string ownKyosaiKeiyakuCode = dr.Field<string>("own_kyosai_keiyaku_code");
                    string ownBranchCode = dr.Field<string>("own_branch_code");
                    var childCorporateNumber = dr.Field<string>("child_corporate_number");
                    string childKyosaiKeiyakuName = dr.Field<string>("child_kyosai_keiyaku_name");
                    string childCompanyNameAlias = dr.Field<string>("child_company_name_alias");
                    // flgChild is read as a long; only the value 1 marks a child row, and any
                    // other value is treated as a parent.
                    bool isChild = (1 == dr.Field<long>("flgChild")) ? true : false;

                    // needPaint starts true and flips at each parent, so the first parent gets
                    // false, the second true and so on. Children copy the value of the last parent
                    // seen, so a child that comes before any parent gets true.
                    if (!isChild)
                    {
                        // 親行
                        needPaint = !needPaint;
                        // A parent item shows the first-level company, the "━━" symbol and empty
                        // counts. FirstKyosaiKeiyakuName uses the alias when it is not empty.
                        // ChildKyosaiKeiyakuCode and ChildBranchCode still take the own_* values,
                        // so summary rows can match parents as well as children.
                        var rec = new ConstructionTreeItemInfo()
                        {
                            DeleteCheck = false,
                            FirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode,
                            FirstBranchCode = firstBranchCode,
                            FirstCompanyNameDisplay = GetCompanyNameDisplay(firstKyosaiKeiyakuCode, firstBranchCode, firstKyosaiKeiyakuName, firstCompanyNameAlias, firstCorporateNumber),
                            FirstKyosaiKeiyakuName = string.IsNullOrEmpty(firstCompanyNameAlias) ? firstKyosaiKeiyakuName : firstCompanyNameAlias,
                            HierarchySymbol = "━━",
                            ChildKyosaiKeiyakuCode = ownKyosaiKeiyakuCode,
                            ChildBranchCode = ownBranchCode,
                            ChildCompanyNameDisplay = string.Empty,
                            CountOfTotalStamps = string.Empty,
                            CountOfTotalWorkers = string.Empty,
                            ImportedAt = string.Empty,
                            IsChild = isChild,
                            NeedPaint = needPaint
                        };
                        ConstructionTreeItemInfoList.Add(rec);
                    }
                    else
                    {
                        // 子行
                        var rec = new ConstructionTreeItemInfo()
                        {
                            DeleteCheck = false,
                            FirstKyosaiKeiyakuCode = firstKyosaiKeiyakuCode,
                            FirstBranchCode = firstBranchCode,
                            FirstCompanyNameDisplay = string.Empty,
                            FirstKyosaiKeiyakuName = string.IsNullOrEmpty(firstCompanyNameAlias) ? firstKyosaiKeiyakuName : firstCompanyNameAlias,
                            HierarchySymbol = "┗",
                            ChildKyosaiKeiyakuCode = ownKyosaiKeiyakuCode,
                            ChildBranchCode = ownBranchCode,
                            ChildCompanyNameDisplay = GetCompanyNameDisplay(ownKyosaiKeiyakuCode, ownBranchCode, childKyosaiKeiyakuName, childCompanyNameAlias, childCorporateNumber),
                            CountOfTotalStamps = string.Empty,
                            CountOfTotalWorkers = string.Empty,
                            ImportedAt = string.Empty,
                            IsChild = isChild,
                            NeedPaint = needPaint
                        };
                        ConstructionTreeItemInfoList.Add(rec);
                    }
                }
                // 締日が入力されていれば
                if (!string.IsNullOrEmpty(this.WorkingYearMonthCutoffDate))
                {
                    // 工事ツリーの作業履歴件数取得
                    int iCount = this._model.GetCountWhMonthly(CurrentCondition.CurrentDbControl, this.Map);
                    // When the monthly working-history count is zero or less, the search ends with
                    // EventSearchWhHistoryZero. The tree rows already built stay in the list, with
                    // empty counts.
                    if (iCount <= 0)
                    {
                        // 工事ツリーサマリ行無し
                        doResultEventType = EventSearchWhHistoryZero;
                        return;
                    }

                    // 作業中複合キー位置項目値（①会社、②支店、③事業所）
                    var dtSummary = this._model.GetDtWhMonthlySummary(CurrentCondition.CurrentDbControl, this.Map);
                    //// Gridに表示するリストを作成する。
                    if (0 < dtSummary.Rows.Count)
                    {
                        // Each summary row is matched by all four codes. FirstOrDefault takes the
                        // first item in list order, which may be a parent or a child, and summary
                        // rows without a match are ignored.
                        foreach (DataRow dr in dtSummary.Rows)
                        {
                            string firstKyosaiKeiyakuCode = dr.Field<string>("first_kyosai_keiyaku_code");
                            string firstBranchCode = dr.Field<string>("first_branch_code");
                            string childKyosaiKeiyakuCode = dr.Field<string>("own_kyosai_keiyaku_code");
                            string childBranchCode = dr.Field<string>("own_branch_code");
                            // The counts are read as long and stored as strings, so the filters
                            // below parse them again with int.Parse.
                            long countOfTotalStamps = dr.Field<long>("CountOfTotalStamps");
                            long countOfTotalWorkers = dr.Field<long>("CountOfTotalWorkers");
                            string importedAt = dr.Field<string>("imported_at");

                            var childRec = ConstructionTreeItemInfoList.Where(x => x.FirstKyosaiKeiyakuCode == firstKyosaiKeiyakuCode
                                                                                 && x.FirstBranchCode == firstBranchCode
                                                                                 && x.ChildKyosaiKeiyakuCode == childKyosaiKeiyakuCode
                                                                                 && x.ChildBranchCode == childBranchCode).FirstOrDefault();
                            if (null != childRec)
                            {
                                childRec.CountOfTotalStamps = countOfTotalStamps.ToString();
                                childRec.CountOfTotalWorkers = countOfTotalWorkers.ToString();
                                // Only matched items receive counts and an ImportedAt value
                                // converted by Util.FormatDateTimeStringChangerLong; all other
                                // items keep empty strings, which the filters below treat as no
                                // data.
                                childRec.ImportedAt = Util.FormatDateTimeStringChangerLong(importedAt, true);
                            }
                        }
                    }

                    // 出面データがない行を削除
                    ConstructionTreeItemInfoList.RemoveAll(x => x.IsChild && (string.IsNullOrEmpty(x.CountOfTotalStamps) || (int.Parse(x.CountOfTotalStamps) == 0)));

                    // 出面データが無い行の内、子行を持つ親行のみ出面データありに変更してやり、削除しない
                    List<ConstructionTreeItemInfo> removeNoDataFirst = new List<ConstructionTreeItemInfo>();
                    // Child rows with an empty or zero stamp count were removed just before this.
                    // Each parent without stamps is then kept only if a remaining child under the
                    // same first-level codes has a positive count, and parents with their own
                    // positive count are never touched. For example, if a parent has no count and
                    // its children have 0 and 5 stamps, both the parent and the child with 5
                    // remain.
                    var noWorkFirsts = ConstructionTreeItemInfoList.Where(x => !x.IsChild && (string.IsNullOrEmpty(x.CountOfTotalStamps) || (int.Parse(x.CountOfTotalStamps) == 0))).ToList();
                    foreach (var noDataFirst in noWorkFirsts)
                    {
                        // 配下にデータがあるか
                        var exist = ConstructionTreeItemInfoList.Any(x => x.IsChild && x.FirstKyosaiKeiyakuCode == noDataFirst.FirstKyosaiKeiyakuCode
                                                                              && x.FirstBranchCode == noDataFirst.FirstBranchCode
                                                                              && !string.IsNullOrEmpty(x.CountOfTotalStamps) && (0 < int.Parse(x.CountOfTotalStamps)));
                        if (exist)
                        {
                            // 一旦このままにしておく
                        }
                        else
                        {
                            // 出面データ無し、配下にもデータなし行は削除対象
                            removeNoDataFirst.Add(noDataFirst);
                        }
                    }
                    // Parents are removed only after the scan, so every check above sees the list
                    // as it stood after the child filter.
                    foreach (var rec in removeNoDataFirst)
                    {
                        ConstructionTreeItemInfoList.Remove(rec);
                    }

                    // When filtering leaves nothing, the search reports EventSearchWhHistoryZero
                    // instead of completion, even though tree rows existed before filtering.
                    if (ConstructionTreeItemInfoList.Count.Equals(0))
                    {
                        // 工事ツリーサマリ行無し
                        doResultEventType = EventSearchWhHistoryZero;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any exception, including a failed date conversion in SetValuesToMap, ends the
                // search with iErrorOther. ConstructionTreeItemInfoList may then hold a partly
                // built list.
                doResultEventType = iErrorOther;
                return;
            }
            finally
            {
                // Closing here covers every exit, including the early returns inside try and the
                // catch.
                CurrentCondition.CurrentDbControl.CloseDb();

                // 最低 1 秒表示 
                int standardTime = 1000;
                DateTime now = DateTime.Now;
                TimeSpan ts = now.Subtract(startTime);
                // The wait dialog stays up for at least one second from startTime. If the work
                // took 300 ms the thread sleeps 700 ms; if it took 1500 ms, sleepTime is -500 and
                // there is no sleep.
                int sleepTime = standardTime - (int)ts.TotalMilliseconds;
                if (0 < sleepTime)
                {
                    Thread.Sleep(sleepTime);
                }

                // 呼び出し側のイベント通知を発生させ、復帰させる
                // 復帰した呼び出し側スレッドは、GridView  に処理結果を表示していく
                switch (doResultEventType)
                {
                    case EventSearchComplete:
                        EventDelegation(EventSearchComplete);
                        break;
                    case EventSearchConstructionTreeZero:
                        EventDelegation(EventSearchConstructionTreeZero);
                        break;
                    case EventSearchWhHistoryZero:
                        EventDelegation(EventSearchWhHistoryZero);
                        break;
                    // Any code other than the three search results is sent as iErrorOther.
                    default:
                        EventDelegation(iErrorOther);
                        break;
                }
            }
        }

        /// <summary>
        /// [26-15-07] フォーム操作にて開始された「GridView 表示した情報」にチェックが入った状態の工事ツリーを削除する
        /// </summary>
        private void DeleteConstructionTree(ConstructionTreeForm form)
        {
            // startTime is reset for each parent below, so the one-second minimum applies to each
            // deleted parent rather than to the whole run.
            DateTime startTime = DateTime.Now;

            // errCd selects the event sent in the finally block: 0 means success,
            // EventDeleteCencel means a refusal, and any other value means failure.
            int errCd = 0;

            try
            {
                // All deletions for the checked parents run in one transaction, so refusing a
                // later confirmation also undoes the parents already deleted in this run.
                CurrentCondition.CurrentDbControl.OpenDb();

                // Hashmapに値をセット
                this.SetValuesToMap();
                
                //// トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Only checked parent rows are processed, and checked child rows have no effect
                // here. ToList takes a snapshot of the list built by the last search.
                foreach (var first in ConstructionTreeItemInfoList.Where(x => x.DeleteCheck).Where(x => !x.IsChild).ToList())
                {
                    // form.Invoke runs the Yes/No dialog on the UI thread and blocks this worker
                    // until the dialog closes, so errCd is already set when it is tested below.
                    form.Invoke((MethodInvoker)(() => {
                        var msg = ApplicationCommon.GetMessageString("C0064");
                        var dr = ApplicationCommon.MessageBoxQuestionYesNo(form, string.Format(msg, first.FirstKyosaiKeiyakuName));
                        if (DialogResult.Yes != dr)
                        {
                            errCd = EventDeleteCencel;
                        }
                    }));
                    // A refusal for any parent rolls back the whole transaction and returns. The
                    // finally block then closes the connection and sends EventDeleteCencel.
                    if (errCd == EventDeleteCencel)
                    {
                        //// ロールバック
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        return;
                    }

                    // The progress dialog is shown only after the user confirms, and
                    // EventCloseWaitDialog closes it after each parent.
                    EventDelegation(EventShownProgressBarDeleting);

                    // 費やした時間を取得して・・・
                    startTime = DateTime.Now;

                    // 工事ツリーの親行配下を削除
                    this.Map.Put("first_kyosai_keiyaku_code", first.FirstKyosaiKeiyakuCode);
                    // The first-level codes are set in Map for each parent just before the model
                    // delete that receives Map.
                    this.Map.Put("first_branch_code", first.FirstBranchCode);
                    _model.DeleteConstructionTreeAndTables(CurrentCondition.CurrentDbControl, this.Map);
                    // The action record call receives the same connection while the transaction is
                    // still open.
                    AddActionDeleteConstructionTree(CurrentCondition.SelectedConstructionName, first.FirstKyosaiKeiyakuName, CurrentCondition.CurrentDbControl);

                    // 最低 1 秒表示 
                    int standardTime = 1000;
                    DateTime now = DateTime.Now;
                    TimeSpan ts = now.Subtract(startTime);
                    int sleepTime = standardTime - (int)ts.TotalMilliseconds;
                    if (0 < sleepTime)
                    {
                        Thread.Sleep(sleepTime);
                    }

                    EventDelegation(EventCloseWaitDialog);
                }

                // bal counts the construction tree rows left after the deletions, and it is read
                // inside the transaction before commit.
                int bal = _model.GetDtConstructionTreeAll(CurrentCondition.CurrentDbControl, this.Map).Rows.Count;

                //// コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();
                // The connection is closed after commit because the follow-up work below opens it
                // again for separate transactions.
                CurrentCondition.CurrentDbControl.CloseDb();

                // 最終の一行を削除しようとして自分が白紙になった場合は、削除対象を消して返す
                if ((CurrentCondition.SelectedContractorKyosaiKeiyakuCode != CurrentCondition.ReportingCompanyKyosaiKeiyakuCode)
                    || (CurrentCondition.SelectedContractorBranchCode != CurrentCondition.ReportingCompanyBranchCode))
                {
                    errCd = iErrorOther;
                    // 工事ツリーなし（白紙状態）ならば 該当物件・見積の全てを消す
                    if (0 == bal)
                    {
                        // This follow-up runs only when the selected contractor differs from the
                        // reporting company (by code or branch) and no tree rows remain. The
                        // construction is deleted in its own transaction, and then its DB file is
                        // deleted.
                        CurrentCondition.CurrentDbControl.OpenDb();

                        // Hashmapに値をセット
                        this.SetValuesToMap();
                        // トランザクション開始
                        CurrentCondition.CurrentDbControl.BeginTransaction();

                        _model.DeleteConstruction(CurrentCondition.CurrentDbControl, this.Map);

                        //// コミット
                        CurrentCondition.CurrentDbControl.CommitTransaction();
                        CurrentCondition.CurrentDbControl.CloseDb();


                        // The selected codes are saved before InitializeConstructionInformation
                        // clears the selection, because DeleteConstructionDbFile needs them
                        // afterwards.
                        var kyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode;
                        var branchCode = CurrentCondition.SelectedContractorBranchCode;
                        var contKeiyCode = CurrentCondition.SelectedConstructionCode;

                        // 選択された情報をクリアする
                        CurrentCondition.InitializeConstructionInformation();

                        // 添付ファイル解除と未添付情報を保存
                        ChangeAttachFileAndSaveToXml();


                        // The connection is opened again because DeleteConstructionDbFile queries
                        // and deletes through CurrentDbControl. At this point SetValuesToMap
                        // writes the cleared selection.
                        CurrentCondition.CurrentDbControl.OpenDb();

                        // Hashmapに値をセット
                        this.SetValuesToMap();
                        // トランザクション開始
                        CurrentCondition.CurrentDbControl.BeginTransaction();

                        // ⑤工事用DBファイル削除
                        DeleteConstructionDbFile(kyosaiKeiyakuCode, branchCode, contKeiyCode);

                        //// コミット
                        CurrentCondition.CurrentDbControl.CommitTransaction();
                    }
                    // Reaching this line means the follow-up finished without an exception, so the
                    // run reports EventDeleteConstructionTreeComplete.
                    errCd = 0;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // Rolling back undoes this run's tree deletions when the failure happens inside
                // the first transaction.
                CurrentCondition.CurrentDbControl.RollbackTransaction();

                // The failure code is set here, and the finally block sends the one failure event.
                errCd = EventDeleteFailed;
                return;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // 呼び出し側のイベント通知を発生させ、復帰させる
                // 復帰した呼び出し側スレッドは、GridView  に処理結果を表示していく

                switch (errCd)
                {
                    // The literal 0 is the success value of errCd here, not EventSearchComplete.
                    case 0:
                        EventDelegation(EventDeleteConstructionTreeComplete);
                        break;
                    case EventDeleteCencel:
                        EventDelegation(EventDeleteCencel);
                        break;
                    default:
                        EventDelegation(EventDeleteFailed);
                        break;
                }
            }
        }

        /// <summary>
        /// [26-15-07] フォーム操作にて開始された「GridView 表示した情報」にチェックが入った状態の出面データを削除する
        /// </summary>
        private void DeleteWorkingHistory(ConstructionTreeForm form)
        {
            DateTime startTime = DateTime.Now;

            int errCd = 0;

            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // Hashmapに値をセット
                this.SetValuesToMap();

                //// トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The cast expects WorkingYearMonthCutoffDate to yield a date. If it does not, the
                // exception goes to the catch and the run reports EventDeleteFailed.
                var date = ((DateTime)Util.FormatDateTimeFromString(this.WorkingYearMonthCutoffDate));
                // gatsudo is the month label used in the confirmation and in the action record,
                // with the month padded to two digits, so month 3 becomes 03.
                string gatsudo = string.Format("{0}年{1:D2}月度", date.Year, date.Month);
  
                // The flow matches DeleteConstructionTree: checked parents only, one confirmation
                // each on the UI thread, one transaction for the whole run and a one-second
                // minimum per parent.
                foreach (var first in ConstructionTreeItemInfoList.Where(x => x.DeleteCheck).Where(x => !x.IsChild).ToList())
                {
                    // フォーム側の削除意思を確認
                    form.Invoke((MethodInvoker)(() =>
                    {
                        var msg = ApplicationCommon.GetMessageString("C0065");
                        var dr = ApplicationCommon.MessageBoxQuestionYesNo(form, string.Format(msg, first.FirstKyosaiKeiyakuName, gatsudo));
                        if (DialogResult.Yes != dr)
                        {
                            errCd = EventDeleteCencel;
                        }
                    }));
                    if (errCd == EventDeleteCencel)
                    {
                        //// ロールバック
                        CurrentCondition.CurrentDbControl.RollbackTransaction();
                        return;
                    }

                    EventDelegation(EventShownProgressBarDeleting);

                    // 費やした時間を取得して・・・
                    startTime = DateTime.Now;

                    // 工事ツリーの出面行を削除
                    this.Map.Put("first_kyosai_keiyaku_code", first.FirstKyosaiKeiyakuCode);
                    this.Map.Put("first_branch_code", first.FirstBranchCode);
                    // Unlike the tree delete, no count of remaining rows or file cleanup follows;
                    // each parent gets only this model call and its action record.
                    _model.ClearWorkingHistoryAndTables(CurrentCondition.CurrentDbControl, this.Map);
                    AddActionDeleteWorkingHistory(gatsudo, CurrentCondition.SelectedConstructionName, first.FirstKyosaiKeiyakuName, CurrentCondition.CurrentDbControl);

                    // 最低 1 秒表示 
                    int standardTime = 1000;
                    DateTime now = DateTime.Now;
                    TimeSpan ts = now.Subtract(startTime);
                    int sleepTime = standardTime - (int)ts.TotalMilliseconds;
                    if (0 < sleepTime)
                    {
                        Thread.Sleep(sleepTime);
                    }

                    EventDelegation(EventCloseWaitDialog);
                }

                //// コミット
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // アプリケーション基底クラスから継承されている変数＆メソッドを使う
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // -1 is not one of the event constants, so it falls to the default case, which
                // sends EventDeleteFailed.
                errCd = -1;
                return;
            }
            finally
            {
                // The connection is closed on every exit, including the cancel return.
                CurrentCondition.CurrentDbControl.CloseDb();

                // 呼び出し側のイベント通知を発生させ、復帰させる
                // 復帰した呼び出し側スレッドは、GridView  に処理結果を表示していく

                switch (errCd)
                {
                    case 0:
                        EventDelegation(EventDeleteWorkingHistoryComplete);
                        break;
                    case EventDeleteCencel:
                        EventDelegation(EventDeleteCencel);
                        break;
                    default:
                        EventDelegation(EventDeleteFailed);
                        break;
                }
            }
        }

        /// <summary>
        /// [26-15-07/26-A-8-8] 工事ツリー内順列対象判定情報に基づく工事用DBファイル削除
        /// </summary>
        /// <param name="kyosaiKeiyakuCode">工事コード：工事ファイルの工事コードと工事ツリーの建設会社の弦付け整合性検証に 利用</param>
        /// <param name="branchCode">工事ファイル所属コード</param>
        /// <param name="constructionCode">工事ファイルの工事コード</param>
        private void DeleteConstructionDbFile(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            string fileNameRaw = "";
            string originalFilePath = "";
            string renamedFilePath = "";

            // A separate HashMap is built from the parameters instead of Map, because the caller
            // has already cleared the selection that SetValuesToMap reads.
            HashMap hm = new HashMap();
            hm.Put("ReporterKyosaiKeiyakuCode", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            hm.Put("ReporterBranchCode", CurrentCondition.ReportingCompanyBranchCode); ;
            hm.Put("construction_code", constructionCode);
            hm.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hm.Put("branch_code", branchCode);
            hm.Put("FileOperationCode", "DeleteFile");

            // The file's folder and name come from the file management record returned here, not
            // from the parameters.
            DataTable dt = _model.GetConstructionFileInfo(CurrentCondition.CurrentDbControl, hm);

            // With no matching record there is nothing to delete, so the method writes an info log
            // with the joined key and returns without raising an exception.
            if (dt.Rows.Count < 1)
            {
                var key = CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + "_" + CurrentCondition.ReportingCompanyBranchCode + "_"
                + kyosaiKeiyakuCode + "_" 
                + branchCode + "_"+ constructionCode;
                NLogger.Info("DeleteConstructionDbFile() 工事ファイル管理登録無しにつきスキップ key = " + key);
                return;
            }

            var folderName = Util.DbNullToStringEmpty(dt.Rows[0]["FOLDER_NAME"]);
            var fileName = Util.DbNullToStringEmpty(dt.Rows[0]["FILE_NAME"]);

            fileNameRaw = System.IO.Path.Combine(folderName, fileName);
            // The full path joins ConstructionsDirectoryPath, FOLDER_NAME and FILE_NAME in that
            // order.
            originalFilePath = System.IO.Path.Combine(CurrentCondition.ConstructionsDirectoryPath, fileNameRaw);

            // When the file is missing, only the record is deleted, with no rename and no file
            // delete.
            bool shouldDeleteRenamedFile = System.IO.File.Exists(originalFilePath);

            if (shouldDeleteRenamedFile)
            {
                try
                {
                    renamedFilePath = originalFilePath + ".deleting";
                    // Renaming to .deleting first keeps the file recoverable until the record
                    // delete succeeds. A failed rename is logged and rethrown before the record is
                    // touched.
                    System.IO.File.Move(originalFilePath, renamedFilePath);

                    NLogger.Info("DeleteConstructionDbFile() 工事用DBファイルリネーム [" + fileName + ".deleting]");
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    NLogger.Error(ex.Message);
                    NLogger.Error(ex.StackTrace);
                    throw;
                }
            }

            try
            {
                // The record is deleted through the caller's open connection, inside the
                // transaction the caller began.
                _model.DeleteConstructionDbFileInformation(CurrentCondition.CurrentDbControl, hm);

                var key = hm.Get("ReporterKyosaiKeiyakuCode") 
                + "_" + hm.Get("ReporterBranchCode") + "_"+ hm.Get("kyosai_keiyaku_code") + "_" 
                + hm.Get("branch_code") + "_"+hm.Get("construction_code");

                NLogger.Info("DeleteConstructionDbFile() 工事ファイル管理削除完了 key = " + key);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // DBからの削除に失敗したらリネームしたのも戻す
                if (shouldDeleteRenamedFile)
                {
                    // The rename is undone so the file keeps its original name alongside its
                    // record, and the exception is then rethrown to the caller's catch.
                    System.IO.File.Move(renamedFilePath, originalFilePath);

                    NLogger.Info("DeleteConstructionDbFile() 異常につき工事用DBファイルリネーム戻す [" + fileName + "]");
                }
                throw;
            }

            if (shouldDeleteRenamedFile)
            {
                // The renamed file is removed only after the record delete has succeeded.
                System.IO.File.Delete(renamedFilePath);

                NLogger.Info("DeleteConstructionDbFile() 工事用DBファイルリネーム削除完了 [" + fileName + ".deleting]");
            }

            NLogger.Info("DeleteConstructionDbFile() 完了");
        }

        #endregion --- 非公開メソッド ---

    }
}
