/*
 * This view model lets the user pick which other constructions of the selected contractor and
 * branch are aggregated into the selected construction, and saves that choice. InitializeGridData
 * builds the master record from CurrentCondition plus one model query, and turns every other
 * construction into a numbered slave row. EventSave runs ExcecuteSave on a worker thread. In one
 * transaction, ExcecuteSave removes hidden rows, adds displayed rows, updates each construction's
 * aggregation status, and reports back to the form through the event constants. The two
 * prorate-type lookups switch CurrentCondition to other construction databases, bracketed by
 * SaveInstance and LoadInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BrisaTra;

using RensaRix.Define.Ver2207;
using RensaRix.Model.Ver2207;

namespace RensaRix.ViewModel.Ver2207
{
    /// <summary>
    /// 複数工事集約画面
    /// </summary>
    public class MultipleConstructionAggregationFormViewModel : BaseViewModel
    {
        #region "依存性注入用イベント用定数"
        /// <summary>依存性注入用イベント定数（保存ボタン押下時のプログレスバー表示用）</summary>
        public const int EventShowProgressBarOnSave = 2;
        /// <summary>依存性注入用イベント定数（保存完了時）</summary>
        public const int EventSaveDone = 6001;
        /// <summary>依存性注入用イベント定数（保存完了時＆プログレスバー非表示＆画面クローズ時）</summary>
        public const int EventSaveDoneAndClose = 6002;
        /// <summary>依存性注入用イベント定数（保存失敗）</summary>
        public const int EventSaveFailure = 7001;

        #endregion

        /// <summary>モデルクラス</summary>
        private static MultipleConstructionAggregationFormModel _model = null;
        /// <summary>集約対象情報</summary>
        public AggregateConstructionMasterData AggregateConstructionMasterData { get; set; }
        /// <summary>処理スレッド</summary>
        private System.Threading.Thread _Thread;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MultipleConstructionAggregationFormViewModel()
        {
            // Gives the property a non-null value until InitializeGridData replaces it with the
            // real master record.
            AggregateConstructionMasterData = new AggregateConstructionMasterData();
            // _model is static, so each new instance replaces the single model shared by every
            // instance of this class.
            _model = new MultipleConstructionAggregationFormModel();
        }

        #region "依存性注入用"
        /// <summary>
        /// 保存ボタン押下時
        /// </summary>
        /// <param name="beforeCloseFormFlg">保存後に画面を閉じるか</param>
        public void EventSave(bool beforeCloseFormFlg)
        {
            // The save runs on a background thread so the form stays responsive while the progress
            // bar shows. IsBackground means the thread will not keep the process alive if the form
            // closes. All results reach the form only through EventDelegation.
            // 例外はExcecuteSave内でログ出力済み、EventSaveFailureで通知済み
            System.Threading.Thread thread = new System.Threading.Thread(() => IgnoreLoggedException(() => ExcecuteSave(beforeCloseFormFlg)));
            thread.IsBackground = true;
            // Start returns at once, so EventSave returns before the save finishes. Callers must
            // wait for EventSaveDone, EventSaveDoneAndClose or EventSaveFailure rather than
            // reading results right after this call.
            thread.Start();
        }
        #endregion

        #region "画面データ制御メソッド"
        /// <summary>
        /// 施工事業所情報取得
        /// </summary>
        public KeyValuePair<string, string> GetConstructionBranchBusiness()
        {
            // Starts as the default pair with null key and value, and is overwritten by the model
            // result.
            KeyValuePair<string, string> constructionBranchBusiness = new KeyValuePair<string, string>();
            try
            {
                //DB接続を開く
                CurrentCondition.CurrentDbControl.OpenDb("");

                // The lookup is keyed by the selected contractor code, branch code and
                // construction code in CurrentCondition, so those must already be set.
                constructionBranchBusiness = _model.GetSearchConstructionBranchBusiness(CurrentCondition.CurrentDbControl, CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode, CurrentCondition.SelectedConstructionCode);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rethrows after logging, and the finally block still closes the connection before
                // the exception leaves.
                throw;
            }
            finally
            {
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
            return constructionBranchBusiness;
        }

        /// <summary>
        /// 画面表示情報データの初期化
        /// </summary>
        public void InitializeGridData()
        {
            // Unlike the other lookups, this catch logs and does not rethrow. On failure the
            // property keeps its previous value if the error came before the assignment below, or
            // a master record with a partly filled list if it came after.
            try
            {
                //集約先工事情報
                DataRow drConstructionData = GetDataRowConstructionDataOne();
                //事業所法人番号情報
                string corporateNumber = this.GetCorporateNumber(CurrentCondition.SelectedContractorKyosaiKeiyakuCode, CurrentCondition.SelectedContractorBranchCode);

                //集約対象情報部＋集約先情報部の作成
                this.AggregateConstructionMasterData = new AggregateConstructionMasterData()
                {
                    KyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                    BranchCode = CurrentCondition.SelectedContractorBranchCode,
                    CorporateNumber = corporateNumber,
                    ConstructionCode = CurrentCondition.SelectedConstructionCode,
                    ConstructionStartingDate = CurrentCondition.SelectedConstructionStartingDate,
                    ConstructionCompletionDate = CurrentCondition.SelectedConstructionCompletionDate,
                    CutoffDate = CurrentCondition.SelectedConstructionCutoffDay,
                    ElectronicApplicationStatus = CurrentCondition.SelectedConstructionElectronicApplicationStatus,
                    JvStatus = drConstructionData.Field<String>("jv_status"),
                    BranchBusinessCode = drConstructionData.Field<String>("branch_business_code_OF_CONSTRUCTION"),
                    ConstructionStatus = drConstructionData.Field<String>("construction_status"),
                    AggregatedConstructionSlaveDataList = new List<AggregateConstructionSlaveData>(),
                };

                //DB接続を開く
                CurrentCondition.CurrentDbControl.OpenDb("");

                //一覧用のデータ取得
                foreach (DataRow dr in _model.GetDtMultipleConstructionAggregationForDisp(CurrentCondition.CurrentDbControl).Rows)
                {
                    // The selected construction is the aggregation destination, so its own row is
                    // skipped. For example, rows 001, 002 and 003 with 002 selected give slave
                    // rows 001 and 003, each starting with DisplayFlag true.
                    if (dr.Field<String>("construction_code") != CurrentCondition.SelectedConstructionCode)
                    {
                        //集約対象会社データの作成
                        this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Add(new AggregateConstructionSlaveData()
                        {
                            CheckDelete = false,
                            RowNumber = 0,
                            //工事コード
                            ConstructionCode = dr.Field<String>("construction_code"),
                            //工事名
                            ConstructionName = !String.IsNullOrEmpty(dr.Field<String>("construction_name_alias")) ? dr.Field<String>("construction_name_alias") : dr.Field<String>("construction_name"),
                            //工期CD
                            SiteId = dr.Field<String>("site_id"),
                            //開始日
                            ConstructionStartingDate = BrisaTra.Util.FormatDateTimeStringChanger(dr.Field<String>("construction_starting_date"), true),
                            //完成年月日
                            ConstructionCompletionDate = BrisaTra.Util.FormatDateTimeStringChanger(dr.Field<String>("construction_completion_date"), true),
                            //表示状態
                            DisplayFlag = true,
                            //集約契約先情報
                            KyosaiKeiyakuCode = CurrentCondition.SelectedContractorKyosaiKeiyakuCode,
                            BranchCode = CurrentCondition.SelectedContractorBranchCode,
                            CutoffDate = dr.Field<String>("cutoff_date"),
                            ElectronicApplicationStatus = dr.Field<String>("electronic_application_status"),
                            JvStatus = dr.Field<String>("jv_status"),
                            BranchBusinessCode = dr.Field<String>("branch_business_code"),
                            ConstructionStatus = dr.Field<String>("construction_status"),
                            MultipleConstructionAggregationStatus = dr.Field<String>("multiple_construction_aggregation_status"),
                            ApplicationConstructionCode = dr.Field<String>("application_construction_code"),
                        });
                    }
                }

                //ヘッダーの並び替え
                this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList = this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.OrderBy(x => x.ConstructionCode).ToList();

                //No.の採番（表示チェック済みのものがNo採番対象）
                int rowNumber = 1;
                // Numbering runs after the sort, so numbers follow construction-code order. For
                // example, codes 003 and 001 become 001 as No.1 and 003 as No.2. Rows with
                // DisplayFlag false would keep RowNumber 0.
                foreach (var aggregateConstructionSlaveData in this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag))
                {
                    aggregateConstructionSlaveData.RowNumber = rowNumber;
                    rowNumber = rowNumber + 1;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so the caller is not told that loading failed.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                //ロールバック
                CurrentCondition.CurrentDbControl.RollbackTransaction();
            }
            finally
            {
                // Runs on success and failure alike, after any rollback in the catch block.
                CurrentCondition.CurrentDbControl.CloseDb("");
            }
        }

        /// <summary>
        /// 出来高起票状況(単体)の「prorate_type」を取得する（集約先）
        /// </summary>
        /// <param name="selectedConstructionData">対象工事情報</param>
        public string GetProrateTypeOfProrateOriginationConstructionSave(AggregateConstructionSlaveData selectedConstructionData)
        {
            // Stays empty when the switched database has no matching prorate row.
            string propateType = string.Empty;

            // SaveInstance must come before any switch below, because the finally block relies on
            // LoadInstance to put the caller's construction context back.
            try
            {
                //カレントフォルダ情報を確保
                CurrentCondition.SaveInstance();

                //集約対象工事情報の接続に切替
                var kyosaiKeiyakuCode = selectedConstructionData.KyosaiKeiyakuCode;
                var branchCode = selectedConstructionData.BranchCode;
                var constructionCode = selectedConstructionData.ConstructionCode;
                // Only the three keys of the target construction are supplied, and the blank
                // strings fill the remaining parameters. AttachDbControl then reads
                // CurrentDbFilePath and CurrentDbPassword from the switched CurrentCondition.
                CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode, branchCode, constructionCode, "", "", "", "", "", "", "", "", "", "", "");

                //工事情報のDB参照がアタッチになるようコネクション情報切替
                CurrentCondition.CurrentDbControl = this.AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                //DB接続を開く
                CurrentCondition.CurrentDbControl.OpenDb("");
                //出来高起票状況(単体)の「prorate_type」情報取得
                DataTable dtProrate = _model.GetDtProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl, selectedConstructionData);
                //DB接続を閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                //出来高起票状況の情報が存在していること
                if (0 < dtProrate.Rows.Count)
                {
                    // When several rows match, only the first row's prorate_type is used.
                    propateType = dtProrate.Rows[0].Field<string>("prorate_type");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rethrows after logging, and the finally block still restores the saved context.
                throw;
            }
            finally
            {
                //DB接続を閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                //操作対象情報を保護していた情報を戻す
                CurrentCondition.LoadInstance();
                // The switched connection is closed first, then LoadInstance restores the saved
                // context, and only then is ChangeAttachFileAndSaveToXml called, so it runs
                // against the restored state.
                this.ChangeAttachFileAndSaveToXml();
            }

            return propateType;
        }

        /// <summary>
        /// 出来高起票状況(単体)の「prorate_type」を取得する（集約元）
        /// </summary>
        /// <param name="selectedConstructionData">対象工事情報</param>
        public string GetProrateTypeOfProrateDestinationConstructionSave(AggregateConstructionSlaveData selectedConstructionData)
        {
            // Stays empty if no construction of any company has a destination-save row for the
            // given construction.
            string propateType = string.Empty;

            try
            {
                //カレントフォルダ情報を確保
                CurrentCondition.SaveInstance();

                //DB接続を開く
                CurrentCondition.CurrentDbControl.OpenDb("");
                // The company list is read over the original connection, before any company or
                // construction switch.
                DataTable dtCompanyAll = _model.GetDtCompanyAll(CurrentCondition.CurrentDbControl);
                //DB接続を閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                //全会社分ループ
                foreach(DataRow dr in dtCompanyAll.Rows)
                {
                    //工事情報のDB参照用のコネクション情報取得
                    this.AttachDbCompany(dr.Field<String>("kyosai_keiyaku_code"), dr.Field<String>("branch_code"));

                    //DB接続を開く
                    CurrentCondition.CurrentDbControl.OpenDb("");
                    // Uses the connection that AttachDbCompany just attached for this company to
                    // list its constructions.
                    DataTable dtConstruction = _model.GetDtConstructionForProrate(CurrentCondition.CurrentDbControl, dr.Field<String>("kyosai_keiyaku_code"), dr.Field<String>("branch_code"));
                    //DB接続を閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    //会社配下の全工事分ループ
                    foreach (DataRow dr2 in dtConstruction.Rows)
                    {
                        //工事の接続情報に切替
                        var kyosaiKeiyakuCode2 = dr2["kyosai_keiyaku_code"].ToString();
                        var branchCode2 = dr2["branch_code"].ToString();
                        var constructionCode2 = dr2["construction_code"].ToString();
                        // Switches CurrentCondition to each construction in turn; AttachDbControl
                        // on the next line rebuilds the connection from that switched state.
                        CurrentCondition.SetConstructionMainInformation(kyosaiKeiyakuCode2, branchCode2, constructionCode2, "", "", "", "", "", "", "", "", "", "", "");
                        //工事情報のDB参照を本物がアタッチになるようコネクション情報切替
                        CurrentCondition.CurrentDbControl = this.AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);

                        //DB接続を開く
                        CurrentCondition.CurrentDbControl.OpenDb("");
                        // Searches this construction's database for rows that point at
                        // selectedConstructionData. The first row names the origin construction
                        // whose prorate_type is wanted.
                        DataTable dtProrateDestinationConstructionSave = _model.GetDtProrateDestinationConstructionSave(CurrentCondition.CurrentDbControl, selectedConstructionData);
                        //出来高起票状況の情報が存在していること
                        if (0 < dtProrateDestinationConstructionSave.Rows.Count)
                        {
                            // This temporary object carries only the three origin keys, so
                            // GetDtProrateOriginationConstructionSave can be reused with the
                            // origin construction as its target.
                            AggregateConstructionSlaveData data = new AggregateConstructionSlaveData();
                            //契約先を取得
                            data.KyosaiKeiyakuCode = dtProrateDestinationConstructionSave.Rows[0].Field<string>("prorate_origination_kyosai_keiyaku_code");
                            data.BranchCode = dtProrateDestinationConstructionSave.Rows[0].Field<string>("prorate_origination_branch_code");
                            data.ConstructionCode = dtProrateDestinationConstructionSave.Rows[0].Field<string>("prorate_origination_construction_code");
                            //出来高状況情報を取得
                            DataTable dtProrateOriginatintConstructionSave = _model.GetDtProrateOriginationConstructionSave(CurrentCondition.CurrentDbControl, data);

                            //出来高起票状況の情報が存在していること
                            if (0 < dtProrateOriginatintConstructionSave.Rows.Count)
                            {
                                // Read from the same switched connection that produced the
                                // destination rows.
                                propateType = dtProrateOriginatintConstructionSave.Rows[0].Field<string>("prorate_type");
                                // This break leaves only the inner loop and skips that loop's
                                // CloseDb; the CloseDb after the inner loop closes the connection
                                // instead.
                                break;
                            }
                        }
                        //DB接続を閉じる
                        CurrentCondition.CurrentDbControl.CloseDb("");
                    }
                    //DB接続を閉じる
                    CurrentCondition.CurrentDbControl.CloseDb("");

                    // Stops scanning companies at the first hit, so the result depends on the row
                    // order of dtCompanyAll. Otherwise the scan moves on to the next company.
                    if (!string.IsNullOrEmpty(propateType)) break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                // Rethrows after logging; the finally block still closes the connection and
                // restores the context.
                throw;
            }
            finally
            {
                //DB接続を閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                //操作対象情報を保護していた情報を戻す
                CurrentCondition.LoadInstance();
                // Same close, restore, then ChangeAttachFileAndSaveToXml order as the
                // destination-side lookup.
                this.ChangeAttachFileAndSaveToXml();
            }

            // Returns the first prorate_type found, or an empty string.
            return propateType;
        }
        #endregion
        
        /// <summary>
        /// 保存ボタン処理
        /// </summary>
        /// <param name="beforeCloseFormFlg">保存後に画面を閉じるか</param>
        private void ExcecuteSave(bool beforeCloseFormFlg)
        {
            //次画面遷移可否チェック用のセーブ開始時間取得
            var baseSaveStartTime = DateTime.Now;
            // Set only in the catch block, so the finally block can choose the failure event even
            // though the exception is rethrown to the IgnoreLoggedException wrapper in EventSave.
            bool isSaveException = false;
            // The order is: show the progress bar, open the connection, begin the transaction,
            // write, then commit. All writes below share one transaction, so a failure undoes
            // every one of them.
            try
            {
                //プログレスバーあり
                EventDelegation(EventShowProgressBarOnSave);

                //DB接続を開く
                CurrentCondition.CurrentDbControl.OpenDb("");
                //トランザクション開始
                CurrentCondition.CurrentDbControl.BeginTransaction();

                #region "一度でも現場集約があった時の処理パターン"
                //集約済み件数
                int flg = 0;
                // Counts the rows still displayed. Zero means the user removed every aggregation.
                flg += this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag).Count();

                // Example: A is displayed and B is hidden. B's rows are deleted and its status is
                // reset if it is not "0"; A is inserted and set to "2" unless it is already
                // aggregated. If every row is hidden, DeleteAll runs and every row is set to "0".
                if (0 < flg)
                {
                    //SAVE_TYPE = 4 :削除状態のもの全て対象
                    foreach (var aggregateConstructionMasterData in this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag == false))
                    {
                        //「出来高起票状況(単体)」「出来高起票状況(単体)[向き]」「出来高起票状況(単体)[掛]」から削除
                        _model.DeleteAggregate(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, AggregateConstructionMasterData);

                        //集約ステータスが「0.なし」以外ならば、集約ステータスを「0.なし」とする
                        if (aggregateConstructionMasterData.MultipleConstructionAggregationStatus != "0")
                        {
                            // Rows already at "0" are left untouched, so only rows that were
                            // aggregated get a status write.
                            _model.UpdateConstruction(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, "0");
                        }
                    }
                    //SAVE_TYPE = 1 or 2 :追加状態のもの全て対象
                    foreach(var aggregateConstructionMasterData in this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag))
                    {
                        // Rows that already have an aggregate get no second insert and no status
                        // update, so saving the same selection again changes nothing for them.
                        if (!_model.HasAggregate(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, AggregateConstructionMasterData))
                        {
                            //「出来高起票状況(単体)」「出来高起票状況(単体)[向き]」「出来高起票状況(単体)[掛]」に追加
                            _model.InsertAggregate(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, AggregateConstructionMasterData);

                            //集約ステータスを「2.被集約」とする
                            _model.UpdateConstruction(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, "2");
                        }
                    }
                }
                else
                {
                    //集約対象が無い場合（集約解除した場合）
                    //SAVE_TYPE = 4 :全て削除する
                    _model.DeleteAll(CurrentCondition.CurrentDbControl, AggregateConstructionMasterData);

                    //集約ステータスを「0.なし」とする
                    foreach (var aggregateConstructionMasterData in this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList)
                    {
                        // In this branch every slave row is set to "0" whatever its current
                        // status, unlike the conditional reset in the other branch.
                        _model.UpdateConstruction(CurrentCondition.CurrentDbControl, aggregateConstructionMasterData, "0");
                    }
                    
                }
                #endregion

                //トランザクション終了
                CurrentCondition.CurrentDbControl.CommitTransaction();

                //操作履歴挿入
                AddActionHistory();
            }
            catch (Exception ex)
            {
                // The flag is read in the finally block to raise EventSaveFailure instead of a
                // success event.
                isSaveException = true;
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                //ロールバック
                CurrentCondition.CurrentDbControl.RollbackTransaction();
                // Rethrows after rollback; the finally block still closes the connection, waits,
                // and raises the failure event before the exception leaves.
                throw;
            }
            finally
            {
                //DB接続を閉じる
                CurrentCondition.CurrentDbControl.CloseDb("");

                //次画面遷移可否チェック
                int SAVE_SPAN = 1000;
                // The wait below keeps the whole save at 1000 ms at least, so the progress bar
                // stays visible. For example, a 300 ms save sleeps 700 ms, while a 1200 ms save
                // gives -200 and no sleep.
                var baseSaveEndTime = DateTime.Now;
                System.TimeSpan span = baseSaveEndTime.Subtract(baseSaveStartTime);
                // The cast drops fractional milliseconds, so 299.8 ms elapsed gives a 701 ms
                // sleep.
                int sleepTime = (SAVE_SPAN - (int)span.TotalMilliseconds);
                if (0 < sleepTime)
                {
                    System.Threading.Thread.Sleep(sleepTime);
                }

                // Exactly one completion event is raised per save, and only after the connection
                // is closed and the wait is over.
                if (isSaveException)
                {
                    //Exceptionが投げられている時
                    EventDelegation(EventSaveFailure);
                }
                else
                {
                    //Exceptionが投げられていない時
                    if (beforeCloseFormFlg)
                    {
                        //プログレスバーが消えて、フォームが閉じた後、次の処理を行われるようにするための設定
                        EventDelegation(EventSaveDoneAndClose);
                    }
                    else
                    {
                        //フォームに関わるが、プログレスバーを閉じるため
                        EventDelegation(EventSaveDone);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the operation-history entry after the commit, using the count of displayed rows
        /// and the construction's display name. For example, 3 displayed rows and an empty alias
        /// give "被集約 [3件]:" followed by SelectedConstructionName.
        /// </summary>
        private void AddActionHistory()
        {
            //件数数える
            var count = this.AggregateConstructionMasterData.AggregatedConstructionSlaveDataList.Where(x => x.DisplayFlag).Count();
            // The alias wins when it is non-empty, matching the alias-first naming of slave rows
            // in InitializeGridData.
            var displayName = string.IsNullOrEmpty(CurrentCondition.SelectedConstructionNameAlias) ? CurrentCondition.SelectedConstructionName : CurrentCondition.SelectedConstructionNameAlias;
            //操作履歴挿入
            AddActionHistoryMultipleConstructionAggregation($"被集約 [{count}件]:{displayName}", null);
        }

        /// <summary>
        /// コネクション情報取得
        /// </summary>
        /// <param name="kyosaiKeiyakuCode"></param>
        /// <param name="branchCode"></param>
        private void AttachDbCompany(string kyosaiKeiyakuCode, string branchCode)
        {
            // Supplies the company codes in several positions and leaves every construction-level
            // argument blank, so the context is company-wide without a construction code.
            CurrentCondition.SetConstructionAllInformation(kyosaiKeiyakuCode, branchCode, "", "", "", "", "", "", "", "",
                "", kyosaiKeiyakuCode, branchCode, "", "", kyosaiKeiyakuCode, branchCode, "", "", "", "", kyosaiKeiyakuCode, branchCode, "", "");
            // The attached control replaces CurrentDbControl, and the OpenDb call that follows in
            // the destination-side lookup uses it.
            CurrentCondition.CurrentDbControl = this.AttachDbControl(CurrentCondition.CurrentDbControl, CurrentCondition.CurrentDbFilePath, CurrentCondition.CurrentDbPassword, false);
        }
    }
}
