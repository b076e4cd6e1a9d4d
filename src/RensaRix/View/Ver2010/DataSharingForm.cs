/*
 * Runs the head office and branch data sharing screen, which has two tabs. The create tab takes a
 * reporting company, up to five constructions or the work-history option, an output folder and a
 * password. The import tab takes a zip file, shows its contents and then imports it. Button
 * handlers check input on the UI thread, pass values to DataSharingFormViewModel through its Map
 * and properties, and call one of its Event methods. The view model answers through
 * DelegatedEvent, and CallBackDelegatedEvent turns each numeric code into a wait dialog on a
 * background thread, a message box marshalled with Invoke, or a process exit. Import must run in
 * order: confirm first, then execute, because _confirmed gates the execute button. Closing always
 * goes through CloseForm, which sets _canCloseForm so a later FormClosing passes straight through.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;

using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2010
{
    public partial class DataSharingForm : SizableBaseForm
    {
        /// <summary>
        /// One logger for the class. Each event handler writes an Info line whose text starts with
        /// "-&gt;" and the handler name, so a log shows the order of user actions.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region 定数

        // 共有工事1
        private const string TextConstructionName1 = "uiTextConstructionName1";
        // 共有工事2
        private const string TextConstructionName2 = "uiTextConstructionName2";
        // 共有工事3
        private const string TextConstructionName3 = "uiTextConstructionName3";
        // 共有工事4
        private const string TextConstructionName4 = "uiTextConstructionName4";
        // 共有工事5
        private const string TextConstructionName5 = "uiTextConstructionName5";

        #endregion

        #region メンバ変数

        /// <summary>
        /// Set once in the constructor with Form pointing back at this form. The null initialiser
        /// is always replaced before any handler can run.
        /// </summary>
        private readonly DataSharingFormViewModel _viewModel = null;
        /// <summary>
        /// Stays false until CloseForm runs. DataSharingForm_FormClosing reads it to decide whether
        /// the close still has to be routed through CloseForm.
        /// </summary>
        private bool _canCloseForm = false;
        /// <summary>
        /// Starts false, which matches the designer's hidden guide labels. ToggleGuideLabel flips
        /// it and copies it to the Visible property of all ten guide labels.
        /// </summary>
        bool _guideFlag;

        /// <summary>
        /// True while the two password boxes on the create tab show plain text. FlipEye flips it on
        /// each click of uiPictEye1 and clears it when called with initialize set.
        /// </summary>
        bool _isShowPassword1;
        /// <summary>
        /// Same as the flag above, but for the single password box on the import tab and its eye
        /// icon uiPictEye2.
        /// </summary>
        bool _isShowPassword2;
        /// <summary>
        /// Set to true when the view model reports a finished content check (code 210). CanImport
        /// returns it as is. Nothing in this class sets it back to false, so once one check has
        /// finished, CanImport returns true for the life of the form.
        /// </summary>
        bool _confirmed;

        // 共有工事1
        private string _kyosaiKeiyakuCode1;
        /// <summary>
        /// Slot 1 is kept as four strings. The contract, branch and construction codes are joined
        /// to form the key that CheckConstuructionSelected compares. All four hold empty strings
        /// while the slot is unused.
        /// </summary>
        private string _branchCode1;
        /// <summary>
        /// Also copied into the view model's ConstructionCode1 by ViewToViewModel, and compared
        /// there with the two fixed codes in CheckConstructionOwnOrPrivate.
        /// </summary>
        private string _constructionCode1;
        private string _constructionName1;
        // 共有工事2
        private string _kyosaiKeiyakuCode2;
        /// <summary>
        /// Slot 2, with the same four-field layout and rules as slot 1.
        /// </summary>
        private string _branchCode2;
        private string _constructionCode2;
        private string _constructionName2;
        // 共有工事3
        private string _kyosaiKeiyakuCode3;
        /// <summary>
        /// Slot 3, with the same four-field layout and rules as slot 1.
        /// </summary>
        private string _branchCode3;
        private string _constructionCode3;
        private string _constructionName3;
        // 共有工事4
        private string _kyosaiKeiyakuCode4;
        /// <summary>
        /// Slot 4, with the same four-field layout and rules as slot 1.
        /// </summary>
        private string _branchCode4;
        private string _constructionCode4;
        private string _constructionName4;
        // 共有工事5
        private string _kyosaiKeiyakuCode5;
        /// <summary>
        /// Slot 5, with the same four-field layout and rules as slot 1.
        /// </summary>
        private string _branchCode5;
        private string _constructionCode5;
        private string _constructionName5;

        /// <summary>
        /// The designer's foreground colour of the first information box, taken right after
        /// InitializeComponent. UiTextFileName_TextChanged uses it to undo the red "file not found"
        /// styling.
        /// </summary>
        private System.Drawing.Color _defaultForeColor;
        /// <summary>
        /// Reset and then set by ViewToViewModel when the view model reports a representative or
        /// pending construction. GenerateFile reads it afterwards to decide whether to show I0067.
        /// </summary>
        private bool _selectedRepresentativeOrBeingSet;
        /// <summary>
        /// Reset and then set by ViewToViewModel in the work-history branch. GenerateFile reads it
        /// afterwards to decide whether to show I0071.
        /// </summary>
        private bool _containsRepresentative;

        #endregion

        #region フォーム初期化及びクローズ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataSharingForm()
        {
            // Must run first. The next lines read a control's colour, and the view model is handed
            // this form, so the controls have to exist already.
            InitializeComponent();
            // Taken before any code restyles the box, so it is the designer value.
            _defaultForeColor = uiTextInformation01Value.ForeColor;
            // Form = this gives the view model a reference back to this form.
            _viewModel = new DataSharingFormViewModel { Form = this };
            // Subscribes CallBackDelegatedEvent before any Event method of the view model can be
            // called. Without it, no progress or result code would reach the form.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSharingForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.DataSharingForm_Load ");

            // Does all first-time setup: title, controls, file information area, eye icons, stored
            // password and reporting company.
            LoadForm();
        }

        /// <summary>
        /// フォームクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataSharingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DataSharingForm.DataSharingForm_FormClosing ");
            // フォーム終了チェック
            if (this._canCloseForm)
            {
                // CloseForm has already run, so the close is allowed to go on without more work.
                return;
            }

            // First close attempt, for example from the title bar or the back button. CloseForm
            // sets the flag and asks FormHandling to close the top stacked form. The current close
            // is not cancelled here.
            CloseForm();
        }

        /// <summary>
        /// 簡易マニュアルボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonManual_Click ");

            // Each click shows or hides all guide labels on both tabs together and swaps the
            // button caption.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 戻るボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClose_Click ");
            // Close raises FormClosing, which sends the first attempt through CloseForm.
            this.Close();
        }

        /// <summary>
        /// 目のアイコンクリック(共有ファイル作成のパスワード)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPictEye1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiPictEye1_Click ");

            // Tab 1 toggles masking on both the password box and its confirmation box at once, so
            // the two always look the same.
            FlipEye(1, false);
        }

        /// <summary>
        /// 目のアイコンクリック（Zipパスワード）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPictEye2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiPictEye2_Click ");

            // Tab 2 toggles masking on the import password box only.
            FlipEye(2, false);
        }

        /// <summary>
        /// 工事情報の共有ラジオボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiRadioConstruction_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiRadioConstruction_CheckedChanged ");
            // CheckedChanged fires whenever the checked state changes, including when it is
            // cleared. Final visibility of the construction slots depends on which of the two
            // radio handlers runs last.
            ToggleConstructionControl(true);
        }

        /// <summary>
        /// 就労実績情報の共有ラジオボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiRadioWorkingHistory_CheckedChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiRadioWorkingHistory_CheckedChanged ");

            // Work-history sharing needs no constructions, so the five slots and their buttons are
            // hidden. Their values are kept.
            ToggleConstructionControl(false);
        }

        /// <summary>
        /// 会社選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectCompany_Click ");
            // 会社選択
            SelectCompany();
        }

        /// <summary>
        /// 共有工事1の選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectConstruction1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectConstruction1_Click ");
            // The slot's text box is passed in. SelectConstruction uses its Name to decide which
            // four fields to fill.
            SelectConstruction(this.uiTextConstructionName1);
        }


        /// <summary>
        /// 共有工事2の選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectConstruction2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectConstruction2_Click ");
            // Same as slot 1, for slot 2.
            SelectConstruction(this.uiTextConstructionName2);
        }

        /// <summary>
        /// 共有工事3の選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectConstruction3_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectConstruction3_Click ");
            // Same as slot 1, for slot 3.
            SelectConstruction(this.uiTextConstructionName3);
        }


        /// <summary>
        /// 共有工事4の選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectConstruction4_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectConstruction4_Click ");
            // Same as slot 1, for slot 4.
            SelectConstruction(this.uiTextConstructionName4);
        }

        /// <summary>
        /// 共有工事5の選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectConstruction5_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectConstruction5_Click ");
            // Same as slot 1, for slot 5.
            SelectConstruction(this.uiTextConstructionName5);
        }

        /// <summary>
        /// 共有工事1のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClearConstruction1_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClearConstruction1_Click ");
            // Empties the slot 1 text and all four slot 1 fields, so the slot no longer counts in
            // duplicate checks or in the all-empty check.
            ClearConstruction(this.uiTextConstructionName1);
        }

        /// <summary>
        /// 共有工事2のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClearConstruction2_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClearConstruction2_Click ");
            // Same as slot 1, for slot 2.
            ClearConstruction(this.uiTextConstructionName2);
        }

        /// <summary>
        /// 共有工事3のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClearConstruction3_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClearConstruction3_Click ");
            // Same as slot 1, for slot 3.
            ClearConstruction(this.uiTextConstructionName3);
        }

        /// <summary>
        /// 共有工事4のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClearConstruction4_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClearConstruction4_Click ");
            // Same as slot 1, for slot 4.
            ClearConstruction(this.uiTextConstructionName4);
        }

        /// <summary>
        /// 共有工事5のクリアボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClearConstruction5_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonClearConstruction5_Click ");
            // Same as slot 1, for slot 5.
            ClearConstruction(this.uiTextConstructionName5);
        }

        /// <summary>
        /// フォルダ選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectFolder_Click ");

            // Only replaces the output folder text when the dialog returns OK.
            this.SelectFolder();
        }

        /// <summary>
        /// 作成するボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonGenerate_Click ");
            // Runs the whole create flow: checks, questions, saving the folder and password, then
            // EventOutputFile.
            this.GenerateFile();

        }

        /// <summary>
        /// 取込ファイルを「ドラッグアンドドロップ」エリア でドロップされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiPanelDropDown_DragDrop ");

            // FileDrop data is an array of full paths. Only the first path is used, so if several
            // files are dropped the others are ignored.
            string[] tmp = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Setting Text raises UiTextFileName_TextChanged. That resets the file information
            // area and the import buttons for the new path.
            uiTextFileName.Text = tmp[0];
        }   

        /// <summary>
        /// 取込ファイルを「ドラッグアンドドロップ」エリアにドラッグ＆ドロップで入ったとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiPanelDropDown_DragEnter ");
            // Only file drops get the Copy effect. Other data keeps the default None effect, so
            // the panel does not accept it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ファイル選択ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonSelectFile_Click ");
            this.SelectFile();
        }

        /// <summary>
        /// 取込ファイル変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Clears the previous contents display first, so old check results never appear next
            // to a new path.
            InitializeFileInformation();

            // Runs on every change, including each key typed into the path box, so the message
            // updates as the user types.
            if (!System.IO.File.Exists(uiTextFileName.Text))
            {
                // Builds a bold copy of the current font. The first information box is reused to
                // show a red error line in place of file details.
                this.uiTextInformation01Value.Font = new System.Drawing.Font(this.uiTextInformation01Value.Font, System.Drawing.FontStyle.Bold);
                this.uiTextInformation01Value.ForeColor = System.Drawing.Color.Red;
                this.uiTextInformation01Value.Text = "選択したファイルは存在しません。";
                // A missing file cannot be checked, so the confirm button is disabled.
                uiButtonConfirm.Enabled = false;
            }
            else
            {
                // Restores regular weight and the colour saved in the constructor after an earlier
                // not-found message.
                this.uiTextInformation01Value.Font = new System.Drawing.Font(this.uiTextInformation01Value.Font, System.Drawing.FontStyle.Regular);
                this.uiTextInformation01Value.ForeColor = _defaultForeColor;
                // An existing file makes the content check available again.
                uiButtonConfirm.Enabled = true;
            }
            // CanConfirm only tests that the path text is not empty. A typed path that does not
            // exist still enables the password box while the confirm button stays off.
            uiTextPassword.Enabled = CanConfirm();
            // The eye icon is shown or hidden here instead of being enabled or disabled.
            uiPictEye2.Visible = CanConfirm();
            // Any path change disables import until a new content check finishes and
            // SetValuesToFormControl enables it again.
            uiButtonExecute.Enabled = false;
        }

        /// <summary>
        /// 内容確認ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonConfirm_Click ");
            this.ConfirmFile();
        }

        /// <summary>
        /// 取込実行ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataSharingForm.UiButtonExecute_Click ");

            // The path is trimmed. An empty result, or a path with no file behind it, stops with
            // W0055 before any question is asked.
            string tmpFilePath = this.uiTextFileName.Text.Trim();
            if (tmpFilePath.Length == 0 || !System.IO.File.Exists(tmpFilePath))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055"); // ファイルが選択されていません
                return;
            }

            // C0018 asks whether to import. No leaves everything unchanged.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.No) // ファイルを取り込みますか。
            {
                return;
            }

            //選択したファイルが就労実績の場合は更に確認
            if (_viewModel.OperationType == "ShareHistory")
            {
                // Only for work-history files. Answering Yes to C0085 cancels the import, shows
                // I0069 and closes the screen. No continues to the import.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0085") == DialogResult.Yes)
                {
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0069"); // 取込みを中止しました。
                    this.Close();
                    return;
                }
            }

            // Uses the same Map keys as ConfirmFile, so the view model reads the path and password
            // the same way in both steps.
            _viewModel.Map.Put("FILE_NAME", tmpFilePath);
            // The password is trimmed, so leading or trailing spaces are never passed on.
            _viewModel.Map.Put("password", this.uiTextPassword.Text.Trim());
            // Starts the import in the view model. Progress and results come back through
            // CallBackDelegatedEvent, for example a wait dialog for code 3 and result messages for
            // 211 or 212.
            _viewModel.EventImportData();
        }

        #endregion

        #region デリゲートメソッド

        private void InitializeDelegatedAction()
        {
            try
            {
                // Wires view model notifications to this form. If it fails, the exception is
                // printed and rethrown, so the constructor fails and the form is not shown.
                this._viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Dispatches on the view model's DelegateNumber. Codes 101, 102, 2 and 3 each start a
        /// background thread that opens a wait dialog. The other listed codes close the wait
        /// dialog, except 3009, and show messages through Invoke, so this method can be called from
        /// a worker thread. An unknown code ends the application.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            int delegateNumber = e.DelegateNumber;

            switch (delegateNumber)
            {
                // 工事情報共有ファイル作成実行処理スレッド起動
                case 101:
                    // Starting a thread lets this callback return at once. OpenWaitDialog(string)
                    // then marshals the dialog onto the UI thread with Invoke.
                    Thread thread = new Thread(delegate() { OpenWaitDialog(101); })
                    {
                        // A background thread does not keep the process alive when the application
                        // exits.
                        IsBackground = true
                    };
                    thread.Start();
                    break;

                // 就労実績情報ファイル作成実行処理スレッド起動
                case 102:
                    // Same pattern as code 101, with the work-history creation message.
                    Thread thread102 = new Thread(delegate() { OpenWaitDialog(102); })
                    {
                        IsBackground = true
                    };
                    thread102.Start();
                    break;

                // 内容確認処理スレッド起動
                case 2:
                    // Same pattern, with the content-check message.
                    Thread thread2 = new Thread(delegate() { OpenWaitDialog(2); })
                    {
                        IsBackground = true
                    };
                    thread2.Start();
                    break;

                // 一括取込処理スレッド起動
                case 3:
                    // Same pattern, with the import message.
                    Thread thread3 = new Thread(delegate() { OpenWaitDialog(3); })
                    {
                        IsBackground = true
                    };
                    thread3.Start();
                    break;

                // 共有ファイル作成処理終了
                case 1:
                    // The wait dialog is closed before any completion message appears.
                    CommonTools.CloseWaitDialog();

                    //終了メッセージ
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // The message is chosen from the radio button state when creation
                        // finishes: I0027 for constructions, I0029 otherwise.
                        if (uiRadioConstruction.Checked)
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0027"); // 工事情報共有ファイルの作成が完了しました。
                        }
                        else
                        {
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0029"); // 就労実績情報共有ファイルの作成が完了しました。
                        }
                    }));

                    // Opens the path in the output folder box through the shell, so the user sees
                    // the new file. It runs after the Invoke call has returned.
                    Process.Start(uiTextOutputFolder.Text);
                    break;

                // エラー ダイレクトメッセージ表示
                case 3006:
                    CommonTools.CloseWaitDialog();
                    // DelegateString carries a numeric code as text. ShowOutputMessage parses it
                    // and picks the message.
                    ShowOutputMessage(e.DelegateString);
                    break;

                // 処理エラー メッセージ表示
                case 209:
                    CommonTools.CloseWaitDialog();
                    // Handled the same way as 3006: close the wait dialog, then show the message
                    // for the carried code.
                    ShowOutputMessage(e.DelegateString);
                    break;

                // 内容確認処理終了
                case 210:
                    CommonTools.CloseWaitDialog();

                    // Set before the message box. It is still true if the user then cancels with
                    // C0084, though the form closes in that case.
                    _confirmed = true;
                    //終了メッセージ
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013"); // ファイルの内容を確認しました。

                        if (_viewModel.OperationType == "ShareHistory")
                        {
                            // For work-history files, Yes to C0084 cancels before anything is
                            // shown, displays I0069 and closes the screen.
                            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0084") == DialogResult.Yes)
                            {
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0069"); // 取込みを中止しました。
                                this.Close();
                                return;
                            }
                        }

                        _confirmed = true;
                        // Fills the five information boxes from the view model's Map and already
                        // enables execute through CanImport.
                        this.SetValuesToFormControl();
                        uiButtonExecute.Enabled = CanImport();
                        // After a check, confirm, password and eye are locked. A later path change
                        // in UiTextFileName_TextChanged turns the confirm button and password box
                        // back on.
                        uiButtonConfirm.Enabled = false;
                        uiTextPassword.Enabled = false;
                        uiPictEye2.Enabled = false;
                    }));
                    break;

                // 一括取込処理終了
                case 211:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // I0028 always comes first, followed by the messages for the specific file
                        // type.
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0028");

                        // Construction imports only show the imported list and the W0503 warning.
                        // The return skips the work-history messages below.
                        if (_viewModel.OperationType == "ShareConstruction")
                        {
                            // 取り込まれた工事の一覧を表示
                            if (_viewModel.ConstcutrionList.Count > 0)
                            {
                                // The I0065 text is a format whose first placeholder takes the
                                // list. For entries "A" and "B", the text inserted is a newline,
                                // A, a newline, B.
                                string format = ApplicationCommon.GetMessageString("I0065");
                                StringBuilder constructions = new StringBuilder();
                                foreach (string construction in _viewModel.ConstcutrionList)
                                {
                                    constructions.Append("\n");
                                    constructions.Append(construction);
                                }
                                // Shown only when at least one construction came back in
                                // ConstcutrionList.
                                ApplicationCommon.MessageBoxInfoOkOnly(this, string.Format(format, constructions.ToString()));
                            }

                            // Same W0503 warning as code 9002, shown in addition to the list.
                            if (_viewModel.ApplicationConstructionCodeExists)
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0503");
                            }
                            // Leaves only the anonymous delegate. Execution then continues after
                            // Invoke to the break.
                            return;
                        }

                        if (_viewModel.ChangeBranchBusinessCodeCount > 0)
                        {
                            // I0066 is filled with two counts. For example, 3 inserted and 1
                            // changed give placeholder values 3 and 1.
                            string format = ApplicationCommon.GetMessageString("I0066");
                            // Shown only when ChangeBranchBusinessCodeCount is above zero.
                            ApplicationCommon.MessageBoxInfoOkOnly(this, string.Format(format, _viewModel.InsertConstructionCount, _viewModel.ChangeBranchBusinessCodeCount));
                        }

                        if (_viewModel.RepresentativeLink)
                        {
                            // A warning for representative links that is independent of the counts
                            // above. Several of these messages can appear one after another.
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0460");
                        }

                        if (_viewModel.UptakeNgCount > 0)
                        {
                            // W0469 is a format that gets the number of records not taken in, for
                            // example 2.
                            string format = ApplicationCommon.GetMessageString("W0469");
                            ApplicationCommon.MessageBoxWarningOkOnly(this, string.Format(format, _viewModel.UptakeNgCount));
                        }

                        if (_viewModel.ApplicationConstructionCodeExists)
                        {
                            // The same final warning as the construction branch, checked
                            // separately for work-history imports.
                            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0503");
                        }
                    }));
                    break;

                // 一括取込処理終了：処理取消
                case 212:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Code 212 reports an import that stopped part way. W0201 is shown through
                        // the info-style helper.
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "W0201");
                    }));
                    break;

                // データ件数チェックエラーメッセージ表示
                case 3009:
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Shows W0144, the same message that code 106 gives in ShowOutputMessage.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144"); // データの件数が不正です。処理を終了します。
                    }));
                    break;

                // 共有ファイル作成処理終了：共有工事データなし
                case 8001:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Creation found no data for the chosen constructions. Only W0412 is shown
                        // and no folder is opened.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0412");      // 共有工事にデータがありません。
                    }));
                    break;

                // 共有ファイル作成処理終了：就労実績情報なし
                case 8002:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Creation found no work history to share. Only W0413 is shown and no
                        // folder is opened.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0413");      // 共有する就労実績情報がありません。
                    }));
                    break;

                // 取込対象の工事なし
                case 9001:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // Import found no target constructions. The wait dialog is closed and
                        // W0447 is shown.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0447");      // 取込対象の工事が１件もありませんでした。
                    }));
                    break;

                case 9002:
                    // Closes the wait dialog and shows W0503, the same warning that completed
                    // imports show when ApplicationConstructionCodeExists is set.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0503");
                    }));
                    break;

                // 想定外のエラー：アプリケーション終了
                default:
                    // Any number not listed above is treated as fatal. The wait dialog is closed
                    // before E0001 appears.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        // Ends the whole process with exit code 1 after the form has been handed
                        // to CloseForm.
                        Environment.Exit(1);
                    }));
                    break;
            }
        }

        /// <summary>
        /// Maps the thread's mode to the wait message. A mode not listed opens no dialog.
        /// </summary>
        private void OpenWaitDialog(int mode)
        {
            switch (mode)
            {
                case 101:
                    OpenWaitDialog("工事情報共有ファイルを作成しています...");
                    break;
                case 102:
                    OpenWaitDialog("就労実績情報共有ファイルを作成しています...");
                    break;
                case 2:
                    OpenWaitDialog("ファイルの内容を確認しています...");
                    break;
                case 3:
                    OpenWaitDialog("ファイルの取込を実行しています...");
                    break;
            }
        }

        private void OpenWaitDialog(string message)
        {
            // True on the background threads started by CallBackDelegatedEvent. The dialog is then
            // opened on the UI thread, which owns the form.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    CommonTools.OpenWaitDialog(this, message);
                }));
                return;
            }
            // Direct call when already on the UI thread, so both callers share one method.
            CommonTools.OpenWaitDialog(this, message);
        }

        private void ShowOutputMessage(string errorCode)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                // DelegateString must hold an integer. int.Parse throws for any other text, such
                // as an empty string.
                int errCode = int.Parse(errorCode);

                // The default section comes first in the source, but case order does not matter.
                // Any code not listed below shows E0001.
                switch (errCode)
                {
                    default:
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");      // DB接続時にエラーが発生しました。
                        break;

                    case 101:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0145");
                        break;

                    case 102:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0186"); // ファイル内に共有ファイルが含まれていません
                        break;

                    case 103:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0187"); // 選択したファイルは破損しています
                        break;

                    case 104:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0203"); // Zipファイルを解凍できません
                        break;

                    case 105:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0204");
                        break;

                    case 106:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144"); // データの件数が不正です。処理を終了します。
                        break;

                    case 107:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0199"); // 選択したファイルは取込対象でない工事が含まれています
                        break;

                    case 5000:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0020"); // CSVファイル作成中にエラーが発生しました
                        break;

                    case 5001:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0028"); // CSVファイルの読み込みに失敗しました
                        break;

                    case 5004:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0029"); // CSVファイルのデータが不正です。ファイルを確認してください
                        break;

                    case 5005:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0027"); // データの取込みに失敗しました
                        break;

                    case 6001:
                        // Codes 6001 to 6004 use the overload without an owner window, unlike the
                        // other cases here.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0134");
                        break;

                    case 6002:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0054");
                        break;

                    case 6003:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0135");
                        break;

                    case 6004:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0189");
                        break;

                    case 6005:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                        break;

                    case 7001:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0205");
                        break;
                }
            }));
        }

        #endregion

        #region 共有ファイル取込処理

        /// <summary>
        /// 画面の初期表示処理
        /// </summary>
        private void LoadForm()
        {
            // The view model builds the title from the screen name and the current reporting
            // company.
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("本支店データ共有", true);
            //初期表示処理
            InitializeControl();
            //ファイル情報欄を初期化
            InitializeFileInformation();
            //目のアイコンを初期化
            FlipEye(0, true);

            // Must run after InitializeControl, which blanks both password boxes. Done the other
            // way round, the stored password would be wiped.
            LoadPassword();

            //「報告元会社」テキストボックスをログイン情報から設定する
            GetReportingCompanyInformationOnLoad();
        }

        private void LoadPassword()
        {
            // The view model supplies the stored password. Both boxes get the same text, so the
            // match check in ViewToViewModel passes without retyping.
            string strPassword = this._viewModel.LoadPassword();

            this.uiTextPassword1.Text = strPassword;
            this.uiTextPassword2.Text = strPassword;
        }

        private void CloseForm()
        {
            // Set before requesting the close, so the FormClosing raised by that request returns
            // at once instead of calling CloseForm again.
            _canCloseForm = true;
            // FormHandling keeps a stack of forms. Closing its top entry is how this screen is
            // removed.
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        // 初期表示処理におけるコントロールの初期化処理
        private void InitializeControl()
        {
            CurrentCondition currentCondition = _viewModel.CurrentCondition;

            //共有種別
            uiRadioConstruction.Checked = true;

            // The last used export folder, held in the shared CurrentCondition.
            String outputDir = currentCondition.OutputDirPath;

            //出力先ディレクトリ
            if (!Directory.Exists(outputDir))
            {
                // A stored path that does not exist, including an empty one, is replaced with the
                // desktop.
                outputDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            uiTextOutputFolder.Text = outputDir;

            // No import file is chosen at load, so neither the content check nor the import is
            // available.
            uiButtonConfirm.Enabled = false;
            uiButtonExecute.Enabled = false;

            // The path box starts empty here, so CanConfirm is false: the password box is disabled
            // and the eye icon hidden.
            uiTextPassword.Enabled = CanConfirm();
            uiPictEye2.Visible = CanConfirm();

            // Clears the designer text from all three password boxes. LoadPassword then refills
            // the create tab's two boxes.
            uiTextPassword1.Text = "";
            uiTextPassword2.Text = "";
            uiTextPassword.Text = "";

            // Clears the designer text from all five construction boxes, so the all-empty check in
            // ViewToViewModel sees five unused slots.
            uiTextConstructionName1.Text = "";
            uiTextConstructionName2.Text = "";
            uiTextConstructionName3.Text = "";
            uiTextConstructionName4.Text = "";
            uiTextConstructionName5.Text = "";

            // Every slot field starts as an empty string, so duplicate checks and slot clearing
            // begin from the unused state.
            _kyosaiKeiyakuCode1 = "";
            _branchCode1 = "";
            _constructionCode1 = "";
            _constructionName1 = "";

            _kyosaiKeiyakuCode2 = "";
            _branchCode2 = "";
            _constructionCode2 = "";
            _constructionName2 = "";

            _kyosaiKeiyakuCode3 = "";
            _branchCode3 = "";
            _constructionCode3 = "";
            _constructionName3 = "";

            _kyosaiKeiyakuCode4 = "";
            _branchCode4 = "";
            _constructionCode4 = "";
            _constructionName4 = "";

            _kyosaiKeiyakuCode5 = "";
            _branchCode5 = "";
            _constructionCode5 = "";
            _constructionName5 = "";

        }

        /// <summary>
        /// 「報告元会社」テキストボックスをログイン情報から設定する
        /// </summary>
        private void GetReportingCompanyInformationOnLoad()
        {
            //ログイン情報を取得
            CurrentCondition currentCondition = CurrentCondition.GetInstance();
            // Values come from the login-time CurrentCondition singleton, not from a company
            // chosen on this screen.
            string kyosaiKeiyakuCode = currentCondition.ReportingCompanyKyosaiKeiyakuCode;
            string branchCode = currentCondition.ReportingCompanyBranchCode;
            string kyosaiKeiyakuName = currentCondition.ReportingCompanyKyosaiKeiyakuName;
            string companyNameAlias = currentCondition.ReportingCompanyCompanyNameAlias;

            //報告元会社
            this.uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode), branchCode, kyosaiKeiyakuName, companyNameAlias, true);
        }

        /// <summary>
        /// コントロールの表示・非表示
        /// </summary>
        private void ToggleConstructionControl(bool constructionFlg)
        {
            //ラジオボタン「就労実績情報の共有」なら工事選択は不要
            //各工事名称欄
            this.uiTextConstructionName1.Visible = constructionFlg;
            // Only visibility changes. Selected constructions stay in their fields and are read
            // again if the construction radio is checked later.
            this.uiTextConstructionName2.Visible = constructionFlg;
            this.uiTextConstructionName3.Visible = constructionFlg;
            this.uiTextConstructionName4.Visible = constructionFlg;
            this.uiTextConstructionName5.Visible = constructionFlg;
            //各工事選択ボタン
            this.uiButtonSelectConstruction1.Visible = constructionFlg;
            // Select buttons follow the same flag, so hidden slots cannot be filled.
            this.uiButtonSelectConstruction2.Visible = constructionFlg;
            this.uiButtonSelectConstruction3.Visible = constructionFlg;
            this.uiButtonSelectConstruction4.Visible = constructionFlg;
            this.uiButtonSelectConstruction5.Visible = constructionFlg;
            //各工事クリアボタン
            this.uiButtonClearConstruction1.Visible = constructionFlg;
            // Clear buttons follow the same flag.
            this.uiButtonClearConstruction2.Visible = constructionFlg;
            this.uiButtonClearConstruction3.Visible = constructionFlg;
            this.uiButtonClearConstruction4.Visible = constructionFlg;
            this.uiButtonClearConstruction5.Visible = constructionFlg;
        }

        /// <summary>
        /// 簡易マニュアルを表示（非表示）する
        /// </summary>
        private void ToggleGuideLabel()
        {
            // A click shows the guides if they are hidden and hides them if they are shown.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                // The caption tells the user the next click will hide the guides.
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }


            // One flag drives the labels on both tabs, so they never get out of step.
            this.uiLabelGuide01.Visible = _guideFlag;
            this.uiLabelGuide02.Visible = _guideFlag;
            this.uiLabelGuide03.Visible = _guideFlag;
            this.uiLabelGuide04.Visible = _guideFlag;
            this.uiLabelGuide05.Visible = _guideFlag;
            this.uiLabelGuide06.Visible = _guideFlag;
            this.uiLabelGuide07.Visible = _guideFlag;
            this.uiLabelGuide08.Visible = _guideFlag;
            this.uiLabelGuide09.Visible = _guideFlag;
            this.uiLabelGuide10.Visible = _guideFlag;
        }

        /// <summary>
        /// 目のアイコンで、パスワード欄の表示・非表示を切り替える
        /// </summary>
        /// <param name="tabNumber"></param>
        private void FlipEye(int tabNumber, bool initialize = false)
        {
            // Called from LoadForm with initialize true and tab 0. Both flags become false and no
            // branch below matches 0, so the icons and masking stay as the designer set them.
            if (initialize)
            {
                _isShowPassword1 = false;
                _isShowPassword2 = false;
            }

            // First click on tab 1: shows the open-eye image and clears PasswordChar. A '\0'
            // PasswordChar makes the box show its text.
            if (tabNumber == 1 && !_isShowPassword1)
            {
                uiPictEye1.Image = Properties.Resources.eye_2;
                uiTextPassword1.PasswordChar = '\0';
                uiTextPassword2.PasswordChar = '\0';
                // The flag now records that tab 1 shows plain text, so the next click takes the
                // masking branch.
                _isShowPassword1 = !_isShowPassword1;
            }
            else if (tabNumber == 1 && _isShowPassword1)
            {
                // Second click on tab 1: puts back the closed-eye image and the '*' mask on both
                // boxes.
                uiPictEye1.Image = Properties.Resources.eye_1;
                uiTextPassword1.PasswordChar = '*';
                uiTextPassword2.PasswordChar = '*';
                _isShowPassword1 = !_isShowPassword1;
            }
            else if (tabNumber == 2 && !_isShowPassword2)
            {
                // Tab 2 shows the import password box in plain text and sets its own flag.
                uiPictEye2.Image = Properties.Resources.eye_2;
                uiTextPassword.PasswordChar = '\0';
                _isShowPassword2 = !_isShowPassword2;
            }
            else if (tabNumber == 2 && _isShowPassword2)
            {
                // Tab 2 masks the import password box again.
                uiPictEye2.Image = Properties.Resources.eye_1;
                uiTextPassword.PasswordChar = '*';
                _isShowPassword2 = !_isShowPassword2;
            }
        }

        /// <summary>
        /// 会社選択
        /// </summary>
        private void SelectCompany()
        {
            // Taken before the company dialog and the connection change, so the construction
            // currently selected elsewhere in the application can be matched in the new company.
            string selectedConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;

            CompanySelectForm form = new CompanySelectForm();
            // The dialog fills this map with the chosen company. It is passed through the dialog's
            // Map under HashMapForCondition.
            HashMap hashMap = new HashMap();

            form.Map.Put("HashMapForCondition", hashMap);
            // This extra key changes how the company dialog lists companies. Its effect lives in
            // CompanySelectForm.
            form.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");

            form.Location = this.Location;   
            // Modal. Everything below runs only after the dialog has closed.
            form.ShowDialog(this);

            // 会社選択により取得した共済契約者コード、本支店コード、会社名称を画面に表示

            //選択画面の×ボタンを押した場合
            if (hashMap.Get("kyosai_keiyaku_code") == "")
            {
                // An empty contract code means the dialog closed without a choice. The return
                // leaves the current company and slots untouched.
                return;
            }
            string kyosaiKeiyakuCode = hashMap.Get("kyosai_keiyaku_code");
            string branchCode = hashMap.Get("branch_code");
            string branchBusinessCode = hashMap.Get("branch_business_code");
            string kyosaiKeiyakuName = hashMap.Get("kyosai_keiyaku_name");
            string companyNameAlias = hashMap.Get("company_name_alias");
            string corporateNumber = hashMap.Get("corporate_number");
            //法人番号が設定されている会社は選択できない
            if (!String.IsNullOrEmpty(corporateNumber))
            {
                // A company with a corporate number is rejected with W0162 before anything
                // changes. No connection switch is made.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0162");
                return;
            }

            //報告元会社
            this.uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(kyosaiKeiyakuCode), branchCode, kyosaiKeiyakuName, companyNameAlias, true);

            // 選択中の工事が存在する場合は、工事情報を設定し直す
            if (_viewModel.IsExistSameConstruction(selectedConstructionCode))
            {
                // Reads the first row of the table that the view model put in its Map under
                // DataTableObject1. A true result from IsExistSameConstruction therefore depends
                // on that table having at least one row.
                System.Data.DataRow rowF = ((System.Data.DataTable)_viewModel.Map.GetObject("DataTableObject1")).Rows[0];

                string kyosaiKeiyakuCodeF = rowF["kyosai_keiyaku_code"].ToString();
                string branchBCodeF = rowF["branch_code"].ToString();
                string kyosaiKeiyakuNameF = rowF["kyosai_keiyaku_name"].ToString();
                string companyNameAliasF = rowF["company_name_alias"].ToString();
                string constructionNameF = rowF["construction_name"].ToString();
                string constructionNameAliasF = rowF["construction_name_alias"].ToString();
                string constructionStartDateF = rowF["construction_starting_date"].ToString();
                string constructionCompletionDateF = rowF["construction_completion_date"].ToString();
                string cutOffDateF = rowF["cutoff_date"].ToString();
                string reportTypeF = rowF["report_type"].ToString();
                string electronicApplicationStatusF = rowF["electronic_application_status"].ToString();

                // The icon and application construction code are looked up with the new company's
                // codes and the previously selected construction code.
                string selectedConstructionIcon = _viewModel.GetSelectedConstructionIcon(kyosaiKeiyakuCode, branchCode, selectedConstructionCode, false);
                string selectedApplicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(kyosaiKeiyakuCode, branchCode, selectedConstructionCode, false);
                // Rewrites the current construction details so they refer to the matching
                // construction row found in the newly selected company.
                _viewModel.CurrentCondition.SetConstructionMainInformation(
                        kyosaiKeiyakuCodeF,
                        branchBCodeF,
                        selectedConstructionCode,
                        kyosaiKeiyakuNameF,
                        companyNameAliasF,
                        constructionNameF,
                        constructionNameAliasF,
                        constructionStartDateF,
                        constructionCompletionDateF,
                        cutOffDateF,
                        reportTypeF,
                        electronicApplicationStatusF,
                        selectedConstructionIcon,
                        selectedApplicationConstructionCode);
            }

            // Called before the connection switch, so it runs while the old company is still
            // current.
            _viewModel.ChangeAttachFileAndSaveToXml();

            //新コネクションに切り替え
            _viewModel.ChangeCompanyConnection(kyosaiKeiyakuCode, branchCode, branchBusinessCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, false);

            //タイトルバーに報告元の会社情報を表示
            this.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("本支店データ共有", true);

            //工事選択テキストボックスをクリア
            ClearConstruction(uiTextConstructionName1);
            // All five slots are cleared because their selections belonged to the previous
            // company's data.
            ClearConstruction(uiTextConstructionName2);
            ClearConstruction(uiTextConstructionName3);
            ClearConstruction(uiTextConstructionName4);
            ClearConstruction(uiTextConstructionName5);
        }

        /// <summary>
        /// 工事情報選択 
        /// </summary>
        /// <param name="targetTextBox"></param>
        private void SelectConstruction(TextBox targetTextBox)
        {
            // Saves the shared condition before the selection dialog can change it. Later exit
            // paths call LoadCurrentConditionAndAttach to restore it.
            _viewModel.CurrentCondition.SaveInstance();

            ConstructionSelectForConstructionAggregationForm form = new ConstructionSelectForConstructionAggregationForm();
            HashMap hashMap = new HashMap();

            form.Map.Put("HashMapForCondition", hashMap);
            form.Location = this.Location;
            form.ShowDialog(this); 
            // An empty construction code means the dialog was closed without a selection.
            if (hashMap.Get("construction_code") == "")
            {
                return;
            }

            // Builds the key in the same order as the slot fields: contract code, then branch
            // code, then construction code. For example, "A", "01" and "X" give "A01X".
            string selectedConstructionCode = hashMap.Get("kyosai_keiyaku_code") + hashMap.Get("branch_code") + hashMap.Get("construction_code");

            // 選択した工事が他の欄で既に選択されているかチェック
            if (this.CheckConstuructionSelected(selectedConstructionCode, targetTextBox))
            {
                // W0202 reports that another slot already holds this construction. The slot is
                // left unchanged.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0202");
                _viewModel.LoadCurrentConditionAndAttach();

                return;
            }

            // 代理人、依頼中チェック
            if (this.CheckSelectedRepresentativeOrBeingSetDataOne(hashMap.Get("construction_code")))
            {
                // W0468 rejects a representative or pending construction. The slot is left
                // unchanged.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0468");
                _viewModel.LoadCurrentConditionAndAttach();

                return;
            }

            //共有工事名称テキストボックスと共有情報保持先変数の設定
            string constructionCode = hashMap.Get("construction_code");
            string constructionName = hashMap.Get("construction_name");
            string constructionNameAlias = hashMap.Get("construction_name_alias");

            string applicationConstructionCode = hashMap.Get("application_construction_code");

            // The display text is built from the construction code, name, alias and application
            // construction code by the shared formatter.
            string value =
            ApplicationCommon.GetConstructionCodeAndName(constructionCode, constructionName,
                    constructionNameAlias, true, applicationConstructionCode);

            // The Name is matched against the constants. A text box with any other Name fills no
            // slot, but the condition is still restored.
            string targetTextBoxName = targetTextBox.Name;

            //入力値格納
            switch (targetTextBoxName)
            {
                case TextConstructionName1:
                    // Slot 1 gets the display text and the raw codes. The codes, not the text, are
                    // used later for duplicates and for creation.
                    uiTextConstructionName1.Text = value;
                    _kyosaiKeiyakuCode1 = hashMap.Get("kyosai_keiyaku_code");
                    _branchCode1 = hashMap.Get("branch_code");
                    _constructionCode1 = hashMap.Get("construction_code");
                    _constructionName1 = hashMap.Get("construction_name");
                    break;

                case TextConstructionName2:
                    // Same as slot 1, for slot 2.
                    uiTextConstructionName2.Text = value;
                    _kyosaiKeiyakuCode2 = hashMap.Get("kyosai_keiyaku_code");
                    _branchCode2 = hashMap.Get("branch_code");
                    _constructionCode2 = hashMap.Get("construction_code");
                    _constructionName2 = hashMap.Get("construction_name");
                    break;

                case TextConstructionName3:
                    // Same as slot 1, for slot 3.
                    uiTextConstructionName3.Text = value;
                    _kyosaiKeiyakuCode3 = hashMap.Get("kyosai_keiyaku_code");
                    _branchCode3 = hashMap.Get("branch_code");
                    _constructionCode3 = hashMap.Get("construction_code");
                    _constructionName3 = hashMap.Get("construction_name");
                    break;

                case TextConstructionName4:
                    // Same as slot 1, for slot 4.
                    uiTextConstructionName4.Text = value;
                    _kyosaiKeiyakuCode4 = hashMap.Get("kyosai_keiyaku_code");
                    _branchCode4 = hashMap.Get("branch_code");
                    _constructionCode4 = hashMap.Get("construction_code");
                    _constructionName4 = hashMap.Get("construction_name");
                    break;

                case TextConstructionName5:
                    // Same as slot 1, for slot 5.
                    uiTextConstructionName5.Text = value;
                    _kyosaiKeiyakuCode5 = hashMap.Get("kyosai_keiyaku_code");
                    _branchCode5 = hashMap.Get("branch_code");
                    _constructionCode5 = hashMap.Get("construction_code");
                    _constructionName5 = hashMap.Get("construction_name");
                    break;
            }

            // Restores the condition saved at the start of the method after a successful
            // selection.
            _viewModel.LoadCurrentConditionAndAttach();
        }

        /// <summary>
        /// 工事コード重複チェック
        /// </summary>
        bool CheckConstuructionSelected(string code, TextBox targetTextBox)
        {

            // Compares the new key only with the other four slots, never with the target slot, so
            // picking the same construction again into its own slot is allowed. Empty slots are
            // skipped. Returns true on the first match.
            bool kaikenFlg = false; //重複判断フラグ、FALSE=>重複codeなし、TRUE=>重複codeあり

            string chk_code1a = "";
            string chk_code2 = "";
            string chk_code3 = "";
            string chk_code4 = "";
            string chk_code5 = "";

            string targetTextBoxName = targetTextBox.Name;

            // One case per target slot. Each case checks the remaining four slots in ascending
            // order.
            switch (targetTextBoxName)
            {
                case TextConstructionName1:
                    // Example: if slot 2 holds "A", "01" and "X" and the new key is "A01X", this
                    // comparison matches.
                    chk_code2 = this._kyosaiKeiyakuCode2 + this._branchCode2 + this._constructionCode2;
                    if (string.IsNullOrEmpty(chk_code2) == false)
                    {
                        if (code.Equals(chk_code2))
                        {
                            kaikenFlg = true;
                            // This break leaves the whole switch, so the remaining comparisons are
                            // skipped once a duplicate is found.
                            break;
                        }
                    }
                    chk_code3 = this._kyosaiKeiyakuCode3 + this._branchCode3 + this._constructionCode3;
                    if (string.IsNullOrEmpty(chk_code3) == false)
                    {
                        if (code.Equals(chk_code3))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code4 = this._kyosaiKeiyakuCode4 + this._branchCode4 + this._constructionCode4;
                    if (string.IsNullOrEmpty(chk_code4) == false)
                    {
                        if (code.Equals(chk_code4))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code5 = this._kyosaiKeiyakuCode5 + this._branchCode5 + this._constructionCode5;
                    if (string.IsNullOrEmpty(chk_code5) == false)
                    {
                        if (code.Equals(chk_code5))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }

                    break;

                case TextConstructionName2:
                    // Target slot 2: compares with slots 1, 3, 4 and 5.
                    chk_code1a = this._kyosaiKeiyakuCode1 + this._branchCode1 + this._constructionCode1;
                    if (string.IsNullOrEmpty(chk_code1a) == false)
                    {
                        if (code.Equals(chk_code1a))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code3 = this._kyosaiKeiyakuCode3 + this._branchCode3 + this._constructionCode3;
                    if (string.IsNullOrEmpty(chk_code3) == false)
                    {
                        if (code.Equals(chk_code3))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code4 = this._kyosaiKeiyakuCode4 + this._branchCode4 + this._constructionCode4;
                    if (string.IsNullOrEmpty(chk_code4) == false)
                    {
                        if (code.Equals(chk_code4))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code5 = this._kyosaiKeiyakuCode5 + this._branchCode5 + this._constructionCode5;
                    if (string.IsNullOrEmpty(chk_code5) == false)
                    {
                        if (code.Equals(chk_code5))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                      
                    break;

                case TextConstructionName3:
                    // Target slot 3: compares with slots 1, 2, 4 and 5.
                    chk_code1a = this._kyosaiKeiyakuCode1 + this._branchCode1 + this._constructionCode1;
                    if (string.IsNullOrEmpty(chk_code1a) == false)
                    {
                        if (code.Equals(chk_code1a))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code2 = this._kyosaiKeiyakuCode2 + this._branchCode2 + this._constructionCode2;
                    if (string.IsNullOrEmpty(chk_code2) == false)
                    {
                        if (code.Equals(chk_code2))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code4 = this._kyosaiKeiyakuCode4 + this._branchCode4 + this._constructionCode4;
                    if (string.IsNullOrEmpty(chk_code4) == false)
                    {
                        if (code.Equals(chk_code4))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code5 = this._kyosaiKeiyakuCode5 + this._branchCode5 + this._constructionCode5;
                    if (string.IsNullOrEmpty(chk_code5) == false)
                    {
                        if (code.Equals(chk_code5))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                      
                    break;

                case TextConstructionName4:
                    // Target slot 4: compares with slots 1, 2, 3 and 5.
                    chk_code1a = this._kyosaiKeiyakuCode1 + this._branchCode1 + this._constructionCode1;
                    if (string.IsNullOrEmpty(chk_code1a) == false)
                    {
                        if (code.Equals(chk_code1a))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code2 = this._kyosaiKeiyakuCode2 + this._branchCode2 + this._constructionCode2;
                    if (string.IsNullOrEmpty(chk_code2) == false)
                    {
                        if (code.Equals(chk_code2))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code3 = this._kyosaiKeiyakuCode3 + this._branchCode3 + this._constructionCode3;
                    if (string.IsNullOrEmpty(chk_code3) == false)
                    {
                        if (code.Equals(chk_code3))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code5 = this._kyosaiKeiyakuCode5 + this._branchCode5 + this._constructionCode5;
                    if (string.IsNullOrEmpty(chk_code5) == false)
                    {
                        if (code.Equals(chk_code5))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                      
                    break;

                case TextConstructionName5:
                    // Target slot 5: compares with slots 1, 2, 3 and 4.
                    chk_code1a = this._kyosaiKeiyakuCode1 + this._branchCode1 + this._constructionCode1;
                    if (string.IsNullOrEmpty(chk_code1a) == false)
                    {
                        if (code.Equals(chk_code1a))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code2 = this._kyosaiKeiyakuCode2 + this._branchCode2 + this._constructionCode2;
                    if (string.IsNullOrEmpty(chk_code2) == false)
                    {
                        if (code.Equals(chk_code2))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code3 = this._kyosaiKeiyakuCode3 + this._branchCode3 + this._constructionCode3;
                    if (string.IsNullOrEmpty(chk_code3) == false)
                    {
                        if (code.Equals(chk_code3))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                    chk_code4 = this._kyosaiKeiyakuCode4 + this._branchCode4 + this._constructionCode4;
                    if (string.IsNullOrEmpty(chk_code4) == false)
                    {
                        if (code.Equals(chk_code4))
                        {
                            kaikenFlg = true;
                            break;
                        }
                    }
                      
                    break;
            }

            // Stays false when the target name matches no case or no other slot holds the same
            // key.
            return kaikenFlg;
        }


        /// <summary>
        /// 工事情報選択クリア処理
        /// </summary>
        /// <param name="targetTextBox"></param>
        private void ClearConstruction(TextBox targetTextBox)
        {
            // Picks the slot by the text box Name. Any other name changes nothing.
            string targetTextBoxName = targetTextBox.Name;

            switch (targetTextBoxName)
            {
                case TextConstructionName1:
                    uiTextConstructionName1.Text = string.Empty;

                    // Empty strings, not null, so the joined key for this slot is empty and
                    // duplicate checks skip it.
                    this._kyosaiKeiyakuCode1 = string.Empty;
                    this._branchCode1 = string.Empty;
                    this._constructionCode1 = string.Empty;
                    this._constructionName1 = string.Empty;

                    break;

                case TextConstructionName2:
                    uiTextConstructionName2.Text = string.Empty;

                    // Same reset as slot 1, for slot 2.
                    this._kyosaiKeiyakuCode2 = string.Empty;
                    this._branchCode2 = string.Empty;
                    this._constructionCode2 = string.Empty;
                    this._constructionName2 = string.Empty;
                    break;

                case TextConstructionName3:
                    uiTextConstructionName3.Text = string.Empty;

                    // Same reset as slot 1, for slot 3.
                    this._kyosaiKeiyakuCode3 = string.Empty;
                    this._branchCode3 = string.Empty;
                    this._constructionCode3 = string.Empty;
                    this._constructionName3 = string.Empty;
                    break;

                case TextConstructionName4:
                    uiTextConstructionName4.Text = string.Empty;

                    // Same reset as slot 1, for slot 4.
                    this._kyosaiKeiyakuCode4 = string.Empty;
                    this._branchCode4 = string.Empty;
                    this._constructionCode4 = string.Empty;
                    this._constructionName4 = string.Empty;
                    break;
                case TextConstructionName5:
                    uiTextConstructionName5.Text = string.Empty;

                    // Same reset as slot 1, for slot 5.
                    this._kyosaiKeiyakuCode5 = string.Empty;
                    this._branchCode5 = string.Empty;
                    this._constructionCode5 = string.Empty;
                    this._constructionName5 = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// フォルダ選択ボタン押下
        /// </summary>
        private void SelectFolder()
        {
            #region HALEVer1からの引用

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "フォルダーを指定してください。";
            // The folder tree starts at the desktop.
            fbd.RootFolder = Environment.SpecialFolder.Desktop;
            fbd.ShowNewFolderButton = true;

            // Cancel leaves the current output folder text as it is.
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                this.uiTextOutputFolder.Text = fbd.SelectedPath;
            }

            #endregion
        }

        #region 共有ファイル作成処理

        /// <summary>
        /// ビューからビューモデルへのデータ受渡し処理
        /// </summary>
        private string ViewToViewModel()
        {
            // Returns "" when everything is valid, otherwise the message ID for the first recorded
            // problem. An ID starting with "C" is a question that GenerateFile may let through. It
            // writes the output type, codes, password and folder to the view model on every call.
            string kino = "";

            // Both flags are reset each call, so they only reflect the inputs of the current
            // create attempt.
            this._selectedRepresentativeOrBeingSet = false;
            this._containsRepresentative = false;

            // エラーフラグ配列（複数フラグが立つことあり）
            List<int> errflg = new List<int>();

            // 共有種別により分岐
            if (uiRadioConstruction.Checked)
            {
                // 工事情報の共有
                _viewModel.OutputOperationType = "ShareConstruction";

                //空欄チェック
                if (uiTextConstructionName1.Text.Equals("")
                    && uiTextConstructionName2.Text.Equals("")
                    && uiTextConstructionName3.Text.Equals("")
                    && uiTextConstructionName4.Text.Equals("")
                    && uiTextConstructionName5.Text.Equals(""))
                {
                    // Code 1 only when all five slot texts are empty. One filled slot, in any
                    // position, is enough.
                    errflg.Add(1); // 共有工事が選択されていない
                }

                // Empty strings are passed for unused slots.
                _viewModel.ConstructionCode1 = this._constructionCode1;
                _viewModel.ConstructionCode2 = this._constructionCode2;
                _viewModel.ConstructionCode3 = this._constructionCode3;
                _viewModel.ConstructionCode4 = this._constructionCode4;
                _viewModel.ConstructionCode5 = this._constructionCode5;

                // Each slot that holds one of the fixed codes adds its own 4, so the list can hold
                // several 4s. Only the first entry decides the message.
                if (this.CheckConstructionOwnOrPrivate(this._constructionCode1))
                {
                    errflg.Add(4);
                }
                if (this.CheckConstructionOwnOrPrivate(this._constructionCode2))
                {
                    errflg.Add(4);
                }
                if (this.CheckConstructionOwnOrPrivate(this._constructionCode3))
                {
                    errflg.Add(4);
                }
                if (this.CheckConstructionOwnOrPrivate(this._constructionCode4))
                {
                    errflg.Add(4);
                }
                if (this.CheckConstructionOwnOrPrivate(this._constructionCode5))
                {
                    errflg.Add(4);
                }

                // Not an error. It only sets the flag that later shows I0067.
                if (_viewModel.CheckSelectedRepresentativeOrBeingSet())
                {
                    this._selectedRepresentativeOrBeingSet = true;
                }
            }
            else
            {
                // 就労実績情報の共有
                _viewModel.OutputOperationType = "ShareHistory";

                // Not an error. It only sets the flag that later shows I0071.
                if (_viewModel.CheckContainsRepresentative())
                {
                    this._containsRepresentative = true;
                }
            }

            //出力先フォルダが空欄チェックと出力先フォルダの存在チェック
            string tmpFolderName = this.uiTextOutputFolder.Text.Trim();

            // The single bar evaluates both sides. An empty name also fails Directory.Exists, so
            // the result is the same either way.
            if (tmpFolderName == "" | !Directory.Exists(tmpFolderName))
            {
                errflg.Add(3); // フォルダが存在しません
            }

            // パスワード入力・確認欄
            string wk_str1 = this.uiTextPassword1.Text.Trim();
            string wk_str2 = this.uiTextPassword2.Text.Trim();

            // パスワードの１と２が不一致
            if (wk_str1 != wk_str2)
            {
                // Code 2 when the trimmed password and its confirmation differ, for example "abc"
                // and "abd".
                errflg.Add(2);
            }

            // いずれも未入力
            if (wk_str1 == "" && wk_str2 == "")
            {
                // Code 101 only when both trimmed boxes are empty. Empty strings are equal, so
                // code 2 is never added together with it.
                errflg.Add(101); // パスワード未設定の確認
            }

            //入力項目の受取り
            _viewModel.Password = wk_str1;
            // The password and folder are stored even when checks fail. A later valid attempt
            // overwrites them.
            _viewModel.FolderName = tmpFolderName;

            // エラーチェック
            if (errflg.Count == 0)
            {
                // OK
                return "";
            }

            //エラー内容（先頭のみ）
            switch (errflg[0])
            {
                // The error list is filled in the order 1, 4, 3, 2, 101. For example, no
                // constructions plus a missing folder give [1, 3], so W0030 is returned.
                case 1:
                    kino = "W0030";
                    break;

                case 2:
                    kino = "W0111";
                    break;

                case 3:
                    kino = "W0099";
                    break;

                case 4:
                    kino = "W0449";
                    break;

                case 101:
                    // C0019 starts with "C", so GenerateFile asks it as a yes/no question instead
                    // of stopping.
                    kino = "C0019";
                    break;

                default:
                    kino = "W0087";
                    break;
            }

            return kino;
        }

        // 共有できない特定の工事コードかチェック
        bool CheckConstructionOwnOrPrivate(string code)
        {
            // Matches two fixed 20-character codes marked as not shareable. An empty slot code
            // matches neither and returns false.
            if (code == "00000000000000000000" || code == "11111111111111111111")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///ファイル選択ボタン押下で、選択したファイル名を
        ///取込みファイル名テキストボックスに表示する。
        /// </summary>
        private void SelectFile()
        {
            // The dialog starts on the desktop unless a stored import folder exists.
            string iniPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // 作業フォルダが存在したらそのパスを初期表示に利用する
            string inputDirPath = this._viewModel.CurrentCondition.InputDirPath;
            // The stored folder is used only if it is not empty and still exists.
            if (inputDirPath != "" && Directory.Exists(inputDirPath) == true)
            {
                iniPath = inputDirPath;
            }

            OpenFileDialog dialog1 = new OpenFileDialog()
            {
                FileName = "",
                //ファイルダイアログ表示時の最初のパス
                InitialDirectory = iniPath,
                FilterIndex = 1,
                //ダイアログのタイトル
                Title = "取込ファイルを選択してください",
                //ダイアログを閉じる前に現在のディレクトリを復元する
                RestoreDirectory = true,
                //ユーザーが存在しないファイルを指定すると警告
                CheckFileExists = true,
                //ユーザーが存在しないパスを指定すると警告
                CheckPathExists = true
            };

            // FilterIndex 1 selects the first filter pair, so zip files are shown first.
            dialog1.Filter =
                "Zipファイル(*.zip)|*.zip|すべてのファイル(*.*)|*.*";

            // Called without an owner window. OK sets the path, which raises TextChanged and
            // resets the import controls.
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                // 取込ファイル名テキストボックスに選択したファイル名を表示
                this.uiTextFileName.Text = dialog1.FileName;

                // フォルダパスの保存
                _viewModel.UpdateCurrentConditionForImport(dialog1.FileName);
            }

        }

        #endregion

        #region 共有ファイル取込処理

        /// <summary>
        /// 内容確認
        ///  内容確認ボタン押下
        /// </summary>
        private void ConfirmFile()
        {
            //ファイルの内容を確認しますか？
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0034") == DialogResult.No)
            {
                // No to C0034 stops before the path is read.
                return;
            }

            // The path is trimmed, the same way the import step reads it.
            string tmpFilePath = this.uiTextFileName.Text.Trim();
            try
            {
                // A missing file stops with W0188 before the view model is called.
                if (!File.Exists(tmpFilePath))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0188"); // 指定したファイルは存在しません
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the existence check is only written to the console. The flow
                // then continues to the view model.
                Console.WriteLine(ex);
            }

            // The same Map keys are read by the view model for both the check and the import.
            _viewModel.Map.Put("FILE_NAME", tmpFilePath);
            _viewModel.Map.Put("password", this.uiTextPassword.Text.Trim());

            // Starts the check. Code 2 opens the wait dialog, and code 210 or an error code comes
            // back with the result.
            _viewModel.EventLoadData();
        }

        /// <summary>
        /// ファイル情報欄の初期化
        /// </summary>
        private void InitializeFileInformation()
        {
            // Hides the titles and empties the values, returning the right-hand area to its
            // pre-check state.
            uiLabelInformation01Title.Visible = false;
            uiLabelInformation02Title.Visible = false;
            uiLabelInformation03Title.Visible = false;
            uiLabelInformation04Title.Visible = false;
            uiLabelInformation05Title.Visible = false;
            uiTextInformation01Value.Text = "";
            uiTextInformation02Value.Text = "";
            uiTextInformation03Value.Text = "";
            uiTextInformation04Value.Text = "";
            uiTextInformation05Value.Text = "";
        }

        /// <summary>
        /// ファイル情報の表示
        /// </summary>
        private void SetValuesToFormControl()
        {
            // Titles are shown only once the view model has filled the matching Map entries after
            // a check.
            uiLabelInformation01Title.Visible = true;
            uiLabelInformation02Title.Visible = true;
            uiLabelInformation03Title.Visible = true;
            uiLabelInformation04Title.Visible = true;
            uiLabelInformation05Title.Visible = true;

            // Values are read from the view model's Map under INFORMATION_01_VALUE through
            // INFORMATION_05_VALUE.
            uiTextInformation01Value.Text = _viewModel.Map.Get("INFORMATION_01_VALUE");
            uiTextInformation02Value.Text = _viewModel.Map.Get("INFORMATION_02_VALUE");
            uiTextInformation03Value.Text = _viewModel.Map.Get("INFORMATION_03_VALUE");
            uiTextInformation04Value.Text = _viewModel.Map.Get("INFORMATION_04_VALUE");
            uiTextInformation05Value.Text = _viewModel.Map.Get("INFORMATION_05_VALUE");

            // Enables import only when a check has finished.
            uiButtonExecute.Enabled = CanImport();
        }

        /// <summary>
        /// ボタンの活性状態を返す
        /// </summary>
        /// <returns></returns>
        private bool CanConfirm()
        {
            // Only tests that the path text is not empty. Whether the file exists is checked
            // elsewhere.
            return this.uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// ボタンの活性状態を返す
        /// </summary>
        /// <returns></returns>
        private bool CanImport()
        {
            // Import is possible exactly when a content check has been reported.
            return this._confirmed;
        }

        #endregion

        /// <summary>
        /// ファイル作成
        /// 作成ボタン押下
        /// </summary>
        private void GenerateFile()
        {
            //画面入力情報のチェック
            string tmpMessage = ViewToViewModel();

            //確認メッセージ以外のエラーは中断
            if (tmpMessage != "" && tmpMessage.Substring(0, 1) != "C")
            {
                // Any non-question ID, for example W0099 for a missing folder, is shown as a
                // warning and stops creation.
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(tmpMessage);
                return;
            }

            string kino = "";
            if (this.uiRadioConstruction.Checked)
            {
                // The first question depends on the share type: C0040 for constructions, C0041
                // otherwise.
                kino = "C0040"; // 工事情報の共有ファイルを作成します。
            }
            else
            {
                kino = "C0041"; // 就労実績情報の共有ファイルを作成します。
            }

            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, kino) == DialogResult.No)
            {
                return;
            }

            // A non-empty message here is a "C" ID. For example, empty passwords lead to C0040
            // followed by C0019.
            if (tmpMessage != "")
            {
                // 作成確認メッセージ
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, tmpMessage) == DialogResult.No)
                {
                    return;
                }
            }

            //代理人会社などの設定が条件に当てはまるときはメッセージ表示
            if (this._selectedRepresentativeOrBeingSet)
            {
                // Information only. Creation continues after the user closes the box.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0067");
            }
            if (this._containsRepresentative)
            {
                // Information only. Creation continues after the user closes the box.
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0071");
            }

            string wk_str = this.uiTextOutputFolder.Text.Trim();

            // Stores the folder as the export folder before the permission check, so it is kept
            // even if the check then stops creation.
            _viewModel.UpdateCurrentConditionForExport(wk_str);

            //ファイル作成前に出力先フォルダへの書き込み権限を持っているかチェック
            if (!_viewModel.HasWritePermission(wk_str))
            {
                // Without write permission, creation stops here, before the password is saved or
                // the file is made.
                return;
            }
            // Saves the untrimmed text of the first password box, while the view model's Password
            // property got the trimmed value in ViewToViewModel.
            _viewModel.SavePassword(this.uiTextPassword1.Text);
            // Starts file creation. Progress and completion come back through
            // CallBackDelegatedEvent.
            _viewModel.EventOutputFile();
        }


        /// <summary>
        /// 代理人、依頼中チェック
        /// </summary>
        /// <param name="constructionCode"></param>
        /// <returns></returns>
        private bool CheckSelectedRepresentativeOrBeingSetDataOne(string constructionCode)
        {
            // Passes through to the view model check, which is used when a construction is being
            // added to a slot.
            return _viewModel.CheckSelectedRepresentativeOrBeingSetDataOne(constructionCode);
        }

        #endregion

    }
}
