/*
 * Splits one source construction's per-worker day counts across several destination constructions
 * and exports a password-protected ZIP for each destination, with most database work on background
 * threads. The public Event methods start a thread that runs RunWithProgressBar, which raises a
 * start event, then a done or error event. RunOnCurrentDb and RunOnCompanyDb cover the synchronous
 * calls, and RunOnCompanyDb switches CurrentCondition to another company's database and always
 * switches back. A proration run must come before its matching export, because the proration fills
 * _targetConstInfoNowList and, in the special split mode, _targetConstInfoNowListWk2, which the
 * export then reads. The special split mode prorates and exports two sub-periods of the cutoff
 * period separately, and the second part is staged in the WK2 tables.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model.Ver2010;
using RensaRix.Model.Ver2103;
using RensaRix.ViewModel.Ver2010;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.ViewModel.Ver2103
{
    /// <summary>
    /// 一現場複数工事按分画面　ViewModelクラス。
    /// JV工事按分画面のViewModelと同じ分割情報一時データ・按分作業テーブルを使うため、それを継承する。
    /// 継承元のまま使うもの：プロパティ、イベント定数、GetTotalDaysFromWhMonthly(AllSpan)、RestoreFromTemporarySaving、
    /// UpdateRow、DeleteRowAll、InsertRow、按分結果の登録、按分結果CSVの出力。
    /// ここに書くもの：按分先の型（DestinationConstructionInfo）とこの画面のモデルを使う処理（按分作業の登録を含む）、按分の割り当て方、
    /// 出力フォルダー名、按分種別（"1"）とファイル履歴種別（"38"）。
    /// </summary>
    public class MultipleConstructionProrationFormViewModel : JvConstructionProrationFormViewModel
    {
        /// <summary>
        /// ZIPファイルの拡張子。
        /// </summary>
        private static readonly string stExtensionZip = ".zip";

        /// <summary>
        /// ロガー。
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// モデルクラス。
        /// </summary>
        private readonly MultipleConstructionProrationFormModel _model;

        /// <summary>
        /// このビューモデルのタスク。
        /// </summary>
        private Thread _Thread;

        /// <summary>
        /// 分割先工事情報選択リストの工事情報。
        /// </summary>
        private List<DestinationConstructionInfo> _targetConstInfoNowList;

        /// <summary>
        /// 分割先工事情報リストのWK2工事情報。
        /// </summary>
        private List<DestinationConstructionInfo> _targetConstInfoNowListWk2;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public MultipleConstructionProrationFormViewModel()
        {
            // Most database calls in this class go through this one model instance. The special
            // split steps also create a DenshiFileExportFormModel for each run.
            _model = new MultipleConstructionProrationFormModel();
        }

        /// <summary>
        /// 仮保存データを検索。
        /// </summary>
        public new void EventSearchTwDestinationConstructionTemp()
        {
            // Returns at once. The result arrives through DtTwDestinationConstructionTemp and
            // EventSearchTempComplete, or iErrorOther on failure. Because the method is declared
            // with new, a caller holding a base-typed reference runs the base version instead.
            StartThread(GetDtTwDestinationConstructionTemp);
        }

        /// <summary>
        /// 按分処理。
        /// </summary>
        public void EventProration(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            // The list is deep-copied into _targetConstInfoNowList, but the background run works
            // on the caller's original list. The export later uses the copy.
            _targetConstInfoNowList = BrisaTra.Util.DeepClone(targetConstInfoNowList);
            // Returns at once. Completion is reported through EventProrationDone, or through
            // ErrorProration if anything throws. Each call replaces _Thread and does not wait for
            // an earlier thread to finish.
            StartThread(() => ExecuteProration(targetConstInfoNowList));
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理。
        /// </summary>
        public void EventProrationForSpecialZipSplit(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            // No copy is made here, so the second-part step changes InputProrateStamps on the
            // caller's own objects.
            _targetConstInfoNowList = targetConstInfoNowList;
            // Besides the main results, this run also fills _targetConstInfoNowListWk2, which
            // EventExportZipForSpecialZipSplit needs. Completion is reported through
            // EventProrationSpecialZipSplitDone.
            StartThread(() => ExecuteProrationForSpecialFileSplit(targetConstInfoNowList));
        }

        /// <summary>
        /// ZIPファイル作成・出力イベント。
        /// </summary>
        /// <param name="outputFolder">出力先パス。</param>
        /// <param name="sendStartDate">送信開始日。</param>
        /// <param name="sendEndDate">送信終了日。</param>
        /// <param name="stPassWord">ファイル作成パスワード。</param>
        public new void EventExportZip(string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // The export reads _targetConstInfoNowList when the thread starts, so a proration
            // must have been run first.
            StartThread(() => ExecuteExportZip(_targetConstInfoNowList, outputFolder, sendStartDate, sendEndDate, stPassWord));
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードでZIPファイル作成・出力イベント。
        /// </summary>
        /// <param name="outputFolder">出力先パス。</param>
        /// <param name="sendStartDate">送信開始日。</param>
        /// <param name="sendEndDate">送信終了日。</param>
        /// <param name="stPassWord">ファイル作成パスワード。</param>
        public new void EventExportZipForSpecialZipSplit(string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // Both lists come from the special proration run. The done event carries the split
            // type that actually resulted, as a numeric string.
            StartThread(() => ExecuteExportZipForSpecialZipSplit(_targetConstInfoNowList, outputFolder, sendStartDate, sendEndDate, stPassWord));
        }

        /// <summary>
        /// 分割元工事情報を取得。
        /// </summary>
        public new void GetDtOriginationConstructionSave()
        {
            // Map is filled before the query so the model reads the current values.
            SetValuesToMap();
            // This is a read, so no transaction is used. Unlike the background events, an
            // exception here reaches the caller after it is logged, and the database is closed in
            // either case.
            RunOnCurrentDb(false, () => DtOriginationConstructionSave = _model.GetDtOriginationConstructionSave(CurrentCondition.CurrentDbControl, Map));
        }

        /// <summary>
        /// テンポラリーテーブルを削除。
        /// </summary>
        public new void DeleteTemps()
        {
            // Runs in a transaction, so a failed delete rolls back everything deleted in this
            // call.
            RunOnCurrentDb(true, () => _model.DeleteTemps(CurrentCondition.CurrentDbControl));
        }

        /// <summary>
        /// 按分先工事情報を新規で追加する。
        /// </summary>
        public void InsertRow(DestinationConstructionInfo selectedDestinationConstructionInfo)
        {
            // The argument has a different type from the inherited InsertRow, so C# overload
            // resolution picks this method. It converts the argument and then calls the base
            // overload that takes a JvDestinationConstructionInfo.
            InsertRow(ToJvDestinationConstructionInfo(selectedDestinationConstructionInfo));
        }

        /// <summary>
        /// 一時保存する。
        /// </summary>
        public new void TemporarySaving(DataView dataView)
        {
            // Map is refreshed before the transaction starts because both model calls below read
            // it.
            SetValuesToMap();
            // The origin save and the grid save share one transaction. If the grid save throws,
            // the origin save is rolled back as well.
            RunOnCurrentDb(true, () =>
            {
                _model.TemporarySavingOriginationConstructionSave(CurrentCondition.CurrentDbControl, Map);

                // The grid contents are passed to the model through Map under this key.
                Map.Put("DataTableObject1", dataView);
                _model.TemporarySavingTrDestinationConstructionSaveFromGrid(CurrentCondition.CurrentDbControl, Map);
            });
        }

        /// <summary>
        /// 分割情報テーブルから指定された工事を削除する。
        /// </summary>
        public new void DeleteRows(List<DataGridViewRow> checkedRowList)
        {
            SetValuesToMap();
            // All checked rows are deleted in one transaction, so one failure undoes every delete
            // in the list. An empty list opens and commits a transaction that changes nothing.
            RunOnCurrentDb(true, () =>
            {
                foreach (DataGridViewRow dataGridViewRow in checkedRowList)
                {
                    // The three destination keys in Map are overwritten for each row, and
                    // DeleteRow reads them together with whatever SetValuesToMap put there.
                    Map.Put("prorate_destination_kyosai_keiyaku_code", dataGridViewRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value);
                    Map.Put("prorate_destination_branch_code", dataGridViewRow.Cells["prorate_destination_branch_code"].Value);
                    Map.Put("prorate_destination_construction_code", dataGridViewRow.Cells["prorate_destination_construction_code"].Value);
                    _model.DeleteRow(CurrentCondition.CurrentDbControl, Map);
                }
            });
        }

        /// <summary>
        /// 現在の工事情報を返す。
        /// </summary>
        public new DestinationConstructionInfo GetConstructionInfoNow(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            // The lookup runs against the destination company's database. The selected
            // construction and its database are restored afterwards, even if an exception is
            // thrown.
            return RunOnCompanyDb(kyosaiKeiyakuCode, branchCode, constructionCode, hashMap =>
            {
                DataTable dtConstructionDataOne = _model.GetConstructionDataOneForMultipleConstructionProration(CurrentCondition.CurrentDbControl, hashMap);
                if (dtConstructionDataOne.Rows.Count == 0)
                {
                    // Returns null when the construction no longer exists in that company's
                    // database, and callers skip it.
                    return null;
                }
                DataRow dataRow = dtConstructionDataOne.Rows[0];
                // DataRow values are turned into strings with ToString, and a DBNull value gives
                // an empty string rather than null.
                DestinationConstructionInfo destinationConstructionInfo = new DestinationConstructionInfo(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["kyosai_keiyaku_name"].ToString(), dataRow["construction_code"].ToString(), dataRow["construction_name"].ToString(), dataRow["construction_starting_date"].ToString(), dataRow["construction_completion_date"].ToString(), dataRow["cutoff_date"].ToString(), dataRow["electronic_application_status"].ToString(), dataRow["site_id"].ToString(), Util.DbNullToZero(dataRow["site_id_sub_number"]), dataRow["jv_status"].ToString(), dataRow["branch_business_code"].ToString(), dataRow["multiple_construction_aggregation_status"].ToString(), dataRow["application_construction_code"].ToString());
                // Both ids are read after the switch to the destination company. The second call
                // names the destination's contract and branch codes explicitly.
                destinationConstructionInfo.CcusCompanyId = GetCcusCompanyId();
                destinationConstructionInfo.ProrateDestinationCcusCompanyId = GetCcusCompanyId(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString());
                // This attaches the destination's construction database as well. The switch is why
                // the database is reopened below before the working history query.
                AttachDbCompanyAndConstruction(ToJvDestinationConstructionInfo(destinationConstructionInfo));
                destinationConstructionInfo.IsPrimeConstruction = IsPrimeConstruction(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["construction_code"].ToString());
                // 画面は按分時にこれで按分先工事の就労実績を確かめる
                CurrentCondition.CurrentDbControl.OpenDb();
                // The query reuses hashMap, which still holds the destination's contract, branch
                // and construction codes. One or more monthly rows make HasWorkingHistory true.
                destinationConstructionInfo.HasWorkingHistory = 0 < _model.GetTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, hashMap).Rows.Count;
                return destinationConstructionInfo;
            });
        }

        /// <summary>
        /// 工事名を更新する。
        /// </summary>
        /// <param name="dataView">工事情報表示フレームのデータビュー。</param>
        public new void RefreshConstructionName(DataView dataView)
        {
            // Each row switches the database to the destination company and back, so this costs
            // one attach per row.
            foreach (DataRow dataRow in dataView.Table.Rows)
            {
                // GetConstructionInfoNow switches to that row's company database and back, once
                // per row.
                DestinationConstructionInfo constInfo = GetConstructionInfoNow(dataRow["prorate_destination_kyosai_keiyaku_code"].ToString(), dataRow["prorate_destination_branch_code"].ToString(), dataRow["prorate_destination_construction_code"].ToString());
                // A null result leaves the row as it is. Only a name that differs from the current
                // one is written back into the grid table.
                if (constInfo != null && dataRow["prorate_destination_construction_name"].ToString() != constInfo.ProrateDestinationConstructionName)
                {
                    dataRow["prorate_destination_construction_name"] = constInfo.ProrateDestinationConstructionName;
                }
            }
        }

        /// <summary>
        /// 按分処理履歴を取得する。
        /// </summary>
        public new DataTable GetDtProrateHistory(string savedCutoffDate = null)
        {
            // RunOnCurrentDb rethrows on failure, so this method never returns the initial null
            // because of an exception.
            DataTable dt = null;
            SetValuesToMap();
            // 指定された場合は、指定された締切年月日に置き換える。
            if (!string.IsNullOrEmpty(savedCutoffDate))
            {
                // This overwrites the cutoff date that SetValuesToMap put in Map. A null or empty
                // argument keeps the screen's own date.
                Map.Put("working_year_month_cutoff_date", savedCutoffDate);
            }
            RunOnCurrentDb(false, () => dt = _model.GetDtProrateHistory(CurrentCondition.CurrentDbControl, Map));
            return dt;
        }

        /// <summary>
        /// 按分先工事に就労実績（作業員月別）があるか。
        /// </summary>
        /// <param name="destinationConstructionInfo">按分先工事</param>
        /// <returns>あればtrue</returns>
        public bool CheckHasWorkingHistory(DestinationConstructionInfo destinationConstructionInfo)
        {
            // The destination info is passed as the last argument, so RunOnCompanyDb attaches the
            // destination's company and construction databases before the count query. Zero rows
            // give false.
            return RunOnCompanyDb(destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode, destinationConstructionInfo.ProrateDestinationBranchCode, destinationConstructionInfo.ProrateDestinationConstructionCode,
                hashMap => 0 < _model.GetTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, hashMap).Rows.Count, destinationConstructionInfo);
        }

        /// <summary>
        /// 按分先工事に按分元の現場IDと枝番（按分先の並び順に1から）を設定し、各工事に登録する。
        /// </summary>
        /// <param name="destinationConstructionInfoList">按分先工事</param>
        public void SetSiteIdSubNumberToDestinationConstruction(List<DestinationConstructionInfo> destinationConstructionInfoList)
        {
            // Sub-numbers follow list order starting at 1. For example, three destinations get 1,
            // 2 and 3, and each one gets this screen's SiteId.
            int siteIdSubNumber = 0;
            foreach (DestinationConstructionInfo destinationConstructionInfo in destinationConstructionInfoList)
            {
                siteIdSubNumber++;
                // The in-memory values are set before the database update. If an update throws,
                // entries already handled keep their new values and database rows, and the
                // exception propagates with no rollback.
                destinationConstructionInfo.SiteId = SiteId;
                destinationConstructionInfo.SiteIdSubNumber = siteIdSubNumber;
                RunOnCompanyDb(destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode, destinationConstructionInfo.ProrateDestinationBranchCode, destinationConstructionInfo.ProrateDestinationConstructionCode, hashMap =>
                {
                    // Each destination is updated in its own company database through hashMap,
                    // which RunOnCompanyDb has already loaded with that destination's contract,
                    // branch and construction codes.
                    hashMap.Put("site_id", SiteId);
                    hashMap.Put("site_id_sub_number", destinationConstructionInfo.SiteIdSubNumber.ToString());
                    hashMap.Put("updated_user", CurrentCondition.UserName);
                    _model.UpdateTmConstruction(CurrentCondition.CurrentDbControl, hashMap);
                    return true;
                });
            }
        }

        /// <summary>
        /// このビューモデルのタスクをバックグランドで開始する。
        /// </summary>
        private void StartThread(ThreadStart start)
        {
            // A background thread does not keep the process alive when the application exits.
            _Thread = new Thread(start)
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 現在のDBを開いて処理を行い、閉じる。withTransactionがtrueならトランザクション内で行い、
        /// 例外時はロールバックする。例外はログに書いて呼び出し元へ投げ直す。
        /// </summary>
        private void RunOnCurrentDb(bool withTransaction, Action action)
        {
            // The order is open, begin (optional), action, commit (optional). The finally block
            // closes the database on every path.
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();
                if (withTransaction)
                {
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                }

                action();

                if (withTransaction)
                {
                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rollback is attempted only when a transaction was requested. The bare throw
                // rethrows the original exception with its stack trace.
                if (withTransaction)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                }
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 指定された会社のDB（constructionInfoを渡せばその工事DBも）へ切り替えて開き、その会社・工事のキーを入れたマップで処理を行う。
        /// 終わったら（例外時も）DBを閉じ、選択中の工事とDBへ戻す。
        /// </summary>
        private T RunOnCompanyDb<T>(string kyosaiKeiyakuCode, string branchCode, string constructionCode, Func<HashMap, T> action, DestinationConstructionInfo constructionInfo = null)
        {
            // RunOnCompanyDb is used for reads and single-row updates. Any exception is logged and
            // rethrown to the caller.
            try
            {
                // The current selection is saved because AttachDbCompany switches CurrentCondition
                // to another company's database. finally restores it on every path.
                CurrentCondition.SaveInstance();

                // With no construction info only the company database is attached. Otherwise the
                // construction's database is attached too.
                if (constructionInfo == null)
                {
                    AttachDbCompany(kyosaiKeiyakuCode, branchCode);
                }
                else
                {
                    AttachDbCompanyAndConstruction(ToJvDestinationConstructionInfo(constructionInfo));
                }

                CurrentCondition.CurrentDbControl.OpenDb();

                // Callers' queries rely on these three keys being present in the map they receive.
                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                hashMap.Put("branch_code", branchCode);
                hashMap.Put("construction_code", constructionCode);
                return action(hashMap);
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
                // The connection is closed while CurrentCondition still points at the other
                // company, so the switched connection is the one that gets closed. The saved
                // selection is restored only after that.
                CurrentCondition.CurrentDbControl.CloseDb();

                CurrentCondition.LoadInstance();
                // This runs after LoadInstance, so it works with the restored selection.
                ChangeAttachFileAndSaveToXml();
            }
        }

        /// <summary>
        /// 按分先工事情報を、継承元の処理へ渡すためJV受注者工事情報に写す。
        /// </summary>
        private static JvDestinationConstructionInfo ToJvDestinationConstructionInfo(DestinationConstructionInfo info)
        {
            // The positional arguments follow the JvDestinationConstructionInfo constructor order.
            // SiteIdSubNumber becomes a string, and the fourteenth argument is always an empty
            // string.
            return new JvDestinationConstructionInfo(info.ProrateDestinationKyosaiKeiyakuCode, info.ProrateDestinationBranchCode, info.ProrateDestinationKyosaiKeiyakuName, info.ProrateDestinationConstructionCode,
                info.ProrateDestinationConstructionName, info.ConstructionStartingDate, info.ConstructionCompletionDate, info.CutoffDate, info.ElectronicApplicationStatus, info.SiteId,
                info.SiteIdSubNumber.ToString(), info.JvStatus, info.BranchBusinessCode, string.Empty,
                info.MultipleConstructionAggregationStatus, info.ProrateDestinationApplicationConstructionCode)
            {
                ProrateDestinationCcusCompanyId = info.ProrateDestinationCcusCompanyId,
                InputProrateStamps = info.InputProrateStamps,
                CcusCompanyId = info.CcusCompanyId,
                IsPrimeConstruction = info.IsPrimeConstruction
            };
        }

        /// <summary>
        /// バックグランド処理の共通の流れ。開始イベント（プログレスバー表示）を通知して処理を行い、
        /// 例外時はログに書いて（rollbackOnErrorなら）ロールバックする。
        /// 最後にDBを閉じ、プログレスバーが1秒は見えるよう待ってから、例外時はエラーイベントを、そうでなければ完了を通知する。
        /// </summary>
        private void RunWithProgressBar(int startEvent, Action work, int errorEvent, bool rollbackOnError, Action notifyDone)
        {
            // The start time is used in finally to work out how long the progress bar has been
            // shown.
            DateTime clockStart = DateTime.Now;
            bool failed = false;
            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(startEvent);

                // The work must open the database itself. finally closes it whether or not the
                // work ran.
                work();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Only callers that begin a transaction pass true, which keeps a rollback from
                // being attempted on a connection that has no transaction.
                if (rollbackOnError)
                {
                    CurrentCondition.CurrentDbControl.RollbackTransaction();
                }
                // The error event is sent in finally after the wait, instead of the completion
                // event.
                failed = true;
            }
            finally
            {
                // Exceptions from the work stop here and are not rethrown, because the background
                // thread has no caller to receive them. The form learns of a failure only through
                // errorEvent.
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int ws = 1000 - (int)DateTime.Now.Subtract(clockStart).TotalMilliseconds;
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                // On success only notifyDone runs, and it chooses which completion event to raise
                // and with what argument.
                if (failed)
                {
                    EventDelegation(errorEvent);
                }
                else
                {
                    //メッセージ処理
                    //メッセージキューの最終行に積む
                    notifyDone();
                }
            }
        }

        /// <summary>
        /// 分割情報一時データデータテーブルを取得（バックグランド）。
        /// </summary>
        private void GetDtTwDestinationConstructionTemp()
        {
            // This is a read-only query, so there is no transaction and no rollback. A failure
            // raises iErrorOther.
            RunWithProgressBar(EventShowProgressBarOnSearchTemp, () =>
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                DtTwDestinationConstructionTemp = _model.GetDtTwDestinationConstructionTemp(CurrentCondition.CurrentDbControl);
            }, iErrorOther, false, () => EventDelegation(EventSearchTempComplete));
        }

        /// <summary>
        /// 按分処理を1トランザクションで実行する（バックグランド）。共通会社IDを取得してDBを開き、
        /// 直近の前回分の按分作業テーブルをクリアしてから、prorate（引数は共通会社ID）を行う。
        /// </summary>
        private void RunProration(Action<string> prorate, int doneEvent)
        {
            RunWithProgressBar(EventShowProgressBarOnProration, () =>
            {
                // The CCUS company id is fetched before the database is opened and the transaction
                // begins, then passed to prorate.
                string ccusCompanyId = GetCcusCompanyId();

                CurrentCondition.CurrentDbControl.OpenDb();

                // Clearing the old results and writing the new ones happen in one transaction. A
                // failure therefore rolls back to the previous results, because rollbackOnError is
                // true below.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 直近の前回分の按分作業テーブルをクリアする。
                _model.DeleteAllOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl);
                _model.DeleteAllProrateResult(CurrentCondition.CurrentDbControl);

                prorate(ccusCompanyId);

                // The commit is the work's last step, so the done event is raised only after the
                // results are committed.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }, ErrorProration, true, () => EventDelegation(doneEvent));
        }

        /// <summary>
        /// 10/1分割の期間を求める。前半は締切期間の開始日（cutoffFrom）からその月末（endOfMonth）まで、
        /// 後半は月末の翌日から締切年月日（cutoffDate）まで。例：締切年月日 2020/10/20、締日 20 なら
        /// 前半 09/21～09/30、後半 10/01～10/20。
        /// </summary>
        private void GetSpecialZipSplitSpan(out DateTime cutoffDate, out DateTime cutoffFrom, out DateTime endOfMonth)
        {
            // .Value throws if WorkingYearMonthCutoffDate does not parse as a date.
            cutoffDate = BrisaTra.Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate).Value;
            DateTime tmpCutoffTo;
            // int.Parse throws if the selected construction's cutoff day is not a number. The
            // cutoff period's end is not needed here.
            BrisaTra.Util.GetCutoffDate(cutoffDate, int.Parse(CurrentCondition.SelectedConstructionCutoffDay), out cutoffFrom, out tmpCutoffTo);
            // endOfMonth is the last day of the month that contains cutoffFrom, and it is the
            // first part's end date.
            endOfMonth = BrisaTra.Util.GetEndOfMonth(cutoffFrom).Date;
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplit(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            // The whole split proration runs inside RunProration's single transaction, including
            // the WK2 clears and inserts.
            RunProration(ccusCompanyId =>
            {
                DateTime cutoffDate, cutoffFrom, endOfMonth;
                GetSpecialZipSplitSpan(out cutoffDate, out cutoffFrom, out endOfMonth);
                // dayTo is the day-of-month on which the cutoff period starts, for example 21.
                // Days from dayTo to 31 belong to the start month, and days 1 up to dayTo−1 belong
                // to the following month.
                int dayTo = cutoffFrom.Day;

                // タスクスレッド時の前年度按分作業WK2クリア
                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                // The WK2 tables hold the second-part work. They are cleared and then seeded from
                // the originals inside the same transaction as the main tables.
                modelDenshi.DeleteAllProrateResultWk2(CurrentCondition.CurrentDbControl);

                // タスクスレッド時の前年度按分作業WK2クリア
                modelDenshi.DeleteAllTwProrateDestinationConstructionWk2(CurrentCondition.CurrentDbControl);
                // 今年度按分作業WK２に項目付きデータを挿入する。
                modelDenshi.InsertTwProrateDestinationConstructionWk2FromOriginal(CurrentCondition.CurrentDbControl, CurrentCondition);

                // Map is refreshed just before the daily queries, after the WK2 seeding.
                SetValuesToMap();

                // 月度按分データを月下半分対象として按分する。
                // The first part writes to the normal result tables and records the stamps used
                // per destination in the WK2 destination table. The second part's quotas are read
                // back from there.
                DataTable dtWhDaily = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, Enumerable.Range(dayTo, 32 - dayTo).ToList(), endOfMonth.ToString("yyyyMM"));
                // The first part is prorated onto the full destination quotas. Each assignment is
                // passed on to the WK2 destination table through the callback in ProrateMonthHalf.
                ProrateMonthHalf(targetConstInfoNowList, dtWhDaily, ccusCompanyId, modelDenshi, MonthHalfEnum.MonthFirstHalf);

                // The second-part list is rebuilt on every run, so an export always sees the
                // quotas from the latest special proration.
                _targetConstInfoNowListWk2 = new List<DestinationConstructionInfo>();
                DataTable dtTwDestinationConstructionTempWk2 = modelDenshi.GetDtTwDestinationConstructionTempWk2(CurrentCondition.CurrentDbControl, CurrentCondition);
                // Only destinations with a nonzero quota left for the second part are carried
                // forward. Each list entry's InputProrateStamps is overwritten in place with that
                // figure.
                foreach (DataRow dRow in dtTwDestinationConstructionTempWk2.Rows)
                {
                    if ((dRow["input_prorate_stamps"] != DBNull.Value) && (BrisaTra.Util.DbNullToStringEmpty(dRow["input_prorate_stamps"]) != "0"))
                    {
                        // FirstOrDefault returns null when a WK2 row has no matching entry in
                        // _targetConstInfoNowList, and the next line would then throw. The WK2
                        // table is expected to be seeded from the same destinations.
                        DestinationConstructionInfo infoWk2ForProrate = _targetConstInfoNowList.Where(x => x.ProrateDestinationKyosaiKeiyakuCode == dRow["prorate_destination_kyosai_keiyaku_code"].ToString()
                        && x.ProrateDestinationBranchCode == dRow["prorate_destination_branch_code"].ToString()
                        && x.ProrateDestinationConstructionCode == dRow["prorate_destination_construction_code"].ToString()).FirstOrDefault();
                        infoWk2ForProrate.InputProrateStamps = int.Parse(dRow["input_prorate_stamps"].ToString());
                        // The objects added are the same instances held in
                        // _targetConstInfoNowList, not copies. Both lists therefore see the
                        // second-part quota afterwards.
                        _targetConstInfoNowListWk2.Add(infoWk2ForProrate);
                    }
                }

                // 月度按分データを月上半分対象として按分する。

                // When nothing is left for the second part, _targetConstInfoNowListWk2 stays
                // empty. The export step checks that same count to skip the second set of ZIP
                // files.
                if (0 < _targetConstInfoNowListWk2.Count)
                {
                    // Range(1, dayTo − 1) covers days 1 through dayTo − 1. For example, with dayTo
                    // 21 it gives days 1 to 20. When dayTo is 1 the range is empty. The month key
                    // is the cutoff date's month.
                    dtWhDaily = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, Enumerable.Range(1, dayTo - 1).ToList(), cutoffDate.ToString("yyyyMM"));
                    // 調整日数は後半に加える
                    DataTable dtWhMonthlyAdjustmentDays = _model.GetDtWhMonthlyAdjustmentDays(CurrentCondition.CurrentDbControl, Map);
                    // These eleven columns identify a worker row and must match in both tables.
                    // They are compared as strings.
                    string[] keys = { "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code", "own_kyosai_keiyaku_code", "own_branch_code",
                        "receiver_kyosai_keiyaku_code", "receiver_branch_code", "reporter_kyosai_keiyaku_code", "reporter_branch_code", "kyosai_worker_code" };
                    foreach (DataRow dRowMonthly in dtWhMonthlyAdjustmentDays.Rows)
                    {
                        // Only the first daily row that matches on all keys receives the
                        // adjustment. An adjustment with no matching daily row is not applied.
                        DataRow dRowDaily = dtWhDaily.AsEnumerable().FirstOrDefault(x => keys.All(k => x[k].ToString() == dRowMonthly[k].ToString()));
                        if (dRowDaily != null)
                        {
                            // For example, 5 stamps in the second part plus 2 adjustment days
                            // gives 7 stamps to prorate for that worker.
                            dRowDaily["total_stamps"] = int.Parse(dRowDaily["total_stamps"].ToString()) + int.Parse(dRowMonthly["adjustment_days"].ToString());
                        }
                    }
                    // The second part is prorated only onto destinations with a remaining quota,
                    // and its results go to the WK2 result table.
                    ProrateMonthHalf(_targetConstInfoNowListWk2, dtWhDaily, ccusCompanyId, modelDenshi, MonthHalfEnum.MonthSecondHalf);
                }
            }, EventProrationSpecialZipSplitDone);
        }

        /// <summary>
        /// 按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProration(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            RunProration(ccusCompanyId =>
            {
                // 按分元工事の締切年月日の作業員ごとの日数を按分作業テーブルへ格納する。
                SetValuesToMap();
                // Every monthly row is stored, including workers with zero stamps. Unlike
                // ProrateMonthHalf, no rows are filtered out here.
                DataTable dtWhMonthly = _model.GetDtWhMonthly(CurrentCondition.CurrentDbControl, Map);
                // Sequence numbers start at 1 and follow the order of the monthly query's rows.
                int seqNumber = 1;
                foreach (DataRow dRowMonthly in dtWhMonthly.Rows)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowMonthly, seqNumber);
                    seqNumber++;
                }

                // The worker rows are read back from the work table just filled, and their order
                // decides which destination each worker's days go to.
                ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl), ccusCompanyId, null);
            }, EventProrationDone);
        }

        /// <summary>
        /// 按分元の作業員ごとの日数を按分作業テーブル（denshiModelを渡せばWK2）へ格納する。
        /// この画面の月報・日報の検索結果には按分先とCCUS事業者IDの列がないため、それらは空で登録する。
        /// </summary>
        private void InsertToOriginationKyosaiWorkerStamps(DataRow dRowMonthly, int seqNumber, DenshiFileExportFormModel denshiModel = null)
        {
            // Map is shared with the rest of the view model. Each call overwrites every key it
            // uses, so values from earlier rows do not carry over.
            Map.Put("seq_number", seqNumber.ToString());
            foreach (string column in new[] { "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code", "own_kyosai_keiyaku_code", "own_branch_code",
                "receiver_kyosai_keiyaku_code", "receiver_branch_code", "reporter_kyosai_keiyaku_code", "reporter_branch_code", "row_number", "kyosai_worker_code", "technician_id", "last_name", "first_name", "total_stamps" })
            {
                // The DataRow indexer throws if a listed column is missing from the query result,
                // so both the monthly and daily queries must return all of these columns.
                Map.Put(column, dRowMonthly[column].ToString());
            }
            foreach (string column in new[] { "prorate_destination_kyosai_keiyaku_code", "prorate_destination_branch_code", "prorate_destination_construction_code", "first_ccus_company_id", "own_ccus_company_id", "business_consign_flg" })
            {
                Map.Put(column, string.Empty);
            }
            // ccus_import_flg is "1" only when input_type is "2", and "0" for any other value. The
            // raw input_type is stored as well.
            Map.Put("ccus_import_flg", dRowMonthly["input_type"].ToString() == "2" ? "1" : "0");
            Map.Put("input_type_monthly", dRowMonthly["input_type"].ToString());
            // No model means the main work table. Passing the DenshiFileExportFormModel sends the
            // row to the WK2 table instead.
            if (denshiModel == null)
            {
                _model.InsertOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl, Map);
            }
            else
            {
                denshiModel.InsertOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl, Map);
            }
        }

        /// <summary>
        /// 特殊ZIP分割：片方の期間の作業員ごとの日数（0日の作業員は除く）を按分作業テーブルへ格納して按分する。
        /// 前半は通常の按分結果に書き、按分した日数をWK2の按分先から差し引く。後半は前半で残った按分先の日数へ按分し、WK2に書く。
        /// </summary>
        private void ProrateMonthHalf(List<DestinationConstructionInfo> targetConstInfoNowList, DataTable dtWhDaily, string ccusCompanyId, DenshiFileExportFormModel modelDenshi, MonthHalfEnum monthHalf)
        {
            int seqNumber = 1;
            foreach (DataRow dRowDaily in dtWhDaily.Rows)
            {
                // Workers with zero stamps are skipped and use no sequence number. int.Parse
                // throws if total_stamps is empty or not a number.
                if (int.Parse(dRowDaily["total_stamps"].ToString()) != 0)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowDaily, seqNumber, monthHalf == MonthHalfEnum.MonthFirstHalf ? null : modelDenshi);
                    seqNumber++;
                }
            }
            // A sequence number still at 1 means nothing was stored, so no proration runs. For the
            // first part, the WK2 destination table then keeps its seeded quotas.
            if (seqNumber == 1)
            {
                return;
            }

            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                // Each assignment is reported to UpdateTwProrateDestinationConstructionWk2 along
                // with the destination and its stamp count. That is how the WK2 destination table
                // gets the figures that decide the second-part quotas.
                ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl), ccusCompanyId, null,
                    (targetConstInfoNow, stamps) => modelDenshi.UpdateTwProrateDestinationConstructionWk2(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, stamps));
            }
            else
            {
                // The second part reads its workers from the WK2 origin table filled just above.
                // The results are written through the WK2 model, with no callback.
                ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl), ccusCompanyId, modelDenshi);
            }
        }

        /// <summary>
        /// 作業員の日数を、按分先工事の表示順に按分日数（InputProrateStamps）が埋まるまで割り当てる。
        /// 1人の日数が按分先の残りを超える場合は、残りを次の按分先へ回す。
        /// </summary>
        /// <param name="targetConstInfoNowList">按分先工事</param>
        /// <param name="dtWorkerStamps">按分元の作業員ごとの日数</param>
        /// <param name="ccusCompanyId">CCUS事業者ID</param>
        /// <param name="denshiModel">WK2に書く場合のモデル（nullなら通常の按分結果）</param>
        /// <param name="onProrated">按分先ごとに割り当てた日数の通知</param>
        private void ProrateWorkerStamps(List<DestinationConstructionInfo> targetConstInfoNowList, DataTable dtWorkerStamps, string ccusCompanyId,
            DenshiFileExportFormModel denshiModel, Action<DestinationConstructionInfo, int> onProrated = null)
        {
            // constZansu is the quota left for the current destination. An empty destination list
            // leaves it at 0, and the while loop never runs because the index check fails.
            int destConstIdx = 0;
            int constZansu = 0 < targetConstInfoNowList.Count ? targetConstInfoNowList[0].InputProrateStamps : 0;
            int nSeqNumberWkProDest = 0;
            foreach (DataRow dRowWorkerStamps in dtWorkerStamps.Rows)
            {
                int workerStampNow = int.Parse(dRowWorkerStamps["total_stamps"].ToString());
                // Example: quotas of 5 and 3, and workers with 4 and 6 stamps. The first worker
                // gives 4 to destination 0, leaving 1. The second gives 1 to destination 0, then 3
                // to destination 1, and its last 2 stamps go nowhere once the index passes the end
                // of the list.
                while (0 < workerStampNow && destConstIdx < targetConstInfoNowList.Count)
                {
                    // A destination whose quota is 0, or whose quota has just been used up, is
                    // skipped by moving to the next one without writing a row.
                    if (constZansu == 0)
                    {
                        destConstIdx++;
                        constZansu = destConstIdx < targetConstInfoNowList.Count ? targetConstInfoNowList[destConstIdx].InputProrateStamps : 0;
                        continue;
                    }
                    DestinationConstructionInfo targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                    int stamps = Math.Min(constZansu, workerStampNow);
                    // This number counts result rows across all workers in this call, starting at
                    // 1. It is not reset per worker or per destination.
                    nSeqNumberWkProDest++;
                    if (denshiModel == null)
                    {
                        InsertProrateResult(ToJvDestinationConstructionInfo(targetConstInfoNow), dRowWorkerStamps, stamps, ccusCompanyId, nSeqNumberWkProDest);
                    }
                    else
                    {
                        InsertProrateResultWk2(denshiModel, ToJvDestinationConstructionInfo(targetConstInfoNow), dRowWorkerStamps, stamps, ccusCompanyId, nSeqNumberWkProDest);
                    }
                    // The callback runs after the result row is written and is given exactly the
                    // stamps just assigned.
                    onProrated?.Invoke(targetConstInfoNow, stamps);
                    constZansu -= stamps;
                    workerStampNow -= stamps;
                }
            }
        }

        /// <summary>
        /// ZIP作成・出力処理を実行し（バックグランド）、成功したら按分履歴（按分種別"1"）と操作履歴を記録する。
        /// 最後に、エラーならエラーイベントを、成功なら完了イベント（doneArgumentがあればその値を添えて）を通知する。
        /// </summary>
        /// <param name="generate">ZIP作成処理（エラー時はメッセージIDを返す）</param>
        private void RunExportZip(string sendEndDate, Func<string> generate, int doneEvent, Func<string> doneArgument)
        {
            // err is captured by both lambdas, so the completion callback sees what generate
            // returned.
            string err = string.Empty;
            RunWithProgressBar(EventShowProgressBarOnCreateZip, () =>
            {
                err = generate();
                // An error code returned by generate is not an exception, so no rollback happens.
                // The history is simply not written, and the callback below reports the code.
                if (string.IsNullOrEmpty(err))
                {
                    CurrentCondition.CurrentDbControl.OpenDb();
                    // The prorate history insert and the operation history run in one transaction,
                    // which RunWithProgressBar rolls back if either throws.
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    HashMap addHis = new HashMap();
                    addHis.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    addHis.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    addHis.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    // The history is keyed by the selected construction, with the send end date
                    // stored as the cutoff date.
                    addHis.Put("working_year_month_cutoff_date", sendEndDate);
                    addHis.Put("prorate_type", "1");
                    addHis.Put("number_of_times", "1");
                    addHis.Put("registered_user", CurrentCondition.UserName);
                    _model.InsertProrateHistory(CurrentCondition.CurrentDbControl, addHis);

                    AddActionMultipleConstructionProration(CurrentCondition.SelectedConstructionCode, CurrentCondition.CurrentDbControl);

                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
            }, iErrorOther, true, () =>
            {
                // An error ID from generate raises ErrorCreateZip with that ID. iErrorOther is
                // used only when an exception is thrown.
                if (!string.IsNullOrEmpty(err))
                {
                    EventDelegation(ErrorCreateZip, err);
                }
                else if (doneArgument == null)
                {
                    EventDelegation(doneEvent);
                }
                else
                {
                    // doneArgument runs only here, after generate has finished, so it reads the
                    // final value set during generation.
                    EventDelegation(doneEvent, doneArgument());
                }
            });
        }

        /// <summary>
        /// ZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZip(List<DestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // A null doneArgument makes the completion event go out with no argument.
            RunExportZip(sendEndDate, () => GenerateZip(outputFolder, targetConstInfoNowList, sendStartDate, sendEndDate, stPassWord), EventCreateZipDone, null);
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードでZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZipForSpecialZipSplit(List<DestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // The same first-part and second-part boundaries used for proration, formatted as
            // yyyyMMdd for file generation. Parsing happens before the background run's try.
            DateTime cutoffDate, cutoffFrom, endOfMonth;
            GetSpecialZipSplitSpan(out cutoffDate, out cutoffFrom, out endOfMonth);
            // This stays None when neither part produced a ZIP, and the done event then carries
            // None's numeric value.
            DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.None;
            RunExportZip(sendEndDate, () =>
            {
                // The temp workspace is cleared before the two subfolders are created. Each part's
                // files are gathered in its own subfolder.
                _model.ClearWorkSpace(CurrentCondition, true);

                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                // The part subfolders are created and assigned to the model only when
                // IsSpecialZipSplit is set. Per-destination generation reads the folder paths from
                // the model.
                if (IsSpecialZipSplit)
                {
                    modelDenshi.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfBeforeAmendmentDate);
                    modelDenshi.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfAfterAmendmentDate);
                }

                // Both lists are reset for each export, so the split type reflects only this run's
                // ZIP files.
                ZipFileListMonthFirstHalf = new List<FileInfo>();
                ZipFileListMonthSecondHalf = new List<FileInfo>();
                // Both sets of ZIP files go into one timestamped folder, so repeated exports do
                // not overwrite each other.
                string outputFolderForSpecialCase = Path.Combine(outputFolder, string.Format("{0}_一現場複数工事按分", ApplicationCommon.GetNowYmdhmsShort()));
                Directory.CreateDirectory(outputFolderForSpecialCase);
                // The first part covers cutoffFrom through endOfMonth, and it runs on
                // _targetConstInfoNowList with the quotas that list holds now.
                string err = GenerateZipForSpecialZipSplitMonthHalf(targetConstInfoNowList, cutoffFrom.ToString("yyyyMMdd"), endOfMonth.ToString("yyyyMMdd"), cutoffDate, stPassWord, MonthHalfEnum.MonthFirstHalf, modelDenshi, outputFolderForSpecialCase);
                // This depends on _targetConstInfoNowListWk2 set by the special proration run.
                // Calling this export without that run would hit a null list.
                if (string.IsNullOrEmpty(err) && 0 < _targetConstInfoNowListWk2.Count)
                {
                    // The second part starts the day after endOfMonth and ends on the cutoff date.
                    // For example, if endOfMonth is day 30, it starts on day 1 of the next month.
                    err = GenerateZipForSpecialZipSplitMonthHalf(_targetConstInfoNowListWk2, endOfMonth.AddDays(1).ToString("yyyyMMdd"), cutoffDate.ToString("yyyyMMdd"), cutoffDate, stPassWord, MonthHalfEnum.MonthSecondHalf, modelDenshi, outputFolderForSpecialCase);
                }

                // Reports which parts actually produced ZIP files. The form receives the enum's
                // numeric value as a string.
                if (0 < ZipFileListMonthFirstHalf.Count && 0 < ZipFileListMonthSecondHalf.Count)
                {
                    // Both parts must have produced at least one ZIP for Both. Otherwise the
                    // single part that did gives AfterOnly or BeforeOnly.
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.Both;
                }
                else if (0 < ZipFileListMonthSecondHalf.Count)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.AfterOnly;
                }
                else if (0 < ZipFileListMonthFirstHalf.Count)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.BeforeOnly;
                }
                // On an error code the history insert is skipped and the form gets ErrorCreateZip.
                return err;
            }, EventCreateZipSpecialZipSplitDone, () => ((int)splitTypeActually).ToString());
        }

        /// <summary>
        /// 按分先工事ごとに、その会社・工事のDBへ切り替えて開き、ファイルを作る。
        /// 最初にエラーになった按分先で止める（それまでに作ったZIPは残る）。
        /// </summary>
        /// <param name="generateOne">按分先1件分の作成処理（エラー時はメッセージIDを返す）</param>
        /// <returns>エラー時はメッセージID、正常時は空文字。</returns>
        private string GenerateForEachDestination(List<DestinationConstructionInfo> targetConstInfoNowList, Func<DestinationConstructionInfo, string> generateOne, bool clearWorkSpaceFirst)
        {
            // err stays empty when the list is empty, so nothing is generated and success is
            // returned.
            string err = string.Empty;
            try
            {
                //アプリケーションコモンメンバの一時退避
                CurrentCondition.SaveInstance();

                // Only the normal export clears the workspace here. The special export clears it
                // itself before creating the part subfolders.
                if (clearWorkSpaceFirst)
                {
                    // 作業場所の確保。
                    _model.ClearWorkSpace(CurrentCondition, true);
                }

                // Each destination switches CurrentCondition and its database to that company.
                // SaveInstance/LoadInstance around the loop restore the selected construction
                // afterwards.
                foreach (DestinationConstructionInfo targetConstInfoNow in targetConstInfoNowList)
                {
                    try
                    {
                        // Each destination's company and construction database is attached before
                        // its files are generated, so the generator reads that destination's data.
                        AttachDbCompanyAndConstruction(ToJvDestinationConstructionInfo(targetConstInfoNow));
                        CurrentCondition.CurrentDbControl.OpenDb();

                        err = generateOne(targetConstInfoNow);
                        if (!string.IsNullOrEmpty(err))
                        {
                            // Returning from inside the loop still runs the inner finally, which
                            // closes the database, and the outer finally, which restores the
                            // selection. Files made for earlier destinations are kept.
                            return err;
                        }
                    }
                    finally
                    {
                        // Closing after each destination means only one destination's connection
                        // is open at any time.
                        CurrentCondition.CurrentDbControl.CloseDb();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any exception during generation is reported as code "W0143", the same code used
                // for file-generation and compress failures.
                return "W0143";
            }
            finally
            {
                // This runs on every path, including the early return and the exception path, so
                // the screen's own construction is always selected again.
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            return err;
        }

        /// <summary>
        /// ZIP作成。
        /// </summary>
        private string GenerateZip(string outputFolder, List<DestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // One timestamp names both the output folder and every ZIP in this run, so every file
            // from one export shares the same time.
            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();
            string outputFolderForEverything = Path.Combine(outputFolder, string.Format("{0}_一現場複数工事按分", nowDateYmdhms));
            Directory.CreateDirectory(outputFolderForEverything);

            return GenerateForEachDestination(targetConstInfoNowList, targetConstInfoNow =>
            {
                // The ZIP is made only if the CSV step returned no error ID.
                string err = GenerateCsvWorkingHistory(outputFolderForEverything, ToJvDestinationConstructionInfo(targetConstInfoNow), sendStartDate, sendEndDate);
                if (string.IsNullOrEmpty(err))
                {
                    err = GenerateZipWorkingHistory(outputFolderForEverything, targetConstInfoNow, nowDateYmdhms, stPassWord);
                }
                if (string.IsNullOrEmpty(err))
                {
                    // 作業場所の再確保。
                    _model.ClearWorkSpace(CurrentCondition, true);
                }
                return err;
            }, true);
        }

        /// <summary>
        /// 10/1分割、ZIP作成。
        /// </summary>
        private string GenerateZipForSpecialZipSplitMonthHalf(List<DestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, DateTime cutoffDt, string stPassWord, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel, string targetDir)
        {
            // Each part takes its own timestamp for its ZIP names, while both parts share the one
            // output folder made by the caller.
            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();

            return GenerateForEachDestination(targetConstInfoNowList, targetConstInfoNow =>
            {
                // The part decides which subfolder gets checked for CSV files and then cleared.
                string tmpDir = monthHalf == MonthHalfEnum.MonthFirstHalf ? denshiModel.TempFolderOfBeforeAmendmentDate : denshiModel.TempFolderOfAfterAmendmentDate;
                string err = GenerateCsvWorkingHistoryForSpecialZipSplitMonthHalf(targetDir, ToJvDestinationConstructionInfo(targetConstInfoNow), sendStartDate, sendEndDate, cutoffDt, monthHalf, denshiModel);
                // A destination with no CSV files for this part gets no ZIP and no history
                // entry, which keeps it out of the file lists.
                if (string.IsNullOrEmpty(err) && 0 < new DirectoryInfo(tmpDir).GetFiles().Length)
                {
                    err = GenerateZipWorkingHistory(targetDir, targetConstInfoNow, nowDateYmdhms, stPassWord, monthHalf, denshiModel);
                }
                if (string.IsNullOrEmpty(err))
                {
                    // The subfolder for the current part is emptied after each destination.
                    denshiModel.ClearWorkDirectory(tmpDir);
                }
                return err;
            }, false);
        }

        /// <summary>
        /// 按分結果連携ファイルのZIPファイルを出力し、ファイル履歴（種別"38"）に記録するメソッド。
        /// monthHalfを指定した場合（10/1分割）は、その期間の作業フォルダーを圧縮し、ファイル名に期間を付け、その期間のZIPリストへ加える。
        /// </summary>
        private string GenerateZipWorkingHistory(string targetDir, DestinationConstructionInfo targetConstInfoNow, string stDateNow, string stPassWord, MonthHalfEnum? monthHalf = null, DenshiFileExportFormModel denshiModel = null)
        {
            // With no part given, TargetFolderPath keeps whatever this constructor sets from the
            // temporary directory. Only the split parts point it at their own subfolder.
            ZipFileArchiver.ZipFileArchive fileArchive = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            string monthStr = string.Empty;
            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                fileArchive.TargetFolderPath = denshiModel.TempFolderOfBeforeAmendmentDate;
                // The suffix is appended to the name with a leading space before the extension, so
                // the two parts' ZIPs for one destination get different file names.
                monthStr = " 9月30日まで";
            }
            else if (monthHalf == MonthHalfEnum.MonthSecondHalf)
            {
                fileArchive.TargetFolderPath = denshiModel.TempFolderOfAfterAmendmentDate;
                monthStr = " 10月1日以降";
            }

            //ZIPを保存するファイルパスを作る（同じ会社の工事が複数あっても別のファイルになるよう工事コードを付ける）
            string zipPath = Path.Combine(targetDir, string.Format("就労実績情報電子申請用_{0}_{1}_{2}", BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(targetConstInfoNow.ProrateDestinationKyosaiKeiyakuName), targetConstInfoNow.ProrateDestinationConstructionCode, BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stDateNow) + monthStr + stExtensionZip));

            // A result above zero counts as a failed compress. The ZIP file name is made from the
            // destination name, its construction code and a timestamp, with characters that are not allowed in paths
            // removed.
            if (0 < fileArchive.ExecuteCompress(zipPath, stPassWord, "shift_jis"))
            {
                return "W0143";
            }

            // These lists decide the split type that the export reports back to the form.
            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                // A ZIP is added to a part list only after the compress succeeds, so the lists
                // hold only files that were actually created.
                ZipFileListMonthFirstHalf.Add(new FileInfo(zipPath));
            }
            else if (monthHalf == MonthHalfEnum.MonthSecondHalf)
            {
                ZipFileListMonthSecondHalf.Add(new FileInfo(zipPath));
            }

            // A new history view model is made for each ZIP, and the history is filed under the
            // screen's selected contractor, not the destination.
            IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
            ioFileHistoryFormVM.Map.Put("password", string.Empty);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            ioFileHistoryFormVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            // Every successful ZIP is recorded in the file history as type "38".
            ioFileHistoryFormVM.ExportFileHistory("38", new string[] { zipPath });
            // An empty string tells the caller that this destination succeeded, so generation
            // moves on to the next one.
            return string.Empty;
        }
    }
}
