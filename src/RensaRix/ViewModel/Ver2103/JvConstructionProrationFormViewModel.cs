/*
 * Backs the JV construction proration screen. It loads and edits the split-destination and
 * request-company work tables through JvConstructionProrationFormModel, runs the stamp allocation,
 * and writes password-protected result ZIPs. The short public methods follow one pattern: open
 * CurrentCondition.CurrentDbControl, wrap writes in a transaction, log and rethrow failures, and
 * close in finally; most first call SetValuesToMap, which writes the origin keys and
 * WorkingYearMonthCutoffDate into the shared Map. The long jobs run on background threads and
 * report through EventDelegation: a progress-bar code first, then, after at least one second, a
 * completion or error code. Export reads the destination list stored when proration was started,
 * so proration must run first.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Model;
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
    /// 分割比率入力画面　ViewModelクラス。
    /// </summary>
    public class JvConstructionProrationFormViewModel : BaseViewModel
    {
        // ここから　BackgroundWorkerにより定数のタスクスレッド
        /// <summary>
        /// イベント：分割情報一時データが存在する場合のプログレスバー表示。
        /// </summary>
        public const int EventShowProgressBarOnSearchTemp = 5000;

        /// <summary>
        /// イベント：分割情報
        /// tw_destination_construction_temp（JV工事按分提案連携向け分割情報一時データ）
        /// 取得処理完了。
        /// </summary>
        public const int EventSearchTempComplete = 0;

        /// <summary>
        /// イベント：按分処理開始し、プログレスバー表示。
        /// </summary>
        public const int EventShowProgressBarOnProration = 5001;

        /// <summary>
        /// イベント：按分処理完了。
        /// </summary>
        public const int EventProrationDone = 2;

        /// <summary>
        /// イベント：按分処理完了（特定の場合：10/1分割）。
        /// </summary>
        public const int EventProrationSpecialZipSplitDone = 3;

        /// <summary>
        /// エラー：按分処理
        /// </summary>
        public const int ErrorProration = 20;

        /// <summary>
        /// イベント：按分結果情報からZIP作成処理開始し、プログレスバー表示。
        /// </summary>
        public const int EventShowProgressBarOnCreateZip = 101;

        /// <summary>
        /// イベント：按分結果情報からZIP作成処理完了。
        /// </summary>
        public const int EventCreateZipDone = 10;

        /// <summary>
        /// イベント：按分結果情報からZIP作成処理完了（特定の場合：10/1分割）。
        /// </summary>
        public const int EventCreateZipSpecialZipSplitDone = 12;

        /// <summary>
        /// エラー：按分結果情報からZIP作成処理
        /// </summary>
        public const int ErrorCreateZip = 102;

        /// <summary>
        /// エラー：その他
        /// </summary>
        public const int iErrorOther = 9999;
        // ここまで　BackgroundWorkerにより定数のタスクスレッド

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
        private readonly JvConstructionProrationFormModel _model;

        /// <summary>
        /// このビューモデルのタスク。
        /// </summary>
        private Thread _Thread;

        /// <summary>
        /// 分割先工事情報選択リストの工事情報。
        /// </summary>
        private List<JvDestinationConstructionInfo> _targetConstInfoNowList;

        /// <summary>
        /// 分割先工事情報リストのWK2工事情報。
        /// </summary>
        private List<JvDestinationConstructionInfo> _targetConstInfoNowListWk2;

        /// <summary>
        /// ハッシュマップ。
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// 保存されている分割元工事情報データテーブル。
        /// </summary>
        public DataTable DtOriginationConstructionSave { get; set; }

        /// <summary>
        /// 分割先工事情報一時データデータテーブル。
        /// </summary>
        public DataTable DtTwDestinationConstructionTemp { get; set; }

        /// <summary>
        /// 元請組織ツリー工事下請契約事業所データテーブル。
        /// </summary>
        public DataTable DtFirstCompanyFromTree { get; set; }

        /// <summary>
        /// 按分工事下請明細を取得したデータテーブル（左）。
        /// </summary>
        public DataTable DtLeft { get; set; }

        /// <summary>
        /// 按分工事下請明細を取得したデータテーブル（右）。
        /// </summary>
        public DataTable DtRight { get; set; }

        /// <summary>
        /// 画面IDプロパティ。
        /// </summary>
        public string SiteId { get; set; }

        /// <summary>
        /// 合計日数。
        /// </summary>
        public int TotalDays { get; set; }

        /// <summary>
        /// 締切年月日。
        /// </summary>
        public string WorkingYearMonthCutoffDate { get; set; }

        /// <summary>
        /// 按分スタンプ数。
        /// </summary>
        public Int64 InputProrateStampsSum { get; set; }


        /// <summary>
        /// 10/1分割判定フラグ。
        /// </summary>
        public bool IsSpecialZipSplit { get; internal set; }

        /// <summary>
        /// 一度目のZIPファイル情報リスト。
        /// </summary>
        public List<FileInfo> ZipFileListMonthFirstHalf { get; set; }

        /// <summary>
        /// 二度目のZIPファイル情報リスト。
        /// </summary>
        public List<FileInfo> ZipFileListMonthSecondHalf { get; set; }

        /// <summary>
        /// 月の上半分・下半分指定。
        /// </summary>
        public enum MonthHalfEnum
        {
            /// <summary>
            /// 月の上半分。
            /// </summary>
            MonthFirstHalf,
            /// <summary>
            /// 月の下半分。
            /// </summary>
            MonthSecondHalf
        }


        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public JvConstructionProrationFormViewModel()
        {
            // Every table and list starts empty rather than null, so a screen can bind to them or
            // read their row counts before any load method has run. Map is created only here and
            // is never cleared in this class, so keys put by one call remain visible to later
            // calls until overwritten.
            Map = new HashMap();
            _model = new JvConstructionProrationFormModel();
            DtOriginationConstructionSave = new DataTable();
            DtTwDestinationConstructionTemp = new DataTable();
            DtFirstCompanyFromTree = new DataTable();
            DtLeft = new DataTable();
            DtRight = new DataTable();
            ZipFileListMonthFirstHalf = new List<FileInfo>();
            ZipFileListMonthSecondHalf = new List<FileInfo>();
        }

        /// <summary>
        /// 仮保存データを検索。
        /// </summary>
        public void EventSearchTwDestinationConstructionTemp()
        {
            // The search runs on a background thread and reports only through EventDelegation;
            // callers get no return value. _Thread keeps only the most recently started thread,
            // and starting a new job replaces the reference without waiting for the previous one.
            _Thread = new Thread(GetDtTwDestinationConstructionTemp)
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 按分処理。
        /// </summary>
        public void EventProration(List<JvDestinationConstructionInfo> targetConstInfoNowList)
        {
            // The deep clone is what EventExportZip later hands to ExecuteExportZip, while the
            // proration thread itself receives the caller's own list. The export therefore sees
            // the list as it was when proration started, whatever the proration pass later does to
            // the caller's objects.
            _targetConstInfoNowList = BrisaTra.Util.DeepClone(targetConstInfoNowList);
            _Thread = new Thread(() =>
            {
                // Runs on the worker thread; completion or failure is signalled by the event code
                // sent in ExecuteProration's finally block, not by this method.
                ExecuteProration(targetConstInfoNowList);
            })
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理。
        /// </summary>
        public void EventProrationForSpecialZipSplit(List<JvDestinationConstructionInfo> targetConstInfoNowList)
        {
            // No copy is made here, so _targetConstInfoNowList and the thread share the caller's
            // list. The proration step that builds _targetConstInfoNowListWk2 writes second-pass
            // InputProrateStamps values into elements of this same list, and
            // EventExportZipForSpecialZipSplit later reads them.
            _targetConstInfoNowList = targetConstInfoNowList;
            _Thread = new Thread(() =>
            {
                ExecuteProrationForSpecialFileSplit(targetConstInfoNowList);
            })
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// ZIPファイル作成・出力イベント。
        /// </summary>
        /// <param name="outputFolder">出力先パス。</param>
        /// <param name="sendStartDate">送信開始日。</param>
        /// <param name="sendEndDate">送信終了日。</param>
        /// <param name="stPassWord">ファイル作成パスワード。</param>
        public void EventExportZip(string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // The lambda reads _targetConstInfoNowList when the thread runs, so it uses whichever
            // list the latest EventProration or EventProrationForSpecialZipSplit call stored. The
            // result tables it exports must already have been written by a finished proration run.
            _Thread = new Thread(() =>
            {
                ExecuteExportZip(_targetConstInfoNowList, outputFolder, sendStartDate, sendEndDate, stPassWord);
            })
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードでZIPファイル作成・出力イベント。
        /// </summary>
        /// <param name="outputFolder">出力先パス。</param>
        /// <param name="sendStartDate">送信開始日。</param>
        /// <param name="sendEndDate">送信終了日。</param>
        /// <param name="stPassWord">ファイル作成パスワード。</param>
        public void EventExportZipForSpecialZipSplit(string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            _Thread = new Thread(() =>
            {
                // Besides _targetConstInfoNowList, the worker reads _targetConstInfoNowListWk2,
                // which only ExecuteProrationForSpecialFileSplit assigns.
                // EventProrationForSpecialZipSplit must therefore have completed before this event
                // is raised.
                ExecuteExportZipForSpecialZipSplit(_targetConstInfoNowList, outputFolder, sendStartDate, sendEndDate, stPassWord);
            })
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// WH月例データから、提案した締切年月日の合計日数を取得する。
        /// </summary>
        public int GetTotalDaysFromWhMonthly()
        {
            int totalDays;
            try
            {
                // SetValuesToMap copies the selected origin construction and
                // WorkingYearMonthCutoffDate into Map. The model query reads those keys, so
                // WorkingYearMonthCutoffDate must be set before this is called.
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                totalDays = _model.GetTotalDaysFromWhMonthly(CurrentCondition.CurrentDbControl, Map);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The exception is rethrown after logging, so the caller must handle it. The
                // connection is still closed in finally on both success and failure.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
            return totalDays;
        }

        /// <summary>
        /// WH月例データから、提案した締切年月日の期間全体の合計日数を取得する。
        /// </summary>
        public int GetTotalDaysFromWhMonthlyAllSpan()
        {
            int totalDays;
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                // Same preparation as GetTotalDaysFromWhMonthly. The model call differs only in
                // asking for the whole span rather than the single cutoff; the Map keys it reads
                // are the same origin and cutoff values.
                totalDays = _model.GetTotalDaysFromWhMonthlyAllSpan(CurrentCondition.CurrentDbControl, Map);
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
            return totalDays;
        }

        /// <summary>
        /// 分割元工事情報を取得。
        /// </summary>
        public void GetDtOriginationConstructionSave()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                // The property is replaced by the table the model returns, not filled in place.
                // Any grid bound to the previous DataTable instance must be rebound to see the new
                // rows.
                DtOriginationConstructionSave = _model.GetDtOriginationConstructionSave(CurrentCondition.CurrentDbControl, Map);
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
        }

        /// <summary>
        /// テンポラリーテーブルを削除。
        /// </summary>
        public void DeleteTemps()
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // DeleteTemps needs no Map keys and runs inside its own transaction. A failure
                // rolls back every delete made so far and then rethrows.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                _model.DeleteTemps(CurrentCondition.CurrentDbControl);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 仮保存データを画面に反映するため、分割情報一時データテーブルから分割情報テーブルのデータを復元する。
        /// </summary>
        public void RestoreFromTemporarySaving()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The restore runs in one transaction. Either all temporary rows are copied back
                // into the split-information tables or, on failure, none are.
                _model.RestoreFromTemporarySaving(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 按分率・按分スタンプ等更新。
        /// </summary>
        public void UpdateRow(DataGridViewRow dataGridViewRow)
        {
            try
            {
                SetValuesToMap();

                // All six cells are read with Value.ToString(), so each must hold a non-null
                // value; a null cell throws before the database is opened. The cell values
                // overwrite destination keys that SetValuesToMap may have left in Map from earlier
                // calls.
                Map.Put("prorate_destination_kyosai_keiyaku_code", dataGridViewRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value.ToString());
                Map.Put("prorate_destination_branch_code", dataGridViewRow.Cells["prorate_destination_branch_code"].Value.ToString());
                Map.Put("prorate_destination_construction_code", dataGridViewRow.Cells["prorate_destination_construction_code"].Value.ToString());
                Map.Put("prorate_ratio", dataGridViewRow.Cells["prorate_ratio"].Value.ToString());
                Map.Put("input_prorate_stamps", dataGridViewRow.Cells["input_prorate_stamps"].Value.ToString());
                Map.Put("display_order", dataGridViewRow.Cells["display_order"].Value.ToString());

                // The connection opens only after the Map is fully built, so a bad grid row fails
                // without touching the database.
                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                _model.UpdateRow(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 按分先工事情報を新規で追加する。
        /// </summary>
        public void InsertRow(JvDestinationConstructionInfo selectedDestinationConstructionInfo)
        {
            try
            {
                // Passing the selected destination makes SetValuesToMap add the destination codes,
                // names, dates and application code to the origin keys. InsertRow reads all of
                // them.
                SetValuesToMap(selectedDestinationConstructionInfo);

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                _model.InsertRow(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 一時保存する。
        /// </summary>
        public void TemporarySaving(DataView dataView)
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Both saves share one transaction. The origin-construction save runs first and
                // the grid rows second; a failure in either rolls back both.
                _model.TemporarySavingOriginationConstructionSave(CurrentCondition.CurrentDbControl, Map);

                // The model receives the grid's DataView through the generic key
                // "DataTableObject1" rather than a typed parameter. The key stays in Map after
                // this call.
                Map.Put("DataTableObject1", dataView);
                _model.TemporarySavingTrDestinationConstructionSaveFromGrid(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 分割情報テーブルから指定された工事を削除する。
        /// </summary>
        public void DeleteRows(List<DataGridViewRow> checkedRowList)
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Each checked row is deleted in turn inside a single transaction. An error on any
                // row rolls back the deletes already done for earlier rows as well.
                foreach (DataGridViewRow dataGridViewRow in checkedRowList)
                {
                    // Here the raw cell objects are put into Map without ToString, unlike
                    // UpdateRow. The same three keys are overwritten on every pass, so each model
                    // call sees only the current row.
                    Map.Put("prorate_destination_kyosai_keiyaku_code", dataGridViewRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value);
                    Map.Put("prorate_destination_branch_code", dataGridViewRow.Cells["prorate_destination_branch_code"].Value);
                    Map.Put("prorate_destination_construction_code", dataGridViewRow.Cells["prorate_destination_construction_code"].Value);
                    _model.DeleteRow(CurrentCondition.CurrentDbControl, Map);
                    // Alongside the split row, the request-company temporary rows tied to the same
                    // destination construction are removed, using the same three keys.
                    _model.GetSqlDeleteTwSelectedFirstCompanyTempByConstruction(CurrentCondition.CurrentDbControl, Map);
                }

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 分割情報テーブルから全工事行を削除する。
        /// </summary>
        public void DeleteRowAll()
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Removes every destination row without Map keys. It has no filter on the selected
                // origin.
                _model.DeleteRowAll(CurrentCondition.CurrentDbControl);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 現在の工事情報を返す。
        /// </summary>
        public JvDestinationConstructionInfo GetConstructionInfoNow(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            try
            {
                // CurrentCondition is saved because AttachDbCompany and
                // AttachDbCompanyAndConstruction below switch it to another company's database.
                // The finally block restores it with LoadInstance.
                CurrentCondition.SaveInstance();

                // The lookup must run against the given company's own database file.
                // AttachDbCompany repoints CurrentCondition and CurrentDbControl before the
                // connection is opened.
                AttachDbCompany(kyosaiKeiyakuCode, branchCode);

                CurrentCondition.CurrentDbControl.OpenDb();

                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                hashMap.Put("branch_code", branchCode);
                hashMap.Put("construction_code", constructionCode);
                DataTable dtConstructionDataOne = _model.GetConstructionDataOne(CurrentCondition.CurrentDbControl, hashMap);
                // When no construction matches, the method returns null. The finally block still
                // closes the connection and restores CurrentCondition, so callers such as
                // RefreshConstructionName can treat null as "skip".
                if (dtConstructionDataOne.Rows.Count == 0)
                {
                    return null;
                }
                DataRow dataRow = dtConstructionDataOne.Rows[0];
                // The info object is built positionally from sixteen columns of the single row.
                // Every listed column must exist in the query result, and DBNull values become
                // empty strings through ToString.
                JvDestinationConstructionInfo jvDestinationConstructionInfo = new JvDestinationConstructionInfo(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["kyosai_keiyaku_name"].ToString(), dataRow["construction_code"].ToString(), dataRow["construction_name"].ToString(), dataRow["construction_starting_date"].ToString(), dataRow["construction_completion_date"].ToString(), dataRow["cutoff_date"].ToString(), dataRow["electronic_application_status"].ToString(), dataRow["site_id"].ToString(), dataRow["site_id_sub_number"].ToString(), dataRow["jv_status"].ToString(), dataRow["branch_business_code"].ToString(), dataRow["construction_company_name_alias"].ToString(), dataRow["multiple_construction_aggregation_status"].ToString(), dataRow["application_construction_code"].ToString());
                // The parameterless overload reads the reporting company from CurrentCondition as
                // it stands after the switch above. That overload opens and closes the connection
                // itself.
                jvDestinationConstructionInfo.CcusCompanyId = GetCcusCompanyId();
                // The destination's own company ID is looked up with the codes taken from the
                // returned row rather than the method's arguments.
                jvDestinationConstructionInfo.ProrateDestinationCcusCompanyId = GetCcusCompanyId(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString());
                // CurrentCondition is switched a second time, now with the construction details of
                // the object just built. This lets IsPrimeConstruction run against that
                // construction's database.
                AttachDbCompanyAndConstruction(jvDestinationConstructionInfo);
                // A failed check inside IsPrimeConstruction returns false rather than throwing, so
                // this flag alone never aborts the lookup.
                jvDestinationConstructionInfo.IsPrimeConstruction = IsPrimeConstruction(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["construction_code"].ToString());
                return jvDestinationConstructionInfo;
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
                // Order matters here: close the connection, restore the saved CurrentCondition,
                // then persist the attachment settings. The restore happens on both the normal
                // path and the null-return path.
                CurrentCondition.CurrentDbControl.CloseDb();

                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
        }

        /// <summary>
        /// 工事名を更新する。
        /// </summary>
        /// <param name="dataView">工事情報表示フレームのデータビュー。</param>
        public void RefreshConstructionName(DataView dataView)
        {
            // Each row triggers a full GetConstructionInfoNow, including a database switch and
            // restore. The cost grows linearly with the number of rows, and an exception from any
            // row stops the loop and propagates to the caller.
            foreach (DataRow dataRow in dataView.Table.Rows)
            {
                JvDestinationConstructionInfo constInfo = GetConstructionInfoNow(dataRow["prorate_destination_kyosai_keiyaku_code"].ToString(), dataRow["prorate_destination_branch_code"].ToString(), dataRow["prorate_destination_construction_code"].ToString());
                // A construction that no longer exists leaves the row's name unchanged instead of
                // blanking it.
                if (constInfo != null)
                {
                    // The cell is written only when the stored name differs from the current one,
                    // so rows whose names still match are left untouched.
                    if (dataRow["prorate_destination_construction_name"].ToString() != constInfo.ProrateDestinationConstructionName)
                    {
                        dataRow["prorate_destination_construction_name"] = constInfo.ProrateDestinationConstructionName;
                    }
                }
            }
        }

        /// <summary>
        /// 自社元請か。
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        /// <param name="constructionCode"></param>
        /// <returns></returns>
        public bool IsPrimeConstruction(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            BaseModel model = new BaseModel();
            HashMap hashMap = new HashMap();
            hashMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hashMap.Put("branch_code", branchCode);
            hashMap.Put("construction_code", constructionCode);
            // The own-company keys are set to the same codes as the target. The tree count
            // therefore asks whether the company appears as its own prime contractor for that
            // construction.
            hashMap.Put("own_kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hashMap.Put("own_branch_code", branchCode);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                int dt = model.GetConstructionTreeCount(CurrentCondition.CurrentDbControl, hashMap);
                // Any count above zero means yes. For example, a count of 1 returns true and a
                // count of 0 returns false.
                return 0 < dt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Unlike most methods here, a failure is logged and reported as false instead of
                // being rethrown. Callers cannot tell "not prime" apart from a query error.
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 按分先お願い情報リストを元請組織ツリー工事下請契約事業所データから初期化する。
        /// </summary>
        public void RefreshTwFirstCompany()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Rebuilds the request-company list from the prime organisation tree inside one
                // transaction. On failure, the previous list is kept by the rollback.
                _model.RefreshTwFirstCompanyFromTree(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        ///お願い先下請契約企業データを取得し、GridViewに表示をするためのデータテーブルを生成。
        /// </summary>
        public void GetDtRight()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                // DtRight is replaced by the new table, and its FirstCompanyName2 text is then
                // reformatted in place.
                DtRight = _model.GetDtRight(CurrentCondition.CurrentDbControl, Map);
                foreach (DataRow dRow in DtRight.Rows)
                {
                    // The first seven characters are passed through GetKyosaiKeiyakuCodeWithHyphen
                    // for display, and the rest of the text is appended unchanged. A value shorter
                    // than seven characters makes Substring throw, which is logged and rethrown.
                    dRow["FirstCompanyName2"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dRow["FirstCompanyName2"].ToString().Substring(0, 7)) + dRow["FirstCompanyName2"].ToString().Substring(7);
                }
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
        }

        /// <summary>
        /// 按分先お願い情報
        /// を、
        /// Ⅱ保存データの按分先お願い情報の値に復元（右・按分見積を修正）する。
        /// </summary>
        public void RestoreRightFromSelectedFirstCompanySave()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The right-hand request list is overwritten with the values held in the saved
                // data. This runs in one transaction so a partial restore is rolled back.
                _model.RestoreRightFromSelectedFirstCompanySave(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 左リストの情報を返す。
        /// </summary>
        public void GetDtLeft()
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // No SetValuesToMap call is made; the left-list query takes no Map keys.
                DtLeft = _model.GetDtLeft(CurrentCondition.CurrentDbControl);

                // 表示用に７桁目の直後にハイフンを挿入するカラムを追加。
                DtLeft.Columns.Add("KyosaiKeiyakuCodeDisplay");
                foreach (DataRow dRow in DtLeft.Rows)
                {
                    // A display-only column is added to the fresh table and filled from
                    // first_kyosai_keiyaku_code with a hyphen inserted. The raw code column is
                    // kept for later lookups such as AddRight.
                    dRow["KyosaiKeiyakuCodeDisplay"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dRow["first_kyosai_keiyaku_code"].ToString());
                }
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
        }

        /// <summary>
        /// 按分先工事情報を左リストから右リストへ追加する。
        /// </summary>
        public void AddRight(DataGridViewRow forAddRow, DataGridViewRow dvRowDestinationConstruction)
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // Worker and stamp totals are computed for the company being added, within the
                // selected construction and cutoff, using a separate map. This keeps the shared
                // Map free of these keys.
                HashMap totalStampMap = new HashMap();
                totalStampMap.Put("kyosai_keiyaku_code", forAddRow.Cells["first_kyosai_keiyaku_code"].Value);
                totalStampMap.Put("branch_code", forAddRow.Cells["first_branch_code"].Value);
                totalStampMap.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                totalStampMap.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);

                // The query result is read by position: column 0 is the worker total and column 1
                // the stamp total. The first row must exist, otherwise Rows[0] throws and the add
                // is rolled back.
                DataTable dt = _model.GetCountWorkerStamps(CurrentCondition.CurrentDbControl, totalStampMap);
                string totalWorker = dt.Rows[0][0].ToString();
                string totalStamp = dt.Rows[0][1].ToString();

                // SetValuesToMap runs after the count query so that its origin keys and cutoff
                // date go into Map for InsertRight.
                SetValuesToMap();

                // The transaction starts only after the read, so it covers the single insert.
                CurrentCondition.CurrentDbControl.BeginTransaction();

                // New request rows are inserted with row_number "0". Any renumbering is left to
                // later steps.
                Map.Put("row_number", "0");
                Map.Put("prorate_destination_kyosai_keiyaku_code", dvRowDestinationConstruction.Cells["prorate_destination_kyosai_keiyaku_code"].Value);
                Map.Put("prorate_destination_branch_code", dvRowDestinationConstruction.Cells["prorate_destination_branch_code"].Value);
                Map.Put("prorate_destination_construction_code", dvRowDestinationConstruction.Cells["prorate_destination_construction_code"].Value);
                Map.Put("first_kyosai_keiyaku_code", forAddRow.Cells["first_kyosai_keiyaku_code"].Value);
                Map.Put("first_branch_code", forAddRow.Cells["first_branch_code"].Value);

                string companyNameOrAlias;
                // The alias is preferred when present; otherwise the contract name is used. The
                // alias cell must not be null, because ToString is called on its Value before the
                // empty check.
                if (!string.IsNullOrEmpty(forAddRow.Cells["company_name_alias"].Value.ToString()))
                {
                    companyNameOrAlias = forAddRow.Cells["company_name_alias"].Value.ToString();
                }
                else
                {
                    companyNameOrAlias = forAddRow.Cells["first_kyosai_keiyaku_name"].Value.ToString();
                }
                Map.Put("first_kyosai_keiyaku_name", companyNameOrAlias);
                Map.Put("total_kyosai_worker", totalWorker);
                Map.Put("total_stamps", totalStamp);


                // The row inserted here links the chosen destination construction (from the second
                // grid row) with the chosen first company (from the left-grid row), together with
                // the totals read above.
                _model.InsertRight(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 按分先お願い情報から除外する。
        /// </summary>
        public void RemoveRight(DataGridViewRow forRemoveRow)
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // Only the first-company keys identify the row to delete. The origin and cutoff
                // come from the SetValuesToMap call above.
                Map.Put("first_kyosai_keiyaku_code", forRemoveRow.Cells["first_kyosai_keiyaku_code"].Value);
                Map.Put("first_branch_code", forRemoveRow.Cells["first_branch_code"].Value);
                _model.DeleteRight(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 指定された按分先お願い情報のプロパティを更新する。
        /// </summary>
        /// <param name="dRowRight"></param>
        public void UpdateDisplayOrderOfGridRight(DataGridViewRow dRowRight, string displayOrder)
        {
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // A local map is used instead of the shared Map, so only these three keys reach
                // the update.
                HashMap map = new HashMap();
                map.Put("first_kyosai_keiyaku_code", dRowRight.Cells["first_kyosai_keiyaku_code"].Value);
                map.Put("first_branch_code", dRowRight.Cells["first_branch_code"].Value);
                // An empty display order is stored as null rather than as an empty string, which
                // clears the order for that row.
                map.Put("display_order", string.IsNullOrEmpty(displayOrder) ? null : displayOrder);

                _model.UpdateDisplayOrderOfGridRight(CurrentCondition.CurrentDbControl, map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 選択された按分先お願い情報を一時データに書き込み、一時的にデータを保持する。
        /// </summary>
        public void TemporarySavingSelectedFirstCompany()
        {
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();

                // The whole DtRight table, including any in-memory edits, is handed to the model
                // for saving under the generic table key.
                Map.Put("DataTableObject1", DtRight);
                _model.TemporarySavingTrSelectedFirstCompany(CurrentCondition.CurrentDbControl, Map);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }
        }

        /// <summary>
        /// 就労実績ありかどうか確認する。
        /// </summary>
        public bool HasWorkerCountConstruction(JvDestinationConstructionInfo selectedDestinationConstructionInfo)
        {
            try
            {
                // The check runs against the destination's own database. CurrentCondition is saved
                // here and restored in finally.
                CurrentCondition.SaveInstance();

                // Switches CurrentCondition and its connection to the selected destination
                // construction before opening.
                AttachDbCompanyAndConstruction(selectedDestinationConstructionInfo);

                CurrentCondition.CurrentDbControl.OpenDb();

                HashMap totalStampMap = new HashMap();
                totalStampMap.Put("kyosai_keiyaku_code", selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);
                totalStampMap.Put("branch_code", selectedDestinationConstructionInfo.ProrateDestinationBranchCode);
                totalStampMap.Put("construction_code", selectedDestinationConstructionInfo.ProrateDestinationConstructionCode);
                totalStampMap.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);

                DataTable dt = _model.GetCountWorkerStamps(CurrentCondition.CurrentDbControl, totalStampMap);
                // Only column 0, the worker count, is used. The result is true when it is above
                // zero, so a construction with workers but zero stamps still counts as having
                // results.
                int totalWorker = int.Parse(dt.Rows[0][0].ToString());
                bool hasResult = 0 < totalWorker;

                return hasResult;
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
                // The connection is closed before CurrentCondition is restored, so the close acts
                // on the destination connection that was opened above.
                CurrentCondition.CurrentDbControl.CloseDb();

                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
        }

        /// <summary>
        /// 按分処理履歴を取得する。
        /// </summary>
        public DataTable GetDtProrateHistory(string savedCutoffDate = null)
        {
            DataTable dt;
            try
            {
                // The cutoff date put by SetValuesToMap is replaced when savedCutoffDate is given.
                // That replacement stays in Map until the next SetValuesToMap call writes
                // WorkingYearMonthCutoffDate back.
                SetValuesToMap();
                // 指定された場合は、指定された締切年月日に置き換える。
                if (!string.IsNullOrEmpty(savedCutoffDate))
                {
                    Map.Put("working_year_month_cutoff_date", savedCutoffDate);
                }
                CurrentCondition.CurrentDbControl.OpenDb();

                dt = _model.GetDtProrateHistory(CurrentCondition.CurrentDbControl, Map);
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
            return dt;
        }


        /// <summary>
        /// Repoints CurrentCondition at one company's database without a construction. The company
        /// and branch codes fill each company slot of SetConstructionAllInformation and the other
        /// slots get empty strings. Callers save CurrentCondition first and restore it afterwards.
        /// </summary>
        protected void AttachDbCompany(string kyosaiKeiyakuCode, string branchCode)
        {
            CurrentCondition.SetConstructionAllInformation(kyosaiKeiyakuCode, branchCode, "", "", "", "", "", "", "", "", "", kyosaiKeiyakuCode, branchCode, "", "", kyosaiKeiyakuCode, branchCode, "", "", "", "", "", kyosaiKeiyakuCode, branchCode, "");
            // CurrentDbControl is re-created from the path and password that CurrentCondition now
            // holds. Every later OpenDb in the caller therefore works on the switched database.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }

        /// <summary>
        /// Like AttachDbCompany, but it also sets the construction code, names, dates, cutoff,
        /// electronic application status and application construction code from the given info.
        /// </summary>
        protected void AttachDbCompanyAndConstruction(JvDestinationConstructionInfo constInfo)
        {
            CurrentCondition.SetConstructionAllInformation(constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, constInfo.ProrateDestinationConstructionCode, constInfo.ProrateDestinationKyosaiKeiyakuName, "", constInfo.ProrateDestinationConstructionName, "", constInfo.ConstructionStartingDate, constInfo.ConstructionCompletionDate, constInfo.CutoffDate, "", constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "", "", constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "", "", constInfo.ElectronicApplicationStatus, "", constInfo.ProrateDestinationApplicationConstructionCode, constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "");
            // Re-attaches the connection so the following OpenDb uses the destination's database
            // file.
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }


        /// <summary>
        /// Writes the shared query keys every model call here relies on. The origin construction
        /// comes from CurrentCondition, and the cutoff from WorkingYearMonthCutoffDate.
        /// </summary>
        protected void SetValuesToMap(JvDestinationConstructionInfo selectedDestinationConstructionInfo = null)
        {
            Map.Put("prorate_origination_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("prorate_origination_branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("prorate_origination_construction_code", CurrentCondition.SelectedConstructionCode);
            Map.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);
            Map.Put("prorate_origination_application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);

            // Destination keys are written only when an info object is passed. Without one, any
            // destination keys already in Map from earlier calls stay as they were.
            if (selectedDestinationConstructionInfo != null)
            {
                Map.Put("prorate_destination_kyosai_keiyaku_code", selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);
                Map.Put("prorate_destination_branch_code", selectedDestinationConstructionInfo.ProrateDestinationBranchCode);
                Map.Put("prorate_destination_kyosai_keiyaku_name", selectedDestinationConstructionInfo.ProrateDestinationKyosaiKeiyakuName);
                Map.Put("prorate_destination_construction_code", selectedDestinationConstructionInfo.ProrateDestinationConstructionCode);
                Map.Put("prorate_destination_construction_name", selectedDestinationConstructionInfo.ProrateDestinationConstructionName);
                Map.Put("construction_starting_date", selectedDestinationConstructionInfo.ConstructionStartingDate);
                Map.Put("construction_completion_date", selectedDestinationConstructionInfo.ConstructionCompletionDate);
                Map.Put("prorate_destination_application_construction_code", selectedDestinationConstructionInfo.ProrateDestinationApplicationConstructionCode);
            }
        }

        /// <summary>
        /// 分割情報一時データデータテーブルを取得（バックグランド）。
        /// </summary>
        private void GetDtTwDestinationConstructionTemp()
        {
            // The start time is recorded before any work so that the finally block can pad the
            // total run to one second.
            DateTime dt = DateTime.Now;
            bool failed = false;

            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnSearchTemp);

                // The connection is opened on the worker thread and uses the same
                // CurrentCondition.CurrentDbControl as the UI-thread methods.
                CurrentCondition.CurrentDbControl.OpenDb();

                // The property is replaced by the model's table, and a display column with the
                // hyphenated destination code is added for the grid.
                DtTwDestinationConstructionTemp = _model.GetDtTwDestinationConstructionTemp(CurrentCondition.CurrentDbControl);
                DtTwDestinationConstructionTemp.Columns.Add("KyosaiKeiyakuCodeDisplay");
                foreach (DataRow dRow in DtTwDestinationConstructionTemp.Rows)
                {
                    dRow["KyosaiKeiyakuCodeDisplay"] = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(dRow["prorate_destination_kyosai_keiyaku_code"].ToString());
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // The error event is sent in finally after the wait, instead of the completion event.
                failed = true;
            }
            finally
            {
                // The close happens first so the connection is released before the padding sleep.
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int waitms = 1000;
                DateTime dt2 = DateTime.Now;
                TimeSpan sWork = dt2.Subtract(dt);
                // The remaining time up to 1000 ms is slept. For example, work taking 300 ms gives
                // ws = 700 and a 700 ms sleep, while work taking 1500 ms gives a negative ws and
                // no sleep.
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                //メッセージ処理
                //メッセージキューの最終行に積む
                EventDelegation(failed ? iErrorOther : EventSearchTempComplete);
            }
        }

        /// <summary>
        /// 按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProration(List<JvDestinationConstructionInfo> targetConstInfoNowList)
        {
            // Allocates the origin construction's worker stamps to the destination constructions
            // and records result, surplus and lack rows. The work runs as two passes inside one
            // transaction.
            DateTime dt = DateTime.Now;
            bool failed = false;
            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnProration);

                // This is fetched before OpenDb because GetCcusCompanyId opens and closes the
                // connection itself. Doing it first keeps that open and close outside the
                // transaction begun below.
                string ccusCompanyId = GetCcusCompanyId();

                CurrentCondition.CurrentDbControl.OpenDb();

                // Everything from clearing the work tables to the second pass shares this
                // transaction. Any exception rolls back all of it.
                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 直近の前回分の按分作業テーブルをクリアする。
                _model.ClearProrationWorkTablesAll(CurrentCondition.CurrentDbControl);

                // 表示テーブルを按分作業テーブルへ格納する。
                _model.InitializeSortTables(CurrentCondition.CurrentDbControl, DtLeft, DtRight, DtTwDestinationConstructionTemp);
                // Passing null refreshes only the origin and cutoff keys for the monthly query;
                // destination keys left from earlier calls remain in Map.
                SetValuesToMap(null);
                DataTable dtWhMonthly = _model.GetDtWhMonthly(CurrentCondition.CurrentDbControl, Map);
                // Every monthly row is copied into the origin work table with sequence numbers 1,
                // 2, 3 and so on, in query order.
                int seqNumber = 1;
                foreach (DataRow dRowMonthly in dtWhMonthly.Rows)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowMonthly, seqNumber);
                    seqNumber++;
                }

                // The state below drives the first pass. destConstIdx walks targetConstInfoNowList
                // forwards only, constZansu is the current destination's remaining quota, and
                // delimitation holds the previous row's destination company-plus-branch key.
                int maxDestConstCount = targetConstInfoNowList.Count;
                DataTable dtOriginationWorkerStamps = _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl);
                int nSeqNumberWkProDest = 0;
                int nSeqNumberForSurplus = 0;
                int workerStampNow = 0;
                string prevLackConstInfoKyosaiKeiyakuCode = "";
                string prevLackConstInfoBranchCode = "";
                string prevLackConstInfoConstructionCode = "";
                int constZansu = 0;
                string formerKyosaiKeiyakuCodeAndBranch = "";
                string delimitation = "";
                int destConstIdx = 0;
                JvDestinationConstructionInfo targetConstInfoNow = new JvDestinationConstructionInfo();
                bool isFirst = true;

                // Rows are processed as runs of consecutive rows sharing the same destination
                // company-plus-branch key. Each run draws on the quota of the matching
                // destination.
                foreach (DataRow dRowOriginKyosaiWorkerStampsWk in dtOriginationWorkerStamps.Rows)
                {
                    formerKyosaiKeiyakuCodeAndBranch = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString() + dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                    if (isFirst)
                    {
                        delimitation = formerKyosaiKeiyakuCodeAndBranch;
                        isFirst = false;

                        // For the first row, the destination list is searched from the start for
                        // the first entry whose company-plus-branch equals the row's key. Its
                        // InputProrateStamps becomes the quota.
                        for (; destConstIdx < maxDestConstCount; destConstIdx++)
                        {
                            targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                            if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                            {
                                constZansu = targetConstInfoNow.InputProrateStamps;
                                break;
                            }
                        }
                    }

                    // A key change means a new run begins. The previous destination is closed off
                    // and the next matching destination is looked up.
                    if (formerKyosaiKeiyakuCodeAndBranch != delimitation)
                    {
                        // A quota still above zero at a run boundary is recorded as a lack for the
                        // last destination that received a partial allocation.
                        if (0 < constZansu)
                        {
                            InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
                            constZansu = 0;
                        }
                        // The search resumes after the current index rather than from the start.
                        // This only works when the destination list and the worker rows follow the
                        // same company order.
                        for (destConstIdx++; destConstIdx < maxDestConstCount; destConstIdx++)
                        {
                            targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                            if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                            {
                                constZansu = targetConstInfoNow.InputProrateStamps;
                                break;
                            }
                        }
                        // If no later destination matches, the loop stops, and the remaining rows
                        // get no first-pass allocation.
                        if (destConstIdx == maxDestConstCount)
                        {
                            break;
                        }
                    }

                    // A zero quota, either never set or already used up, skips the row. The key is
                    // still recorded so the next row is compared against it.
                    if (constZansu == 0)
                    {
                        delimitation = formerKyosaiKeiyakuCodeAndBranch;
                        continue;
                    }

                    workerStampNow = int.Parse(dRowOriginKyosaiWorkerStampsWk["total_stamps"].ToString());

                    // An exact fit gives the worker's whole stamp count to the destination and
                    // empties the quota.
                    if (constZansu == workerStampNow)
                    {
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        constZansu = 0;
                    }
                    else if (constZansu < workerStampNow)
                    {
                        // When the quota is smaller than the worker's stamps, the destination gets
                        // only the quota. For example, quota 3 and 5 stamps gives 3 as the result
                        // and 2 as surplus.
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, constZansu, ccusCompanyId, nSeqNumberWkProDest);

                        // The unused part of the worker's stamps is stored as surplus so the
                        // second pass can hand it to other destinations.
                        InsertSurplusStamps(dRowOriginKyosaiWorkerStampsWk, (workerStampNow - constZansu), nSeqNumberForSurplus);

                        constZansu = 0;
                    }
                    else
                    {
                        // When the quota exceeds the worker's stamps, the worker is fully used and
                        // the quota shrinks. For example, quota 10 against rows of 4 and 3 leaves
                        // 6, then 3.
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        constZansu = constZansu - workerStampNow;
                        // The destination keys of the row are remembered. If the quota is still
                        // not met when the run ends, the lack is recorded against them.
                        prevLackConstInfoKyosaiKeiyakuCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString();
                        prevLackConstInfoBranchCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                        prevLackConstInfoConstructionCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_construction_code"].ToString();
                    }

                    delimitation = formerKyosaiKeiyakuCodeAndBranch;
                }

                // A quota left after the last row is recorded as a lack in the same way as at a
                // run boundary.
                if (0 < constZansu)
                {
                    InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
                }

                // The second pass pairs the worker rows returned by
                // GetDtOriginationKyosaiWorkerStamps2 with the destination rows from
                // GetDtProrateDest2. Both are walked in order with one shared worker index.
                DataTable dtOriginationWorkerStampsWk2 = _model.GetDtOriginationKyosaiWorkerStamps2(CurrentCondition.CurrentDbControl);
                int workerIndex = 0;
                int maxWorkerCount = dtOriginationWorkerStampsWk2.Rows.Count;
                // workerStampUsed carries the unused part of a partly allocated worker into the
                // next destination. Zero means nothing is carried.
                int workerStampUsed = 0;
                DataTable dtProrateDest2 = _model.GetDtProrateDest2(CurrentCondition.CurrentDbControl);
                foreach (DataRow dRowProrateDest2 in dtProrateDest2.Rows)
                {
                    // Destination rows without a stamp count are skipped entirely.
                    if (string.IsNullOrEmpty(dRowProrateDest2["input_prorate_stamps"].ToString()))
                    {
                        // 按分スタンプ数が入っていない分割先は対象外。
                        continue;
                    }
                    int constNokori = int.Parse(dRowProrateDest2["input_prorate_stamps"].ToString());
                    // The fields of targetConstInfoNow are overwritten with this destination's
                    // keys, because InsertProrateResult reads the destination from that object.
                    targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode = dRowProrateDest2["prorate_destination_kyosai_keiyaku_code"].ToString();
                    targetConstInfoNow.ProrateDestinationBranchCode = dRowProrateDest2["prorate_destination_branch_code"].ToString();
                    targetConstInfoNow.ProrateDestinationConstructionCode = dRowProrateDest2["prorate_destination_construction_code"].ToString();
                    targetConstInfoNow.CcusCompanyId = dRowProrateDest2["ccus_company_id"].ToString();
                    // The loop ends when the destination's count is met or when the worker rows
                    // run out. Once they run out, later destinations receive nothing.
                    while (workerIndex < maxWorkerCount)
                    {
                        DataRow dRowWorkerStamps = dtOriginationWorkerStampsWk2.Rows[workerIndex];
                        // The carried remainder, when present, is used instead of the row's full
                        // total, so a partly used worker is not counted twice.
                        workerStampNow = workerStampUsed;
                        if (workerStampNow == 0)
                        {
                            workerStampNow = int.Parse(dRowWorkerStamps["total_stamps"].ToString());
                        }

                        // 按分先工事への按分者情報を、按分元工事情報から追加する。（残あり）
                        if (workerStampNow < constNokori)
                        {
                            // The worker is used up while the destination still needs more. The
                            // index advances and the remaining count drops, and the loop continues
                            // with the next worker.
                            nSeqNumberWkProDest++;
                            InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                            workerIndex++;
                            constNokori = constNokori - workerStampNow;
                            workerStampUsed = 0;
                        }
                        // 按分先工事への按分者情報を、按分元工事情報から追加する。（ジャストフィット）
                        else if (workerStampNow == constNokori)
                        {
                            // An exact fit uses up the worker and completes the destination, so
                            // the next destination starts with a fresh worker.
                            nSeqNumberWkProDest++;
                            InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                            workerIndex++;
                            workerStampUsed = 0;
                            break;
                        }
                        else
                        {
                            // 按分先工事への按分者情報を、按分元工事情報から追加する。（按分先剰余発生）
                            nSeqNumberWkProDest++;
                            // The worker is not advanced here. For example, needs of 5 then 4
                            // against workers of 3 and 7 give 3 and 2 to the first destination,
                            // carry 5, give 4 to the second destination, and carry 1.
                            InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, constNokori, ccusCompanyId, nSeqNumberWkProDest);
                            //按分作業テーブルから按分先剰余更新（次の按分先工事で使うスタンプ数を記録する。）
                            workerStampUsed = workerStampNow - constNokori;
                            break;
                        }
                    }
                }
                // Committed only after both passes finish. The result, surplus and lack rows
                // therefore become visible together.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // Rolls back the cleared work tables and every insert. Setting failed makes the
                // finally block send ErrorProration instead of EventProrationDone.
                CurrentCondition.CurrentDbControl.RollbackTransaction();

                failed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int waitms = 1000;
                DateTime dt2 = DateTime.Now;
                TimeSpan sWork = dt2.Subtract(dt);
                // Same one-second padding as the temporary-data search, measured from the start of
                // this method.
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                // After an error only the error event is sent, so no export follows.
                EventDelegation(failed ? ErrorProration : EventProrationDone);
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplit(List<JvDestinationConstructionInfo> targetConstInfoNowList)
        {
            // Prorates the period in two parts. The first covers the days from the period start to
            // the end of that month; the second covers the next month up to the cutoff date and is
            // written to the Wk2 tables.
            DateTime clockStart = DateTime.Now;
            bool failed = false;

            try
            {
                // メッセージ処理
                // メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnProration);

                // WorkingYearMonthCutoffDate must parse. Value throws on a null result, which the
                // catch turns into ErrorProration.
                DateTime? dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate);
                DateTime dateProrateTemp = dateTimeOrNullProrateTemp.Value;
                // The construction's cutoff day must be an integer string. GetCutoffDate derives
                // the period bounds from it.
                int cutoffDayOfConstruction = int.Parse(CurrentCondition.SelectedConstructionCutoffDay);
                DateTime tmpCutoffFrom, tmpCutoffTo;
                BrisaTra.Util.GetCutoffDate(dateProrateTemp, cutoffDayOfConstruction, out tmpCutoffFrom, out tmpCutoffTo);
                string reportStartDate = tmpCutoffFrom.ToString("yyyy/MM/dd");
                // The month end of the period start gives the last day of the first part.
                DateTime endOfMonth = BrisaTra.Util.GetEndOfMonth(tmpCutoffFrom);
                string cutoffEndOfMonth = endOfMonth.ToString("yyyy/MM/dd");
                dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(cutoffEndOfMonth);
                endOfMonth = dateTimeOrNullProrateTemp.Value;
                // The day after that month end starts the second part, and the cutoff date itself
                // ends it.
                endOfMonth = endOfMonth.AddDays(1);
                string afterReportStartDate = endOfMonth.ToString("yyyy/MM/dd");
                string afterReportEndDate = dateProrateTemp.ToString("yyyy/MM/dd");
                List<int> targetDayColumnList = new List<int>();
                dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(reportStartDate);
                endOfMonth = dateTimeOrNullProrateTemp.Value;
                // dayTo is the day-of-month of the period start. For example, a start on day 21
                // gives columns 21 to 31 for the first part and 1 to 20 for the second.
                int dayTo = endOfMonth.Day;

                // Read before OpenDb because GetCcusCompanyId opens and closes the connection on
                // its own.
                string ccusCompanyId = GetCcusCompanyId();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 直近の前回分の按分作業テーブルをクリアする。
                _model.ClearProrationWorkTablesAll(CurrentCondition.CurrentDbControl);

                // 表示テーブルを按分作業テーブルへ格納する。
                _model.InitializeSortTables(CurrentCondition.CurrentDbControl, DtLeft, DtRight, DtTwDestinationConstructionTemp);

                // タスクスレッド時の前年度按分作業WK2クリア
                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                // The Wk2 result and destination work tables are emptied inside the same
                // transaction, so a rollback also restores their previous contents.
                modelDenshi.DeleteAllProrateResultWk2(CurrentCondition.CurrentDbControl);

                // タスクスレッド時の前年度按分作業WK2クリア
                modelDenshi.DeleteAllTwProrateDestinationConstructionWk2(CurrentCondition.CurrentDbControl);
                // 今年度按分作業WK２に項目付きデータを挿入する。
                modelDenshi.InsertTwProrateDestinationConstructionWk2FromOriginal(CurrentCondition.CurrentDbControl, CurrentCondition);

                // The origin and cutoff keys in Map are refreshed for the daily queries made by
                // both sub-passes.
                SetValuesToMap();

                // 月度按分データを月下半分対象として按分する。
                for (int i = dayTo; i <= 31; i++)
                {
                    // Day columns run up to 31 whatever the month's length, so the query receives
                    // column numbers beyond the month's last day in shorter months.
                    targetDayColumnList.Add(i);
                }
                // The slashes are removed to give yyyyMMdd text. The sub-methods take its first
                // six characters as the year and month to query.
                string formattedSendStartDate = reportStartDate.Replace("/", "");
                string formattedSendEndDate = cutoffEndOfMonth.Replace("/", "");
                ExecuteProrationForSpecialFileSplitSubMonthFirstHalf(targetConstInfoNowList, targetDayColumnList, ccusCompanyId, formattedSendStartDate, formattedSendEndDate);

                // A new list is built on each run, so an earlier run's second-part destinations do
                // not leak into this one.
                _targetConstInfoNowListWk2 = new List<JvDestinationConstructionInfo>();
                DataTable dtTwDestinationConstructionTempWk2 = modelDenshi.GetDtTwDestinationConstructionTempWk2(CurrentCondition.CurrentDbControl, CurrentCondition);
                foreach (DataRow dRow in dtTwDestinationConstructionTempWk2.Rows)
                {
                    // Only Wk2 rows with a non-null count other than "0" take part in the second
                    // part.
                    if ((dRow["input_prorate_stamps"] != DBNull.Value) && (BrisaTra.Util.DbNullToStringEmpty(dRow["input_prorate_stamps"]) != "0"))
                    {
                        // The match is searched in _targetConstInfoNowList, which in this path is
                        // the caller's list itself. If no element matches, the null result makes
                        // the next assignment throw, and the run rolls back with ErrorProration.
                        JvDestinationConstructionInfo infoWk2ForProrate = _targetConstInfoNowList.Where(x => x.ProrateDestinationKyosaiKeiyakuCode == dRow["prorate_destination_kyosai_keiyaku_code"].ToString()
                        && x.ProrateDestinationBranchCode == dRow["prorate_destination_branch_code"].ToString()
                        && x.ProrateDestinationConstructionCode == dRow["prorate_destination_construction_code"].ToString()).FirstOrDefault();
                        // The count from the Wk2 row is written into the shared list element. From
                        // here on that element carries the second-part quota.
                        infoWk2ForProrate.InputProrateStamps = (dRow["input_prorate_stamps"] != DBNull.Value ? int.Parse(dRow["input_prorate_stamps"].ToString()) : 0);
                        _targetConstInfoNowListWk2.Add(infoWk2ForProrate);
                    }
                }

                // 月度按分データを月上半分対象として按分する。
                _model.ClearProrationWorkTablesLackSurplus(CurrentCondition.CurrentDbControl);

                // The second part runs only when at least one destination still has stamps to
                // receive.
                if (0 < _targetConstInfoNowListWk2.Count)
                {
                    targetDayColumnList.Clear();
                    // Days 1 to dayTo−1 are the columns for the second part. For example, dayTo 21
                    // gives columns 1 to 20.
                    for (int i = 1; i < dayTo; i++)
                    {
                        targetDayColumnList.Add(i);
                    }
                    formattedSendStartDate = afterReportStartDate.Replace("/", "");
                    formattedSendEndDate = afterReportEndDate.Replace("/", "");
                    ExecuteProrationForSpecialFileSplitSubMonthSecondHalf(_targetConstInfoNowListWk2, targetDayColumnList, ccusCompanyId, formattedSendStartDate, formattedSendEndDate);
                }

                // Both parts commit together. The counts written into the list elements stay
                // changed even on rollback, because they are in memory.
                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                failed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int waitms = 1000;
                DateTime clock2 = DateTime.Now;
                TimeSpan sWork = clock2.Subtract(clockStart);
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                // The special done code is sent only on success. EventExportZipForSpecialZipSplit
                // relies on the Wk2 list built above.
                EventDelegation(failed ? ErrorProration : EventProrationSpecialZipSplitDone);
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理しかも月の前半（月上半分）指定の場合実行（バックグランド）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplitSubMonthFirstHalf(List<JvDestinationConstructionInfo> targetConstInfoNowList, List<int> targetDayColumnList, string ccusCompanyId, string reportStartDate, string reportEndDate)
        {
            // Runs the same two-pass allocation as ExecuteProration on the daily data of the first
            // part. It also updates Wk2 destination counts and stops as soon as every stamp has
            // been placed.
            DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
            // The first six characters of the yyyyMMdd end date give the year and month whose day
            // columns are queried.
            string targetYearMonth = reportEndDate.Substring(0, 6);
            DataTable dtWhMonthly = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, targetDayColumnList, targetYearMonth);
            // With no rows the method returns at once. The enclosing transaction stays open for
            // the caller to commit.
            if (dtWhMonthly.Rows.Count == 0)
            {
                return;
            }
            int seqNumber = 1;
            foreach (DataRow dRowMonthly in dtWhMonthly.Rows)
            {
                // Rows with zero stamps are not copied, so sequence numbers run only over rows
                // that carry stamps.
                if (int.Parse(dRowMonthly["total_stamps"].ToString()) != 0)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowMonthly, seqNumber);
                    seqNumber++;
                }
            }
            // seqNumber still at 1 means every row had zero stamps, and nothing is allocated.
            if (seqNumber == 1)
            {
                return;
            }

            // The sum over all rows, including zero rows that add nothing, is the stopping total
            // for the early returns below.
            int totalWorkerStamps = dtWhMonthly.AsEnumerable().Sum(x => int.Parse(x["total_stamps"].ToString()));

            int maxDestConstCount = targetConstInfoNowList.Count;
            DataTable dtOriginationWorkerStamps = _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl);
            // A running total of stamps placed across both passes of this method.
            int totalStampUsedForProrate = 0;
            int nSeqNumberWkProDest = 0;
            int nSeqNumberForSurplus = 0;
            int workerStampNow = 0;
            string prevLackConstInfoKyosaiKeiyakuCode = "";
            string prevLackConstInfoBranchCode = "";
            string prevLackConstInfoConstructionCode = "";
            int constZansu = 0;
            string formerKyosaiKeiyakuCodeAndBranch = "";
            string delimitation = "";
            int destConstIdx = 0;
            JvDestinationConstructionInfo targetConstInfoNow = new JvDestinationConstructionInfo();
            bool isFirst = true;

            foreach (DataRow dRowOriginKyosaiWorkerStampsWk in dtOriginationWorkerStamps.Rows)
            {
                formerKyosaiKeiyakuCodeAndBranch = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString() + dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                if (isFirst)
                {
                    delimitation = formerKyosaiKeiyakuCodeAndBranch;
                    isFirst = false;

                    for (; destConstIdx < maxDestConstCount; destConstIdx++)
                    {
                        targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                        if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                        {
                            constZansu = targetConstInfoNow.InputProrateStamps;
                            break;
                        }
                    }
                }

                if (formerKyosaiKeiyakuCodeAndBranch != delimitation)
                {
                    if (0 < constZansu)
                    {
                        InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
                        constZansu = 0;
                    }
                    for (destConstIdx++; destConstIdx < maxDestConstCount; destConstIdx++)
                    {
                        targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                        if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                        {
                            constZansu = targetConstInfoNow.InputProrateStamps;
                            break;
                        }
                    }
                    if (destConstIdx == maxDestConstCount)
                    {
                        break;
                    }
                }

                if (constZansu == 0)
                {
                    delimitation = formerKyosaiKeiyakuCodeAndBranch;
                    continue;
                }

                workerStampNow = int.Parse(dRowOriginKyosaiWorkerStampsWk["total_stamps"].ToString());

                if (constZansu == workerStampNow)
                {
                    nSeqNumberWkProDest++;
                    InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                    // Each placement is also recorded against the destination's Wk2 row, with the
                    // number of stamps placed.
                    modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, workerStampNow);
                    totalStampUsedForProrate += workerStampNow;
                    // Once the placed total equals the sum, the method returns at once. For
                    // example, with a sum of 12 and placements of 5 and 7, it returns after the
                    // second, skipping any lack or second-pass steps.
                    if (totalStampUsedForProrate == totalWorkerStamps)
                    {
                        return;
                    }
                    constZansu = 0;
                }
                else if (constZansu < workerStampNow)
                {
                    nSeqNumberWkProDest++;
                    InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, constZansu, ccusCompanyId, nSeqNumberWkProDest);
                    // Only the quota is recorded in Wk2, not the worker's full stamps.
                    modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, constZansu);
                    totalStampUsedForProrate += constZansu;
                    if (totalStampUsedForProrate == totalWorkerStamps)
                    {
                        // An early return here leaves the surplus below unwritten, because it
                        // happens before InsertSurplusStamps.
                        return;
                    }

                    InsertSurplusStamps(dRowOriginKyosaiWorkerStampsWk, (workerStampNow - constZansu), nSeqNumberForSurplus);

                    constZansu = 0;
                }
                else
                {
                    nSeqNumberWkProDest++;
                    InsertProrateResult(targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                    // The full worker count is recorded while the quota stays open for the next
                    // row.
                    modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, workerStampNow);
                    totalStampUsedForProrate += workerStampNow;
                    if (totalStampUsedForProrate == totalWorkerStamps)
                    {
                        return;
                    }

                    constZansu = constZansu - workerStampNow;
                    prevLackConstInfoKyosaiKeiyakuCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString();
                    prevLackConstInfoBranchCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                    prevLackConstInfoConstructionCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_construction_code"].ToString();
                }

                delimitation = formerKyosaiKeiyakuCodeAndBranch;
            }

            if (0 < constZansu)
            {
                // A remaining quota is recorded as a lack, but only if the sum has not already
                // been reached.
                InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
            }

            DataTable dtOriginationWorkerStampsWk2 = _model.GetDtOriginationKyosaiWorkerStamps2(CurrentCondition.CurrentDbControl);
            int workerIndex = 0;
            int maxWorkerCount = dtOriginationWorkerStampsWk2.Rows.Count;
            int workerStampUsed = 0;
            DataTable dtProrateDest2 = _model.GetDtProrateDest2(CurrentCondition.CurrentDbControl);
            foreach (DataRow dRowProrateDest2 in dtProrateDest2.Rows)
            {
                // Unlike ExecuteProration, a count of "0" is skipped here as well as an empty one.
                if (string.IsNullOrEmpty(dRowProrateDest2["input_prorate_stamps"].ToString()) || (dRowProrateDest2["input_prorate_stamps"].ToString() == "0"))
                {
                    // 按分スタンプ数が入っていない分割先は対象外。
                    continue;
                }
                int constNokori = int.Parse(dRowProrateDest2["input_prorate_stamps"].ToString());
                // 按分先一覧の要素を書き換えないよう（ZIP作成はその一覧で按分先を開く）、別のインスタンスに按分先を入れる
                targetConstInfoNow = new JvDestinationConstructionInfo();
                targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode = dRowProrateDest2["prorate_destination_kyosai_keiyaku_code"].ToString();
                targetConstInfoNow.ProrateDestinationBranchCode = dRowProrateDest2["prorate_destination_branch_code"].ToString();
                targetConstInfoNow.ProrateDestinationConstructionCode = dRowProrateDest2["prorate_destination_construction_code"].ToString();
                targetConstInfoNow.CcusCompanyId = dRowProrateDest2["ccus_company_id"].ToString();
                // The while loop follows the ExecuteProration second pass, adding the Wk2 update
                // and the early-return check after every placement.
                while (workerIndex < maxWorkerCount)
                {
                    DataRow dRowWorkerStamps = dtOriginationWorkerStampsWk2.Rows[workerIndex];
                    workerStampNow = workerStampUsed;
                    if (workerStampNow == 0)
                    {
                        workerStampNow = int.Parse(dRowWorkerStamps["total_stamps"].ToString());
                    }

                    // 按分先工事への按分者情報を、按分元工事情報から追加する。（残あり）
                    if (workerStampNow < constNokori)
                    {
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        // The Wk2 update is made before the index advances, so an early return
                        // still leaves the worker's placement recorded.
                        modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, workerStampNow);
                        totalStampUsedForProrate += workerStampNow;
                        if (totalStampUsedForProrate == totalWorkerStamps)
                        {
                            return;
                        }
                        workerIndex++;
                        constNokori = constNokori - workerStampNow;
                        workerStampUsed = 0;
                    }
                    // 按分先工事への按分者情報を、按分元工事情報から追加する。（ジャストフィット）
                    else if (workerStampNow == constNokori)
                    {
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        // 按分済みスタンプ数
                        modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, workerStampNow);
                        totalStampUsedForProrate += workerStampNow;
                        if (totalStampUsedForProrate == totalWorkerStamps)
                        {
                            return;
                        }
                        workerIndex++;
                        workerStampUsed = 0;
                        break;
                    }
                    else
                    {
                        // 按分先工事への按分者情報を、按分元工事情報から追加する。（按分先剰余発生）
                        nSeqNumberWkProDest++;
                        InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, constNokori, ccusCompanyId, nSeqNumberWkProDest);
                        // 按分済みスタンプ数
                        modelDenshi.UpdateTwProrateDestinationConstructionWk2Jv(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, constNokori);
                        totalStampUsedForProrate += constNokori;
                        if (totalStampUsedForProrate == totalWorkerStamps)
                        {
                            return;
                        }
                        //按分作業テーブルから按分先剰余更新（次の按分先工事で使うスタンプ数を記録する。）
                        workerStampUsed = workerStampNow - constNokori;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理しかも月の後半（月下半分）指定の場合実行（バックグランド）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplitSubMonthSecondHalf(List<JvDestinationConstructionInfo> targetConstInfoNowList, List<int> targetDayColumnList, string ccusCompanyId, string reportStartDate, string reportEndDate)
        {
            // Allocates the second part's daily stamps, adjusted by the monthly adjustment days.
            // It writes origin stamps and results to the Wk2 tables and has no early stop.
            DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
            string targetYearMonth = reportEndDate.Substring(0, 6);
            // Queries the following month's day columns, taken from the first six characters of
            // reportEndDate.
            DataTable dtWhMonthly = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, targetDayColumnList, targetYearMonth);
            if (dtWhMonthly.Rows.Count == 0)
            {
                return;
            }
            // Monthly adjustment days are folded into the daily totals before anything is copied.
            DataTable dtWhMonthlyAdjustmentDays = _model.GetDtWhMonthlyAdjustmentDays(CurrentCondition.CurrentDbControl, Map);
            foreach (DataRow dRowMonthly in dtWhMonthlyAdjustmentDays.Rows)
            {
                // A daily row matches only when all eleven company and worker key columns are
                // equal. An adjustment with no matching daily row is ignored.
                DataRow dRowDaily = dtWhMonthly.AsEnumerable().Where(x =>
               x["first_kyosai_keiyaku_code"].ToString() == dRowMonthly["first_kyosai_keiyaku_code"].ToString()
               && x["first_branch_code"].ToString() == dRowMonthly["first_branch_code"].ToString()
               && x["upper_kyosai_keiyaku_code"].ToString() == dRowMonthly["upper_kyosai_keiyaku_code"].ToString()
               && x["upper_branch_code"].ToString() == dRowMonthly["upper_branch_code"].ToString()
               && x["own_kyosai_keiyaku_code"].ToString() == dRowMonthly["own_kyosai_keiyaku_code"].ToString()
               && x["own_branch_code"].ToString() == dRowMonthly["own_branch_code"].ToString()
               && x["receiver_kyosai_keiyaku_code"].ToString() == dRowMonthly["receiver_kyosai_keiyaku_code"].ToString()
               && x["receiver_branch_code"].ToString() == dRowMonthly["receiver_branch_code"].ToString()
               && x["reporter_kyosai_keiyaku_code"].ToString() == dRowMonthly["reporter_kyosai_keiyaku_code"].ToString()
               && x["reporter_branch_code"].ToString() == dRowMonthly["reporter_branch_code"].ToString()
               && x["kyosai_worker_code"].ToString() == dRowMonthly["kyosai_worker_code"].ToString()).FirstOrDefault();
                if (dRowDaily != null)
                {
                    // The adjustment is added to the row's stamps. For example, 8 daily stamps
                    // with 2 adjustment days give 10, and a negative adjustment lowers the total.
                    dRowDaily["total_stamps"] = int.Parse(dRowDaily["total_stamps"].ToString()) + int.Parse(dRowMonthly["adjustment_days"].ToString());
                }
            }
            int seqNumber = 1;
            foreach (DataRow dRowMonthly in dtWhMonthly.Rows)
            {
                if (int.Parse(dRowMonthly["total_stamps"].ToString()) != 0)
                {
                    // Rows whose adjusted total is non-zero go to the Wk2 origin table, numbered
                    // from 1.
                    InsertToOriginationKyosaiWorkerStampsWk2(dRowMonthly, seqNumber, modelDenshi);
                    seqNumber++;
                }
            }
            if (seqNumber == 1)
            {
                return;
            }

            int maxDestConstCount = targetConstInfoNowList.Count;
            // The first pass reads back the Wk2 origin rows. The run logic is the same as in
            // ExecuteProration.
            DataTable dtOriginationWorkerStamps = _model.GetDtOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl);
            int nSeqNumberWkProDest = 0;
            int nSeqNumberForSurplus = 0;
            int workerStampNow = 0;
            string prevLackConstInfoKyosaiKeiyakuCode = "";
            string prevLackConstInfoBranchCode = "";
            string prevLackConstInfoConstructionCode = "";
            int constZansu = 0;
            string formerKyosaiKeiyakuCodeAndBranch = "";
            string delimitation = "";
            int destConstIdx = 0;
            JvDestinationConstructionInfo targetConstInfoNow = new JvDestinationConstructionInfo();
            bool isFirst = true;

            foreach (DataRow dRowOriginKyosaiWorkerStampsWk in dtOriginationWorkerStamps.Rows)
            {
                formerKyosaiKeiyakuCodeAndBranch = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString() + dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                if (isFirst)
                {
                    delimitation = formerKyosaiKeiyakuCodeAndBranch;
                    isFirst = false;

                    for (; destConstIdx < maxDestConstCount; destConstIdx++)
                    {
                        targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                        if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                        {
                            constZansu = targetConstInfoNow.InputProrateStamps;
                            break;
                        }
                    }
                }

                if (formerKyosaiKeiyakuCodeAndBranch != delimitation)
                {
                    if (0 < constZansu)
                    {
                        // Lack and surplus rows still go through the non-Wk2 inserts. The tables
                        // they use were emptied by ClearProrationWorkTablesLackSurplus before this
                        // call.
                        InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
                        constZansu = 0;
                    }
                    for (destConstIdx++; destConstIdx < maxDestConstCount; destConstIdx++)
                    {
                        targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                        if ((targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode + targetConstInfoNow.ProrateDestinationBranchCode) == formerKyosaiKeiyakuCodeAndBranch)
                        {
                            constZansu = targetConstInfoNow.InputProrateStamps;
                            break;
                        }
                    }
                    if (destConstIdx == maxDestConstCount)
                    {
                        break;
                    }
                }

                if (constZansu == 0)
                {
                    delimitation = formerKyosaiKeiyakuCodeAndBranch;
                    continue;
                }

                workerStampNow = int.Parse(dRowOriginKyosaiWorkerStampsWk["total_stamps"].ToString());

                if (constZansu == workerStampNow)
                {
                    nSeqNumberWkProDest++;
                    // Results go to the Wk2 result table through the Denshi model rather than to
                    // the main result table.
                    InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);

                    constZansu = 0;
                }
                else if (constZansu < workerStampNow)
                {
                    nSeqNumberWkProDest++;
                    InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, constZansu, ccusCompanyId, nSeqNumberWkProDest);

                    InsertSurplusStamps(dRowOriginKyosaiWorkerStampsWk, (workerStampNow - constZansu), nSeqNumberForSurplus);

                    constZansu = 0;
                }
                else
                {
                    nSeqNumberWkProDest++;
                    InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowOriginKyosaiWorkerStampsWk, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);

                    constZansu = constZansu - workerStampNow;
                    prevLackConstInfoKyosaiKeiyakuCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_kyosai_keiyaku_code"].ToString();
                    prevLackConstInfoBranchCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_branch_code"].ToString();
                    prevLackConstInfoConstructionCode = dRowOriginKyosaiWorkerStampsWk["prorate_destination_construction_code"].ToString();
                }

                delimitation = formerKyosaiKeiyakuCodeAndBranch;
            }

            if (0 < constZansu)
            {
                InsertLackStamps(prevLackConstInfoKyosaiKeiyakuCode, prevLackConstInfoBranchCode, prevLackConstInfoConstructionCode, constZansu);
            }

            // Both second-pass inputs come from the Wk2 variants of the queries.
            DataTable dtOriginationWorkerStampsWk2 = _model.GetDtOriginationKyosaiWorkerStamps2Wk2(CurrentCondition.CurrentDbControl);
            int workerIndex = 0;
            int maxWorkerCount = dtOriginationWorkerStampsWk2.Rows.Count;
            int workerStampUsed = 0;
            // Destinations with an empty or "0" count are skipped below. The carry rule is the
            // same as in the other second passes.
            DataTable dtProrateDest2 = _model.GetDtProrateDest2Wk2(CurrentCondition.CurrentDbControl);
            foreach (DataRow dRowProrateDest2 in dtProrateDest2.Rows)
            {
                if (string.IsNullOrEmpty(dRowProrateDest2["input_prorate_stamps"].ToString()) || (dRowProrateDest2["input_prorate_stamps"].ToString() == "0"))
                {
                    // 按分スタンプ数が入っていない分割先は対象外。
                    continue;
                }
                int constNokori = int.Parse(dRowProrateDest2["input_prorate_stamps"].ToString());
                // 按分先一覧の要素を書き換えないよう（ZIP作成はその一覧で按分先を開く）、別のインスタンスに按分先を入れる
                targetConstInfoNow = new JvDestinationConstructionInfo();
                targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode = dRowProrateDest2["prorate_destination_kyosai_keiyaku_code"].ToString();
                targetConstInfoNow.ProrateDestinationBranchCode = dRowProrateDest2["prorate_destination_branch_code"].ToString();
                targetConstInfoNow.ProrateDestinationConstructionCode = dRowProrateDest2["prorate_destination_construction_code"].ToString();
                targetConstInfoNow.CcusCompanyId = dRowProrateDest2["ccus_company_id"].ToString();
                while (workerIndex < maxWorkerCount)
                {
                    DataRow dRowWorkerStamps = dtOriginationWorkerStampsWk2.Rows[workerIndex];
                    workerStampNow = workerStampUsed;
                    if (workerStampNow == 0)
                    {
                        workerStampNow = int.Parse(dRowWorkerStamps["total_stamps"].ToString());
                    }

                    // 按分先工事への按分者情報を、按分元工事情報から追加する。（残あり）
                    if (workerStampNow < constNokori)
                    {
                        nSeqNumberWkProDest++;
                        InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        workerIndex++;
                        constNokori = constNokori - workerStampNow;
                        workerStampUsed = 0;
                    }
                    // 按分先工事への按分者情報を、按分元工事情報から追加する。（ジャストフィット）
                    else if (workerStampNow == constNokori)
                    {
                        nSeqNumberWkProDest++;
                        InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowWorkerStamps, workerStampNow, ccusCompanyId, nSeqNumberWkProDest);
                        workerIndex++;
                        workerStampUsed = 0;
                        break;
                    }
                    else
                    {
                        // 按分先工事への按分者情報を、按分元工事情報から追加する。（按分先剰余発生）
                        nSeqNumberWkProDest++;
                        InsertProrateResultWk2(modelDenshi, targetConstInfoNow, dRowWorkerStamps, constNokori, ccusCompanyId, nSeqNumberWkProDest);
                        //按分作業テーブルから按分先剰余更新（次の按分先工事で使うスタンプ数を記録する。）
                        workerStampUsed = workerStampNow - constNokori;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies one monthly or daily row into the origin work table through the shared Map. The
        /// Map keys written here are later read back as columns of the origin rows.
        /// </summary>
        private void InsertToOriginationKyosaiWorkerStamps(DataRow dRowMonthly, int seqNumber)
        {
            Map.Put("seq_number", seqNumber.ToString());
            Map.Put("first_kyosai_keiyaku_code", dRowMonthly["first_kyosai_keiyaku_code"].ToString());
            Map.Put("first_branch_code", dRowMonthly["first_branch_code"].ToString());
            Map.Put("upper_kyosai_keiyaku_code", dRowMonthly["upper_kyosai_keiyaku_code"].ToString());
            Map.Put("upper_branch_code", dRowMonthly["upper_branch_code"].ToString());
            Map.Put("own_kyosai_keiyaku_code", dRowMonthly["own_kyosai_keiyaku_code"].ToString());
            Map.Put("own_branch_code", dRowMonthly["own_branch_code"].ToString());
            Map.Put("receiver_kyosai_keiyaku_code", dRowMonthly["receiver_kyosai_keiyaku_code"].ToString());
            Map.Put("receiver_branch_code", dRowMonthly["receiver_branch_code"].ToString());
            Map.Put("reporter_kyosai_keiyaku_code", dRowMonthly["reporter_kyosai_keiyaku_code"].ToString());
            Map.Put("reporter_branch_code", dRowMonthly["reporter_branch_code"].ToString());
            Map.Put("row_number", dRowMonthly["row_number"].ToString());
            Map.Put("kyosai_worker_code", dRowMonthly["kyosai_worker_code"].ToString());
            Map.Put("prorate_destination_kyosai_keiyaku_code", dRowMonthly["prorate_destination_kyosai_keiyaku_code"].ToString());
            Map.Put("prorate_destination_branch_code", dRowMonthly["prorate_destination_branch_code"].ToString());
            Map.Put("prorate_destination_construction_code", dRowMonthly["prorate_destination_construction_code"].ToString());
            Map.Put("technician_id", dRowMonthly["technician_id"].ToString());
            Map.Put("last_name", dRowMonthly["last_name"].ToString());
            Map.Put("first_name", dRowMonthly["first_name"].ToString());
            Map.Put("first_ccus_company_id", dRowMonthly["first_ccus_company_id"].ToString());
            Map.Put("own_ccus_company_id", dRowMonthly["own_ccus_company_id"].ToString());
            // The business-consignment flag is left empty here; InsertProrateResult sets it per
            // destination.
            Map.Put("business_consign_flg", string.Empty);
            // input_type "2" maps to ccus_import_flg "1", and every other value maps to "0". The
            // original input_type is also kept as input_type_monthly.
            if (dRowMonthly["input_type"].ToString() == "2")
            {
                Map.Put("ccus_import_flg", "1");
            }
            else
            {
                Map.Put("ccus_import_flg", "0");
            }
            Map.Put("total_stamps", dRowMonthly["total_stamps"].ToString());
            Map.Put("input_type_monthly", dRowMonthly["input_type"].ToString());
            _model.InsertOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// Same row copy as InsertToOriginationKyosaiWorkerStamps, but inserted into the Wk2 origin
        /// table through the given Denshi model.
        /// </summary>
        private void InsertToOriginationKyosaiWorkerStampsWk2(DataRow dRowMonthly, int seqNumber, DenshiFileExportFormModel denshiModel)
        {
            Map.Put("seq_number", seqNumber.ToString());
            Map.Put("first_kyosai_keiyaku_code", dRowMonthly["first_kyosai_keiyaku_code"].ToString());
            Map.Put("first_branch_code", dRowMonthly["first_branch_code"].ToString());
            Map.Put("upper_kyosai_keiyaku_code", dRowMonthly["upper_kyosai_keiyaku_code"].ToString());
            Map.Put("upper_branch_code", dRowMonthly["upper_branch_code"].ToString());
            Map.Put("own_kyosai_keiyaku_code", dRowMonthly["own_kyosai_keiyaku_code"].ToString());
            Map.Put("own_branch_code", dRowMonthly["own_branch_code"].ToString());
            Map.Put("receiver_kyosai_keiyaku_code", dRowMonthly["receiver_kyosai_keiyaku_code"].ToString());
            Map.Put("receiver_branch_code", dRowMonthly["receiver_branch_code"].ToString());
            Map.Put("reporter_kyosai_keiyaku_code", dRowMonthly["reporter_kyosai_keiyaku_code"].ToString());
            Map.Put("reporter_branch_code", dRowMonthly["reporter_branch_code"].ToString());
            Map.Put("row_number", dRowMonthly["row_number"].ToString());
            Map.Put("kyosai_worker_code", dRowMonthly["kyosai_worker_code"].ToString());
            Map.Put("prorate_destination_kyosai_keiyaku_code", dRowMonthly["prorate_destination_kyosai_keiyaku_code"].ToString());
            Map.Put("prorate_destination_branch_code", dRowMonthly["prorate_destination_branch_code"].ToString());
            Map.Put("prorate_destination_construction_code", dRowMonthly["prorate_destination_construction_code"].ToString());
            Map.Put("technician_id", dRowMonthly["technician_id"].ToString());
            Map.Put("last_name", dRowMonthly["last_name"].ToString());
            Map.Put("first_name", dRowMonthly["first_name"].ToString());
            Map.Put("first_ccus_company_id", dRowMonthly["first_ccus_company_id"].ToString());
            Map.Put("own_ccus_company_id", dRowMonthly["own_ccus_company_id"].ToString());
            Map.Put("business_consign_flg", string.Empty);
            if (dRowMonthly["input_type"].ToString() == "2")
            {
                Map.Put("ccus_import_flg", "1");
            }
            else
            {
                Map.Put("ccus_import_flg", "0");
            }
            Map.Put("total_stamps", dRowMonthly["total_stamps"].ToString());
            Map.Put("input_type_monthly", dRowMonthly["input_type"].ToString());
            // The caller's Denshi model performs the insert, so it runs on the same connection and
            // transaction.
            denshiModel.InsertOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// ZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZip(List<JvDestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // Generates one ZIP per destination, then records the proration history. The result is
            // reported as one of three event codes.
            string err = string.Empty;
            //テンポ保証用
            DateTime dt = DateTime.Now;
            bool failed = false;

            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnCreateZip);

                // GenerateZip opens and closes the connection for each destination. The history
                // connection is opened only afterwards.
                err = GenerateZip(outputFolder, targetConstInfoNowList, sendStartDate, sendEndDate, stPassWord);
                if (string.IsNullOrEmpty(err))
                {
                    // History is written only when every ZIP succeeded. A non-empty err skips the
                    // database entirely.
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    HashMap addHis = new HashMap();
                    addHis.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    addHis.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    addHis.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    addHis.Put("working_year_month_cutoff_date", sendEndDate);
                    addHis.Put("prorate_type", "2");
                    addHis.Put("number_of_times", "1");
                    addHis.Put("registered_user", CurrentCondition.UserName);
                    // The prorate_type and number_of_times values are fixed literals, and the
                    // cutoff stored is the send end date passed in.
                    _model.InsertProrateHistory(CurrentCondition.CurrentDbControl, addHis);

                    // The action record is written in the same transaction as the history row, so
                    // both commit or roll back together.
                    AddActionJvConstructionProration(CurrentCondition.SelectedConstructionCode, CurrentCondition.CurrentDbControl);

                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rollback runs for any exception from ZIP generation or history writing, and
                // failed is set so the error event is sent.
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                failed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int waitms = 1000;
                DateTime dt2 = DateTime.Now;
                TimeSpan sWork = dt2.Subtract(dt);
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                //メッセージ処理
                //メッセージキューの最終行に積む
                if (failed)
                {
                    // An exception outranks an error code: iErrorOther is sent even if err was
                    // also set.
                    EventDelegation(iErrorOther);
                }
                else if (string.IsNullOrEmpty(err))
                {
                    EventDelegation(EventCreateZipDone);
                }
                else
                {
                    // The error code text from GenerateZip goes with ErrorCreateZip so the screen
                    // can show it.
                    EventDelegation(ErrorCreateZip, err);
                }
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードでZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZipForSpecialZipSplit(List<JvDestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            string err = string.Empty;
            //テンポ保証用
            DateTime dt = DateTime.Now;
            bool failed = false;
            // The period dates are computed before the try, so WorkingYearMonthCutoffDate must
            // parse and the cutoff day must be an integer.
            DateTime? dateOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate);
            DateTime dateProrateTemp = dateOrNullProrateTemp.Value;
            int cutoffDayOfConstruction = int.Parse(CurrentCondition.SelectedConstructionCutoffDay);
            DateTime tmpCutoffFrom, tmpCutoffTo;
            BrisaTra.Util.GetCutoffDate(dateProrateTemp, cutoffDayOfConstruction, out tmpCutoffFrom, out tmpCutoffTo);
            // These dates use eight-digit yyyyMMdd form with no slashes and are passed straight to
            // the file-generation calls.
            string cutoffFrom = tmpCutoffFrom.ToString("yyyyMMdd");
            DateTime endOfMonth = BrisaTra.Util.GetEndOfMonth(tmpCutoffFrom);
            string cutoffEndOfMonth = endOfMonth.ToString("yyyyMMdd");
            dateOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(cutoffEndOfMonth);
            endOfMonth = dateOrNullProrateTemp.Value;
            endOfMonth = endOfMonth.AddDays(1);
            string afterStartDate = endOfMonth.ToString("yyyyMMdd");
            string afterEndDate = dateProrateTemp.ToString("yyyyMMdd");
            // None is the default that is sent if no ZIP is produced in either part.
            DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.None;
            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnCreateZip);

                // The working folders are cleared once before both parts.
                _model.ClearWorkSpace(CurrentCondition, true);

                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                // The before and after temporary subfolders exist only when IsSpecialZipSplit is
                // set. GenerateZipForSpecialZipSplitMonthHalf reads both folder paths from
                // modelDenshi.
                if (IsSpecialZipSplit)
                {
                    modelDenshi.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfBeforeAmendmentDate);
                    modelDenshi.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfAfterAmendmentDate);
                }

                // The lists are replaced for this run. GenerateZipWorkingHistoryForSpecialZipSplit
                // fills them, and they decide the split type.
                ZipFileListMonthFirstHalf = new List<FileInfo>();
                ZipFileListMonthSecondHalf = new List<FileInfo>();
                string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();
                // One timestamped folder under outputFolder receives the ZIPs of both parts.
                string outputFolderForSpecialCase = Path.Combine(outputFolder, string.Format("{0}_JV工事按分", nowDateYmdhms));
                Directory.CreateDirectory(outputFolderForSpecialCase);
                // The first part uses the full destination list and runs from the period start to
                // the month end.
                err = GenerateZipForSpecialZipSplitMonthHalf(targetConstInfoNowList, cutoffFrom, cutoffEndOfMonth, dateProrateTemp, stPassWord, MonthHalfEnum.MonthFirstHalf, modelDenshi, outputFolderForSpecialCase);
                if (!string.IsNullOrEmpty(err))
                {
                    // The return still passes through finally, which closes, pads the wait and
                    // sends ErrorCreateZip with err. No history is written.
                    return;
                }
                // The second part runs only if proration found destinations for it. This needs
                // _targetConstInfoNowListWk2 to have been set by EventProrationForSpecialZipSplit.
                if (0 < _targetConstInfoNowListWk2.Count)
                {
                    err = GenerateZipForSpecialZipSplitMonthHalf(_targetConstInfoNowListWk2, afterStartDate, afterEndDate, dateProrateTemp, stPassWord, MonthHalfEnum.MonthSecondHalf, modelDenshi, outputFolderForSpecialCase);
                    if (!string.IsNullOrEmpty(err))
                    {
                        return;
                    }
                }

                // The split type follows which lists got files. For example, files only in the
                // second list give AfterOnly, and files in both give Both.
                if (ZipFileListMonthFirstHalf.Count == 0 && ZipFileListMonthSecondHalf.Count == 0)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.None;
                }
                else if (0 < ZipFileListMonthFirstHalf.Count && 0 < ZipFileListMonthSecondHalf.Count)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.Both;
                }
                else if (ZipFileListMonthFirstHalf.Count == 0)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.AfterOnly;
                }
                else if (ZipFileListMonthSecondHalf.Count == 0)
                {
                    splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.BeforeOnly;
                }

                CurrentCondition.CurrentDbControl.OpenDb();
                CurrentCondition.CurrentDbControl.BeginTransaction();
                HashMap addHis = new HashMap();
                addHis.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                addHis.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                addHis.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                addHis.Put("working_year_month_cutoff_date", sendEndDate);
                addHis.Put("prorate_type", "2");
                addHis.Put("number_of_times", "1");
                addHis.Put("registered_user", CurrentCondition.UserName);
                // History is written even when neither part produced a ZIP.
                _model.InsertProrateHistory(CurrentCondition.CurrentDbControl, addHis);

                // The action recorded here differs from the one used by the single-ZIP export.
                AddActionMultipleConstructionProration(CurrentCondition.SelectedConstructionCode, CurrentCondition.CurrentDbControl);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                failed = true;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                // DB処理が１秒で終わってしまった場合、プログレスバーが表示されないことを防止するため
                int waitms = 1000;
                DateTime dt2 = DateTime.Now;
                TimeSpan sWork = dt2.Subtract(dt);
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                //メッセージ処理
                //メッセージキューの最終行に積む
                if (failed)
                {
                    EventDelegation(iErrorOther);
                }
                else if (string.IsNullOrEmpty(err))
                {
                    // The split type goes with the done code as its integer value in text form.
                    EventDelegation(EventCreateZipSpecialZipSplitDone, ((int)splitTypeActually).ToString());
                }
                else
                {
                    EventDelegation(ErrorCreateZip, err);
                }
            }
        }

        /// <summary>
        /// 按分結果情報Insert。
        /// </summary>
        /// <param name="targetConstInfoNow"></param>
        /// <param name="dRowWorkerStamps"></param>
        /// <param name="prorateResultStamps"></param>
        /// <param name="seqNumber"></param>
        protected void InsertProrateResult(JvDestinationConstructionInfo targetConstInfoNow, DataRow dRowWorkerStamps, int prorateResultStamps, string ccusCompanyId, int seqNumber)
        {
            // Builds and inserts one result row. The origin comes from CurrentCondition, the
            // worker data from the stamp row, and the destination from targetConstInfoNow.
            Map.Put("seq_number", seqNumber.ToString());
            Map.Put("prorate_origination_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("prorate_origination_branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("prorate_origination_construction_code", CurrentCondition.SelectedConstructionCode);

            Map.Put("first_kyosai_keiyaku_code", dRowWorkerStamps["first_kyosai_keiyaku_code"].ToString());
            Map.Put("first_branch_code", dRowWorkerStamps["first_branch_code"].ToString());
            Map.Put("upper_kyosai_keiyaku_code", dRowWorkerStamps["upper_kyosai_keiyaku_code"].ToString());
            Map.Put("upper_branch_code", dRowWorkerStamps["upper_branch_code"].ToString());
            Map.Put("own_kyosai_keiyaku_code", dRowWorkerStamps["own_kyosai_keiyaku_code"].ToString());
            Map.Put("own_branch_code", dRowWorkerStamps["own_branch_code"].ToString());
            Map.Put("receiver_kyosai_keiyaku_code", dRowWorkerStamps["receiver_kyosai_keiyaku_code"].ToString());
            Map.Put("receiver_branch_code", dRowWorkerStamps["receiver_branch_code"].ToString());
            Map.Put("reporter_kyosai_keiyaku_code", dRowWorkerStamps["reporter_kyosai_keiyaku_code"].ToString());
            Map.Put("reporter_branch_code", dRowWorkerStamps["reporter_branch_code"].ToString());
            Map.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);
            Map.Put("row_number", dRowWorkerStamps["row_number"].ToString());
            Map.Put("kyosai_worker_code", dRowWorkerStamps["kyosai_worker_code"].ToString());

            Map.Put("prorate_destination_kyosai_keiyaku_code", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode);
            Map.Put("prorate_destination_branch_code", targetConstInfoNow.ProrateDestinationBranchCode);
            Map.Put("prorate_destination_construction_code", targetConstInfoNow.ProrateDestinationConstructionCode);
            Map.Put("technician_id", dRowWorkerStamps["technician_id"].ToString());
            Map.Put("last_name", dRowWorkerStamps["last_name"].ToString());
            Map.Put("first_name", dRowWorkerStamps["first_name"].ToString());
            // The CCUS company values are passed as raw row objects rather than strings, unlike
            // most other keys.
            Map.Put("first_ccus_company_id", dRowWorkerStamps["first_ccus_company_id"]);
            Map.Put("own_ccus_company_id", dRowWorkerStamps["own_ccus_company_id"]);
            // The consignment flag is "1" when the destination's company or branch differs from
            // the worker's own company and branch, and "0" when both match.
            if (targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode != dRowWorkerStamps["own_kyosai_keiyaku_code"].ToString() ||
                    targetConstInfoNow.ProrateDestinationBranchCode != dRowWorkerStamps["own_branch_code"].ToString())
            {
                Map.Put("business_consign_flg", "1");
            }
            else
            {
                Map.Put("business_consign_flg", "0");
            }
            // The import flag and input type are carried over from the origin work row that
            // InsertToOriginationKyosaiWorkerStamps wrote.
            Map.Put("ccus_import_flg", dRowWorkerStamps["ccus_import_flg"].ToString());
            Map.Put("prorate_result_stamps", prorateResultStamps.ToString());
            Map.Put("input_type_monthly", dRowWorkerStamps["input_type_monthly"].ToString());
            _model.InsertProrateResult(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// Builds the same keys as InsertProrateResult, but the row goes to the Wk2 result table
        /// through the given Denshi model.
        /// </summary>
        protected void InsertProrateResultWk2(DenshiFileExportFormModel denshiModel, JvDestinationConstructionInfo targetConstInfoNow, DataRow dRowWorkerStamps, int prorateResultStamps, string ccusCompanyId, int seqNumber)
        {
            Map.Put("seq_number", seqNumber.ToString());
            Map.Put("prorate_origination_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("prorate_origination_branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("prorate_origination_construction_code", CurrentCondition.SelectedConstructionCode);

            Map.Put("first_kyosai_keiyaku_code", dRowWorkerStamps["first_kyosai_keiyaku_code"].ToString());
            Map.Put("first_branch_code", dRowWorkerStamps["first_branch_code"].ToString());
            Map.Put("upper_kyosai_keiyaku_code", dRowWorkerStamps["upper_kyosai_keiyaku_code"].ToString());
            Map.Put("upper_branch_code", dRowWorkerStamps["upper_branch_code"].ToString());
            Map.Put("own_kyosai_keiyaku_code", dRowWorkerStamps["own_kyosai_keiyaku_code"].ToString());
            Map.Put("own_branch_code", dRowWorkerStamps["own_branch_code"].ToString());
            Map.Put("receiver_kyosai_keiyaku_code", dRowWorkerStamps["receiver_kyosai_keiyaku_code"].ToString());
            Map.Put("receiver_branch_code", dRowWorkerStamps["receiver_branch_code"].ToString());
            Map.Put("reporter_kyosai_keiyaku_code", dRowWorkerStamps["reporter_kyosai_keiyaku_code"].ToString());
            Map.Put("reporter_branch_code", dRowWorkerStamps["reporter_branch_code"].ToString());
            Map.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);
            Map.Put("row_number", dRowWorkerStamps["row_number"].ToString());
            Map.Put("kyosai_worker_code", dRowWorkerStamps["kyosai_worker_code"].ToString());

            Map.Put("prorate_destination_kyosai_keiyaku_code", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode);
            Map.Put("prorate_destination_branch_code", targetConstInfoNow.ProrateDestinationBranchCode);
            Map.Put("prorate_destination_construction_code", targetConstInfoNow.ProrateDestinationConstructionCode);
            Map.Put("technician_id", dRowWorkerStamps["technician_id"].ToString());
            Map.Put("last_name", dRowWorkerStamps["last_name"].ToString());
            Map.Put("first_name", dRowWorkerStamps["first_name"].ToString());
            Map.Put("first_ccus_company_id", dRowWorkerStamps["first_ccus_company_id"]);
            Map.Put("own_ccus_company_id", dRowWorkerStamps["own_ccus_company_id"]);
            if (targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode != dRowWorkerStamps["own_kyosai_keiyaku_code"].ToString() ||
                    targetConstInfoNow.ProrateDestinationBranchCode != dRowWorkerStamps["own_branch_code"].ToString())
            {
                Map.Put("business_consign_flg", "1");
            }
            else
            {
                Map.Put("business_consign_flg", "0");
            }
            Map.Put("ccus_import_flg", dRowWorkerStamps["ccus_import_flg"].ToString());
            Map.Put("prorate_result_stamps", prorateResultStamps.ToString());
            Map.Put("input_type_monthly", dRowWorkerStamps["input_type_monthly"].ToString());
            denshiModel.InsertProrateResultWk2(CurrentCondition.CurrentDbControl, Map);
        }


        /// <summary>
        /// 按分剰余情報Insert。
        /// </summary>
        /// <param name="dRowWorkerStamps"></param>
        /// <param name="constZansu"></param>
        /// <param name="seqNumberForSurplus"></param>
        private void InsertSurplusStamps(DataRow dRowWorkerStamps, int constZansu, int seqNumberForSurplus)
        {
            // The surplus row keeps every key of the worker row, including its destination and
            // consignment flag, and adds the unused stamp count.
            Map.Put("seq_number", seqNumberForSurplus.ToString());
            Map.Put("first_kyosai_keiyaku_code", dRowWorkerStamps["first_kyosai_keiyaku_code"].ToString());
            Map.Put("first_branch_code", dRowWorkerStamps["first_branch_code"].ToString());
            Map.Put("upper_kyosai_keiyaku_code", dRowWorkerStamps["upper_kyosai_keiyaku_code"].ToString());
            Map.Put("upper_branch_code", dRowWorkerStamps["upper_branch_code"].ToString());
            Map.Put("own_kyosai_keiyaku_code", dRowWorkerStamps["own_kyosai_keiyaku_code"].ToString());
            Map.Put("own_branch_code", dRowWorkerStamps["own_branch_code"].ToString());
            Map.Put("receiver_kyosai_keiyaku_code", dRowWorkerStamps["receiver_kyosai_keiyaku_code"].ToString());
            Map.Put("receiver_branch_code", dRowWorkerStamps["receiver_branch_code"].ToString());
            Map.Put("reporter_kyosai_keiyaku_code", dRowWorkerStamps["reporter_kyosai_keiyaku_code"].ToString());
            Map.Put("reporter_branch_code", dRowWorkerStamps["reporter_branch_code"].ToString());
            Map.Put("row_number", dRowWorkerStamps["row_number"].ToString());
            Map.Put("kyosai_worker_code", dRowWorkerStamps["kyosai_worker_code"].ToString());
            Map.Put("prorate_destination_kyosai_keiyaku_code", dRowWorkerStamps["prorate_destination_kyosai_keiyaku_code"].ToString());
            Map.Put("prorate_destination_branch_code", dRowWorkerStamps["prorate_destination_branch_code"].ToString());
            Map.Put("prorate_destination_construction_code", dRowWorkerStamps["prorate_destination_construction_code"].ToString());
            Map.Put("technician_id", dRowWorkerStamps["technician_id"].ToString());
            Map.Put("last_name", dRowWorkerStamps["last_name"].ToString());
            Map.Put("first_name", dRowWorkerStamps["first_name"].ToString());
            Map.Put("first_ccus_company_id", dRowWorkerStamps["first_ccus_company_id"].ToString());
            Map.Put("own_ccus_company_id", dRowWorkerStamps["own_ccus_company_id"].ToString());
            Map.Put("business_consign_flg", dRowWorkerStamps["business_consign_flg"].ToString());
            Map.Put("ccus_import_flg", dRowWorkerStamps["ccus_import_flg"].ToString());
            Map.Put("surplus_stamps", constZansu.ToString());
            Map.Put("input_type_monthly", dRowWorkerStamps["input_type_monthly"].ToString());
            _model.InsertSurplusStamps(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// 按分不足情報Insert。
        /// </summary>
        /// <param name="destKyosaiKeiyakuCode">按分先工事の協力会社契約コード。</param>
        /// <param name="destBranchCode">按分先工事の事業所コード。</param>
        /// <param name="destConstructionCode">按分先工事の工事コード。</param>
        /// <param name="constZansu">スタンプ不足数。</param>
        private void InsertLackStamps(string destKyosaiKeiyakuCode, string destBranchCode, string destConstructionCode, int constZansu)
        {
            // A lack row holds only the origin and destination keys plus the missing stamp count;
            // no worker is involved.
            Map.Put("prorate_origination_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("prorate_origination_branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("prorate_origination_construction_code", CurrentCondition.SelectedConstructionCode);

            Map.Put("prorate_destination_kyosai_keiyaku_code", destKyosaiKeiyakuCode);
            Map.Put("prorate_destination_branch_code", destBranchCode);
            Map.Put("prorate_destination_construction_code", destConstructionCode);

            Map.Put("lack_stamps", constZansu.ToString());
            _model.InsertLackStamps(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// ZIP作成。
        /// </summary>
        private string GenerateZip(string outputFolder, List<JvDestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, string stPassWord)
        {
            // Returns an empty string on success or an error code. CurrentCondition is restored in
            // every case.
            string err = string.Empty;

            // The timestamp is taken once, so every ZIP of this run and the output folder carry
            // the same stamp.
            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();
            string outputFolderForEverything = Path.Combine(outputFolder, string.Format("{0}_JV工事按分", nowDateYmdhms));
            // The output folder is created before the try, so it exists even if generation later
            // fails.
            Directory.CreateDirectory(outputFolderForEverything);

            try
            {
                //アプリケーションコモンメンバの一時退避
                CurrentCondition.SaveInstance();

                // 作業場所の確保。
                _model.ClearWorkSpace(CurrentCondition, true);

                // Destinations are handled one at a time. The first error returns immediately and
                // leaves earlier destinations' ZIPs in place.
                foreach (JvDestinationConstructionInfo targetConstInfoNow in targetConstInfoNowList)
                {
                    try
                    {
                        // CurrentCondition is switched to the destination's database for its CSV,
                        // then cleared work space is prepared for the next destination.
                        AttachDbCompanyAndConstruction(targetConstInfoNow);
                        CurrentCondition.CurrentDbControl.OpenDb();

                        err = GenerateCsvWorkingHistory(outputFolderForEverything, targetConstInfoNow, sendStartDate, sendEndDate);
                        if (!string.IsNullOrEmpty(err))
                        {
                            // The inner finally closes the connection, and the outer finally
                            // restores CurrentCondition, even on this early return.
                            return err;
                        }
                        err = GenerateZipWorkingHistory(outputFolderForEverything, targetConstInfoNow, nowDateYmdhms, stPassWord);
                        if (!string.IsNullOrEmpty(err))
                        {
                            return err;
                        }
                        // 作業場所の再確保。
                        _model.ClearWorkSpace(CurrentCondition, true);
                    }
                    finally
                    {
                        // Each destination's connection is closed before the loop moves on to the
                        // next switch.
                        CurrentCondition.CurrentDbControl.CloseDb();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any exception is turned into the same error code that GenerateFile and
                // compression failures return, rather than propagating.
                return "W0143";
            }
            finally
            {
                // CurrentCondition is restored to the saved values and the attachment settings are
                // saved again after the switches.
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            return err;
        }

        /// <summary>
        /// 10/1分割、ZIP作成。
        /// </summary>
        private string GenerateZipForSpecialZipSplitMonthHalf(List<JvDestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, DateTime cutoffDt, string stPassWord, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel, string targetDir)
        {
            // Returns an error code or an empty string. It relies on the folder properties that
            // the caller sets on denshiModel when IsSpecialZipSplit is true.
            string err = string.Empty;

            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();

            try
            {
                //アプリケーションコモンメンバの一時退避
                CurrentCondition.SaveInstance();

                foreach (JvDestinationConstructionInfo targetConstInfoNow in targetConstInfoNowList)
                {
                    try
                    {
                        AttachDbCompanyAndConstruction(targetConstInfoNow);
                        CurrentCondition.CurrentDbControl.OpenDb();

                        // CSV output for one destination is generated into the temporary folders
                        // for the requested part.
                        err = GenerateCsvWorkingHistoryForSpecialZipSplitMonthHalf(targetDir, targetConstInfoNow, sendStartDate, sendEndDate, cutoffDt, monthHalf, denshiModel);
                        if (!string.IsNullOrEmpty(err))
                        {
                            return err;
                        }
                        string tmpDir;
                        // The first part reads the before folder and the second part reads the
                        // after folder.
                        if (monthHalf == MonthHalfEnum.MonthFirstHalf)
                        {
                            tmpDir = denshiModel.TempFolderOfBeforeAmendmentDate;
                        }
                        else
                        {
                            tmpDir = denshiModel.TempFolderOfAfterAmendmentDate;
                        }
                        DirectoryInfo tmpDirInfo = new DirectoryInfo(tmpDir);
                        // A ZIP is made only when the folder holds files. A destination with no
                        // data for this part produces no ZIP and is left out of the file lists.
                        if (0 < tmpDirInfo.GetFiles().Length)
                        {
                            err = GenerateZipWorkingHistoryForSpecialZipSplit(targetDir, targetConstInfoNow, nowDateYmdhms, stPassWord, monthHalf, denshiModel);
                            if (!string.IsNullOrEmpty(err))
                            {
                                return err;
                            }
                        }
                        // This selection yields the same folder as tmpDir, so the folder just
                        // zipped is emptied before the next destination.
                        string tmpDir2;
                        if (monthHalf != MonthHalfEnum.MonthFirstHalf)
                        {
                            tmpDir2 = denshiModel.TempFolderOfAfterAmendmentDate;
                        }
                        else
                        {
                            tmpDir2 = denshiModel.TempFolderOfBeforeAmendmentDate;
                        }
                        denshiModel.ClearWorkDirectory(tmpDir2);
                    }
                    finally
                    {
                        CurrentCondition.CurrentDbControl.CloseDb();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Exceptions are turned into the same error code used for generation failures.
                return "W0143";
            }
            finally
            {
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            return err;

        }

        /// <summary>
        /// 按分結果連携ファイルのCSVファイルを出力するメソッド。
        /// </summary>
        /// <param name="targetDir"></param>
        protected string GenerateCsvWorkingHistory(string targetDir, JvDestinationConstructionInfo targetConstInfoNow, string sendStartDate, string sendEndDate)
        {
            // Builds the parameters for DenshiFileExportFormModel.GenerateFile. At this point
            // CurrentCondition holds the values set by the caller's AttachDbCompanyAndConstruction
            // call.
            string err = string.Empty;

            HashMap map = new HashMap();
            // Files are generated into the temporary directory and later compressed from there.
            map.Put("ExportPath", CurrentCondition.TemporaryDirectoryPath);
            map.Put("OutputOperationType", "workingReport");
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            // The CSV step receives an empty password; the password is applied only at
            // compression.
            map.Put("password", string.Empty);
            map.Put("FOLDER_NAME", CurrentCondition.OutputDirPath);
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            map.Put("SendStartDate", sendStartDate);
            map.Put("SendEndDate", sendEndDate);
            map.Put("reporting_date", DateTime.Now.ToString("yyyyMMdd"));
            map.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());
            // The destination keys let the generator select this destination's result rows.
            map.Put("prorate_destination_kyosai_keiyaku_code", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode);
            map.Put("prorate_destination_branch_code", targetConstInfoNow.ProrateDestinationBranchCode);
            map.Put("prorate_destination_construction_code", targetConstInfoNow.ProrateDestinationConstructionCode);
            map.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);

            DenshiFileExportFormModel model = new DenshiFileExportFormModel(CurrentCondition);
            // The before and after subfolders are created here as well, so this model has them set
            // when IsSpecialZipSplit is set.
            if (IsSpecialZipSplit)
            {
                model.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                Directory.CreateDirectory(model.TempFolderOfBeforeAmendmentDate);
                model.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                Directory.CreateDirectory(model.TempFolderOfAfterAmendmentDate);
            }
            // This flag tells the model that it is generating proration-result output.
            model.IsProrateResult = true;

            // Any non-zero return from GenerateFile becomes the error code.
            if (0 != model.GenerateFile(CurrentCondition.CurrentDbControl, map, false))
            {
                return "W0143";
            }
            return err;
        }


        /// <summary>
        /// 按分結果連携ファイルのCSVファイルを出力するメソッド。
        /// </summary>
        /// <param name="targetDir"></param>
        protected string GenerateCsvWorkingHistoryForSpecialZipSplitMonthHalf(string targetDir, JvDestinationConstructionInfo targetConstInfoNow, string sendStartDate, string sendEndDate, DateTime cutoffDt, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel)
        {
            string err = string.Empty;

            // Same parameters as GenerateCsvWorkingHistory, except application_construction_code,
            // which is not added.
            HashMap map = new HashMap();
            map.Put("ExportPath", CurrentCondition.TemporaryDirectoryPath);
            map.Put("OutputOperationType", "workingReport");
            map.Put("own_kyosai_keiyaku_code", CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            map.Put("own_branch_code", CurrentCondition.ReportingCompanyBranchCode);
            map.Put("own_kyosai_keiyaku_name", CurrentCondition.ReportingCompanyKyosaiKeiyakuName);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("construction_name", CurrentCondition.SelectedConstructionName);
            map.Put("PRIME_CONTRACTOR_COMPANY_CODE", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_BRANCH_CODE", CurrentCondition.SelectedContractorBranchCode);
            map.Put("PRIME_CONTRACTOR_COMPANY_NAME", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            map.Put("construction_starting_date", CurrentCondition.SelectedConstructionStartingDate);
            map.Put("construction_completion_date", CurrentCondition.SelectedConstructionCompletionDate);
            map.Put("first_kyosai_keiyaku_code", CurrentCondition.SelectedFirstKyosaiKeiyakuCode);
            map.Put("first_branch_code", CurrentCondition.SelectedFirstBranchCode);
            map.Put("first_kyosai_keiyaku_name", CurrentCondition.SelectedFirstKyosaiKeiyakuName);
            map.Put("upper_kyosai_keiyaku_code", CurrentCondition.SelectedUpperKyosaiKeiyakuCode);
            map.Put("upper_branch_code", CurrentCondition.SelectedUpperBranchCode);
            map.Put("upper_kyosai_keiyaku_name", CurrentCondition.SelectedUpperKyosaiKeiyakuName);
            map.Put("cutoff_date", CurrentCondition.SelectedConstructionCutoffDay);
            map.Put("report_type", CurrentCondition.SelectedConstructionReportType);
            map.Put("password", string.Empty);
            map.Put("FOLDER_NAME", CurrentCondition.OutputDirPath);
            map.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            map.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
            map.Put("construction_code", CurrentCondition.SelectedConstructionCode);
            map.Put("electronic_application_status", CurrentCondition.SelectedConstructionElectronicApplicationStatus);
            map.Put("SendStartDate", sendStartDate);
            map.Put("SendEndDate", sendEndDate);
            map.Put("reporting_date", DateTime.Now.ToString("yyyyMMdd"));
            map.Put("CREATED_AT", ApplicationCommon.GetNowYmdhmsShort());
            map.Put("prorate_destination_kyosai_keiyaku_code", targetConstInfoNow.ProrateDestinationKyosaiKeiyakuCode);
            map.Put("prorate_destination_branch_code", targetConstInfoNow.ProrateDestinationBranchCode);
            map.Put("prorate_destination_construction_code", targetConstInfoNow.ProrateDestinationConstructionCode);

            // The caller's shared Denshi model is used, so the folder paths set in
            // ExecuteExportZipForSpecialZipSplit apply.
            denshiModel.IsProrateResult = true;

            // The part is passed as a boolean that is true for the first part. Any non-zero return
            // becomes the error code.
            if (0 != denshiModel.GenerateFileMonthHalfProrate(CurrentCondition.CurrentDbControl, map, sendStartDate, sendEndDate, cutoffDt, monthHalf == MonthHalfEnum.MonthFirstHalf))
            {
                return "W0143";
            }
            return err;
        }

        /// <summary>
        /// 按分結果連携ファイルのZIPファイルを出力するメソッド。
        /// </summary>
        /// <param name="outputZipPath"></param>
        private string GenerateZipWorkingHistory(string targetDir, JvDestinationConstructionInfo targetConstInfoNow, string stDateNow, string stPassWord)
        {
            string err = string.Empty;

            // The archiver is created with the temporary directory where the CSVs were written.
            ZipFileArchiver.ZipFileArchive fileArchive = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            int zipCount = 0;

            //ZIPを保存するファイルパスを作る
            string zipPath = Path.Combine(targetDir, string.Format("就労実績情報電子申請用_{0}_{1}", BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(targetConstInfoNow.ProrateDestinationKyosaiKeiyakuName), BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stDateNow) + stExtensionZip));

            // The files are compressed with the given password and shift_jis file names. Any
            // result above zero is treated as failure.
            int chesult = fileArchive.ExecuteCompress(zipPath, stPassWord, "shift_jis");
            if (zipCount < chesult)
            {
                return "W0143";
            }

            // A successful ZIP is recorded in the file history with the prime contractor's codes
            // and the fixed type literal.
            IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
            ioFileHistoryFormVM.Map.Put("password", string.Empty);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            ioFileHistoryFormVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            ioFileHistoryFormVM.ExportFileHistory("40", new string[] { zipPath });
            return err;
        }

        /// <summary>
        /// 按分結果連携ファイルのZIPファイルを出力するメソッド。
        /// </summary>
        /// <param name="outputZipPath"></param>
        private string GenerateZipWorkingHistoryForSpecialZipSplit(string targetDir, JvDestinationConstructionInfo targetConstInfoNow, string stDateNow, string stPassWord, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel)
        {
            string err = string.Empty;

            // Compresses one part's temporary folder instead of the whole temporary directory.
            ZipFileArchiver.ZipFileArchive fileArchive = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            string monthStr = string.Empty;
            // The part decides the source folder and a label that is added to the ZIP name, so the
            // two parts' ZIPs for one company get different names.
            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                fileArchive.TargetFolderPath = denshiModel.TempFolderOfBeforeAmendmentDate;
                monthStr = "9月30日まで";
            }
            else
            {
                fileArchive.TargetFolderPath = denshiModel.TempFolderOfAfterAmendmentDate;
                monthStr = "10月1日以降";
            }

            int zipCount = 0;

            //ZIPを保存するファイルパスを作る
            string zipPath = Path.Combine(targetDir, string.Format("就労実績情報電子申請用_{0}_{1}", BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(targetConstInfoNow.ProrateDestinationKyosaiKeiyakuName), BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stDateNow) + " " + monthStr + stExtensionZip));

            // The same password, encoding and failure rule apply as in GenerateZipWorkingHistory.
            int chesult = fileArchive.ExecuteCompress(zipPath, stPassWord, "shift_jis");
            if (zipCount < chesult)
            {
                return "W0143";
            }

            // Successful ZIPs are added to the list for their part. The list counts later decide
            // the split type sent with the done event.
            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                ZipFileListMonthFirstHalf.Add(new FileInfo(zipPath));
            }
            else
            {
                ZipFileListMonthSecondHalf.Add(new FileInfo(zipPath));
            }

            // Each part's ZIP gets its own file-history record.
            IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
            ioFileHistoryFormVM.Map.Put("password", string.Empty);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            ioFileHistoryFormVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            ioFileHistoryFormVM.ExportFileHistory("40", new string[] { zipPath });
            return err;
        }

        /// <summary>
        /// 報告会社の「共通会社ID」を検索する。
        /// </summary>
        public string GetCcusCompanyId()
        {
            // Uses the reporting company currently in CurrentCondition, so the result depends on
            // any switch made before the call.
            return GetCcusCompanyId(CurrentCondition.ReportingCompanyKyosaiKeiyakuCode, CurrentCondition.ReportingCompanyBranchCode);
        }

        /// <summary>
        /// 指定された企業の「共通会社ID」を検索する。
        /// </summary>
        public string GetCcusCompanyId(string kyosaiKeiyakuCode, string branchCode)
        {
            // An empty string is returned when no row is found, when the value is DBNull, or when
            // the query fails.
            string ccusCompanyId = "";
            try
            {
                // The method opens and closes the connection itself. Callers such as
                // ExecuteProration call it before opening their own connection.
                CurrentCondition.CurrentDbControl.OpenDb();

                BaseModel model = new BaseModel();
                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                map.Put("branch_code", branchCode);
                DataTable dt = model.GetCcusCompanyId(CurrentCondition.CurrentDbControl, map);
                if (dt.Rows.Count > 0)
                {
                    // Only the first column of the first row is used.
                    ccusCompanyId = BrisaTra.Util.DbNullToStringEmpty(dt.Rows[0][0]);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged but not rethrown, so callers receive an empty ID instead of an
                // exception.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return ccusCompanyId;
        }

    }
}
