/*
 * Wires the proration view model's background events to the screen and builds the screen's header,
 * cutoff-date combo and destination grid. CallBackDelegatedEvent takes a numbered event. For most
 * numbers it closes the wait dialog and uses Invoke to run the next step on the UI thread: showing
 * the destination grid, exporting, finishing the export, or resetting button states through
 * SetEnableControl. For the three "start" numbers it instead starts a background thread that opens
 * a wait dialog with a matching message, and OpenWaitDialog(string) hops back onto the UI thread
 * when needed. LoadForm fills the header fields and picks a default cutoff period. ShowDataGrid
 * rebinds the grid and formats it through SetGridDataFormat and then GridViewSetting.
 * _nowFiltering is held true around the combo and grid rebuilds, and _temporarySavedFlg makes
 * SetEnableControl skip exactly one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2103;
using NLog;
using BrisaTra;
using System.Threading;
using RensaRix.Model;
using RensaRix.View.Helper;

namespace RensaRix.View.Ver2103
{
    /// <summary>共済JV工事按分画面に対するイベント制御を行います。</summary>
    public partial class JvConstructionProrationForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        #region イベント処理

        /// <summary>
        /// スレッド処理  スレッド処理を表すデリゲートを定義します。
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(RensaRix.ViewModel.BaseViewModel.MyEventArgs e)
        {
            // The cases mix MyDelegate values cast to int with integer constants from
            // JvConstructionProrationFormViewModel, so they share one number space. Two labels
            // with the same value would not compile, so new constants must not collide with any
            // MyDelegate value.
            switch (e.DelegateNumber)
            {
                case (int)MyDelegate.ordinaryProcessFinish:

                    // The wait dialog is closed on the calling thread before the UI work.
                    // Control.Invoke then runs the delegate synchronously on the form's thread, so
                    // this callback does not return until the grid step has finished.
                    CommonTools.CloseWaitDialog();

                    // 検索完了：_initializeType に応じて按分先グリッドを表示し、元請の行を追加する
                    Invoke((MethodInvoker)delegate ()
                    {
                        // The original event args are passed through so the handler can read the
                        // search result data. The export handlers below receive null instead.
                        _viewModel_EventInitializePt6(this, e);
                    });

                    break;

                // 按分完了：按分先ごとのファイルを出力する
                case JvConstructionProrationFormViewModel.EventProrationDone:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        // The export handler gets null event args, so it must take everything it
                        // needs from the form and view model state, not from the event.
                        _viewModel_EventExportPt0(this, null);
                    });

                    break;

                // This is the special zip-split variant of "proration done". It goes to the Pt1
                // export handler rather than Pt0; apart from that it follows the same
                // close-then-Invoke pattern.
                case JvConstructionProrationFormViewModel.EventProrationSpecialZipSplitDone:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        _viewModel_EventExportPt1(this, null);
                    });

                    break;

                // ファイル出力完了
                case JvConstructionProrationFormViewModel.EventCreateZipDone:

                    // Export finished. The args are forwarded so the completion handler can read
                    // the event's data, for example the created output.
                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        _viewModel_EventExpCompletePt0(this, e);
                    });

                    break;

                // This is the zip-split counterpart of the case above and goes to the Pt1
                // completion handler.
                case JvConstructionProrationFormViewModel.EventCreateZipSpecialZipSplitDone:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        _viewModel_EventExpCompletePt1(this, e);
                    });

                    break;

                // An error end maps to InitializePt2ProrationEnd. In SetEnableControl that
                // disables branch selection, construction selection, add, delete-row and
                // temp-save, unless _temporarySavedFlg suppresses the call.
                case (int)MyDelegate.errorProcessFinish:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        SetEnableControl(ControlEventEnum.InitializePt2ProrationEnd);
                    });

                    break;

                // This returns the buttons to the unedited layout: only branch selection is
                // enabled among the switch-controlled buttons. The default case at the end
                // produces the same result.
                case (int)MyDelegate.messageOverlayFinish:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        SetEnableControl(ControlEventEnum.InitializePt1MultipleProrationEditing);
                    });

                    break;

                // Pt5 (no target) and Pt7 (exception end, below) fall into the same
                // SetEnableControl branch as Pt2. So error, no-output and exception endings all
                // leave the same buttons disabled.
                case (int)MyDelegate.noOutputProcessFinish:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        SetEnableControl(ControlEventEnum.InitializePt5NoWorking);
                    });

                    break;

                case (int)MyDelegate.exceptionProcessFinish:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        SetEnableControl(ControlEventEnum.InitializePt7Nothing);
                    });

                    break;

                // The start cases do not close any dialog. Each starts a background thread whose
                // only job is to open the wait dialog. IsBackground lets the process exit even if
                // such a thread is still alive.
                case (int)MyDelegate.mainProcessContinue:

                    Thread thread = new Thread(new ThreadStart(ShowManualProcess));
                    thread.IsBackground = true;
                    thread.Start();

                    break;

                case (int)MyDelegate.okikaeTargetKensakuProcess:

                    // Same pattern as the output case. The thread calls OpenWaitDialog(int) with
                    // the search mode, which shows the "searching data" message.
                    Thread kensakuThread = new Thread(new ThreadStart(OkikaeTargetKensakuProcess));
                    kensakuThread.IsBackground = true;
                    kensakuThread.Start();

                    break;

                case (int)MyDelegate.okikaeProrationProcess:

                    // Same pattern again, with the proration mode and its message.
                    Thread prorationThread = new Thread(new ThreadStart(OkikaeProrationProcess));
                    prorationThread.IsBackground = true;
                    prorationThread.Start();

                    break;

                case (int)MyDelegate.showOutputMessage:

                    // There is no Invoke here because ShowOutputMessage marshals onto the UI
                    // thread itself. DelegateString carries a message ID or free text.
                    CommonTools.CloseWaitDialog();

                    ShowOutputMessage(e.DelegateString);

                    break;

                // Any number not listed above closes the dialog and resets the buttons to the
                // unedited layout, the same as messageOverlayFinish.
                default:

                    CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate ()
                    {
                        SetEnableControl(ControlEventEnum.InitializePt1MultipleProrationEditing);
                    });

                    break;
            }
        }

        /// <summary>工事按分画面 OpenWaitDialog呼出(modeによる振り分け)</summary>
        /// <param name="mode">処理モード</param>
        private void OpenWaitDialog(Int32 mode)
        {
            // Each mode maps to one wait message. Any other mode opens nothing, so a new
            // background step needs its own case here as well as in CallBackDelegatedEvent.
            switch (mode)
            {
                case (int)MyDelegate.mainProcessContinue:

                    this.OpenWaitDialog("ファイルを出力しています...");

                    break;

                case (int)MyDelegate.okikaeTargetKensakuProcess:

                    this.OpenWaitDialog("データを検索しています...");

                    break;

                case (int)MyDelegate.okikaeProrationProcess:

                    this.OpenWaitDialog("按分を実行しています...");

                    break;
            }
        }
        /// <summary>ファイル出力中のウェイトダイアログ（別スレッドから呼ぶ）</summary>
        private void ShowManualProcess()
        {
            // This runs on the thread started in CallBackDelegatedEvent. The string overload of
            // OpenWaitDialog takes care of marshalling to the UI thread.
            OpenWaitDialog((int)MyDelegate.mainProcessContinue);
        }

        /// <summary>仮保存データ検索中のウェイトダイアログ（別スレッドから呼ぶ）</summary>
        private void OkikaeTargetKensakuProcess()
        {
            OpenWaitDialog((int)MyDelegate.okikaeTargetKensakuProcess);
        }

        /// <summary>按分実行中のウェイトダイアログ（別スレッドから呼ぶ）</summary>
        private void OkikaeProrationProcess()
        {
            OpenWaitDialog((int)MyDelegate.okikaeProrationProcess);
        }

        /// <summary>工事按分画面 OpenWaitDialog呼出(messageによる振り分け)</summary>
        /// <param name="message">メッセージ</param>
        private void OpenWaitDialog(string message)
        {
            // When reached from the helper threads InvokeRequired is true, and the dialog is
            // opened through the form's thread. A call already on the UI thread opens it directly.
            if (this.InvokeRequired)
            {
                // 別スレッドからの呼出(Invoke)
                this.Invoke((MethodInvoker)delegate ()
                {
                    CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                // 直接呼出
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>工事按分画面 出力メッセージ表示</summary>
        /// <param name="errorCode">メッセージID</param>
        private void ShowOutputMessage(string errorCode)
        {            
            // Unlike OpenWaitDialog(string), this always calls Invoke without checking
            // InvokeRequired. On the UI thread Control.Invoke simply runs the delegate in place.
            this.Invoke((MethodInvoker)delegate ()
            {
                switch (errorCode)
                {
                    // The known completion ID shows a fixed "file output complete" text. Any other
                    // string is shown verbatim as the toast text. For example, passing
                    // Consts.M000001 shows the completion text, while passing any other value
                    // shows that value itself.
                    case (Consts.M000001):

                        ApplicationCommon.ShowOutputMessageToastNotification(this, "ファイル出力が完了しました。");

                        break;
                    default:

                        ApplicationCommon.ShowOutputMessageToastNotification(this, errorCode);

                        break;
                }
            });
        }

        #endregion

        #region メソッド

        /// <summary>工事按分画面 ロード時処理</summary>
        private void LoadForm()
        {
            #region イベント処理

            #region 出力名 (タイトルバー)

            // The title bar gets the reporting company information combined with the screen title.
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("JV工事按分", true);

            #endregion

            #region 現場コード

            uiTextSiteId.Text = String.Empty;

            uiComboSelectableSpan.MouseWheel += IgnoreMouseWheelEvent;

            #endregion 現場コード

            #region 契約先 (工事按分対象契約)

            // The contract display text is composed from the hyphenated contract code, branch
            // code, name and alias; the remaining arguments are two empty strings and two flags.
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(_viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuCode)
                                                           , _viewModel.CurrentCondition.SelectedContractorBranchCode
                                                           , _viewModel.CurrentCondition.SelectedContractorKyosaiKeiyakuName
                                                           , _viewModel.CurrentCondition.SelectedContractorCompanyNameAlias
                                                           , String.Empty
                                                           , String.Empty
                                                           , true
                                                           , false);
            #endregion

            #region 現場ID

            // The site ID is stored on the view model as well as shown, so the view model holds
            // the same value the user sees.
            _viewModel.SiteId = _viewModel.GetCcusGenbaId();
            uiTextSiteId.Text = _viewModel.SiteId;

            #endregion 現場ID

            #region 工事コード・名称

            // A non-empty application construction code takes precedence. If
            // SelectedApplicationConstructionCode is empty or null, the plain construction code is
            // shown instead.
            if (String.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedApplicationConstructionCode))
            {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedConstructionCode;
            }
            else
            {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            }

            // The alias wins when it is non-empty; otherwise the formal construction name is
            // shown.
            uiTextConstructionName.Text = string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionNameAlias) ? _viewModel.CurrentCondition.SelectedConstructionName : _viewModel.CurrentCondition.SelectedConstructionNameAlias;

            // Both dates are formatted with slashes. The same strings feed
            // GetCutoffDateListForDropDownList and are parsed again when the default period is
            // chosen, so their format matters beyond display.
            string startDate = BrisaTra.Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionStartingDate, isSlashOn: true); //工期開始日
            string endDate = BrisaTra.Util.FormatDateTimeStringChanger(_viewModel.CurrentCondition.SelectedConstructionCompletionDate, isSlashOn: true); //工期終了日

            //工事期間
            uiTextConstructionDate.Text = $"{startDate}\u3000～\u3000{endDate}"; //全角スペース+全角チルダ(マルチバイト文字)+全角スペース

            #endregion 工事コード・名称

            #region 締日

            DateTime today = DateTime.Today; //基準日
            string targetCutoffDay = _viewModel.CurrentCondition.SelectedConstructionCutoffDay; //締日	

            // _nowFiltering stays true while the combo is cleared, refilled and given its index.
            // It is cleared only after WorkingYearMonthCutoffDate has been set.
            _nowFiltering = true;
            ComboBoxHelper comboBoxHelper = new ComboBoxHelper(uiComboSelectableSpan);
            comboBoxHelper.Clear();

            Dictionary<string, string> dicCutOffDate = ApplicationCommon.GetCutoffDateListForDropDownList(today, targetCutoffDay, startDate, endDate);

            // Entries are sorted by key in descending order, so index 0 holds the greatest key.
            // Items are added to the combo in this same order, which lets the indexes assigned at
            // the CutoffDateRange step double as combo positions.
            List<KeyValuePair<string, string>> sortedCutOffDateList = dicCutOffDate.OrderByDescending(d => d.Key).ToList();

            foreach (KeyValuePair<string, string> data in sortedCutOffDateList)
            {
                comboBoxHelper.Add(data.Key, data.Value);
            }

            #region 表示する締日の決定（対象締日が選択可能範囲を超えていたら、一番近い選択締日を表示する）
            // With no entries, SelectedIndex is left untouched and no default period is chosen.
            if (0 < uiComboSelectableSpan.Items.Count)
            {
                List<CutoffDateRange<DateTime, DateTime, int>> cutOffDateList = sortedCutOffDateList.Select((x, index) => new CutoffDateRange<DateTime, DateTime, int>(x.Key, x.Value, index)).ToList();

                // If SelectedCutoffDateYmd does not parse and gives null, today's date is used as
                // the date to locate.
                DateTime? dTargetCutoffDate = BrisaTra.Util.FormatDateTimeFromString(_viewModel.CurrentCondition.SelectedCutoffDateYmd);
                int idx = 0; //対象締日
                DateTime targetDateTime = dTargetCutoffDate ?? today;

                // This takes the first range whose FromDate..ToDate contains the target date. If
                // none matches, idx stays 0, the first (greatest-key) entry.
                CutoffDateRange<DateTime, DateTime, int> start_Date = cutOffDateList.Where(x => x.FromDate <= targetDateTime && targetDateTime <= x.ToDate).FirstOrDefault();

                if (start_Date != null)
                {
                    idx = start_Date.Index;

                    // 終了締めが期限切れの場合、対象締日が選択可能範囲の外の場合に１つ進める。
                    if (idx != cutOffDateList.Count - 1)
                    {
                        // The construction end date string formatted earlier is parsed back, so it
                        // can be compared with today.
                        DateTime? comparison_date = BrisaTra.Util.FormatDateTimeFromString(endDate);

                        // The selection moves forward one entry only when both the construction
                        // end date and the matched range's ToDate are before today. For example,
                        // with entries 0..3 and a match at 1 that meets both conditions, index 2
                        // is selected. The last index is never advanced, so idx stays in range.
                        if (comparison_date != null && comparison_date < today && start_Date.ToDate < today)
                        {
                            idx = idx + 1;
                        }
                    }
                }
                
                uiComboSelectableSpan.SelectedIndex = idx;
            }
            #endregion

            // The working cutoff date is taken from the selected item's key and reformatted
            // without slashes. This happens while _nowFiltering is still true.
            _viewModel.WorkingYearMonthCutoffDate = BrisaTra.Util.FormatDateTimeStringChanger(comboBoxHelper.GetKey(uiComboSelectableSpan.SelectedIndex), isSlashOn: false);
            _nowFiltering = false;

            #endregion 締日

            #region その他

            // Interpolating the literal 0 yields "0 日". The stamp sum below starts the same way as
            // "0 / 0 日".
            uiTextTotalDays.Text = $"{0} 日";
            uiTextSubCompany.Text = String.Empty;
            uiTextProrationConstructionSelection.Text = String.Empty;
            uiTextInputProrateStampsSum.Text = $"{0} / {0} 日";
            uiTextPassword1.Text = String.Empty;
            uiTextPassword2.Text = String.Empty;
            uiTextOutputFolder.Text = String.Empty;

            // The undo button is bound to the destination grid, together with the construction's
            // electronic application status.
            uiButtonUndoGrid.InitializeUndoGridButton(uiGridDestinationConstructionTemp, String.Empty, _viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus);

            // The bottom panel starts collapsed to its minimum height, and the add/remove buttons
            // start disabled.
            uiPanelBottom.Height = PanelBottomHeightMin;
            uiButtonAdd.Enabled = false;
            uiButtonRemove.Enabled = false;
            uiTextSubCompanyName.Text = "";
            uiTextSubCompanyDays.Text = "";
            #endregion

            #endregion
        }

        #region コントロールのイベント処理

        /// <summary>工事按分画面 コントロールのイベント処理</summary>
        /// <param name="eventEnum">コントロールイベント</param>
        private void SetEnableControl(ControlEventEnum eventEnum)
        {
            // While _temporarySavedFlg is true, the whole switch and the execute-button update are
            // skipped. The flag is reset after the if in every case, so only this one call is
            // ignored. For example, with the flag set, a DeletedAllRow call changes nothing, and
            // the next call applies normally.
            if (_temporarySavedFlg == false)
            {
                switch (eventEnum)
                {
                    #region ボタンの制御(ロード中)
                    // The unedited layout: branch selection is on; construction selection, add,
                    // delete-row and temp-save are off.
                    case (ControlEventEnum.InitializePt1MultipleProrationEditing):     // 未編集
                        {
                            uiButtonBranchSelection.Enabled = true;
                            uiButtonProrationConstructionSelection.Enabled = false;
                            uiButtonProrationConstructionAdd.Enabled = false;

                            uiButtonDeleteRow.Enabled = false;

                            uiButtonSaveTemp.Enabled = false;

                            break;
                        }
                    #endregion

                    #region ボタンの制御(ロード完了)
                    // All three end states disable the same five buttons. Only the execute button,
                    // handled after the switch, can still become enabled.
                    case (ControlEventEnum.InitializePt2ProrationEnd):              // 処理終了
                    case (ControlEventEnum.InitializePt5NoWorking):            // 対象なし
                    case (ControlEventEnum.InitializePt7Nothing):   // 無し(エラー終了)
                        {
                            uiButtonBranchSelection.Enabled = false;
                            uiButtonProrationConstructionSelection.Enabled = false;
                            uiButtonProrationConstructionAdd.Enabled = false;

                            uiButtonDeleteRow.Enabled = false;

                            uiButtonSaveTemp.Enabled = false;

                            break;
                        }
                    #endregion
                    #region ボタンの制御(編集中)
                    // The editing states enable branch selection, delete-row and temp-save.
                    // Construction selection and add stay off until SelectedSubCompany and then
                    // SelectedProrationConstruction turn them on.
                    case (ControlEventEnum.InitializePt3EditingHasSave):   // 一時保存後編集
                    case (ControlEventEnum.InitializePt4EditingNoSave): // 一時保存せず編集中
                    case (ControlEventEnum.InitializePt6EditStart):   // 編集中
                        {
                            uiButtonBranchSelection.Enabled = true;
                            uiButtonProrationConstructionSelection.Enabled = false;
                            uiButtonProrationConstructionAdd.Enabled = false;

                            uiButtonDeleteRow.Enabled = true;

                            uiButtonSaveTemp.Enabled = true;
                            break;
                        }
                    #endregion

                    #region ボタンイベント処理(工事按分実行対象タブ左)
                    // Only these two buttons change; every other button keeps its previous state.
                    // Choosing a contractor enables construction selection and disables add again
                    // until a construction is chosen.
                    case (ControlEventEnum.SelectedSubCompany):   //按分対象契約「追加」（未編集中もしくは保存処理終了）
                        {
                            uiButtonProrationConstructionSelection.Enabled = true;
                            uiButtonProrationConstructionAdd.Enabled = false;
                            break;
                        }
                    case (ControlEventEnum.SelectedProrationConstruction):  //按分対象工事「追加」（契約先を選択後）
                        {
                            uiButtonProrationConstructionAdd.Enabled = true;
                            break;
                        }
                    #endregion

                    #region ボタンイベント処理(工事按分実行対象タブ右)
                    // Delete-row and temp-save are always switched together here and in
                    // DeletedAllRow.
                    case (ControlEventEnum.AddedSelectedProrationConstruction):             // 削除ボタン押下可能(工事按分対象選択後)
                        {
                            uiButtonDeleteRow.Enabled = true;
                            uiButtonSaveTemp.Enabled = true;
                            break;
                        }
                    case (ControlEventEnum.DeletedAllRow):             // 作成・削除ボタン押下不可
                        {
                            uiButtonDeleteRow.Enabled = false;
                            uiButtonSaveTemp.Enabled = false;
                            break;
                        }
                    #endregion

                    #region ボタンイベント処理(工事按分)
                    // After the final proration, the same five buttons are disabled as in the end
                    // states.
                    case (ControlEventEnum.ButtonExecuteComplete): //按分完了(最終)
                        {
                            uiButtonBranchSelection.Enabled = false;
                            uiButtonProrationConstructionSelection.Enabled = false;
                            uiButtonProrationConstructionAdd.Enabled = false;

                            uiButtonDeleteRow.Enabled = false;

                            uiButtonSaveTemp.Enabled = false;
                            break;
                        }
                        #endregion
                }

                // This runs after any event handled by the switch, including values it does not
                // list. The execute button is enabled exactly when the destination grid has at
                // least one row.
                uiButtonExecuteProration.Enabled = (0 < uiGridDestinationConstructionTemp.Rows.Count);				   
            }

        // This reset runs whether or not the switch ran, which is what limits the suppression to a
        // single call.
        _temporarySavedFlg = false;
    }

        /// <summary>工事按分画面 閉じる (編集中の場合確認処理)</summary>
        private void CloseForm()
        {
            // The prompt appears only when there are unsaved edits and temp-save is currently
            // enabled. For example, after ButtonExecuteComplete disables temp-save, closing skips
            // the question even if _isDirty is set.
            if (_isDirty && uiButtonSaveTemp.Enabled)
            {
                // 一時保存未完了で画面を閉じる場合、確認メッセージ
                DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");

                //[戻る]押下時 処理せず
                if (result == DialogResult.Cancel)
                {
                    // Cancel leaves _canCloseForm unchanged and keeps the form open. No falls
                    // through and closes without saving.
                    return;
                }
                //[はい]押下時 一時保存処理
                else if (result == DialogResult.Yes)
                {
                    // The flag is passed to TemporarySaving, and the close below still runs once
                    // TemporarySaving returns.
                    var autoCloseForm = true;
                    //一時保存して、呼出し元の画面に戻る
                    TemporarySaving(autoCloseForm);
                }
            }
            // フォームを閉じるための許可を出す
            _canCloseForm = true;

            //フォームを閉じる
            RensaRix.View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>工事按分画面 簡易マニュアル表示</summary>
        private void ToggleGuideLabel()
        {
            // Each call flips the guide state and updates the button caption to match.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            // Guides 01–08 and 11–13 follow _guideFlag alone. Guides 14–16 also require
            // _firstCompanyFlag, so they stay hidden for other companies even when the guide is
            // shown.
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;
            uiLabelGuide08.Visible = _guideFlag;
            uiLabelGuide11.Visible = _guideFlag;
            uiLabelGuide12.Visible = _guideFlag;
            uiLabelGuide13.Visible = _guideFlag;
            uiLabelGuide14.Visible = _guideFlag && _firstCompanyFlag;
            uiLabelGuide15.Visible = _guideFlag && _firstCompanyFlag;
            uiLabelGuide16.Visible = _guideFlag && _firstCompanyFlag;
        }

        /// <summary>一時保存データに紐づく工事一覧を表示</summary>
        /// <param name="isDispCell">列の編集可否</param>
        private void ShowDataGrid(bool isDispCell)
        {
            // Autosize is stopped before the rebuild. Clearing the columns removes the checkbox
            // and line-number columns that the previous SetGridDataFormat call added, so repeated
            // calls do not stack extra columns.
            ApplicationCommon.StopAutoSize(uiGridDestinationConstructionTemp);
            uiGridDestinationConstructionTemp.Columns.Clear();

            // The flag stays true from before the row edits until after the undo source is reset.
            _nowFiltering = true;

            // 一時保存後に按分処理した場合、データをクリアしてgridに表示
            if (!isDispCell)
            {
                // When isDispCell is false, ratio, stamps and display order are nulled directly in
                // the view model's DataTable before binding. Those values are therefore gone from
                // the data, not just hidden in the view.
                foreach (DataRow row in _viewModel.DtTwDestinationConstructionTemp.Rows)
                {
                    row["prorate_ratio"] = DBNull.Value;
                    row["input_prorate_stamps"] = DBNull.Value;
                    row["display_order"] = DBNull.Value;
                }
            }

            // Binding first generates the columns from the table. SetGridDataFormat then relies on
            // them, including columns 1, 2 and 4–7 by position.
            uiGridDestinationConstructionTemp.DataSource = _viewModel.DtTwDestinationConstructionTemp;
            SetGridDataFormat(uiGridDestinationConstructionTemp);

            // This runs after SetGridDataFormat has appended the line-number column.
            ApplicationCommon.SetGridViewLineNumberColumns(uiGridDestinationConstructionTemp);
            uiGridDestinationConstructionTemp.ClearSelection();

            // If any rows exist, the first one ends up selected after the earlier ClearSelection;
            // an empty grid has no selection.
            if (0 < uiGridDestinationConstructionTemp.Rows.Count)
            {
                uiGridDestinationConstructionTemp.Rows[0].Selected = true;
            }

            //DataGridViewが編集可否によって再作成されているため、アンドゥリドゥのためにgrid情報を再セットする
            uiButtonUndoGrid.SetUndoDataSource(null);

            _nowFiltering = false;
        }

        /// <summary>DataGridView列項目を編集</summary>
        /// <param name="gridView">対象DataGridView</param>
        private void SetGridDataFormat(DataGridView gridView)
        {
            // Any failure while formatting is logged and rethrown, so ShowDataGrid's caller sees
            // the exception.
            try
            {
                // データグリッドの編集を可能にする
                gridView.ReadOnly = false;

                //すべての列を非表示にする
                int column_count = gridView.Columns.Count;
                // Every generated column is hidden first, so only the columns set visible below
                // are shown; any other table column stays hidden.
                for (int i = 0; i < column_count; i++)
                {
                    gridView.Columns[i].Visible = false;
                }

                // フォント設定
                CommonViewHelper.FormatDataGridViewFont(gridView);

                // Two columns are found by name and the rest by position. Columns 1, 2 and 4–7
                // therefore depend on the column order of DtTwDestinationConstructionTemp. Only
                // columns 5–7 (ratio, days, display order) are editable.
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].MinimumWidth = 100;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Width = 130;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].ReadOnly = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].Visible = true;
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].DisplayIndex = 0;

                // Column 1 is labelled as the branch code column below; here it is set read-only
                // and centred.
                gridView.Columns[1].MinimumWidth = 90;
                gridView.Columns[1].Width = 90;
                gridView.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].ReadOnly = true;
                gridView.Columns[1].Visible = true;

                gridView.Columns[2].MinimumWidth = 100;
                gridView.Columns[2].Width = 150;
                gridView.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[2].ReadOnly = true;
                gridView.Columns[2].Visible = true;

                // The construction code column is placed at display position 4 by name, while the
                // construction name column next to it is addressed as index 4.
                gridView.Columns["prorate_destination_application_construction_code"].MinimumWidth = 100;
                gridView.Columns["prorate_destination_application_construction_code"].Width = 150;
                gridView.Columns["prorate_destination_application_construction_code"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["prorate_destination_application_construction_code"].ReadOnly = true;
                gridView.Columns["prorate_destination_application_construction_code"].Visible = true;
                gridView.Columns["prorate_destination_application_construction_code"].DisplayIndex = 4;

                gridView.Columns[4].MinimumWidth = 100;
                gridView.Columns[4].Width = 150;
                gridView.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                gridView.Columns[4].ReadOnly = true;
                gridView.Columns[4].Visible = true;

                gridView.Columns[5].MinimumWidth = 80;
                gridView.Columns[5].Width = 80;
                gridView.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].ReadOnly = false;
                gridView.Columns[5].Visible = true;

                gridView.Columns[6].MinimumWidth = 80;
                gridView.Columns[6].Width = 80;
                gridView.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].ReadOnly = false;
                gridView.Columns[6].Visible = true;

                gridView.Columns[7].MinimumWidth = 100;
                gridView.Columns[7].Width = 110;
                gridView.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].ReadOnly = false;
                gridView.Columns[7].Visible = true;

                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderText = "共済契約者番号";
                gridView.Columns["KyosaiKeiyakuCodeDisplay"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[1].HeaderText = "支店コード";
                gridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[2].HeaderText = "共済契約者名";
                gridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns["prorate_destination_application_construction_code"].HeaderText = "工事コード";
                gridView.Columns["prorate_destination_application_construction_code"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[4].HeaderText = "工事名";
                gridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[5].HeaderText = "按分比率";
                gridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[6].HeaderText = "按分日数";
                gridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[7].HeaderText = "表示順(任意)";
                gridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                #region チェックボックス表示
                // チェック用のチェックボックスカラムを表示する
                DataGridViewCheckBoxColumn insertCol2 = new DataGridViewCheckBoxColumn();
                gridView.Columns.Add(insertCol2);

                // The checkbox index is stored in a field so other code can find the column.
                // Setting its DisplayIndex to 0 moves it in front of the contract code column,
                // which was placed at 0 earlier.
                _checkBoxColumnIndex = gridView.Columns.Count - 1;

                gridView.Columns[_checkBoxColumnIndex].HeaderText = "";
                gridView.Columns[_checkBoxColumnIndex].MinimumWidth = 40;
                gridView.Columns[_checkBoxColumnIndex].Width = 40;
                gridView.Columns[_checkBoxColumnIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_checkBoxColumnIndex].DisplayIndex = 0;
                // チェックボックスは編集可
                gridView.Columns[_checkBoxColumnIndex].ReadOnly = false;
                #endregion

                #region 行番号表示

                // 行番号表示用にテキストボックスカラムを表示する
                DataGridViewTextBoxColumn insertCol = new DataGridViewTextBoxColumn();
                gridView.Columns.Add(insertCol);

                // The line-number index is only a local value and is not stored. DisplayIndex 1
                // puts this column right after the checkbox, giving the order checkbox, line
                // number, contract code and so on.
                int _lineNumberIndex = gridView.Columns.Count - 1;

                gridView.Columns[_lineNumberIndex].HeaderText = "行番号";
                gridView.Columns[_lineNumberIndex].MinimumWidth = 70;
                gridView.Columns[_lineNumberIndex].Width = 70;
                gridView.Columns[_lineNumberIndex].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                gridView.Columns[_lineNumberIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                gridView.Columns[_lineNumberIndex].DisplayIndex = 1;
                gridView.Columns[_lineNumberIndex].ReadOnly = true;

                #endregion

                // DataGridViewの表示調整
                GridViewSetting(gridView);

                // Selection is cleared after formatting. ShowDataGrid clears it again and then
                // selects the first row.
                gridView.ClearSelection();

            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // 呼出し元に例外を返す
                throw;
            }
        }

        /// <summary>DataGrid共通の表示調整</summary>
        /// <param name="gridView">対象DataGridView</param>
        public void GridViewSetting(DataGridView gridView)
        {
            try
            {
                // These settings apply to any grid passed in. The column-colour rules below are
                // chosen by comparing control names.
                gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                gridView.RowHeadersVisible = false; // 行ヘッダの非表示
                gridView.AllowUserToAddRows = false; // 新規入力行の非表示
                gridView.AllowUserToResizeRows = false; //行サイズ変更を不可
                gridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Azure; // 行の背景色

                //DataGridViewカラムの並び替えを不可とする
                foreach (DataGridViewColumn column in gridView.Columns)
                {
                    // Sorting is turned off for every column, including the added checkbox and
                    // line-number columns, so the user cannot reorder rows by clicking a header.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // DataGrid:工事按分実行対象契約（左側）
                if (gridView.Name == this.uiGridDestinationConstructionTemp.Name)
                {

                    //按分比率列
                    foreach (DataGridViewRow row in gridView.Rows)
                    {
                        // In the destination grid, the three editable columns are tinted per cell,
                        // row by row. If a named column is missing, Columns returns null; the
                        // resulting exception is logged and rethrown by the catch below.
                        gridView[gridView.Columns["prorate_ratio"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    }

                    // 按分日数列
                    foreach (DataGridViewRow row in gridView.Rows)
                    {
                        gridView[gridView.Columns["input_prorate_stamps"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    }

                    //表示順列
                    foreach (DataGridViewRow row in gridView.Rows)
                    {
                        gridView[gridView.Columns["display_order"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    }

                    // DataGrid:（右側）
                }
                else if (gridView.Name == this.uiGridRight.Name)
                {
                    // 表示順列
                    foreach (DataGridViewRow row in gridView.Rows)
                    {
                        // The right-hand grid highlights only its display order column and gets a
                        // taller header row.
                        gridView[gridView.Columns["display_order"].Index, row.Index].Style.BackColor = Color.LightYellow;
                    }

                    gridView.ColumnHeadersHeight = 40;
                }
            }
            catch (Exception ex)
            {
                // As in SetGridDataFormat, the exception is logged and rethrown, so it propagates
                // out through SetGridDataFormat as well.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);

                // 呼出し元に例外を返す
                throw;
            }
        }

        #endregion
        #endregion
    }
}
