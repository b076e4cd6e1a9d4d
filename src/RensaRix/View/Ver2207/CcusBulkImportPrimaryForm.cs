///-----------------------------------------------
/// ファイル大区分 : View
/// ファイル小区分 : Ver2207
///-----------------------------------------------

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using RensaRix.Common;
using RensaRix.ViewModel.Ver2010;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.Define.Ver2207;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// 【Ver2207】Viewクラス　吉兆履歴.csv取込画面クラス
    /// </summary>
    public partial class CcusBulkImportPrimaryForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        //**************************************
        // フィールド
        //**************************************
        #region フィールド

        // ロガー
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// viewmodel
        /// </summary>
        private CcusBulkImportPrimaryFormViewModel _viewModel;

        /// <summary>
        /// ガイド表示フラグ
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// フォーム終了可否フラグ
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 操作ステップ
        /// </summary>
        private BaseCcusBulkImportViewModel.OperationStepEnum _operationStep;

        /// <summary>
        /// CCUSデータ
        /// </summary>
        private CorporateNumberComplexData _complexData;

        /// <summary>
        /// 複数一次データ
        /// </summary>
        private MultiFirstCompanyData _multiFirstData;

        /// <summary>
        /// 複数一次データ退避用(表示時に選択した一次に合わせて選択状態を初期化する用)
        /// </summary>
        private MultiFirstCompanyData _multiFirstDataFirstBuckup;

        #endregion フィールド

        //**************************************
        // コンストラクタ
        //**************************************
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CcusBulkImportPrimaryForm()
        {
            // Creates every control and wires the Load, FormClosing, click, drag-and-drop and
            // text-changed handlers, so it has to run before any code in this class reads or sets
            // a control.
            InitializeComponent();

            //viewmodelのnew
            _viewModel = new CcusBulkImportPrimaryFormViewModel();

            // 誤操作防止のため、第一次選択解除
            CancelFirstFlag();


            // デリゲートメソッド
            InitializeDelegatedAction();
        }

        #endregion コンストラクタ

        //**************************************
        // コントロールイベントメソッド
        //**************************************
        #region コントロールイベントメソッド

        /// <summary>
        /// 画面ロードイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CcusBulkImportPrimaryForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.CcusBulkImportPrimaryForm_Load ");

            // Fills the title, the reporting company and branch fields and the initial button
            // states once the form loads; the operation step is still at its field default at this
            // point.
            LoadForm();
        }

        /// <summary>
        /// マニュアルボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonManual_Click ");

            // Each click flips the visibility of all seven guide labels together and swaps the
            // button caption, so a second click hides what the first one showed.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 画面終了イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void CcusBulkImportPrimaryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.CcusBulkImportPrimaryForm_FormClosing ");

            // The flag is false until CloseForm sets it, so the first close request is routed
            // through CloseForm; when a close reaches this handler after that, it is let through.
            if (_canCloseForm)
            {
                return;
            }

            // Cancelling before calling CloseForm stops this close request from finishing on its
            // own; the form is instead closed through FormHandling's stack, with the flag already
            // set.
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 戻るボタン――CloseEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonClose_Click ");

            // 閉じる
            Close();
        }

        /// <summary>
        /// バックアップへボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonToBackup_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonToBackup_Click ");

            // Moves to the backup screen through the shared FormHandling instance instead of
            // opening the form directly; this button is never disabled by ControlButtonEnable, so
            // backup stays reachable at every step.
            FormHandling.GetInstance().ShowFormSwitch(this, new BackUpForm(), true);
        }

        /// <summary>
        /// ファイル選択ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonSelectFile_Click ");

            SelectFile();
        }

        /// <summary>
        /// uiPanelDropDown――DragEnterEventHandler ドラッグアンドドロップイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiPanelDropDown_DragEnter ");

            // Only file-list drops get the Copy effect; for any other data the effect stays None,
            // so WinForms refuses the drop and DragDrop is not raised.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// uiPanelDropDown――DragDropEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiPanelDropDown_DragDrop ");

            // DragEnter has already accepted only FileDrop data, so the cast to a string array
            // matches what the drop carries.
            var s1 = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first dropped path is used and any further files are ignored; the extension
            // is not checked here but later, when the content check runs. Setting Text raises
            // UiTextFileName_TextChanged, which resets every result from an earlier file.
            uiTextFileName.Text = s1[0];
        }

        /// <summary>
        /// uiTextFileName ――TextChangedEventHandler テキスト変更イベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // 各項目を非表示
            InitializeFileInformation();
            // Data built from the previous file must not carry over to a new one, so the complex
            // data, the multi-first data and its backup are all dropped on every edit of the path,
            // even a single typed character.
            _complexData = null;
            _multiFirstData = null;
            _multiFirstDataFirstBuckup = null;

            // The step drops back here even from CompleteConfirm or CompleteImport. For example,
            // after a confirm has enabled the folder and execute buttons, changing the path resets
            // the step to CompleteSelectFile, which leaves only the file and confirm-related
            // buttons enabled until the content is confirmed again.
            if (uiTextFileName.Text.Length == 0)
            {
                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Default;
            }
            else
            {
                // Any non-empty text counts as a selected file; whether the path exists and ends
                // in .zip is only checked when confirm or import runs.
                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectFile;
            }

            ControlButtonEnable();
        }

        /// <summary>
        /// 内容確認ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonConfirm_Click ");

            // True only when the do-not-import option is chosen; the designer checks the import
            // option by default, so an untouched form passes false.
            bool isNotUseTraceBack = this.uiRadioNotUseTraceBack.Checked;

            // The same radio value is read again at import time, so changing the option after
            // confirming affects the import run as well.
            this.ExecuteConfirmFile(isNotUseTraceBack);
        }



        /// <summary>
        /// uiButtonCorporateNumberInput_Click
        /// 事業者取込方法選択ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonCorporateNumberInput_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonCorporateNumberInput_Click ");

            //**************************************
            // バリデーションチェック
            //**************************************
            //内容確認未実施かチェック
            if (_operationStep < BaseCcusBulkImportViewModel.OperationStepEnum.Confirming)
            {
                // Opening the company-entry popup needs the result of a content check, so any step
                // below Confirming is refused with a warning and nothing else happens.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0409");

                return;
            }

            //複合データなしチェック
            if (_complexData == null)
            {
                //複合データなし
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0063");

                // A confirm that produced no complex data leaves nothing to edit, so an info
                // message is shown and the popup is not opened.
                return;
            }

            //全行OKチェック
            if (_complexData.IsAllOk() && _complexData.HasDisplayFlag() == false)
            {
                //全行OK＆入力済みフラグ不可視
                //複合データなし
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0063");

                // When every row is already OK and no row carries the display flag there is
                // nothing to enter, so the popup is skipped with the same info message.
                return;
            }

            //**************************************
            // 事業者取込ポップアップ起動
            //**************************************
            var work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
            // ShowDialog blocks until the popup closes, after which the popup's IsSelectDataSaved
            // and SavedComplexData tell whether and what was saved.
            work.ShowDialog(this);
            if (work.IsSelectDataSaved)
            {
                // This call receives the complex data that was passed into the popup, and it runs
                // before the assignment below replaces that field with the popup's
                // SavedComplexData.
                _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
            }
            if (work.SavedComplexData != null)
            {
                // A null SavedComplexData leaves the current complex data in place, so closing the
                // popup without saving keeps the earlier entries.
                _complexData = work.SavedComplexData;
            }

            //未入力行表示OK＆1行以上未入力行ありなら、再度、事業者取込ポップアップ起動
            while (_complexData.IsAllOk() == false)
            {
                // The popup is reopened for as long as some row is not OK and the user answers
                // Yes; answering No leaves the remaining rows unentered and ends the loop.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074") == DialogResult.No)
                {
                    break;
                }

                // A fresh popup is built each round from the latest complex data, so rows saved in
                // the previous round show up already filled.
                work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
                work.ShowDialog(this);
                if (work.IsSelectDataSaved)
                {
                    _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
                }
                if (work.SavedComplexData != null)
                {
                    _complexData = work.SavedComplexData;
                }
            }

            // The variable holds the last popup shown, so the multi-first data is rebuilt only
            // when that final popup returned saved data; if the user saved in an earlier round but
            // closed the last one without saving, no rebuild happens here.
            if (work.SavedComplexData != null)
            {
                // Rebuilding copies the saved entries onto the company CSV rows and may open the
                // multi-first popup straight away when any construction qualifies.
                this.InitializeMultiFirstDataForPrime();
            }

            //未入力行ありなら未入力行明細をリセット
            if (_complexData.IsAllOk() == false)
            {
                // With rows still unresolved the step is held at Confirming, so
                // ControlButtonEnable keeps the folder button, the output field and the execute
                // button disabled.
                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                ControlButtonEnable();
            }
            else
            {
                // Only when every row is OK does the step advance to CompleteConfirm, which
                // enables folder selection and the output field but not yet execution.
                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteConfirm;

                ControlButtonEnable();
            }
        }

        /// <summary>
        /// uiButtonMultiFirstSelection_Click
        /// 複数一次選択ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonMultiFirstSelection_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonMultiFirstSelection_Click ");

            //**************************************
            // バリデーションチェック
            //**************************************
            //内容確認未実施かチェック
            if (_operationStep < BaseCcusBulkImportViewModel.OperationStepEnum.Confirming)
            {
                // The same step gate as the company-entry button applies, because the multi-first
                // data is only built as part of a content check.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0409");

                return;
            }

            //複合データなしチェック
            if (_multiFirstData == null || _multiFirstData.ConstructionInfoList.Count == 0)
            {
                //複合データなし
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0063");

                // A null or empty construction list means no construction qualified when the data
                // was last built, so the popup is not shown.
                return;
            }

            // The popup edits the live multi-first data, so its choices stay in the field for the
            // next confirm or import; it gets a deep copy of the backup, so it can reset the
            // selections to their initial state without changing the stored backup.
            new MultiFirstCompanySelectForm(_multiFirstData, Util.DeepClone(_multiFirstDataFirstBuckup)).ShowDialog(this);
        }

        /// <summary>
        /// フォルダ選択ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonSelectFolder_Click ");

            try
            {
                // Any exception from the folder dialog ends the application: the error is logged
                // with its stack trace, an error message is shown, the form is closed and the
                // process exits with code 1.
                this.SelectFolder();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 出力先ボタン――TextChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiTextOutputFolder_TextChanged(object sender, EventArgs e)
        {
            // Text changes before a content check only refresh the buttons; the step itself is not
            // touched.
            if (_operationStep >= BaseCcusBulkImportViewModel.OperationStepEnum.Confirming)
            {
                if (uiTextOutputFolder.Text.Length == 0)
                {
                    // Clearing the field steps back only from CompleteSelectReportFolder to
                    // CompleteConfirm, so a step such as Confirming is left as it is.
                    if (_operationStep == BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectReportFolder)
                    {
                        _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteConfirm;
                    }
                }
                else
                {
                    // Any non-empty text moves the step to CompleteSelectReportFolder, which
                    // enables execution. For example, with the step at CompleteConfirm, choosing a
                    // folder enables execute, and clearing the field again returns the step to
                    // CompleteConfirm and disables it.
                    _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectReportFolder;
                }
            }

            // Runs on every change, including the one caused by the folder dialog setting the
            // text, so the enabled state always follows the current step.
            ControlButtonEnable();
        }

        /// <summary>
        /// uiButtonExecute――ClickEventHandler
        /// 取込実行ボタン――ClickEventHandler
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportPrimaryForm.UiButtonExecute_Click ");

            // The path in the field is checked again at click time because it can be typed freely;
            // an empty field also fails Directory.Exists and gets this same warning.
            if (Directory.Exists(uiTextOutputFolder.Text) == false)
            {
                // 存在しない場合、警告メッセージを表示し、処理を中断する
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0367");

                return;
            }
            // A folder that exists but cannot be written to is refused before anything is
            // imported, so the report zip later in the flow has a writable destination.
            if (Util.CanWriteFile(uiTextOutputFolder.Text) == false)
            {
                // 存在しない場合、警告メッセージを表示し、処理を中断する
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0368");

                return;
            }

            // The radio value is passed as it is now, so it can differ from the value used for the
            // content check.
            this.ExecuteImportFile(this.uiRadioNotUseTraceBack.Checked);
        }

        #endregion コントロールイベントメソッド

        //**************************************
        // デリゲートメソッド
        //**************************************
        #region デリゲートメソッド

        /// <summary>
        /// デリゲートメソッド呼び出し実装
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // CallBackDelegatedEvent is reached only through this subscription; every step
                // after the confirm or import request is driven by the numbers the view model
                // sends through it.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // Rethrowing lets a failed subscription escape from the constructor, so the form
                // is never created without its callback.
                throw;
            }
        }

        /// <summary>
        /// デリゲートメソッド呼び出し
        /// </summary>
        /// <param name="e">画面遷移デリゲートイベント発生時パラメータ</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            try
            {
                //番号:
                //　「1000番台」…ViewModelからの取込実行処理呼出イベント用
                //　「2000番台」…ViewModelから共通処理呼出イベント用
                //　「3000番台」…CommonComponentsからの共通処理呼出イベント用
                //　「4000番台」…ViewModelからのポップアップ表示呼出しイベント用
                //　「5000番台」…ViewModelからメッセージ表示呼出しイベント用
                //　「6000番台」…ViewModelからの正常終了呼出しイベント用
                //　「7000番台」…ViewModelからの異常終了呼出しイベント用

                switch (e.DelegateNumber)
                {
                    // Thread.Start returns at once, so this case does not wait for the wait
                    // dialog; OpenWaitDialog moves onto the UI thread through Invoke when it is
                    // called off that thread.
                    case 1:
                        // ●ファイル内容確認
                        {
                            // スレッド処理
                            Thread thread = new Thread(() => OpenWaitDialog("ファイルの内容を確認しています..."));
                            // As a background thread it cannot keep the process alive if the
                            // application exits while the dialog is still being opened.
                            thread.IsBackground = true;
                            thread.Start();
                            break;
                        }

                    // Handled the same way as the confirm case, with only the wait message
                    // differing.
                    case 2:
                        // ●ファイル取込実行
                        {
                            // スレッド処理
                            Thread thread = new Thread(() => OpenWaitDialog("ファイルの取込を実行しています..."));
                            thread.IsBackground = true;
                            thread.Start();
                            break;
                        }

                    case 4001:
                        //　「4001番台」…正常終了/メッセージ/ファイル情報画面表示呼出しイベント
                        {
                            // The wait dialog is closed on the calling thread before the Invoke
                            // below, so it is gone before any message box or popup appears.
                            CommonTools.CloseWaitDialog();

                            // Control.Invoke runs the block on the UI thread and blocks the caller
                            // until it finishes, including any modal popups shown inside it.
                            Invoke(new MethodInvoker(() =>
                            {
                                // Shows the counts and statuses on the labels that
                                // InitializeFileInformation hid.
                                _viewModel.DisplayFileInformation(this);

                                // 正常終了メッセージを表示
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");

                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                // Complex data kept from earlier popups wins; the view model's
                                // freshly built data is used only when none is held. Because a new
                                // file clears the field, the first confirm of each file always
                                // takes the view model's data.
                                if (_complexData == null && _viewModel.InitializedComplexData != null)
                                {
                                    _complexData = _viewModel.InitializedComplexData;
                                }

                                // Company rows with no contract code, or marked for optional
                                // association, need the entry popup; if no row matches, this whole
                                // branch is skipped and confirmation completes below.
                                if (_viewModel.BulkAllData.CompanyCsvDataList.Where(x => string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) || x.IsOptionalAssociationFromCsv).Any())
                                {
                                    // 事業者取込を促すメッセージ
                                    // 1行でも未入力行がある場合は事業者取込ポップアップを開く

                                    if (_complexData.IsAllOk() == false || _complexData.HasDisplayFlag())
                                    {
                                        // The warning precedes the popup so the user knows why it
                                        // opens.
                                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0407");

                                        var work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
                                        work.ShowDialog(this);
                                        // Same save handling as the entry button: selections are
                                        // passed to the view model, and the field takes the saved
                                        // data only when the popup returned some.
                                        if (work.IsSelectDataSaved)
                                        {
                                            _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
                                        }
                                        if (work.SavedComplexData != null)
                                        {
                                            _complexData = work.SavedComplexData;
                                        }

                                        //事業者明細を全て登録した場合以外はスルー
                                        //未入力行表示OK＆1行以上未入力行ありなら、再度、事業者取込ポップアップ起動
                                        while (_complexData.IsAllOk() == false)
                                        {
                                            // Answering No stops the loop and leaves unresolved
                                            // rows, which the check below then catches.
                                            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074") == DialogResult.No)
                                            {
                                                break;
                                            }

                                            work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
                                            work.ShowDialog(this);
                                            if (work.IsSelectDataSaved)
                                            {
                                                _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
                                            }
                                            if (work.SavedComplexData != null)
                                            {
                                                _complexData = work.SavedComplexData;
                                            }
                                        }

                                        //未入力行ありなら未入力行明細をリセット
                                        if (_complexData.IsAllOk() == false)
                                        {
                                            // With rows still unresolved the step stays at
                                            // Confirming and the return skips the multi-first
                                            // rebuild, so the multi-first data stays as it was,
                                            // which after a new file means null.
                                            _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                            ControlButtonEnable();
                                            return;
                                        }
                                    }
                                }

                                // Reached when every row is OK, or when no company row needed
                                // entry at all; here the rebuild happens without checking whether
                                // a popup saved anything.
                                this.InitializeMultiFirstDataForPrime();

                                // CompleteConfirm enables the folder button and the output field;
                                // if the output field already holds text from before, the step is
                                // not advanced further until that text changes.
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteConfirm;

                                ControlButtonEnable();
                            }));
                            break;
                        }

                    case 4002:
                        //　「4002番台」…正常終了/メッセージ/ファイル情報画面表示呼出しイベント
                        {
                            // This case handles the import run and mirrors the confirm case,
                            // except that the file information is shown after the company check
                            // instead of before it.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // The same fallback as in the confirm case: existing complex data
                                // wins, and the view model's data is used only when none is held.
                                if (_complexData == null && _viewModel.InitializedComplexData != null)
                                {
                                    _complexData = _viewModel.InitializedComplexData;
                                }

                                // The same row test as in the confirm case selects whether company
                                // entry is needed before the import continues.
                                if (_viewModel.BulkAllData.CompanyCsvDataList.Where(x => string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) || x.IsOptionalAssociationFromCsv).Any())
                                {
                                    // 事業者取込を促すメッセージ
                                    // 1行でも未入力行がある場合は事業者取込ポップアップを開く
                                    if (_complexData.IsAllOk() == false)
                                    {
                                        // Unlike the confirm case, the popup opens here only when
                                        // some row is not OK; the display flag alone does not
                                        // trigger it.
                                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0407");

                                        var work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
                                        work.ShowDialog(this);
                                        // Same save handling as in the confirm case.
                                        if (work.IsSelectDataSaved)
                                        {
                                            _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
                                        }
                                        if (work.SavedComplexData != null)
                                        {
                                            _complexData = work.SavedComplexData;
                                        }

                                        //事業者明細を全て登録した場合以外はスルー
                                        //未入力行表示OK＆1行以上未入力行ありなら、再度、事業者取込ポップアップ起動
                                        while (_complexData.IsAllOk() == false)
                                        {
                                            // Answering No leaves rows unresolved, and the import
                                            // is then stopped by the check below.
                                            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074") == DialogResult.No)
                                            {
                                                break;
                                            }

                                            work = new CorporateNumberInputForm(_complexData, _viewModel.BulkAllData.ConstructionAndTreeList);
                                            work.ShowDialog(this);
                                            if (work.IsSelectDataSaved)
                                            {
                                                _viewModel.SetTechnicianImportSelectDataListAll(_complexData);
                                            }
                                            if (work.SavedComplexData != null)
                                            {
                                                _complexData = work.SavedComplexData;
                                            }
                                        }

                                        //未入力行ありなら未入力行明細をリセット
                                        if (_complexData.IsAllOk() == false)
                                        {
                                            // Returning here means EventImport is never called, so
                                            // the import goes ahead only once every row is OK or
                                            // no row needed entry.
                                            _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                            ControlButtonEnable();
                                            // The step is reset to Confirming, so the user has to
                                            // finish company entry and pick the folder again
                                            // before a new import.
                                            return;
                                        }
                                    }
                                }

                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectReportFolder;
                                // The step is set before EventImport, so the buttons already
                                // reflect a selected report folder while the import runs.
                                ControlButtonEnable();

                                _viewModel.DisplayFileInformation(this);

                                // Called inside the Invoke block, so it runs on the UI thread, and
                                // the caller of this callback waits until it returns.
                                _viewModel.EventImport();
                            }));
                            break;
                        }

                    case 5000:
                        //　「5000番台」…警告メッセージ ※メッセージは引数指定されたメッセージを対象とする
                        {
                            // This case covers any warning whose message ID arrives in
                            // DelegateString.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                // Dropping back to Confirming disables the folder and execute
                                // controls until a later content check succeeds.
                                ControlButtonEnable();

                                // The file information is hidden here, unlike the other warning
                                // cases, which show it.
                                InitializeFileInformation();

                                //データ不正メッセージ
                                if (e.DelegateString == "W0379")
                                {
                                    // This message is a format string, and the CSV file version
                                    // from the view model is inserted into it.
                                    var mess = ApplicationCommon.GetMessageString("W0379");
                                    ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(mess, _viewModel.FileVersionCsv));
                                }
                                else
                                {
                                    // Any other ID is shown as given.
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, e.DelegateString);
                                }

                            }));
                            break;
                        }

                    case 5001:
                        //　「5001番台」…【CCUS】工事丁度チェックエラー警告メッセージ
                        {
                            // The file information is still shown here, so the user can see the
                            // counts next to the warning.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                ControlButtonEnable();

                                // Shows the counts and statuses before the warning is raised.
                                _viewModel.DisplayFileInformation(this);

                                //工事丁度エラーメッセージ
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0369");
                                // Process.Start on a folder path opens it in the shell, so the
                                // user lands in the directory where the error output is written.
                                Process.Start(_viewModel.ErrorFileOutputDirectory);

                            }));
                            break;
                        }

                    case 5002:
                        //　「5002番台」…【CCUS】工事カードに紐づく下請が無いエラー警告メッセージ
                        {
                            // Handled like the previous case, with a different warning ID.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                ControlButtonEnable();

                                _viewModel.DisplayFileInformation(this);

                                //工事丁度エラーメッセージ
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0370");
                                // Opens the same error output directory in the shell.
                                Process.Start(_viewModel.ErrorFileOutputDirectory);

                            }));
                            break;
                        }

                    case 5003:
                        //　「5003番台」…【CCUS】帳票出力対象工事カードが取込対象外エラー警告メッセージ
                        {
                            // Unlike the two cases above, no file information is shown and no
                            // folder is opened; only the step is reset and a warning is shown.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.Confirming;

                                ControlButtonEnable();

                                //工事丁度エラーメッセージ
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0344");

                            }));
                            break;
                        }

                    case 6001:
                        //　「6000番台」…正常終了/メッセージ/ファイルオープン表示呼出しイベント
                        {
                            // This case completes an import.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                // 操作ステップ
                                _operationStep = BaseCcusBulkImportViewModel.OperationStepEnum.CompleteImport;

                                // CompleteImport disables every control except file selection (and
                                // the backup button, which is never touched), so the only way
                                // forward is to pick a file, which resets the step.
                                ControlButtonEnable();

                                // 正常終了メッセージを表示
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");

                                // レポート一括zip出力
                                var ret = _viewModel.OutputReportZip(uiTextOutputFolder.Text);

                                // The zip result pairs a message ID (Key) with a stop flag
                                // (Value). An empty Key means no warning; a non-empty Key with
                                // Value true shows the warning and returns, which skips opening
                                // the folder, deleting the saved input and refreshing the title;
                                // with Value false the flow continues after the warning.
                                if (string.IsNullOrEmpty(ret.Key) == false)
                                {
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, ret.Key);

                                    //メッセージに第二項目がtrueなら終了
                                    if (ret.Value)
                                    {
                                        return;
                                    }
                                }

                                // 取込むCSVの内容によっては警告を表示
                                if (_viewModel.HasEditedConstructionSystemRoute)
                                {
                                    // Shown when the view model reports that a construction system
                                    // route was edited during this import.
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0495");
                                }

                                // Opens the output folder in the shell so the report zip can be
                                // found.
                                Process.Start(uiTextOutputFolder.Text);

                                if (_complexData != null)
                                {
                                    // Saved input is deleted only when complex data exists; a run
                                    // without company entry has nothing to delete.
                                    _viewModel.DeleteSaveInput(_complexData);
                                }

                                // 画面タイトルの表示を再設定する
                                Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS元請用ファイル取込", true);
                            }));
                            break;
                        }

                    case 7001:
                        //　「7000番台」…異常終了/メッセージ/ファイルオープン表示呼出しイベント
                        {
                            // The step is not changed here, so the buttons keep whatever state the
                            // import left them in.
                            CommonTools.CloseWaitDialog();

                            Invoke(new MethodInvoker(() =>
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0201");
                            }));
                            break;
                        }

                    default:
                        //異常処理
                        {
                            // Any number not listed above ends the application.
                            CommonTools.CloseWaitDialog();

                            // Invoke blocks until the error box is dismissed, so Environment.Exit
                            // runs only after the user has seen the message.
                            Invoke(new MethodInvoker(() => { ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001"); }));
                            Environment.Exit(1); // 終了
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // The logger is fetched again here instead of using the static NLogger field; the
                // exception is rethrown to whatever raised DelegatedEvent after both lines are
                // logged.
                NLog.LogManager.GetCurrentClassLogger().Error(ex.Message);
                NLog.LogManager.GetCurrentClassLogger().Error(ex.StackTrace);
                throw;
            }
        }

        #endregion デリゲートメソッド

        //**************************************
        // 自クラス制御メソッド
        //**************************************
        #region 自クラス制御メソッド

        /// <summary>
        /// 起動時処理
        /// </summary>
        private void LoadForm()
        {
            // 画面タイトルの表示を再設定する
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS元請用ファイル取込", true);

            // ボタン活性制御
            ControlButtonEnable();

            // ファイル情報を非表示にする
            InitializeFileInformation();

            //報告元乗車員情報取得
            uiTextPrimary.Text = _viewModel.GetReportingCompanyInformation(true);

            //支店事業情報取得
            var branchBusinessInformation = _viewModel.GetBranchBusinessCodeDefault();
            // The default branch is shown as its key and its value joined by one space; for
            // example, key A1 and value B2 give A1 B2.
            uiTextBranchBusinessCode.Text = string.Format("{0} {1}", branchBusinessInformation.Key, branchBusinessInformation.Value);
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        private void CloseForm()
        {
            // Setting the flag first lets the FormClosing that follows from the stack close pass
            // straight through instead of being cancelled again.
            _canCloseForm = true;
            // The form is closed as the top of FormHandling's stack rather than by calling Close
            // directly.
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアルの表示可否切り替え
        /// </summary>
        private void ToggleGuideLabel()
        {
            // The flag starts false, so the first toggle shows the guides and switches the caption
            // to the hide text.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            // All seven guide labels share one flag; the designer creates them hidden.
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;

            return;
        }

        /// <summary>
        /// ファイル情報をすべて非表示にします
        /// </summary>
        private void InitializeFileInformation()
        {
            // The labels hidden here stay hidden until the view model's DisplayFileInformation is
            // called with this form; they are hidden on load, whenever the file path changes, and
            // on a general warning.
            uiLabelFileCreationDateTime.Visible = false;

            // 以下、集計項目
            uiLabelInformation01Title.Visible = false;
            // Every title, count and status label is hidden one by one, and only the file creation
            // time is hidden first.
            uiLabelInformation02Title.Visible = false;
            uiLabelInformation03Title.Visible = false;
            uiLabelInformation04Title.Visible = false;
            uiLabelInformation05Title.Visible = false;
            uiLabelInformation06Title.Visible = false;
            uiLabelInformation07Title.Visible = false;
            uiLabelInformation08Title.Visible = false;

            // 以下、集計結果
            uiLabelCountCompany.Visible = false;
            // The designer texts for these labels are sample values; the real ones are only seen
            // after DisplayFileInformation fills them.
            uiLabelCountConstruction.Visible = false;
            uiLabelCountTree.Visible = false;

            uiLabelCountWorking.Visible = false;
            uiLabelCountUnknown.Visible = false;

            // The status labels carry their own colours from the designer.
            uiLabelStatusCompany.Visible = false;
            uiLabelStatusConstruction.Visible = false;
            uiLabelStatusTree.Visible = false;
            uiLabelStatusWorking.Visible = false;
            uiLabelStatusUnknown.Visible = false;
        }

        /// <summary>
        /// ボタンによる操作の可否状態を設定する
        /// </summary>
        private void ControlButtonEnable()
        {
            // バックアップへは常に押下可
            // ファイル選択は常に押下可
            this.uiButtonSelectFile.Enabled = true;

            // After an import every action except file selection is locked, so the same file
            // cannot be confirmed or imported twice without re-entering the path.
            if (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteImport == _operationStep)
            {
                // Disabling the output field as well stops its TextChanged from moving the step
                // away from CompleteImport through user typing.
                this.uiButtonConfirm.Enabled = false;
                this.uiButtonCorporateNumberInput.Enabled = false;
                this.uiButtonMultiFirstSelection.Enabled = false;
                this.uiButtonSelectFolder.Enabled = false;
                this.uiTextOutputFolder.Enabled = false;
                this.uiButtonExecute.Enabled = false;
            }
            else
            {
                // 内容確認は選択ファイルを選択したら押下可
                this.uiButtonConfirm.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectFile <= _operationStep);
                // 事業者取込は選択ファイルを選択したら押下可 ※工事丁度エラーが出た場合は不可
                this.uiButtonCorporateNumberInput.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectFile <= _operationStep);
                // 複数一次選択は選択ファイルを選択したら押下可
                this.uiButtonMultiFirstSelection.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectFile <= _operationStep);
                // フォルダ選択は内容確認を実施済みなら押下可 ※工事丁度エラーが出た場合は不可
                this.uiButtonSelectFolder.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteConfirm <= _operationStep);
                // 出力先は内容確認を実施済みなら入力可 ※工事丁度エラーが出た場合は不可
                this.uiTextOutputFolder.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteConfirm <= _operationStep);
                // 取込実行は内容確認を実施済みなら押下可
                this.uiButtonExecute.Enabled = (BaseCcusBulkImportViewModel.OperationStepEnum.CompleteSelectReportFolder <= _operationStep);
            }
        }

        /// <summary>
        /// ファイル選択
        /// </summary>
        private void SelectFile()
        {
            // 吉兆.csvの存在するフォルダのパスを指定(前回ファイルを取り込んだフォルダを初期フォルダとする)
            // (例)吉兆.csv が C:\Desktop\test.csv に存在している場合、
            //     初期フォルダを C:\Desktop と指定する

            var initPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // The folder of the last imported file is offered first when it is set and still
            // exists; otherwise the dialog opens on the desktop.
            var inputDir = _viewModel.CurrentCondition.InputDirPath;
            // The empty-string test comes first, so Directory.Exists is only called for a
            // non-empty path.
            if (inputDir != "" && Directory.Exists(inputDir))
            {
                initPath = inputDir;
            }

            // Filter index 1 preselects the zip entry, while the all-files entry still lets
            // another file be picked and refused later by the extension check.
            OpenFileDialog ofd = new OpenFileDialog()
            {
                FileName = "",                          // 既定のファイル名
                InitialDirectory = initPath,            // 初期フォルダ
                Filter = "Zipファイル(*.zip)|*.zip|すべてのファイル(*.*)|*.*", // フィルタ
                FilterIndex = 1,                        // フィルタの最初の文字列を選択状態にする。
                Title = "取込ファイルを選択してください",// ファイル選択ダイアログのタイトルを指定
                RestoreDirectory = true,                // フォルダを戻す機能を有効にする。
                CheckFileExists = true,                 // ファイルが存在しない場合の通知を有効にする。
                CheckPathExists = true                  // パスが存在しない場合の通知を有効にする。
            };

            // Cancelling the dialog leaves the path field and the current step unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Setting the text raises UiTextFileName_TextChanged, which clears the earlier
                // results and moves the step to CompleteSelectFile.
                uiTextFileName.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// 出力先フォルダ
        /// </summary>
        private void SelectFolder()
        {
            //フォルダを選択するダイアログを作成する
            FolderBrowserDialog dlg = new FolderBrowserDialog()
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };

            // Passing this form as owner keeps the folder dialog modal to it.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Setting the text raises UiTextOutputFolder_TextChanged, which moves the step to
                // CompleteSelectReportFolder once the content check is done.
                uiTextOutputFolder.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// 待機中ダイアログを開く
        /// </summary>
        /// <param name="message">表示文言</param>
        private void OpenWaitDialog(string message)
        {
            // This is called from the worker thread started in the callback, so in that case
            // InvokeRequired is true and the dialog is opened on the UI thread through Invoke.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    // 待機中ダイアログを開く
                    CommonTools.OpenWaitDialog(this, message);
                }));
            }
            else
            {
                // 待機中ダイアログを開く
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 吉兆の内容確認ボタン処理
        /// </summary>
        /// <param name="isNotUseTraceBack">遡及就労分を取込むか</param>
        private void ExecuteConfirmFile(bool isNotUseTraceBack)
        {
            // 確認メッセージ表示
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0034") == DialogResult.No)
            {
                // Answering No cancels before any file check, so nothing in the view model
                // changes.
                return;
            }

            // 選択ファイル
            var filePath = uiTextFileName.Text.Trim();

            //入力値チェック
            try
            {
                //入力された選択ファイルが存在しているか
                if (File.Exists(filePath) == false)
                {
                    //"取込対象ファイルが指定されていません。"の警告メッセージを表示して処理終了
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                    // A missing file ends the check here; an empty path also fails File.Exists and
                    // takes this branch.
                    return;
                }

                //拡張子が.zipか
                if (Path.GetExtension(filePath).ToUpper() != ".ZIP")
                {
                    //"取込対象ファイルが一致しません。CCUS元請用圧縮ファイルをご確認ください。"の警告メッセージを表示して処理終了
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0134");
                    // The extension is compared in upper case, so a.Zip and a.zip both pass, while
                    // a.zip.bak or a file with no extension is refused.
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            // The path is stored on the view model only after the local checks pass.
            _viewModel.ZipFileFullPath = filePath;

            // When the view model's CSV check fails, it has been given this form as owner and the
            // method stops without starting the confirm.
            if (_viewModel.IsCorrectlyCsvExists(filePath, this) == false)
            {
                return;
            }

            // The first argument false marks a content check; the current complex and multi-first
            // data are passed in, so entries made in earlier popups carry into the check.
            _viewModel.EventConfirm(false, _complexData, _multiFirstData, isNotUseTraceBack);
        }

        /// <summary>
        /// 吉兆の取込実行ボタン処理
        /// </summary>
        /// <param name="isNotUseTraceBack">遡及就労分を取込むか</param>
        private void ExecuteImportFile(bool isNotUseTraceBack)
        {
            // Trimming lets surrounding spaces in a typed path still find the file.
            var filePath = this.uiTextFileName.Text.Trim();

            //入力値チェック
            //入力された選択ファイルが存在しているか
            if (0 == filePath.Length || false == File.Exists(filePath))
            {
                //"取込対象ファイルが指定されていません。CCUS元請用圧縮ファイルをご確認ください。"の警告メッセージを表示して処理終了
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                // Unlike the content check, the existence test comes before the Yes/No question,
                // and there is no extension test here.
                return;
            }

            // 取込むか確認メッセージ表示
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.No)
            {
                // Answering No cancels before the view model is touched.
                return;
            }

            _viewModel.ZipFileFullPath = filePath;

            if (_viewModel.IsCorrectlyCsvExists(filePath, this) == false)
            {
                return;
            }

            // The same view-model entry point as the content check, with true to run the import,
            // and the latest complex and multi-first data passed in.
            _viewModel.EventConfirm(true, _complexData, _multiFirstData, isNotUseTraceBack);
            return;
        }

        /// <summary>
        /// uiButtonMultiFirstSelection_Click
        /// 複数一次選択ポップアップ表示用データを新規作成する
        /// </summary>
        private void InitializeMultiFirstDataForPrime()
        {
            // 保存済みデータ取出し（処理対象工事丁度＆【組合データ＆OwnCcusCompanyIdあり】or 【組合データなし】→【①一次通常＆②OwnCcusCompanyIdあり】）
            if (_complexData != null && 0 < _complexData.CorporateNumberInputDataList.Count)
            {
                // Saved entries are matched to company CSV rows by CCUS company ID; if several
                // entries share an ID, FirstOrDefault takes the first, and rows with no match keep
                // their CSV values.
                foreach (var company in _viewModel.BulkAllData.CompanyCsvDataList)
                {
                    //保存済みデータ判定
                    var savedData = _complexData.CorporateNumberInputDataList
                        .Where(x => x.CcusCompanyId == company.CcusCompanyId)
                        .FirstOrDefault()
                        ;

                    if (savedData != null)
                    {
                        // Null saved values become empty strings, so later IsNullOrEmpty tests on
                        // these fields behave the same for both.
                        company.KyosaiKeiyakuCodeCsv = Util.NullToStringEmpty(savedData.KyosaiKeiyakuCode);
                        company.CorporateNumber = Util.NullToStringEmpty(savedData.CorporateNumber);
                        // The corporate-number contract code is cleared first, so it ends up set
                        // only when the saved corporate number is non-empty.
                        company.KyosaiKeiyakuCodeForHojin = string.Empty;
                        if (!string.IsNullOrEmpty(company.CorporateNumber))
                        {
                            company.KyosaiKeiyakuCodeForHojin = savedData.GetKyosaiKeiyakuCodeForHojin();
                        }
                        // These flags decide below which own companies are skipped and which route
                        // members exclude a tree.
                        company.NonTargetImportFlag = savedData.NonTargetImportFlag;
                        company.ImportToPrimeFlag = savedData.ImportToPrimeFlag;
                        company.InputNumberFlag = savedData.InputNumberFlag;
                    }
                }
            }

            // 複数一次ポップアップ用データを準備
            _multiFirstData = new MultiFirstCompanyData();
            _multiFirstDataFirstBuckup = new MultiFirstCompanyData();

            // 処理対象工事丁度(Yルート取込対象会社数≧2)取得→事業者マージ
            var ownCompanyIdList = _viewModel.BulkAllData.CompanyCsvDataList
                .Where(x => (x.NonTargetImportFlag == true || x.ImportToPrimeFlag == true))
                .Select(x => x.CcusCompanyId)
                .ToList()
                ;
            // Only constructions with at least one Y-route tree are considered, ordered by site
            // ID, so the first entry kept later has the lowest site ID.
            var cs = _viewModel.BulkAllData.ConstructionAndTreeList
                .Where(x => x.TreeList.Where(y => y.IsYRoute == true).Any())
                .OrderBy(x => x.ConstructionCsvData.SiteId)
                .ToList()
                ;
            // Yルート内容取得（Yルートでなければ取込ないため無条件にとる）
            if (0 < cs.Count)
            {
                // 事業者明細が2つ以上あるチェック【ここから】
                _multiFirstData = new MultiFirstCompanyData();
                var workConstructionInfo = new List<MultiFirstCompanyConstructionInfo>();
                foreach (var construction in cs)
                {
                    // Own company IDs on Y-route trees, without duplicates and in ascending order,
                    // so each own company gets one entry per construction.
                    var yRouteOwnCcusCompanyIdList = construction.TreeList.Where(y => y.IsYRoute == true)
                        .Select(y => y.OwnCcusCompanyId)
                        .Distinct()
                        .OrderBy(y => y)
                        .ToList()
                        ;

                    var workOwnInfo = new List<MultiFirstCompanyOwnInfo>();
                    foreach (var yRouteOwnCcusCompanyId in yRouteOwnCcusCompanyIdList)
                    {
                        // FirstOrDefault takes the first company CSV row with that ID.
                        var ownCompany = _viewModel.BulkAllData.CompanyCsvDataList
                            .Where(x => x.CcusCompanyId == yRouteOwnCcusCompanyId)
                            .FirstOrDefault()
                            ;

                        // 組合統合、もしくは一次一括判定なら処理スキップ
                        if (ownCompany.NonTargetImportFlag || ownCompany.ImportToPrimeFlag)
                        {
                            // Own companies marked for association or for import into the prime
                            // contractor are left out of the multi-first choice.
                            continue;
                        }

                        // All trees of this own company in the construction are collected, not
                        // only the Y-route ones, and they drive both the route exclusion and the
                        // first-company list.
                        var calcTreeList = construction.TreeList
                            .Where(x => x.OwnCcusCompanyId == ownCompany.CcusCompanyId)
                            .ToList()
                            ;

                        // 組合統合、もしくは一次一括判定の会社がルートに含まれるものは除外
                        var isDuplicateFirstCompany = false;
                        foreach (var calcTree in calcTreeList)
                        {
                            // Each route is a plus-joined list of company IDs and is compared
                            // element by element. For example, the route A+B+C is excluded when B
                            // is a flagged company, while a flagged ID B1 does not match B.
                            var constructionSystemRouteList = calcTree.ConstructionSystemRoute.Split('+').ToList();
                            foreach (var ownCompanyId in ownCompanyIdList)
                            {
                                if (constructionSystemRouteList.Contains(ownCompanyId))
                                {
                                    // One matching tree is enough to drop this own company; both
                                    // loops end early once it is found.
                                    isDuplicateFirstCompany = true;
                                    break;
                                }
                            }
                            if (isDuplicateFirstCompany)
                            {
                                break;
                            }
                        }

                        if (isDuplicateFirstCompany)
                        {
                            continue;
                        }

                        // 一次が同じデータが複数行あったなら一次毎にひとつの要素を作る
                        var workFirstInfo = new List<MultiFirstCompanyFirstInfo>();

                        // 一次会社
                        var firstCompanyIdList = calcTreeList.Select(x => x.FirstCcusCompanyId).Distinct()
                            .OrderBy(x => x)
                            .ToList()
                            ;

                        // The sum is reset for each first company just below, so each entry holds
                        // only its own total.
                        var firstTotalStampsSum = 0;
                        foreach (var yRouteFirstCcusCompanyId in firstCompanyIdList)
                        {
                            var firstCompany = _viewModel.BulkAllData.CompanyCsvDataList
                                .Where(x => x.CcusCompanyId == yRouteFirstCcusCompanyId)
                                .FirstOrDefault()
                                ;

                            firstTotalStampsSum = 0;
                            // Every construction entry sharing this site ID is scanned, not only
                            // the current one, so trees split across several entries with the same
                            // site are all counted.
                            foreach (var detail in _viewModel.BulkAllData.ConstructionAndTreeList.Where(x => x.ConstructionCsvData.SiteId == construction.ConstructionCsvData.SiteId).Select(x => x.TreeList))
                            {
                                //同じ工事内の下請は作れないため一時的な一次会社なら特例条件不要だと思われるが念のためつけておく
                                foreach (var tree in detail.Where(x =>
                                    x.ContractorCcusCompanyId == construction.ConstructionCsvData.ContractorCcusCompanyId
                                        && x.FirstCcusCompanyId == firstCompany.CcusCompanyId
                                        && x.OwnCcusCompanyId != ownCompany.CcusCompanyId
                                    //ルート再編で複数取込ができたが、とりあえず、これまでも一次混在除外があったのと、
                                    //ポップアップの一次の初期状態が不正になる可能性を排除するため、一次混在は含めない
                                    && x.IsNeedImport == true
                                    ).ToList())
                                {
                                    // 該当レコードの就労日数を加算
                                    firstTotalStampsSum += tree.WorkingList.Where(x => x.IsNeedImport && x.IsCheckDigitTrue).Sum(work => work.GetDateSum() + work.GetAdjustmentDays());
                                }
                            }

                            //SelectedのYルートだったか判定
                            var selectedChecker = calcTreeList
                                                    .Where(x => x.FirstCcusCompanyId == firstCompany.CcusCompanyId)
                                                    .Any(x => x.IsSelectedFirstOfYRoute == true);

                            // The flag comes from whether any tree of this own company under that
                            // first company is the selected first of its Y-route, so the popup
                            // opens with that first company pre-selected.
                            workFirstInfo.Add(new MultiFirstCompanyFirstInfo()
                            {
                                FirstCcusCompanyId = firstCompany.CcusCompanyId,
                                FirstKyosaiKeiyakuName = firstCompany.CcusCompanyName,
                                Selected = selectedChecker,
                                FirstTotalStampsSumOriginal = firstTotalStampsSum,
                                OwnTotalStampsSum = 0,
                            });
                        }

                        //ルート数が1つしか無い場合もあるため、ポップアップ起動したかどうかで判定する
                        var ownTotalStampsSum = construction.TreeList.Where(x => x.OwnCcusCompanyId == ownCompany.CcusCompanyId && x.IsNeedImport == true)
                                                        .Sum(tree => tree.WorkingList.Where(x => x.IsNeedImport && x.IsCheckDigitTrue).Sum(work => work.GetDateSum() + work.GetAdjustmentDays()));

                        // The mark starts as a dash; the view-model call below receives the whole
                        // construction entry to set the working-exists marks.
                        workOwnInfo.Add(new MultiFirstCompanyOwnInfo()
                        {
                            OwnCcusCompanyId = ownCompany.CcusCompanyId,
                            OwnKyosaiKeiyakuName = ownCompany.CcusCompanyName,
                            OwnWorkingExistsMark = "-",
                            OwnTotalStampsSum = ownTotalStampsSum,
                            FirstInfoList = workFirstInfo,
                        });
                    }
                    // 事業者明細が2つ以上あるチェック【ここまで】

                    if (0 < workOwnInfo.Count)
                    {
                        // A construction is kept only when at least one own company survived the
                        // skips and exclusions above.
                        var constructionInfo = new MultiFirstCompanyConstructionInfo()
                        {
                            SiteId = construction.ConstructionCsvData.SiteId,
                            ConstructionName = construction.ConstructionCsvData.ConstructionName,
                            OwnInfoList = workOwnInfo,
                        };

                        // 作成予定ファイルに存在する作業員の有無をセット
                        _viewModel.SetOwnWorkingExistsMark(construction.ConstructionCsvData, constructionInfo);

                        // Constructions with no remaining own company are never added, so the
                        // popup lists only constructions where a choice can be made.
                        workConstructionInfo.Add(constructionInfo);
                    }
                }

                // 表示させる事業者明細が無い場合、該当の工事を除外する
                if (0 < workConstructionInfo.Count)
                {
                    // Pre-selects the first construction (lowest site ID) and, within it, its
                    // first own company (lowest ID, from the sorted list).
                    _multiFirstData.ConstructionInfoList.AddRange(workConstructionInfo);

                    // This is the lowest site ID kept, because the constructions were sorted by
                    // site ID.
                    var firstSiteId = workConstructionInfo.First().SiteId;

                    _multiFirstData.LastSelectedSiteId = firstSiteId;

                    // The first own company in that construction has the lowest ID, because the
                    // own company IDs were sorted.
                    var firstOwnCcusCompanyId = workConstructionInfo.Where(x => x.SiteId == firstSiteId).First().OwnInfoList.First().OwnCcusCompanyId;
                    _multiFirstData.LastSelectedOwnCcusCompanyId = firstOwnCcusCompanyId;
                    // The backup is deep-copied after the pre-selection is set, so a reset in the
                    // popup returns to exactly this initial state.
                    _multiFirstDataFirstBuckup = Util.DeepClone(_multiFirstData);
                }

                // 取込対象がなかった場合、ここでデータが空ならnullにしておく
                if (0 == _multiFirstData.ConstructionInfoList.Count)
                {
                    // Null here, when Y-route constructions existed but none survived, lets the
                    // null check at the multi-first button stop early.
                    _multiFirstData = null;
                }
            }

            //複合データ内容検討（取込対象が1つ以上あること）
            if (_multiFirstData != null && 0 < _multiFirstData.ConstructionInfoList.Count)
            {
                // 前の一次と異なった際にポップアップを起動させる

                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0064");

                // When any construction qualifies, the popup opens right away after an info
                // message, from both the company-entry button and the content-check callback, and
                // works on the same live data and a fresh copy of the backup as the multi-first
                // button does.
                new MultiFirstCompanySelectForm(_multiFirstData, Util.DeepClone(_multiFirstDataFirstBuckup)).ShowDialog(this);
            }
        }

        #endregion 自クラス制御メソッド

    }
}
