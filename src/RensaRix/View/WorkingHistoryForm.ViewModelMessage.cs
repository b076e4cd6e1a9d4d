/*
 * Routes each notification raised by the view model to the matching reaction on the
 * working-history form, chosen by the message kind in the event arguments. Most reactions are
 * wrapped in InvokeToForm, so dialogs, grid updates and filtering run through that helper. A few
 * steps run directly on whatever thread raised the message: the upload confirmation dialog, the
 * search load and reading the grid table's column names. Payloads travel in DelegateParameter,
 * DelegateString and DelegateNumber and are cast to the type each kind expects. Several branches
 * reload or refilter the history afterwards, so the view follows the view model's latest state.
 */
using RensaRix.Common;
using RensaRix.CommonModel;
using RensaRix.CommonModel.Constant;
using RensaRix.CommonModel.DataModel;
using RensaRix.Entity;
using RensaRix.Model;
using RensaRix.Repository;
using RensaRix.SystemCommon;
using RensaRix.ViewModel;
using Microsoft.Reporting.WinForms;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DrataTia.Common.FormControl.Menu;
using BrisaTra;
using Application = System.Windows.Forms.Application;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using Timer = System.Windows.Forms.Timer;
using RensaRix.View.Ver2207.Sub;
using RensaRix.Telemetry.Success.Common;
using RensaRix.Telemetry.Error.Common;
using RensaRix.Telemetry.Error.Common.Exceptions;
using DrataTia.Common.FormControl.Message;

