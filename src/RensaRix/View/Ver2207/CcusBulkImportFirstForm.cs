/*
 * Runs a step-by-step import of a zip file chosen through a file dialog or by drag and drop:
 * confirm its contents, optionally adjust the company import settings, pick a report folder, then
 * execute. The field _operationStep holds the current step; each handler moves it forward or back,
 * then calls ControlButtonEnable, which enables controls by comparing the step with enum members.
 * Confirm and import both go through the view model's EventConfirm (false for confirm, true for
 * import), and results come back through DelegatedEvent into CallBackDelegatedEvent, which closes
 * the wait dialog and updates the step on the UI thread. _complexData carries the company settings
 * between the view model and CorporateNumberInputForm, and is discarded whenever the file name
 * changes.
 */
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.View.Helper;
using RensaRix.View.Ver2010;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// CCUS用ファイル取込（一次）画面.
    /// </summary>
    public partial class CcusBulkImportFirstForm : SizableBaseForm
    {
        /// <summary>
        /// Each handler logs its entry at Info level in the form "-&gt; Class.Method", so the log
        /// shows the order of user actions; the callback and folder handlers log exception message
        /// and stack trace at Error level.
        /// </summary>
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ViewModel.
        /// </summary>
        private CcusBulkImportFirstFormViewModel _viewModel;

        /// <summary>
        /// 簡易マニュアル用フラグ.
        /// </summary>
        private bool _guideFlag;

        /// <summary>
        /// 画面を閉じられるかどうか.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 操作ステップ.
        /// </summary>
        private BaseCcusBulkImportViewModel.OperationStepEnum _operationStep;

        /// <summary>
        /// 事業者取り込み方法の選択方法を保存するデータ.
        /// </summary>
        private CorporateNumberComplexData _complexData;

        /// <summary>
        /// Form Constructor.
        /// </summary>
        public CcusBulkImportFirstForm()
        {
            // InitializeComponent must run first, since every later step reads or writes the
            // designer's controls.
            InitializeComponent();

            // The view model has to exist before InitializeDelegatedAction subscribes to its
            // DelegatedEvent; swapping these two calls would dereference a null field.
            this._viewModel = new CcusBulkImportFirstFormViewModel();
            this.CancelFirstFlag();
            this.InitializeDelegatedAction();
        }

        /// <summary>
        /// 画面ロード時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void CcusBulkImportFirstForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.CcusBulkImportFirstForm_Load ");

            // Setup runs on Load rather than in the constructor, so the title and button states
            // are applied once the form is being shown, with _operationStep still at its initial
            // value.
            this.LoadForm();
        }

        /// <summary>
        /// 簡易マニュアルボタン押下時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonManual_Click ");
            // One button both shows and hides the yellow guide labels; ToggleGuideLabel flips
            // _guideFlag and relabels the button.
            this.ToggleGuideLabel();
        }

        /// <summary>
        /// 画面クローズイベント時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void CcusBulkImportFirstForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.CcusBulkImportFirstForm_FormClosing ");
            // A close is only let through once _canCloseForm is set. Otherwise it is cancelled and
            // sent through CloseForm, so the Back button, the title-bar close box and any Close()
            // call all end in FormHandling's CloseStackedTopForm; the close that this produces
            // comes back here with the flag set and passes.
            if (this._canCloseForm)
            {
                return;
            }

            e.Cancel = true;
            this.CloseForm();
        }

        /// <summary>
        /// 戻るボタンが押された時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonClose_Click ");
            // Close() raises FormClosing, which reroutes the close through CloseForm.
            this.Close();
        }

        /// <summary>
        /// バックアップへボタンが押された時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonToBackup_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonToBackup_Click ");
            // Switches to BackUpForm through the shared FormHandling instance instead of opening
            // it directly.
            FormHandling.GetInstance().ShowFormSwitch(this, new BackUpForm(), true);
        }

        /// <summary>
        /// ファイル選択ボタンが押された時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonSelectFile_Click ");
            this.SelectFile();
        }

        /// <summary>
        /// ドラッグエンターのデリゲート.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiPanelDropDown_DragEnter ");
            // Effect is set to Copy only when the dragged data carries file paths; for anything
            // else it stays at its default and the panel refuses the drop, so DragDrop only sees
            // file lists.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドラッグドロップのデリゲート.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiPanelDropDown_DragDrop ");
            // Only the first dropped path is used; dropping three files keeps the first and
            // ignores the other two. Assigning Text raises UiTextFileName_TextChanged, which
            // resets the step. No extension is checked here; the .zip test happens at confirm
            // time.
            var dragData = (string[])e.Data.GetData(DataFormats.FileDrop);
            this.uiTextFileName.Text = dragData[0];
        }

        /// <summary>
        /// ファイル名テキスト変更デリゲート.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // 画面の内容を初期化する
            this.InitializeFileInformation();

            // CCUS連携用CSVの足す事業者形態と共済関連付け状況による設定の保存データを破棄する
            this._complexData = null;

            // Every edit to the file name, typed or set by code, clears the result labels and the
            // saved settings, so an earlier confirmation never carries over to another file. Empty
            // text returns to Default; any text gives CompleteSelectFile. Even at
            // CompleteSelectReportFolder with a folder already entered, a new name drops the step
            // to CompleteSelectFile and Execute stays disabled until a new confirm.
            if (this.uiTextFileName.Text.Length == 0)
            {
                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Default;
            }
            else
            {
                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectFile;
            }

            // ボタンのコントロールを行う
            this.ControlButtonEnable();
        }

        /// <summary>
        /// 内容確認ボタン押下時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonConfirm_Click ");
            // The flag passed is true when "do not import past work" is selected; the designer
            // checks the other radio button, so the default is false.
            this.ExecuteConfirmFile(uiRadioNotUseTraceBack.Checked);
        }

        /// <summary>
        /// 事業者の取り込み方法選択ボタン押下時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonCorporateNumberInput_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonCorporateNumberInput_Click ");

            // The button is enabled from CompleteSelectFile on, but this method also needs
            // Confirming or later, which only the confirm callbacks or this method set. A click
            // right after choosing a file therefore shows the W0409 warning and does nothing.
            if (this._operationStep < CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0409");
                return;
            }

            // 内容確認押されずにCSV内容がない場合
            if (this._complexData == null)
            {
                // _complexData is still null when no confirm run has produced settings, for
                // example right after the file name changed.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0063");
                return;
            }

            // CSVから取込対象の事業者形態と共済関連付け状態の項目が空白の場合
            // CSVの事業者数が０の場合
            var isDataNone = !this._complexData.IsAllOk() || this._complexData.HasDisplayFlag();
            // isDataNone is true when some entry is not OK or HasDisplayFlag reports entries to
            // show. When it is false (everything OK and nothing flagged) there is nothing to
            // adjust, so I0063 is shown and the dialog is not opened.
            if (!isDataNone)
            {
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0063");
                return;
            }

            // CCUS連携用CSVの足す事業者形態と共済関連付け状況による設定値の画面を出す
            var corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
            // The dialog is modal, so the code below runs only after it closes; it receives the
            // current settings and the view model's ConstructionAndTreeList, and the form then
            // reads IsSelectDataSaved and SavedComplexData from it.
            corporateNumberInputForm.ShowDialog(this);

            // SetTechnicianImportSelectDataListAll is given the settings object this form held
            // when the dialog opened; the dialog's SavedComplexData replaces that field only in
            // the next step.
            if (corporateNumberInputForm.IsSelectDataSaved)
            {
                // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
            }

            // A null SavedComplexData leaves the previous settings in place, so closing the dialog
            // without a result keeps what was there.
            if (corporateNumberInputForm.SavedComplexData != null)
            {
                this._complexData = corporateNumberInputForm.SavedComplexData;
            }

            // すべてOKになるまALLOKの一次の事業者形態設定画面の再表示を行う
            while (true)
            {
                // The dialog is shown again until every entry is OK or the user answers No to
                // C0074; each round starts from the latest settings. The same loop appears in the
                // FormatError and FormatAllOk callbacks.
                if (this._complexData.IsAllOk())
                {
                    break;
                }

                var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074");
                if (dialogResult == DialogResult.No)
                {
                    break;
                }

                // CCUS連携用CSVの足す事業者形態と共済関連付け状況による設定値の画面を出す
                corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
                corporateNumberInputForm.ShowDialog(this);

                if (corporateNumberInputForm.IsSelectDataSaved)
                {
                    // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                    this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
                }

                if (corporateNumberInputForm.SavedComplexData != null)
                {
                    this._complexData = corporateNumberInputForm.SavedComplexData;
                }
            }

            // Not all OK gives Confirming, where the folder controls and Execute stay disabled;
            // all OK gives CompleteConfirm, which enables the folder controls. Either way a step
            // of CompleteSelectReportFolder is lowered, so Execute is disabled again until the
            // folder text changes, even if a folder is still shown.
            if (!this._complexData.IsAllOk())
            {
                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                // ボタンのコントロールを行う
                this.ControlButtonEnable();
                return;
            }

            this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteConfirm;

            // ボタンのコントロールを行う
            this.ControlButtonEnable();
        }

        /// <summary>
        /// 出力フォルダ選択ボタン押下時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonSelectFolder_Click ");
            try
            {
                // SelectFolder only shows the folder dialog and sets the text box, but any
                // exception from it ends the application.
                this.SelectFolder();
            }
            catch (Exception ex)
            {
                // The failure is written to the console and the log and reported with E0001, then
                // CloseForm lets the form close and Environment.Exit(1) ends the process.
                Console.WriteLine(ex);
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                this.CloseForm();
                Environment.Exit(1);
            }
        }

        /// <summary>
        /// 出力フォルダテキスト変更デリゲート.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiTextOutputFolder_TextChanged(object sender, EventArgs e)
        {
            // Before a confirm run reaches Confirming, folder edits do not change the step. From
            // Confirming on, clearing the text lowers CompleteSelectReportFolder to
            // CompleteConfirm, any other step is kept, and non-empty text sets
            // CompleteSelectReportFolder, which enables Execute.
            if (this._operationStep >= CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming)
            {
                if (this.uiTextOutputFolder.Text.Length == 0)
                {
                    if (this._operationStep == CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectReportFolder)
                    {
                        this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteConfirm;
                    }
                }
                else
                {
                    this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectReportFolder;
                }
            }

            // ボタンのコントロールを行う
            this.ControlButtonEnable();
        }

        /// <summary>
        /// 実行ボタン押下時.
        /// </summary>
        /// <param name="sender">Object that call this event.</param>
        /// <param name="e">Event data.</param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CcusBulkImportFirstForm.UiButtonExecute_Click ");
            // Checked at click time because the text box accepts typed paths; a folder that does
            // not exist gives W0367 and stops before anything is imported.
            if (!Directory.Exists(this.uiTextOutputFolder.Text))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0367");
                return;
            }

            // Util.CanWriteFile is given the folder path; a false result gives W0368 and stops, so
            // the report is never written to a folder that fails this check.
            if (!Util.CanWriteFile(this.uiTextOutputFolder.Text))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0368");
                return;
            }

            // Passes the same radio flag as confirm, so a radio change between the two clicks
            // reaches the import.
            this.ExecuteImportFile(uiRadioNotUseTraceBack.Checked);
        }

        /// <summary>
        /// デリゲートの初期化処理を行います.
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // The only subscription to the view model's results; without it no callback would
                // reach this form and the wait dialog would never close.
                this._viewModel.DelegatedEvent += this.CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // The exception is printed and rethrown, so a failed subscription propagates out
                // of the constructor and the form is not created.
                throw;
            }
        }

        /// <summary>
        /// デリゲートイベントが発火した時、実行するメソッドです.
        /// </summary>
        /// <param name="e">イベントデータ.</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            try
            {
                // The two CallbackEvent cases start a background thread whose only job is
                // OpenWaitDialog, so the code raising the event continues without waiting for the
                // dialog to open, and IsBackground keeps the thread from holding the process open.
                // Every result case first closes the wait dialog and then uses Invoke, which runs
                // the block on the UI thread and blocks the raising thread until the block,
                // including any message boxes, finishes.
                switch (e.DelegateNumber)
                {
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.CallbackEventConfirm:
                        Thread confirmThread = new Thread(() =>
                        {
                            OpenWaitDialog("ファイルの内容を確認しています...");
                        })
                        {
                            IsBackground = true,
                        };
                        confirmThread.Start();
                        break;

                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.CallbackEventImport:
                        Thread importThread = new Thread(() =>
                        {
                            OpenWaitDialog("ファイルの取込を実行しています...");
                        })
                        {
                            IsBackground = true,
                        };
                        importThread.Start();
                        break;

                    // A format problem still counts as a finished confirm: the file details and
                    // I0013 are shown and the step goes to Confirming.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.FormatError:
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                this._viewModel.DisplayFileInformation(this);
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;
                                // The first time, the settings come from the view model's
                                // InitializedComplexData; settings the user already has are kept.
                                if (this._complexData == null && this._viewModel.InitializedComplexData != null)
                                {
                                    this._complexData = this._viewModel.InitializedComplexData;
                                }

                                // The settings dialog is only forced when some company row has an
                                // empty KyosaiKeiyakuCodeCsv or IsOptionalAssociationFromCsv set,
                                // and the settings are not all OK or have a display flag. When no
                                // row matches, the step goes straight to CompleteConfirm.
                                if (this._viewModel.BulkAllData.CompanyCsvDataList.Any(x => string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) || x.IsOptionalAssociationFromCsv))
                                {
                                    if (!this._complexData.IsAllOk() || this._complexData.HasDisplayFlag())
                                    {
                                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0407");
                                        var corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
                                        corporateNumberInputForm.ShowDialog(this);

                                        if (corporateNumberInputForm.IsSelectDataSaved)
                                        {
                                            // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                                            this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
                                        }

                                        if (corporateNumberInputForm.SavedComplexData != null)
                                        {
                                            this._complexData = corporateNumberInputForm.SavedComplexData;
                                        }

                                        // すべてOKになるまALLOKの一次の事業者形態設定画面の再表示を行う
                                        while (true)
                                        {
                                            if (this._complexData.IsAllOk())
                                            {
                                                break;
                                            }

                                            var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074");
                                            if (dialogResult == DialogResult.No)
                                            {
                                                break;
                                            }

                                            // CCUS連携用CSVの足す事業者形態と共済関連付け状況による設定値の画面を出す
                                            corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
                                            corporateNumberInputForm.ShowDialog(this);

                                            if (corporateNumberInputForm.IsSelectDataSaved)
                                            {
                                                // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                                                this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
                                            }

                                            if (corporateNumberInputForm.SavedComplexData != null)
                                            {
                                                this._complexData = corporateNumberInputForm.SavedComplexData;
                                            }
                                        }

                                        if (!this._complexData.IsAllOk())
                                        {
                                            this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                                            // ボタンのコントロールを行う
                                            this.ControlButtonEnable();
                                            return;
                                        }
                                    }
                                }

                                // Reached when no adjustment was needed or the loop ended with
                                // everything OK; the folder controls become available.
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteConfirm;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();
                            }));

                        break;
                    // Same settings check as FormatError, but only !IsAllOk triggers the dialog,
                    // so display flags alone do not open it here.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.FormatAllOk:
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                if (this._complexData == null && this._viewModel.InitializedComplexData != null)
                                {
                                    this._complexData = this._viewModel.InitializedComplexData;
                                }

                                if (this._viewModel.BulkAllData.CompanyCsvDataList.Any(x => string.IsNullOrEmpty(x.KyosaiKeiyakuCodeCsv) || x.IsOptionalAssociationFromCsv) && !this._complexData.IsAllOk())
                                {
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0407");
                                    var corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
                                    corporateNumberInputForm.ShowDialog(this);

                                    if (corporateNumberInputForm.IsSelectDataSaved)
                                    {
                                        // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                                        this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
                                    }

                                    if (corporateNumberInputForm.SavedComplexData != null)
                                    {
                                        this._complexData = corporateNumberInputForm.SavedComplexData;
                                    }

                                    // すべてOKになるまALLOKの一次の事業者形態設定画面の再表示を行う
                                    while (true)
                                    {
                                        if (this._complexData.IsAllOk())
                                        {
                                            break;
                                        }

                                        var dialogResult = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0074");
                                        if (dialogResult == DialogResult.No)
                                        {
                                            break;
                                        }

                                        // CCUS連携用CSVの足す事業者形態と共済関連付け状況による設定値の画面を出す
                                        corporateNumberInputForm = new CorporateNumberInputForm(this._complexData, this._viewModel.BulkAllData.ConstructionAndTreeList);
                                        corporateNumberInputForm.ShowDialog(this);

                                        if (corporateNumberInputForm.IsSelectDataSaved)
                                        {
                                            // 保存が押された場合、保存ボタンが押された1次の事業者の取込対象事業所を同一建退共に設定する
                                            this._viewModel.SetTechnicianImportSelectDataListAll(this._complexData);
                                        }

                                        if (corporateNumberInputForm.SavedComplexData != null)
                                        {
                                            this._complexData = corporateNumberInputForm.SavedComplexData;
                                        }
                                    }

                                    if (!this._complexData.IsAllOk())
                                    {
                                        this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                                        // ボタンのコントロールを行う
                                        this.ControlButtonEnable();
                                        return;
                                    }
                                }

                                // The step is set before the import starts, and stays there until
                                // CallbackComplete moves it to CompleteImport or a failure case
                                // moves it back to Confirming.
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectReportFolder;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();

                                // After the details are shown this case starts EventImport itself,
                                // so no further click is needed; an unresolved settings loop
                                // returns earlier and no import starts.
                                this._viewModel.DisplayFileInformation(this);

                                // 全てOKの場合、ファイル取込を行う
                                this._viewModel.EventImport();
                            }));

                        break;

                    // A version mismatch goes back to Confirming and hides the result labels, as
                    // no usable file details exist.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.NgVersion: // 各ファイルの互換性バージョンがOneFilerのバージョンと一致しない
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                          new MethodInvoker(delegate
                          {
                              // ボタンのコントロールを行う
                              this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;
                              this.ControlButtonEnable();

                              this.InitializeFileInformation();

                              // エラーが発生した場合は取り込みを途中で中断する
                              // メッセージは画面区分によってCSVのバージョンが異なるため、個別で調整を行っている
                              if (e.DelegateString == "W0379")
                              {
                                  var props = ApplicationCommon.GetMessageString("W0379");
                                  ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(props, this._viewModel.FileVersionCsv));
                              }
                              else
                              {
                                  ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, e.DelegateString);
                              }
                          }));
                        break;
                    // Required files are missing: the step goes back to Confirming, the details
                    // that were read are shown, and after W0369 the error output folder is opened
                    // with the shell.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.NgExist: // 必要なファイルがない
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();

                                this._viewModel.DisplayFileInformation(this);
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0369");
                                System.Diagnostics.Process.Start(this._viewModel.ErrorFileOutputDirectory);
                            }));
                        break;
                    // Same handling as NgExist, with W0370 for data errors; the error files are in
                    // ErrorFileOutputDirectory, which is opened for the user.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.NgData:    // データエラー
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();

                                this._viewModel.DisplayFileInformation(this);
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0370");
                                System.Diagnostics.Process.Start(this._viewModel.ErrorFileOutputDirectory);
                            }));
                        break;

                    // A cancelled run also goes back to Confirming, so the user must run confirm
                    // again before folder and Execute are enabled.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.Cancel:         // キャンセルされた
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.Confirming;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0344");
                            }));
                        break;

                    // CompleteImport disables everything except file selection, so the same file
                    // cannot be imported twice without choosing it again.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.CallbackComplete:
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                this._operationStep = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteImport;

                                // ボタンのコントロールを行う
                                this.ControlButtonEnable();

                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");

                                // OutputReportZip returns a pair: a non-empty Key is a message id
                                // to show, and a true Value stops here, so the folder is not
                                // opened, the saved settings are not cleared and the title is not
                                // refreshed. A message with Value false is shown and the steps
                                // continue.
                                var result = this._viewModel.OutputReportZip(this.uiTextOutputFolder.Text);

                                if (!string.IsNullOrEmpty(result.Key))
                                {
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, result.Key);

                                    if (result.Value)
                                    {
                                        return;
                                    }
                                }

                                // Shown after the report is written and before the output folder
                                // opens.
                                if (this._viewModel.HasEditedConstructionSystemRoute)
                                {
                                    // 取得データ 建退共加入履歴連携 ID:165 行目の編集が存在する場合
                                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0495");
                                }

                                // 成功した場合、出力フォルダを開く
                                System.Diagnostics.Process.Start(this.uiTextOutputFolder.Text);

                                // アプリケーションCCUS連携用データ取り込み設定のクリア
                                if (this._complexData != null)
                                {
                                    // Saved settings are only cleared after the report step did
                                    // not stop the flow, and only when settings exist.
                                    this._viewModel.DeleteSaveInput(this._complexData);
                                }

                                // 現バージョンの事業所の記録取得
                                this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS一次下請用ファイル取込", true);
                            }));
                        break;

                    // An expired case only shows W0201; the step and buttons stay as they were, so
                    // the user can try again.
                    case (int)BaseViewModel.MyEventArgs.DelegateNumbers.CallbackExpired:            // 期限切れ
                        BrisaTra.CommonTools.CloseWaitDialog();
                        this.Invoke(
                            new MethodInvoker(delegate
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0201");
                            }));
                        break;

                    // Any other number is treated as fatal. Because Invoke waits, E0001 is shown
                    // and dismissed before Environment.Exit(1), which does not return, so the
                    // break after it is never reached.
                    default:                                           // ここからエラー通知
                        BrisaTra.CommonTools.CloseWaitDialog(); // 待機ダイアログを閉じる
                        this.Invoke(
                                new MethodInvoker(delegate
                                {
                                    // 取り込みデータから作成される本テーブル情報の取得に失敗した場合エラー表示させて処理を中断する
                                    // エラー分類による何らかのエラーが発生した場合は処理を中断する
                                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                                }));

                        // 戻り値なしで強制終了
                        Environment.Exit(1);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown to the code that raised DelegatedEvent; the
                // form does not recover here.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// 初期化処理をし、事務所情報を表示します.
        /// </summary>
        private void LoadForm()
        {
            // 現バージョンの事業所の記録取得
            this.Text = this._viewModel.GetReportingCompanyInformationWithScreenTitle("CCUS一次下請用ファイル取込", true);

            // ボタンのコントロールを行う
            this.ControlButtonEnable();

            // ファイル情報を初期化する
            this.InitializeFileInformation();

            this._viewModel.GetBranchBusinessCodeDefault();
        }

        /// <summary>
        /// 画面のクローズ処理を行います.
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before CloseStackedTopForm: if that close reaches this form's
            // FormClosing, the flag lets it through instead of cancelling and calling CloseForm
            // again.
            this._canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアルの表示・非表示の切替.
        /// </summary>
        private void ToggleGuideLabel()
        {
            // _guideFlag starts false, so the first click shows the guides and relabels the
            // button; the second click restores both.
            this._guideFlag = !this._guideFlag;

            if (this._guideFlag)
            {
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }

            // Six guide labels, numbered 01 to 05 and 07, all follow the flag.
            this.uiLabelGuide01.Visible = this._guideFlag;
            this.uiLabelGuide02.Visible = this._guideFlag;
            this.uiLabelGuide03.Visible = this._guideFlag;
            this.uiLabelGuide04.Visible = this._guideFlag;
            this.uiLabelGuide05.Visible = this._guideFlag;
            this.uiLabelGuide07.Visible = this._guideFlag;
        }

        /// <summary>
        /// ファイル情報の初期化.
        /// </summary>
        private void InitializeFileInformation()
        {
            // Only visibility changes: the title, count and status labels are hidden and keep
            // their last text, starting with the designer's values, until they are shown again.
            this.uiLabelFileCreationDateTime.Visible = false;
            this.uiLabelInformation01Title.Visible = false;
            this.uiLabelInformation02Title.Visible = false;
            this.uiLabelInformation03Title.Visible = false;
            this.uiLabelInformation04Title.Visible = false;
            this.uiLabelInformation05Title.Visible = false;
            this.uiLabelInformation06Title.Visible = false;
            this.uiLabelInformation07Title.Visible = false;
            this.uiLabelInformation08Title.Visible = false;

            this.uiLabelCountCompany.Visible = false;
            this.uiLabelCountConstruction.Visible = false;
            this.uiLabelCountTree.Visible = false;
            this.uiLabelCountWorking.Visible = false;
            this.uiLabelCountUnknown.Visible = false;

            this.uiLabelStatusCompany.Visible = false;
            this.uiLabelStatusConstruction.Visible = false;
            this.uiLabelStatusTree.Visible = false;
            this.uiLabelStatusWorking.Visible = false;
            this.uiLabelStatusUnknown.Visible = false;
        }

        /// <summary>
        /// 画面のボタンのEnabledを設定します.
        /// </summary>
        private void ControlButtonEnable()
        {
            // File selection is always enabled so the user can start over, even after
            // CompleteImport.
            this.uiButtonSelectFile.Enabled = true;

            // CompleteImport is handled first because the threshold checks below would enable
            // every control at that step. At CompleteConfirm, for example, Confirm, the
            // company-method button and both folder controls are enabled, and Execute is not.
            if (CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteImport == this._operationStep)
            {
                this.uiButtonConfirm.Enabled = false;
                this.uiButtonCorporateNumberInput.Enabled = false;
                this.uiButtonSelectFolder.Enabled = false;
                this.uiTextOutputFolder.Enabled = false;
                this.uiButtonExecute.Enabled = false;
                return;
            }

            this.uiButtonConfirm.Enabled = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectFile <= this._operationStep;
            this.uiButtonCorporateNumberInput.Enabled = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectFile <= this._operationStep;
            this.uiButtonSelectFolder.Enabled = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteConfirm <= this._operationStep;
            this.uiTextOutputFolder.Enabled = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteConfirm <= this._operationStep;
            this.uiButtonExecute.Enabled = CcusBulkImportFirstFormViewModel.OperationStepEnum.CompleteSelectReportFolder <= this._operationStep;
        }

        /// <summary>
        /// ファイルを選択する.
        /// </summary>
        private void SelectFile()
        {
            // デスクトップを既定フォルダに設定
            var specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // 登録済のパスが存在していた場合、フォルダの参照先を前回指定したフォルダにする
            var inputDirPath = this._viewModel.CurrentCondition.InputDirPath;
            // A null path is not equal to string.Empty but fails Directory.Exists, so it falls
            // back to the desktop just as an empty or deleted path does.
            if (inputDirPath != string.Empty && Directory.Exists(inputDirPath))
            {
                specialFolder = inputDirPath;
            }

            var fdlg = new OpenFileDialog
            {
                FileName = string.Empty,
                InitialDirectory = specialFolder,
                Filter = "Zipファイル(*.zip)|*.zip|すべてのファイル(*.*)|*.*",
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
            };

            // The dialog has no owner argument. OK writes the path into the text box and
            // TextChanged advances the step; Cancel leaves the current file name and step
            // unchanged.
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                this.uiTextFileName.Text = fdlg.FileName;
            }
        }

        /// <summary>
        /// フォルダを選択する.
        /// </summary>
        private void SelectFolder()
        {
            // The folder dialog is rooted at the desktop and lets the user make a new folder.
            var fbd = new FolderBrowserDialog
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true,
            };

            // OK fills the text box, and its TextChanged handler updates the step; Cancel changes
            // nothing.
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                this.uiTextOutputFolder.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// 待機ダイアログを出す.
        /// </summary>
        /// <param name="message">表示するメッセージ.</param>
        private void OpenWaitDialog(string message)
        {
            // This is called from the background threads started in CallBackDelegatedEvent, where
            // InvokeRequired is true, so the dialog is opened on the UI thread; a call already on
            // the UI thread opens it directly.
            if (this.InvokeRequired)
            {
                this.Invoke(
            new MethodInvoker(delegate
            {
                BrisaTra.CommonTools.OpenWaitDialog(this, message);
            }));
            }
            else
            {
                BrisaTra.CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// CCUS用一次下請けファイルの内容確認を行う.
        /// </summary>
        /// <param name="isNotUseTraceBack">過去就労分を取り込まない場合はtrue.</param>
        private void ExecuteConfirmFile(bool isNotUseTraceBack)
        {
            // 確認ダイアログ表示
            DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0034");
            // Answering No to C0034 leaves the step and the display as they are.
            if (result == DialogResult.No)
            {
                return;
            }

            var fileFullPath = this.uiTextFileName.Text.Trim();

            try
            {
                // A missing file gives W0055. The extension test below ignores case, so ".zip" and
                // ".ZIP" both pass and ".csv" gives W0134.
                if (!File.Exists(fileFullPath))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                    return;
                }

                var extension = Path.GetExtension(fileFullPath);

                if (extension.ToUpper() != ".ZIP")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0134");
                    return;
                }
            }
            catch (Exception ex)
            {
                // An exception from these checks is only written to the console, and the method
                // carries on with the path as if the checks had passed.
                Console.WriteLine(ex);
            }

            // The path is stored on the view model before IsCorrectlyCsvExists, which also
            // receives this form; a false result ends the method without changing the step.
            this._viewModel.ZipFileFullPath = fileFullPath;

            if (!this._viewModel.IsCorrectlyCsvExists(fileFullPath, this))
            {
                return;
            }

            // false selects the confirm run; the current settings (null after a file change) and
            // the radio flag go along. The result arrives later in CallBackDelegatedEvent.
            this._viewModel.EventConfirm(false, this._complexData, null, isNotUseTraceBack);
        }

        /// <summary>
        /// CCUS用一次下請けファイルをOne Filerに取り込む.
        /// エラーがない場合、出力先フォルダのCCUSフォルダにファイルを出力を行う。
        /// </summary>
        /// <param name="isNotUseTraceBack">過去就労分を取り込まない場合はtrue.</param>
        private void ExecuteImportFile(bool isNotUseTraceBack)
        {
            // ファイル名
            var fileFullPath = this.uiTextFileName.Text.Trim();
            // Import checks the file before its question and has no extension test; an empty or
            // vanished path gives W0055.
            if (fileFullPath.Length == 0 || !File.Exists(fileFullPath))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                return;
            }

            // 続行します。よろしいですか？確認ダイアログ表示
            DialogResult result = ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018");
            if (result == DialogResult.No)
            {
                return;
            }

            // ファイル取込して表にDBに保存する
            this._viewModel.ZipFileFullPath = fileFullPath;

            // ファイルが存在する場合は保存して検証処理をする
            // ファイルに不備が存在する場合は、ユーザーが選択を行わず終了する処理をする
            if (!this._viewModel.IsCorrectlyCsvExists(fileFullPath, this))
            {
                return;
            }

            // true selects the import run, with the settings chosen since the confirm; FormatAllOk
            // then starts EventImport and CallbackComplete finishes the flow.
            this._viewModel.EventConfirm(true, this._complexData, null, isNotUseTraceBack);
        }
    }
}
