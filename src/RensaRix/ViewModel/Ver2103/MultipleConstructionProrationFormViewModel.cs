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
    /// 一現場複数工事按分画面　ViewModelクラス。
    /// </summary>
    public class MultipleConstructionProrationFormViewModel : BaseViewModel
    {
        // ここから　BackgroundWorkerにより定数のタスクスレッド
        /// <summary>
        /// イベント：分割情報一時データが存在する場合のプログレスバー表示。
        /// </summary>
        public const int EventShowProgressBarOnSearchTemp = 5000;

        /// <summary>
        /// イベント：分割情報
        /// tw_destination_construction_temp（分割情報一時データ）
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
        private List<FileInfo> ZipFileListMonthFirstHalf { get; set; }

        /// <summary>
        /// 二度目のZIPファイル情報リスト。
        /// </summary>
        private List<FileInfo> ZipFileListMonthSecondHalf { get; set; }

        /// <summary>
        /// 月の上半分・下半分指定。
        /// </summary>
        private enum MonthHalfEnum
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
        public MultipleConstructionProrationFormViewModel()
        {
            Map = new HashMap();
            _model = new MultipleConstructionProrationFormModel();
            DtOriginationConstructionSave = new DataTable();
            DtTwDestinationConstructionTemp = new DataTable();
            ZipFileListMonthFirstHalf = new List<FileInfo>();
            ZipFileListMonthSecondHalf = new List<FileInfo>();
        }

        /// <summary>
        /// 仮保存データを検索。
        /// </summary>
        public void EventSearchTwDestinationConstructionTemp()
        {
            _Thread = new Thread(GetDtTwDestinationConstructionTemp)
            {
                IsBackground = true
            };
            _Thread.Start();
        }

        /// <summary>
        /// 按分処理。
        /// </summary>
        public void EventProration(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            // The list is deep-copied into _targetConstInfoNowList, but the background run works
            // on the caller's original list. The export later uses the copy.
            _targetConstInfoNowList = BrisaTra.Util.DeepClone(targetConstInfoNowList);
            _Thread = new Thread(() =>
            {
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
        public void EventProrationForSpecialZipSplit(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            // No copy is made here, so the second-part step changes InputProrateStamps on the
            // caller's own objects.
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
            _Thread = new Thread(() =>
            {
                // The export reads _targetConstInfoNowList when the thread starts, so a proration
                // must have been run first.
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
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

                totalDays = _model.GetTotalDaysFromWhMonthly(CurrentCondition.CurrentDbControl, Map);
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
        /// WH月例データから、提案した締切年月日の期間全体の合計日数を取得する。
        /// </summary>
        public int GetTotalDaysFromWhMonthlyAllSpan()
        {
            int totalDays;
            try
            {
                SetValuesToMap();

                CurrentCondition.CurrentDbControl.OpenDb();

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

                Map.Put("prorate_destination_kyosai_keiyaku_code", dataGridViewRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value.ToString());
                Map.Put("prorate_destination_branch_code", dataGridViewRow.Cells["prorate_destination_branch_code"].Value.ToString());
                Map.Put("prorate_destination_construction_code", dataGridViewRow.Cells["prorate_destination_construction_code"].Value.ToString());
                Map.Put("prorate_ratio", dataGridViewRow.Cells["prorate_ratio"].Value.ToString());
                Map.Put("input_prorate_stamps", dataGridViewRow.Cells["input_prorate_stamps"].Value.ToString());
                Map.Put("display_order", dataGridViewRow.Cells["display_order"].Value.ToString());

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
        public void InsertRow(DestinationConstructionInfo selectedDestinationConstructionInfo)
        {
            try
            {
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

                _model.TemporarySavingOriginationConstructionSave(CurrentCondition.CurrentDbControl, Map);

                // The grid contents are passed to the model through Map under this key.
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

                foreach (DataGridViewRow dataGridViewRow in checkedRowList)
                {
                    Map.Put("prorate_destination_kyosai_keiyaku_code", dataGridViewRow.Cells["prorate_destination_kyosai_keiyaku_code"].Value);
                    Map.Put("prorate_destination_branch_code", dataGridViewRow.Cells["prorate_destination_branch_code"].Value);
                    Map.Put("prorate_destination_construction_code", dataGridViewRow.Cells["prorate_destination_construction_code"].Value);
                    _model.DeleteRow(CurrentCondition.CurrentDbControl, Map);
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
        public DestinationConstructionInfo GetConstructionInfoNow(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            try
            {
                // The current selection is saved because AttachDbCompany switches CurrentCondition
                // to another company's database. finally restores it on every path, including the
                // early null return.
                CurrentCondition.SaveInstance();

                AttachDbCompany(kyosaiKeiyakuCode, branchCode);

                CurrentCondition.CurrentDbControl.OpenDb();

                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                hashMap.Put("branch_code", branchCode);
                hashMap.Put("construction_code", constructionCode);
                DataTable dtConstructionDataOne = _model.GetConstructionDataOneForMultipleConstructionProration(CurrentCondition.CurrentDbControl, hashMap);
                if (dtConstructionDataOne.Rows.Count == 0)
                {
                    // Returns null when the construction no longer exists in that company's
                    // database, and callers skip it.
                    return null;
                }
                DataRow dataRow = dtConstructionDataOne.Rows[0];
                DestinationConstructionInfo destinationConstructionInfo = new DestinationConstructionInfo(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["kyosai_keiyaku_name"].ToString(), dataRow["construction_code"].ToString(), dataRow["construction_name"].ToString(), dataRow["construction_starting_date"].ToString(), dataRow["construction_completion_date"].ToString(), dataRow["cutoff_date"].ToString(), dataRow["electronic_application_status"].ToString(), dataRow["site_id"].ToString(), Util.DbNullToZero(dataRow["site_id_sub_number"]), dataRow["jv_status"].ToString(), dataRow["branch_business_code"].ToString(), dataRow["multiple_construction_aggregation_status"].ToString(), dataRow["application_construction_code"].ToString());
                destinationConstructionInfo.CcusCompanyId = GetCcusCompanyId();
                destinationConstructionInfo.ProrateDestinationCcusCompanyId = GetCcusCompanyId(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString());
                AttachDbCompanyAndConstruction(destinationConstructionInfo);
                destinationConstructionInfo.IsPrimeConstruction = IsPrimeConstruction(dataRow["kyosai_keiyaku_code"].ToString(), dataRow["branch_code"].ToString(), dataRow["construction_code"].ToString());
                return destinationConstructionInfo;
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
            // Each row switches the database to the destination company and back, so this costs
            // one attach per row.
            foreach (DataRow dataRow in dataView.Table.Rows)
            {
                DestinationConstructionInfo constInfo = GetConstructionInfoNow(dataRow["prorate_destination_kyosai_keiyaku_code"].ToString(), dataRow["prorate_destination_branch_code"].ToString(), dataRow["prorate_destination_construction_code"].ToString());
                if (constInfo != null)
                {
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
        private bool IsPrimeConstruction(string kyosaiKeiyakuCode, string branchCode, string constructionCode)
        {
            BaseModel model = new BaseModel();
            HashMap hashMap = new HashMap();
            hashMap.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hashMap.Put("branch_code", branchCode);
            hashMap.Put("construction_code", constructionCode);
            hashMap.Put("own_kyosai_keiyaku_code", kyosaiKeiyakuCode);
            hashMap.Put("own_branch_code", branchCode);
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                // A construction counts as prime when at least one tree row has the company itself
                // as owner of that construction.
                int dt = model.GetConstructionTreeCount(CurrentCondition.CurrentDbControl, hashMap);
                return 0 < dt;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Any database error is treated as "not prime", not rethrown.
                return false;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();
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

        private void AttachDbCompany(string kyosaiKeiyakuCode, string branchCode)
        {
            // Positional arguments. The company code and branch are repeated in the owner,
            // reporter and receiver slots, and the construction-specific slots are left empty.
            CurrentCondition.SetConstructionAllInformation(kyosaiKeiyakuCode, branchCode, "", "", "", "", "", "", "", "", "", kyosaiKeiyakuCode, branchCode, "", "", kyosaiKeiyakuCode, branchCode, "", "", "", "", "", kyosaiKeiyakuCode, branchCode, "");
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }

        private void AttachDbCompanyAndConstruction(DestinationConstructionInfo constInfo)
        {
            CurrentCondition.SetConstructionAllInformation(constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, constInfo.ProrateDestinationConstructionCode, constInfo.ProrateDestinationKyosaiKeiyakuName, "", constInfo.ProrateDestinationConstructionName, "", constInfo.ConstructionStartingDate, constInfo.ConstructionCompletionDate, constInfo.CutoffDate, "", constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "", "", constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "", "", constInfo.ElectronicApplicationStatus, "", constInfo.ProrateDestinationApplicationConstructionCode, constInfo.ProrateDestinationKyosaiKeiyakuCode, constInfo.ProrateDestinationBranchCode, "");
            CurrentCondition.CurrentDbControl = AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword);
        }

        /// <summary>
        /// Every map-filling step writes into the one shared Map. Destination keys are written only
        /// when an argument is given, so without one the last values set stay in place.
        /// </summary>
        private void SetValuesToMap(DestinationConstructionInfo selectedDestinationConstructionInfo = null)
        {
            Map.Put("prorate_origination_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            Map.Put("prorate_origination_branch_code", CurrentCondition.SelectedContractorBranchCode);
            Map.Put("prorate_origination_construction_code", CurrentCondition.SelectedConstructionCode);
            Map.Put("working_year_month_cutoff_date", WorkingYearMonthCutoffDate);
            Map.Put("prorate_origination_application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);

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
            DateTime dt = DateTime.Now;

            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnSearchTemp);

                CurrentCondition.CurrentDbControl.OpenDb();

                DtTwDestinationConstructionTemp = _model.GetDtTwDestinationConstructionTemp(CurrentCondition.CurrentDbControl);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // An error still falls through to the completion event in finally, so the form
                // receives both events.
                EventDelegation(iErrorOther);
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
                EventDelegation(EventSearchTempComplete);
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードで按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplit(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            DateTime clockStart = DateTime.Now;

            try
            {
                // メッセージ処理
                // メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnProration);

                // Date plan for a month that crosses the split date. The first part runs from the
                // cutoff period start to the end of that calendar month. The second part runs from
                // the following day to the cutoff date. Example: cutoff date 2020/10/20 with
                // cutoff day 20 gives a first part of 09/21–09/30 and a second part of
                // 10/01–10/20, assuming GetCutoffDate returns 09/21 as the start.
                DateTime? dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate);
                // .Value throws if WorkingYearMonthCutoffDate does not parse as a date. The
                // exception escapes before the try block, on the worker thread.
                DateTime dateProrateTemp = dateTimeOrNullProrateTemp.Value;
                int cutoffDayOfConstruction = int.Parse(CurrentCondition.SelectedConstructionCutoffDay);
                DateTime tmpCutoffFrom, tmpCutoffTo;
                BrisaTra.Util.GetCutoffDate(dateProrateTemp, cutoffDayOfConstruction, out tmpCutoffFrom, out tmpCutoffTo);
                string reportStartDate = tmpCutoffFrom.ToString("yyyy/MM/dd");
                DateTime endOfMonth = BrisaTra.Util.GetEndOfMonth(tmpCutoffFrom);
                string cutoffEndOfMonth = endOfMonth.ToString("yyyy/MM/dd");
                dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(cutoffEndOfMonth);
                endOfMonth = dateTimeOrNullProrateTemp.Value;
                endOfMonth = endOfMonth.AddDays(1);
                string afterReportStartDate = endOfMonth.ToString("yyyy/MM/dd");
                string afterReportEndDate = dateProrateTemp.ToString("yyyy/MM/dd");
                List<int> targetDayColumnList = new List<int>();
                dateTimeOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(reportStartDate);
                endOfMonth = dateTimeOrNullProrateTemp.Value;
                // dayTo is the day-of-month on which the cutoff period starts, for example 21.
                // Days from dayTo to 31 belong to the start month, and days 1 up to dayTo−1 belong
                // to the following month.
                int dayTo = endOfMonth.Day;

                string ccusCompanyId = GetCcusCompanyId();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 直近の前回分の按分作業テーブルをクリアする。
                _model.DeleteAllOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl);
                _model.DeleteAllProrateResult(CurrentCondition.CurrentDbControl);

                // タスクスレッド時の前年度按分作業WK2クリア
                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                // The WK2 tables hold the second-part work. They are cleared and then seeded from
                // the originals inside the same transaction as the main tables.
                modelDenshi.DeleteAllProrateResultWk2(CurrentCondition.CurrentDbControl);

                // タスクスレッド時の前年度按分作業WK2クリア
                modelDenshi.DeleteAllTwProrateDestinationConstructionWk2(CurrentCondition.CurrentDbControl);
                // 今年度按分作業WK２に項目付きデータを挿入する。
                modelDenshi.InsertTwProrateDestinationConstructionWk2FromOriginal(CurrentCondition.CurrentDbControl, CurrentCondition);

                SetValuesToMap();

                // 月度按分データを月下半分対象として按分する。
                for (int i = dayTo; i <= 31; i++)
                {
                    targetDayColumnList.Add(i);
                }
                string formattedSendStartDate = reportStartDate.Replace("/", "");
                string formattedSendEndDate = cutoffEndOfMonth.Replace("/", "");
                // The first part writes to the normal result tables and records the stamps used
                // per destination in the WK2 destination table. The second part's quotas are read
                // back from there.
                ExecuteProrationForSpecialFileSplitSubMonthFirstHalf(targetConstInfoNowList, targetDayColumnList, ccusCompanyId, formattedSendStartDate, formattedSendEndDate);

                _targetConstInfoNowListWk2 = new List<DestinationConstructionInfo>();
                DataTable dtTwDestinationConstructionTempWk2 = modelDenshi.GetDtTwDestinationConstructionTempWk2(CurrentCondition.CurrentDbControl, CurrentCondition);
                // Only destinations with a nonzero quota left for the second part are carried
                // forward. Each list entry's InputProrateStamps is overwritten in place with that
                // figure.
                foreach (DataRow dRow in dtTwDestinationConstructionTempWk2.Rows)
                {
                    if ((dRow["input_prorate_stamps"] != (object)DBNull.Value) && (BrisaTra.Util.DbNullToStringEmpty(dRow["input_prorate_stamps"]) != "0"))
                    {
                        // FirstOrDefault returns null when a WK2 row has no matching entry in
                        // _targetConstInfoNowList, and the next line would then throw. The WK2
                        // table is expected to be seeded from the same destinations.
                        DestinationConstructionInfo infoWk2ForProrate = _targetConstInfoNowList.Where(x => x.ProrateDestinationKyosaiKeiyakuCode == dRow["prorate_destination_kyosai_keiyaku_code"].ToString()
                        && x.ProrateDestinationBranchCode == dRow["prorate_destination_branch_code"].ToString()
                        && x.ProrateDestinationConstructionCode == dRow["prorate_destination_construction_code"].ToString()).FirstOrDefault();
                        infoWk2ForProrate.InputProrateStamps = (dRow["input_prorate_stamps"] != (object)DBNull.Value ? int.Parse(dRow["input_prorate_stamps"].ToString()) : 0);
                        _targetConstInfoNowListWk2.Add(infoWk2ForProrate);
                    }
                }

                // 月度按分データを月上半分対象として按分する。

                // When nothing is left for the second part, _targetConstInfoNowListWk2 stays
                // empty. The export step checks that same count to skip the second set of ZIP
                // files.
                if (0 < _targetConstInfoNowListWk2.Count)
                {
                    targetDayColumnList.Clear();
                    for (int i = 1; i < dayTo; i++)
                    {
                        targetDayColumnList.Add(i);
                    }
                    formattedSendStartDate = afterReportStartDate.Replace("/", "");
                    formattedSendEndDate = afterReportEndDate.Replace("/", "");
                    ExecuteProrationForSpecialFileSplitSubMonthSecondHalf(_targetConstInfoNowListWk2, targetDayColumnList, ccusCompanyId, formattedSendStartDate, formattedSendEndDate);
                }

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorProration);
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

                EventDelegation(EventProrationSpecialZipSplitDone);
            }
        }

        /// <summary>
        /// 按分処理実行（バックグランド）。
        /// </summary>
        private void ExecuteProration(List<DestinationConstructionInfo> targetConstInfoNowList)
        {
            DateTime dt = DateTime.Now;
            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnProration);

                string ccusCompanyId = GetCcusCompanyId();

                CurrentCondition.CurrentDbControl.OpenDb();

                CurrentCondition.CurrentDbControl.BeginTransaction();
                // 直近の前回分の按分作業テーブルをクリアする。
                _model.DeleteAllOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl);
                _model.DeleteAllProrateResult(CurrentCondition.CurrentDbControl);

                // 按分元工事の締切年月日の作業員ごとの日数を按分作業テーブルへ格納する。
                SetValuesToMap();
                DataTable dtWhMonthly = _model.GetDtWhMonthly(CurrentCondition.CurrentDbControl, Map);
                int seqNumber = 1;
                foreach (DataRow dRowMonthly in dtWhMonthly.Rows)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowMonthly, seqNumber);
                    seqNumber++;
                }

                ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl), ccusCompanyId, null);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(ErrorProration);
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                // プログレスバー見せるために1秒間待機させる
                int waitms = 1000;
                DateTime dt2 = DateTime.Now;
                TimeSpan sWork = dt2.Subtract(dt);
                int ws = (waitms - (int)sWork.TotalMilliseconds);
                if (0 < ws)
                {
                    Thread.Sleep(ws);
                }

                EventDelegation(EventProrationDone);
            }
        }

        /// <summary>
        /// 特殊ZIP分割：締切期間の前半（開始月）の日数を按分する。按分した日数はWK2の按分先から差し引く。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplitSubMonthFirstHalf(List<DestinationConstructionInfo> targetConstInfoNowList, List<int> targetDayColumnList, string ccusCompanyId, string reportStartDate, string reportEndDate)
        {
            DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
            string targetYearMonth = reportEndDate.Substring(0, 6);
            DataTable dtWhDaily = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, targetDayColumnList, targetYearMonth);
            int seqNumber = 1;
            foreach (DataRow dRowDaily in dtWhDaily.Rows)
            {
                if (int.Parse(dRowDaily["total_stamps"].ToString()) != 0)
                {
                    InsertToOriginationKyosaiWorkerStamps(dRowDaily, seqNumber);
                    seqNumber++;
                }
            }
            if (seqNumber == 1)
            {
                return;
            }

            ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl), ccusCompanyId, null,
                (targetConstInfoNow, stamps) => modelDenshi.UpdateTwProrateDestinationConstructionWk2(CurrentCondition.CurrentDbControl, CurrentCondition, targetConstInfoNow, stamps));
        }

        /// <summary>
        /// 特殊ZIP分割：締切期間の後半（締切月）の日数と調整日数を、前半で残った按分先の日数へ按分する（WK2）。
        /// </summary>
        private void ExecuteProrationForSpecialFileSplitSubMonthSecondHalf(List<DestinationConstructionInfo> targetConstInfoNowList, List<int> targetDayColumnList, string ccusCompanyId, string reportStartDate, string reportEndDate)
        {
            DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
            string targetYearMonth = reportEndDate.Substring(0, 6);
            DataTable dtWhDaily = _model.GetDtWhDaily(CurrentCondition.CurrentDbControl, Map, targetDayColumnList, targetYearMonth);
            if (dtWhDaily.Rows.Count == 0)
            {
                return;
            }
            // 調整日数は後半に加える
            DataTable dtWhMonthlyAdjustmentDays = _model.GetDtWhMonthlyAdjustmentDays(CurrentCondition.CurrentDbControl, Map);
            string[] keys = { "first_kyosai_keiyaku_code", "first_branch_code", "upper_kyosai_keiyaku_code", "upper_branch_code", "own_kyosai_keiyaku_code", "own_branch_code",
                "receiver_kyosai_keiyaku_code", "receiver_branch_code", "reporter_kyosai_keiyaku_code", "reporter_branch_code", "kyosai_worker_code" };
            foreach (DataRow dRowMonthly in dtWhMonthlyAdjustmentDays.Rows)
            {
                DataRow dRowDaily = dtWhDaily.AsEnumerable().FirstOrDefault(x => keys.All(k => x[k].ToString() == dRowMonthly[k].ToString()));
                if (dRowDaily != null)
                {
                    dRowDaily["total_stamps"] = int.Parse(dRowDaily["total_stamps"].ToString()) + int.Parse(dRowMonthly["adjustment_days"].ToString());
                }
            }
            int seqNumber = 1;
            foreach (DataRow dRowDaily in dtWhDaily.Rows)
            {
                if (int.Parse(dRowDaily["total_stamps"].ToString()) != 0)
                {
                    InsertToOriginationKyosaiWorkerStampsWk2(dRowDaily, seqNumber, modelDenshi);
                    seqNumber++;
                }
            }
            if (seqNumber == 1)
            {
                return;
            }

            ProrateWorkerStamps(targetConstInfoNowList, _model.GetDtOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl), ccusCompanyId, modelDenshi);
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
            int destConstIdx = 0;
            int constZansu = 0 < targetConstInfoNowList.Count ? targetConstInfoNowList[0].InputProrateStamps : 0;
            int nSeqNumberWkProDest = 0;
            foreach (DataRow dRowWorkerStamps in dtWorkerStamps.Rows)
            {
                int workerStampNow = int.Parse(dRowWorkerStamps["total_stamps"].ToString());
                while (0 < workerStampNow && destConstIdx < targetConstInfoNowList.Count)
                {
                    if (constZansu == 0)
                    {
                        destConstIdx++;
                        constZansu = destConstIdx < targetConstInfoNowList.Count ? targetConstInfoNowList[destConstIdx].InputProrateStamps : 0;
                        continue;
                    }
                    DestinationConstructionInfo targetConstInfoNow = targetConstInfoNowList[destConstIdx];
                    int stamps = Math.Min(constZansu, workerStampNow);
                    nSeqNumberWkProDest++;
                    if (denshiModel == null)
                    {
                        InsertProrateResult(targetConstInfoNow, dRowWorkerStamps, stamps, ccusCompanyId, nSeqNumberWkProDest);
                    }
                    else
                    {
                        InsertProrateResultWk2(denshiModel, targetConstInfoNow, dRowWorkerStamps, stamps, ccusCompanyId, nSeqNumberWkProDest);
                    }
                    onProrated?.Invoke(targetConstInfoNow, stamps);
                    constZansu -= stamps;
                    workerStampNow -= stamps;
                }
            }
        }

        /// <summary>
        /// 按分先工事に就労実績（作業員月別）があるか。
        /// </summary>
        /// <param name="destinationConstructionInfo">按分先工事</param>
        /// <returns>あればtrue</returns>
        public bool CheckHasWorkingHistory(DestinationConstructionInfo destinationConstructionInfo)
        {
            try
            {
                CurrentCondition.SaveInstance();

                AttachDbCompany(destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode, destinationConstructionInfo.ProrateDestinationBranchCode);

                CurrentCondition.CurrentDbControl.OpenDb();

                HashMap hashMap = new HashMap();
                hashMap.Put("kyosai_keiyaku_code", destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);
                hashMap.Put("branch_code", destinationConstructionInfo.ProrateDestinationBranchCode);
                hashMap.Put("construction_code", destinationConstructionInfo.ProrateDestinationConstructionCode);
                return 0 < _model.GetTrWorkingHistoryMonthly(CurrentCondition.CurrentDbControl, hashMap).Rows.Count;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb();

                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }
        }

        /// <summary>
        /// 按分先工事に按分元の現場IDと枝番（按分先の並び順に1から）を設定し、各工事に登録する。
        /// </summary>
        /// <param name="destinationConstructionInfoList">按分先工事</param>
        public void SetSiteIdSubNumberToDestinationConstruction(List<DestinationConstructionInfo> destinationConstructionInfoList)
        {
            int siteIdSubNumber = 0;
            foreach (DestinationConstructionInfo destinationConstructionInfo in destinationConstructionInfoList)
            {
                siteIdSubNumber++;
                destinationConstructionInfo.SiteId = SiteId;
                destinationConstructionInfo.SiteIdSubNumber = siteIdSubNumber;
                try
                {
                    CurrentCondition.SaveInstance();

                    AttachDbCompany(destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode, destinationConstructionInfo.ProrateDestinationBranchCode);

                    CurrentCondition.CurrentDbControl.OpenDb();

                    HashMap hashMap = new HashMap();
                    hashMap.Put("kyosai_keiyaku_code", destinationConstructionInfo.ProrateDestinationKyosaiKeiyakuCode);
                    hashMap.Put("branch_code", destinationConstructionInfo.ProrateDestinationBranchCode);
                    hashMap.Put("construction_code", destinationConstructionInfo.ProrateDestinationConstructionCode);
                    hashMap.Put("site_id", SiteId);
                    hashMap.Put("site_id_sub_number", siteIdSubNumber.ToString());
                    hashMap.Put("updated_user", CurrentCondition.UserName);
                    _model.UpdateTmConstruction(CurrentCondition.CurrentDbControl, hashMap);
                }
                finally
                {
                    CurrentCondition.CurrentDbControl.CloseDb();

                    CurrentCondition.LoadInstance();
                    ChangeAttachFileAndSaveToXml();
                }
            }
        }

        /// <summary>
        /// Uses the shared Map, so keys from earlier steps stay in it. ccus_import_flg is "1" only
        /// when input_type is "2".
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
            _model.InsertOriginationKyosaiWorkerStamps(CurrentCondition.CurrentDbControl, Map);
        }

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
            denshiModel.InsertOriginationKyosaiWorkerStampsWk2(CurrentCondition.CurrentDbControl, Map);
        }

        /// <summary>
        /// ZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZip(List<DestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            string err = string.Empty;
            //テンポ保証用
            DateTime dt = DateTime.Now;

            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnCreateZip);

                err = GenerateZip(outputFolder, targetConstInfoNowList, sendStartDate, sendEndDate, stPassWord);
                if (string.IsNullOrEmpty(err))
                {
                    CurrentCondition.CurrentDbControl.OpenDb();
                    CurrentCondition.CurrentDbControl.BeginTransaction();
                    HashMap addHis = new HashMap();
                    addHis.Put("kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
                    addHis.Put("branch_code", CurrentCondition.SelectedContractorBranchCode);
                    addHis.Put("construction_code", CurrentCondition.SelectedConstructionCode);
                    addHis.Put("working_year_month_cutoff_date", sendEndDate);
                    addHis.Put("prorate_type", "1");
                    addHis.Put("number_of_times", "1");
                    addHis.Put("registered_user", CurrentCondition.UserName);
                    _model.InsertProrateHistory(CurrentCondition.CurrentDbControl, addHis);

                    AddActionMultipleConstructionProration(CurrentCondition.SelectedConstructionCode, CurrentCondition.CurrentDbControl);

                    CurrentCondition.CurrentDbControl.CommitTransaction();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(iErrorOther);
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
                if (string.IsNullOrEmpty(err))
                {
                    EventDelegation(EventCreateZipDone);
                }
                else
                {
                    EventDelegation(ErrorCreateZip, err);
                }
            }
        }

        /// <summary>
        /// 特殊ZIP分割対象かつ今回モードでZIP作成・出力処理実行（バックグランド）。
        /// </summary>
        private void ExecuteExportZipForSpecialZipSplit(List<DestinationConstructionInfo> targetConstInfoNowList, string outputFolder, string sendStartDate, string sendEndDate, string stPassWord)
        {
            string err = string.Empty;
            //テンポ保証用
            DateTime dt = DateTime.Now;
            // These dates are the same first-part and second-part boundaries used for proration,
            // but formatted as yyyyMMdd for file generation. Parsing happens outside the try
            // block.
            DateTime? dateOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(WorkingYearMonthCutoffDate);
            DateTime dateProrateTemp = dateOrNullProrateTemp.Value;
            int cutoffDayOfConstruction = int.Parse(CurrentCondition.SelectedConstructionCutoffDay);
            DateTime tmpCutoffFrom, tmpCutoffTo;
            BrisaTra.Util.GetCutoffDate(dateProrateTemp, cutoffDayOfConstruction, out tmpCutoffFrom, out tmpCutoffTo);
            string cutoffFrom = tmpCutoffFrom.ToString("yyyyMMdd");
            DateTime endOfMonth = BrisaTra.Util.GetEndOfMonth(tmpCutoffFrom);
            string cutoffEndOfMonth = endOfMonth.ToString("yyyyMMdd");
            dateOrNullProrateTemp = BrisaTra.Util.FormatDateTimeFromString(cutoffEndOfMonth);
            endOfMonth = dateOrNullProrateTemp.Value;
            endOfMonth = endOfMonth.AddDays(1);
            string afterStartDate = endOfMonth.ToString("yyyyMMdd");
            string afterEndDate = dateProrateTemp.ToString("yyyyMMdd");
            DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum splitTypeActually = DenshiFileExportFormViewModel.SpecialZipSplitTypeEnum.None;
            try
            {
                //メッセージ処理
                //メッセージキューの先頭に積み上げる
                EventDelegation(EventShowProgressBarOnCreateZip);

                // The temp workspace is cleared before the two subfolders are created. Each part's
                // files are gathered in its own subfolder.
                _model.ClearWorkSpace(CurrentCondition, true);

                DenshiFileExportFormModel modelDenshi = new DenshiFileExportFormModel(CurrentCondition);
                if (IsSpecialZipSplit)
                {
                    modelDenshi.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfBeforeAmendmentDate);
                    modelDenshi.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                    Directory.CreateDirectory(modelDenshi.TempFolderOfAfterAmendmentDate);
                }

                ZipFileListMonthFirstHalf = new List<FileInfo>();
                ZipFileListMonthSecondHalf = new List<FileInfo>();
                string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();
                // Both sets of ZIP files go into one timestamped folder, so repeated exports do
                // not overwrite each other.
                string outputFolderForSpecialCase = Path.Combine(outputFolder, string.Format("{0}_一現場複数工事按分", nowDateYmdhms));
                Directory.CreateDirectory(outputFolderForSpecialCase);
                err = GenerateZipForSpecialZipSplitMonthHalf(targetConstInfoNowList, cutoffFrom, cutoffEndOfMonth, dateProrateTemp, stPassWord, MonthHalfEnum.MonthFirstHalf, modelDenshi, outputFolderForSpecialCase);
                // Returning from inside try still runs finally, which reports ErrorCreateZip with
                // the code and skips the history insert.
                if (!string.IsNullOrEmpty(err))
                {
                    return;
                }
                // This depends on _targetConstInfoNowListWk2 set by the special proration run.
                // Calling this export without that run would hit a null list.
                if (0 < _targetConstInfoNowListWk2.Count)
                {
                    err = GenerateZipForSpecialZipSplitMonthHalf(_targetConstInfoNowListWk2, afterStartDate, afterEndDate, dateProrateTemp, stPassWord, MonthHalfEnum.MonthSecondHalf, modelDenshi, outputFolderForSpecialCase);
                    if (!string.IsNullOrEmpty(err))
                    {
                        return;
                    }
                }

                // Reports which parts actually produced ZIP files. The form receives the enum's
                // numeric value as a string.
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
                addHis.Put("prorate_type", "1");
                addHis.Put("number_of_times", "1");
                addHis.Put("registered_user", CurrentCondition.UserName);
                _model.InsertProrateHistory(CurrentCondition.CurrentDbControl, addHis);

                AddActionMultipleConstructionProration(CurrentCondition.SelectedConstructionCode, CurrentCondition.CurrentDbControl);

                CurrentCondition.CurrentDbControl.CommitTransaction();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                EventDelegation(iErrorOther);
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
                if (string.IsNullOrEmpty(err))
                {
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
        private void InsertProrateResult(DestinationConstructionInfo targetConstInfoNow, DataRow dRowWorkerStamps, int prorateResultStamps, string ccusCompanyId, int seqNumber)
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
            // business_consign_flg is "1" when the destination company differs from the worker's
            // own company, and "0" otherwise.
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
            _model.InsertProrateResult(CurrentCondition.CurrentDbControl, Map);
        }

        private void InsertProrateResultWk2(DenshiFileExportFormModel denshiModel, DestinationConstructionInfo targetConstInfoNow, DataRow dRowWorkerStamps, int prorateResultStamps, string ccusCompanyId, int seqNumber)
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
        /// ZIP作成。
        /// </summary>
        private string GenerateZip(string outputFolder, List<DestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, string stPassWord)
        {
            string err = string.Empty;

            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();
            string outputFolderForEverything = Path.Combine(outputFolder, string.Format("{0}_一現場複数工事按分", nowDateYmdhms));
            Directory.CreateDirectory(outputFolderForEverything);

            try
            {
                //アプリケーションコモンメンバの一時退避
                CurrentCondition.SaveInstance();

                // 作業場所の確保。
                _model.ClearWorkSpace(CurrentCondition, true);

                // Each destination switches CurrentCondition and its database to that company.
                // SaveInstance/LoadInstance around the loop restore the selected construction
                // afterwards.
                foreach (DestinationConstructionInfo targetConstInfoNow in targetConstInfoNowList)
                {
                    try
                    {
                        AttachDbCompanyAndConstruction(targetConstInfoNow);
                        CurrentCondition.CurrentDbControl.OpenDb();

                        err = GenerateCsvWorkingHistory(outputFolderForEverything, targetConstInfoNow, sendStartDate, sendEndDate);
                        if (!string.IsNullOrEmpty(err))
                        {
                            // The first failing destination ends the loop. ZIP files already
                            // written for earlier destinations stay in the output folder.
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
                CurrentCondition.LoadInstance();
                ChangeAttachFileAndSaveToXml();
            }

            return err;
        }

        /// <summary>
        /// 10/1分割、ZIP作成。
        /// </summary>
        private string GenerateZipForSpecialZipSplitMonthHalf(List<DestinationConstructionInfo> targetConstInfoNowList, string sendStartDate, string sendEndDate, DateTime cutoffDt, string stPassWord, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel, string targetDir)
        {
            string err = string.Empty;

            string nowDateYmdhms = ApplicationCommon.GetNowYmdhmsShort();

            try
            {
                //アプリケーションコモンメンバの一時退避
                CurrentCondition.SaveInstance();

                foreach (DestinationConstructionInfo targetConstInfoNow in targetConstInfoNowList)
                {
                    try
                    {
                        AttachDbCompanyAndConstruction(targetConstInfoNow);
                        CurrentCondition.CurrentDbControl.OpenDb();

                        err = GenerateCsvWorkingHistoryForSpecialZipSplitMonthHalf(targetDir, targetConstInfoNow, sendStartDate, sendEndDate, cutoffDt, monthHalf, denshiModel);
                        if (!string.IsNullOrEmpty(err))
                        {
                            return err;
                        }
                        string tmpDir;
                        if (monthHalf == MonthHalfEnum.MonthFirstHalf)
                        {
                            tmpDir = denshiModel.TempFolderOfBeforeAmendmentDate;
                        }
                        else
                        {
                            tmpDir = denshiModel.TempFolderOfAfterAmendmentDate;
                        }
                        DirectoryInfo tmpDirInfo = new DirectoryInfo(tmpDir);
                        // A destination with no CSV files for this part gets no ZIP and no history
                        // entry, which keeps it out of the file lists.
                        if (0 < tmpDirInfo.GetFiles().Length)
                        {
                            err = GenerateZipWorkingHistoryForSpecialZipSplit(targetDir, targetConstInfoNow, nowDateYmdhms, stPassWord, monthHalf, denshiModel);
                            if (!string.IsNullOrEmpty(err))
                            {
                                return err;
                            }
                        }
                        string tmpDir2;
                        if (monthHalf != MonthHalfEnum.MonthFirstHalf)
                        {
                            tmpDir2 = denshiModel.TempFolderOfAfterAmendmentDate;
                        }
                        else
                        {
                            tmpDir2 = denshiModel.TempFolderOfBeforeAmendmentDate;
                        }
                        // The subfolder for the current part is emptied after each destination.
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
        private string GenerateCsvWorkingHistory(string targetDir, DestinationConstructionInfo targetConstInfoNow, string sendStartDate, string sendEndDate)
        {
            string err = string.Empty;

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
            map.Put("application_construction_code", CurrentCondition.SelectedApplicationConstructionCode);

            DenshiFileExportFormModel model = new DenshiFileExportFormModel(CurrentCondition);
            if (IsSpecialZipSplit)
            {
                model.TempFolderOfBeforeAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "9月30日まで");
                Directory.CreateDirectory(model.TempFolderOfBeforeAmendmentDate);
                model.TempFolderOfAfterAmendmentDate = Path.Combine(CurrentCondition.TemporaryDirectoryPath, "10月1日以降");
                Directory.CreateDirectory(model.TempFolderOfAfterAmendmentDate);
            }
            model.IsProrateResult = true;

            // A nonzero result from GenerateFile counts as failure.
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
        private string GenerateCsvWorkingHistoryForSpecialZipSplitMonthHalf(string targetDir, DestinationConstructionInfo targetConstInfoNow, string sendStartDate, string sendEndDate, DateTime cutoffDt, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel)
        {
            string err = string.Empty;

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

            denshiModel.IsProrateResult = true;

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
        private string GenerateZipWorkingHistory(string targetDir, DestinationConstructionInfo targetConstInfoNow, string stDateNow, string stPassWord)
        {
            string err = string.Empty;

            ZipFileArchiver.ZipFileArchive fileArchive = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            int zipCount = 0;

            //ZIPを保存するファイルパスを作る
            string zipPath = Path.Combine(targetDir, string.Format("就労実績情報電子申請用_{0}_{1}", BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(targetConstInfoNow.ProrateDestinationKyosaiKeiyakuName), BrisaTra.Util.RemoveProhibitFilePathCharSupportingSqlite(stDateNow) + stExtensionZip));

            // A result above zero counts as a failed compress. The ZIP file name is made from the
            // destination name and a timestamp, with characters that are not allowed in paths
            // removed.
            int chesult = fileArchive.ExecuteCompress(zipPath, stPassWord, "shift_jis");
            if (zipCount < chesult)
            {
                return "W0143";
            }

            IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
            ioFileHistoryFormVM.Map.Put("password", string.Empty);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            ioFileHistoryFormVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            // Every successful ZIP is recorded in the file history as type "38".
            ioFileHistoryFormVM.ExportFileHistory("38", new string[] { zipPath });
            return err;
        }

        /// <summary>
        /// 按分結果連携ファイルのZIPファイルを出力するメソッド。
        /// </summary>
        /// <param name="outputZipPath"></param>
        private string GenerateZipWorkingHistoryForSpecialZipSplit(string targetDir, DestinationConstructionInfo targetConstInfoNow, string stDateNow, string stPassWord, MonthHalfEnum monthHalf, DenshiFileExportFormModel denshiModel)
        {
            string err = string.Empty;

            ZipFileArchiver.ZipFileArchive fileArchive = new ZipFileArchiver.ZipFileArchive(CurrentCondition.TemporaryDirectoryPath);

            string monthStr = string.Empty;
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

            int chesult = fileArchive.ExecuteCompress(zipPath, stPassWord, "shift_jis");
            if (zipCount < chesult)
            {
                return "W0143";
            }

            // These lists decide the split type that the export reports back to the form.
            if (monthHalf == MonthHalfEnum.MonthFirstHalf)
            {
                ZipFileListMonthFirstHalf.Add(new FileInfo(zipPath));
            }
            else
            {
                ZipFileListMonthSecondHalf.Add(new FileInfo(zipPath));
            }

            IoFileHistoryFormViewModel ioFileHistoryFormVM = new IoFileHistoryFormViewModel();
            ioFileHistoryFormVM.Map.Put("password", string.Empty);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_code", CurrentCondition.SelectedContractorKyosaiKeiyakuCode);
            ioFileHistoryFormVM.Map.Put("primary_branch_code", CurrentCondition.SelectedContractorBranchCode);
            ioFileHistoryFormVM.Map.Put("primary_kyosai_keiyaku_name", CurrentCondition.SelectedContractorKyosaiKeiyakuName);
            ioFileHistoryFormVM.ExportFileHistory("38", new string[] { zipPath });
            return err;
        }

        /// <summary>
        /// 指定された企業の「共通会社ID」を検索する。
        /// </summary>
        private string GetCcusCompanyId(string kyosaiKeiyakuCode, string branchCode)
        {
            string ccusCompanyId = "";
            try
            {
                CurrentCondition.CurrentDbControl.OpenDb();

                BaseModel model = new BaseModel();
                HashMap map = new HashMap();
                map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
                map.Put("branch_code", branchCode);
                DataTable dt = model.GetCcusCompanyId(CurrentCondition.CurrentDbControl, map);
                if (dt.Rows.Count > 0)
                {
                    ccusCompanyId = BrisaTra.Util.DbNullToStringEmpty(dt.Rows[0][0]);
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
                CurrentCondition.CurrentDbControl.CloseDb();
            }

            return ccusCompanyId;
        }

    }
}