namespace RensaRix.View
{
    /// <summary>
    /// 作業履歴画面
    /// </summary>
    public partial class WorkingHistoryForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ビューモデルから渡されたメッセージの取り扱い
        /// </summary>
        /// <param name="e"></param>
        protected override void GetViewModelMessage(BaseViewModel.MyEventArgs e)
        {
            // Kinds without a case reach the default branch and are ignored. A payload whose type
            // doesn't match what a case casts it to throws inside that case.
            switch (e.MessageKind)
            {
                case BaseViewModel.InfluenceKind.WARNING_DIALOG:
                    ShowWarningMessage(e.MessageNumber);
                    break;
                case BaseViewModel.InfluenceKind.FORM_MOVE:
                    ShowPreview();
                    break;
                // The parameterless wait dialog opens directly, then the numeric call with 2 is
                // queued through InvokeToForm. Only after both does LoadWorkingHistory run, with
                // DelegateParameter unboxed to bool; a null or non-bool parameter throws before
                // loading starts.
                case BaseViewModel.InfluenceKind.DO_SEARCH:
                    OpenWaitDialog();

                    InvokeToForm(delegate ()
                    {
                        OpenWaitDialog(2);
                    });

                    LoadWorkingHistory((bool)e.DelegateParameter);
                    break;
                case BaseViewModel.InfluenceKind.CHK_AVAILABILITY:
                    InvokeToForm(delegate ()
                    {
                        CheckSelectionAvailability();
                    });
                    break;
                case BaseViewModel.InfluenceKind.CONFIRM_REPORT:
                    InvokeToForm(delegate ()
                    {
                        ShowConfirmReport();
                    });
                    break;
                case BaseViewModel.InfluenceKind.SUCCESS_SELECT_END:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0046");
                    });
                    break;
                case BaseViewModel.InfluenceKind.WARNING_INPUT_PAGE_REQUIRE:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                    });
                    break;
                // This case is not wrapped in InvokeToForm, so the dialog is built and shown on
                // the thread that raised the message.
                case BaseViewModel.InfluenceKind.REQUEST_UPLOAD_FILE:
                    using (MessageBoxForm messageBoxForm = new MessageBoxForm())
                    {
                        DialogResult dialogResult;
                        bool blSupport;

                        // The out flag from CheckPendingDataIsZero picks the second button and the
                        // dialog-kind value. True gives the bulk download label with
                        // DenshiSakuseiIkatsuDL; false gives the difference download label with
                        // DenshiSakuseiDifferenceDL. Both variants use I0051 resolved with the
                        // work ID and company code.
                        _viewModel.CheckPendingDataIsZero(_viewModel.TargetYosanYM, out blSupport);
                        if (blSupport)
                        {
                            dialogResult = messageBoxForm.ShowMessageWithMessageId(MessageId.I0051.Resolve(_viewModel.Application.WorkID, _viewModel.CompanyCode), Resources.ResMessageBox.ButtonLabelDenshiSakusei,
                                                                                    Resources.ResMessageBox.ButtonLabelIkkatsuDl, (int)BaseViewModel.MessageDialogResult.DenshiSakuseiIkatsuDL);
                        }
                        else
                        {
                            dialogResult = messageBoxForm.ShowMessageWithMessageId(MessageId.I0051.Resolve(_viewModel.Application.WorkID, _viewModel.CompanyCode), Resources.ResMessageBox.ButtonLabelDenshiSakusei,
                                                                                    Resources.ResMessageBox.ButtonLabelDifferenceDL, (int)BaseViewModel.MessageDialogResult.DenshiSakuseiDifferenceDL);
                        }
                        messageBoxForm.Dispose();

                        // Only an OK result goes on; any other result leaves the form open and
                        // does nothing more.
                        if (dialogResult == DialogResult.OK)
                        {
                            InvokeToForm(delegate ()
                            {
                                OpenWaitDialog(11);
                            });

                            // The wait dialog with 11 is queued before CloseForm, each through its
                            // own InvokeToForm call, so the dialog is requested before the form
                            // closes.
                            InvokeToForm(delegate ()
                            {
                                CloseForm();
                            });
                        }
                    }
                    break;
                case BaseViewModel.InfluenceKind.SELECT_CONSTRUCTION:
                    // Selection and the display switch share one delegate, so the construction is
                    // selected before SwitchDisplayByCompanyType runs.
                    InvokeToForm(delegate ()
                    {
                        SelectConstruction();

                        //建設業Ver2変更対応
                        //（２）建設業VER２の場合は建設工事契約内容タブに表示、Ver1の場合は作業履歴タブに表示
                        _viewModel.SwitchDisplayByCompanyType();   //建設工事契約内容の項目の表示切替）
                        // Each of these two lines re-assigns the current value after the display
                        // switch instead of setting a new one.
                        _viewModel.UiClassAEnabled = _viewModel.UiClassAEnabled;              //建設工事契約内容のギリギリか否かのチェックボックスを有効/無効切替
                        _viewModel.UiClassAVisible = _viewModel.UiClassAVisible;              //建設工事契約内容のギリギリか否かのチェックボックスを表示/非表示切替
                    });
                    break;
                case BaseViewModel.InfluenceKind.UPDATE_MAIN_DATA_AND_DETAILS:
                    InvokeToForm(delegate ()
                    {
                        RequeryWorkingHistoryWithChangeList("");
                    });
                    break;
                case BaseViewModel.InfluenceKind.FILTERING_DETAIL:
                    InvokeToForm(delegate ()
                    {
                        // Reuses whatever _lastFilterOff currently holds. SET_DETAIL_FILTER and
                        // CHANGE_CONDITION_ZENBUKAKUTEI instead reset the filter and always pass
                        // false.
                        FilterDetail(_lastFilterOff);
                    });
                    break;
                case BaseViewModel.InfluenceKind.SET_DETAIL_FILTER:
                    InvokeToForm(delegate ()
                    {
                        //絞り込みの状態を初期化（ありの状態から絞り込んだまま更新しても表に出さないだけなので）
                        InitializeDetailFilter();
                        FilterDetail(false);
                    });
                    break;
                case BaseViewModel.InfluenceKind.SHOW_WORKER_NAME_INPUT:
                    InvokeToForm(delegate ()
                    {
                        //就労者変換フォームからの更新対応
                        ShowWorkerNameEditForm(true);
                    });

                    break;
                case BaseViewModel.InfluenceKind.EXE_DENSHI_DIFFERENCIAL_CSV:
                    InvokeToForm(delegate ()
                    {
                        GenerateDenshiDifferencialCsv();
                    });
                    break;
                case BaseViewModel.InfluenceKind.CHANGE_CONDITION_ZENBUKAKUTEI:
                    InvokeToForm(delegate ()
                    {
                        //単一の状態(ここでは"全部確定")になってるのに絞り込みが行われないとおかしい
                        InitializeDetailFilter();
                        FilterDetail(false);
                    });
                    break;
                case BaseViewModel.InfluenceKind.ERROR_DIALOG:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0009");
                    });
                    break;
                case BaseViewModel.InfluenceKind.OPEN_WAIT_DIALOG:
                    InvokeToForm(delegate ()
                    {
                        OpenWaitDialog(401);
                    });
                    break;
                case BaseViewModel.InfluenceKind.OUTPUT_FOLDER:
                    // With no folder chosen, nothing is moved and no message appears, but the
                    // history is still reloaded at the end. With a folder, a failure in
                    // MoveOutputFile or in opening the folder through Process.Start shows E0025.
                    // If only the opening fails, I0001 has already been shown before the error.
                    InvokeToForm(delegate ()
                    {
                        string selectFolder = SelectOutputFolder();
                        if (!string.IsNullOrEmpty(selectFolder))
                        {
                            try
                            {
                                MoveOutputFile(selectFolder);
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                                System.Diagnostics.Process.Start(selectFolder);
                            }
                            catch (Exception)
                            {
                                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                            }
                        }
                        // Runs whether or not a folder was chosen and whether or not the move
                        // succeeded.
                        LoadWorkingHistory();
                    });
                    break;
                case BaseViewModel.InfluenceKind.OUTPUT_SPLIT_FOLDER:
                    InvokeToForm(delegate ()
                    {
                        string selectFolder = SelectOutputFolder();
                        // Unlike OUTPUT_FOLDER, an empty choice here shows I0054 before the
                        // reload.
                        if (!string.IsNullOrEmpty(selectFolder))
                        {
                            try
                            {
                                MoveOutputFile(selectFolder);

                                //特段操作が持ち込まれた場合の案内表示
                                if (int.TryParse(e.DelegateString, out int intSpecialZipSplitType))
                                {
                                    WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum specialZipSplitTypeEnum =
                                        (WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum)Enum.ToObject(typeof(WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum), intSpecialZipSplitType);
                                    switch (specialZipSplitTypeEnum)
                                    {
                                        case WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum.UnitObject:
                                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0051");
                                            break;
                                        case WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum.FixedAmount:
                                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0052");
                                            break;
                                        case WorkingHistoryFormViewModel.SpecialZipSplitTypeEnum.Difference:
                                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0053");
                                            break;
                                    }
                                }

                                // The folder is opened after the move and after any split-type
                                // notice. An exception from this call is caught below and also
                                // shows E0025.
                                System.Diagnostics.Process.Start(selectFolder);
                            }
                            catch (Exception)
                            {
                                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
                            }
                        }
                        else
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0054");
                        }
                        // As in OUTPUT_FOLDER, the reload runs on every path, including an empty
                        // choice and a failed move.
                        LoadWorkingHistory();
                    });
                    break;
                case BaseViewModel.InfluenceKind.SUCCESS_DENSHI_SAKUSEI:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0016");
                    });
                    break;
                case BaseViewModel.InfluenceKind.ERROR_DENSHI_SAKUSEI:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                    });
                    break;
                case BaseViewModel.InfluenceKind.WARNING_PENDING_DATA:
                    InvokeToForm(delegate ()
                    {
                        string message = ApplicationCommon.GetMessageString("W0496");
                        // The text is looked up by ID and 999 is formatted into its {0}
                        // placeholder. Text with no placeholder is shown unchanged.
                        message = string.Format(message, 999);
                        ApplicationCommon.MessageBoxWarningOkOnly(this, message);
                    });
                    break;
                case BaseViewModel.InfluenceKind.WARNING_NULL_INPUT_MATERIAL:
                    InvokeToForm(delegate ()
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0497");
                    });
                    break;
                case BaseViewModel.InfluenceKind.FATAL_ERROR:
                    InvokeToForm(delegate ()
                    {
                        // The error message is shown first, then the form is closed.
                        // Environment.Exit(1) then ends the whole process with exit code 1, so no
                        // code after this delegate runs.
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    });
                    break;
                case BaseViewModel.InfluenceKind.SHOW_GRID:
                    // The table and its column names are read before InvokeToForm, on the raising
                    // thread. A non-DataTable parameter throws at the cast, and a null one throws
                    // when its columns are read.
                    DataTable dtMonthly = (DataTable)e.DelegateParameter;
                    List<string> columnNameList = dtMonthly.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList();
                    InvokeToForm(delegate ()
                    {
                        // The remarks text and the four combo indexes are copied into the _saved
                        // fields only after ShowGrid and CreateErrorCommentByEachRow(false) have
                        // run. That way the saved values hold the state as displayed for this
                        // load.
                        uiTextRemarksToReceptor.Text = _viewModel.RemarksToReceptor;
                        _savedTextRemarksToReceptor = _viewModel.RemarksToReceptor;
                        ShowGrid(dtMonthly, columnNameList);
                        CreateErrorCommentByEachRow(false);
                        _savedIndexOfUiComboSelectableSpan = uiComboSelectableSpan.SelectedIndex;
                        _savedIndexOfUiComboFirstCompanyName = uiComboFirstCompanyName.SelectedIndex;
                        _savedIndexOfUiComboUpperCompanyName = uiComboUpperCompanyName.SelectedIndex;
                        _savedIndexOfUiComboChangeCondition = uiComboChangeCondition.SelectedIndex;
                    });
                    break;
                case BaseViewModel.InfluenceKind.SAVE_COMPLETED:
                    // count is unboxed before InvokeToForm. Only a positive count writes the save
                    // log, using DelegateNumber. For example, a count of 0 skips the log but still
                    // shows I0012 and clears the undo source.
                    int count = (int)e.DelegateParameter;
                    InvokeToForm(delegate ()
                    {
                        if (0 < count)
                        {
                            OutputLogAfterSave(e.DelegateNumber);
                        }
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0012");
                        // The undo button is given a null data source after every save, whatever
                        // the count.
                        uiButtonUndoGrid.SetUndoDataSource(null);
                    });
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 待機ダイアログの表示
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // Wraps CommonTools.OpenWaitDialog in InvokeToForm and passes this form and the
            // message text through unchanged. Callers can therefore use it from any case without
            // wrapping it themselves.
            InvokeToForm(delegate ()
            {
                CommonTools.OpenWaitDialog(this, message);
            });
        }
    }
}
