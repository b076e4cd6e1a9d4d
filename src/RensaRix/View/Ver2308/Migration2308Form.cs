/*
 * Lets the user pick a source executable, either through a file dialog or by dropping it on the
 * panel, and hands the path to the view model for checking. It shows the file details the view
 * model returns, and after a Yes confirmation it asks the view model to run the migration. The
 * view model reports back through DelegatedEvent with a numeric code. CallBackDelegatedEvent turns
 * each code into wait-dialog changes, migration-button state, info text or message boxes, and runs
 * the UI work on the form's thread via Invoke. When the form closes, the outcome is written into
 * the caller-supplied Map under CancelMigration: true when the user confirms cancelling, false
 * when a result code ends the form.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2308;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2308
{
    /// <summary>
    /// Window for the Version 2308 data migration step; it needs no input besides Map, which the
    /// caller reads after the form closes.
    /// </summary>
    public class Migration2308Form : Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Key under which the close paths store a bool in Map: true means the user cancelled,
        /// false means the form ended through a migration result code.
        /// </summary>
        public const string CancelMigration = "CancelMigration";

        private readonly Migration2308FormViewModel _viewModel;

        /// <summary>
        /// Holds the last value written to Map under CancelMigration.
        /// </summary>
        private bool _cancelMigration;
        /// <summary>
        /// Becomes true only after the user confirms the migration start; from then on FormClosing
        /// lets the form close without the cancel prompt.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// Must be assigned by the caller before the form closes, because both close paths call
        /// Map.Put without checking it.
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// Captured from the designer colour so SetFileInformation can restore it after showing a
        /// red warning.
        /// </summary>
        private Color _defaultForeColor;

        public Migration2308Form()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the text box exists only after that call.
            _defaultForeColor = uiTextInformation01Value.ForeColor;

            // The view model must exist before InitializeDelegatedAction subscribes to its event.
            _viewModel = new Migration2308FormViewModel();

            // デリゲートアクション初期化
            InitializeDelegatedAction();
        }

        /// <summary>
        /// フォームロード処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Migration2308Form_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2308Form.Migration2308Form_Load ");
            // The button stays disabled until the file check reports code 1 in
            // CallBackDelegatedEvent.
            uiButtonMigration.Enabled = false;
            uiButtonSelectFile.Focus();
        }

        /// <summary>
        /// フォームクローズ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Migration2308Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> Migration2308Form.Migration2308Form_FormClosing ");
            // Once the migration has started, closing proceeds without asking.
            if (_canCloseForm)
            {
                return;
            }
            // The close goes ahead only if the user answers Yes to C0027; on No, e.Cancel keeps
            // the form open.
            if (CloseWithCancelMigration()) return;
            e.Cancel = true;
        }

        /// <summary>
        /// キャンセルボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2308Form.UiButtonCancel_Click ");
            // The cancel confirmation itself happens in Migration2308Form_FormClosing, which Close
            // raises.
            Close();
        }

        /// <summary>
        /// ファイル選択ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2308Form.UiButtonSelectFile_Click ");
            SelectFile();
        }

        /// <summary>
        /// ファイル名値が変更後の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Every text change, including each typed character, starts a new check in the view
            // model; an empty box instead clears all five info fields and resets their style.
            if (uiTextFileName.Text.Length > 0)
            {
                _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
            }
            else
            {
                SetFileInformation();
            }
        }

        /// <summary>
        /// ドラッグアンドドロップ エンター処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2308Form.UiPanelDropDown_DragEnter ");
            // Only file drops get the Copy effect; any other data keeps the default effect, so it
            // cannot be dropped.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドラッグアンドドロップ ドロップ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2308Form.UiPanelDropDown_DragDrop ");
            // Setting the text raises UiTextFileName_TextChanged, which starts the file check, so
            // a drop and a dialog pick follow the same path.
            var fileName = _viewModel.GetFilePathWithFileDrop(e);
            uiTextFileName.Text = fileName;
        }

        /// <summary>
        /// 移行開始ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2308Form.UiButtonMigration_Click ");
            // Runs only on Yes to C0028; the start time is stored on the view model before
            // EventRunMigration is called.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") == DialogResult.Yes)
            {
                _viewModel.MigrationStartDateTime = DateTime.Now;
                _viewModel.EventRunMigration(uiTextFileName.Text);
                _canCloseForm = true;
            }
        }
        #region デリゲートアクション

        /// <summary>
        /// デリゲートアクション初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // If subscribing throws, the error is logged and rethrown, so the constructor
                // fails instead of leaving a form that never gets callbacks.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Trace(exception.StackTrace);
                Console.WriteLine(exception);
                throw;
            }
        }

        /// <summary>
        /// デリゲートコールバック
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Code 1 means the file was checked and its details are ready. Codes 12–15 are check
            // failures: they disable the button and show a message in the info area. Codes 80, 81,
            // 90, 92 and any unlisted code end the form through CloseWithEndApplication. Codes
            // 101–106 open a wait dialog.
            switch (e.DelegateNumber)
            {
                case 1:
                    // Invoke runs the lambda on the UI thread and blocks until it finishes, so for
                    // code 1 the wait dialog closes only after the details and the enabled button
                    // are shown.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ShowFileInformation();
                        EnableMigrationButton(true);
                    }));
                    CommonTools.CloseWaitDialog();
                    break;

                case 12:
                    // Unlike code 1, failure codes close the wait dialog before updating the UI.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        // redBold makes the version field red and bold; the other four fields are
                        // cleared through their empty defaults.
                        SetFileInformation("選択したファイルは存在しません。", redBold: true);
                    }));
                    break;

                case 13:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("選択したファイル名は正しくありません。", redBold: true);
                    }));
                    break;

                case 14:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        // Keeps the version read from the file and adds a suffix, so the user can
                        // see which version was rejected; the other fields are cleared.
                        SetFileInformation(_viewModel.InformationValue01 + "（移行対象外のバージョン）");
                    }));
                    break;

                case 15:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("ファイル情報取得時にエラーが発生しました。");
                    }));
                    break;

                case 80:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0055");
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");
                        // CloseWithEndApplication stores false in Map and calls Close; if the
                        // migration was never started, FormClosing still shows the C0027 prompt.
                        CloseWithEndApplication();
                    }));
                    break;

                case 81:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0400");
                        CloseWithEndApplication();
                    }));
                    break;

                case 90:
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        string message = ApplicationCommon.GetMessageString("E0019");
                        // The error code from the event follows two line breaks; for example, a
                        // DelegateString of "A1" gives the E0019 text, a blank line, then
                        // エラーコード（A1）.
                        message = message + "\n\nエラーコード（" + e.DelegateString + "）";
                        ApplicationCommon.MessageBoxError(this, message);
                        CloseWithEndApplication();
                    }));
                    break;

                case 92:
                    // Unlike codes 80, 81 and 90, this branch leaves the migration button as it
                    // is.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0467");
                        CloseWithEndApplication();
                    }));
                    break;

                case 101:
                    // The dialog is opened from a new background thread that Invokes onto the UI
                    // thread, so the callback returns at once without waiting for the dialog to
                    // appear; IsBackground keeps that thread from holding the process open.
                    Thread siyougishiThread1 = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
                        }));
                    });
                    siyougishiThread1.IsBackground = true;
                    siyougishiThread1.Start();
                    break;

                case 102:
                    // Each step from 102 to 106 closes the previous step's wait dialog before
                    // opening its own, so only one dialog is open at a time.
                    CommonTools.CloseWaitDialog();
                    Thread migrationThread = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
                        }));
                    });
                    migrationThread.IsBackground = true;
                    migrationThread.Start();
                    break;

                case 103:
                    CommonTools.CloseWaitDialog();
                    Thread migration2201Thread = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            // The row variant passes 2 to OpenWaitDialogRow, unlike the
                            // single-argument OpenWaitDialog used for 101 and 102.
                            CommonTools.OpenWaitDialogRow(this, "バージョン2201への移行処理を実行しています...", 2);
                        }));
                    });
                    migration2201Thread.IsBackground = true;
                    migration2201Thread.Start();
                    break;

                case 104:
                    CommonTools.CloseWaitDialog();
                    Thread migration2207Thread = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            CommonTools.OpenWaitDialogRow(this, "バージョン2207への移行処理を実行しています...", 2);
                        }));
                    });
                    migration2207Thread.IsBackground = true;
                    migration2207Thread.Start();
                    break;

                case 105:
                    CommonTools.CloseWaitDialog();
                    Thread migration2303Thread = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            CommonTools.OpenWaitDialogRow(this, "バージョン2303への移行処理を実行しています...", 2);
                        }));
                    });
                    migration2303Thread.IsBackground = true;
                    migration2303Thread.Start();
                    break;

                case 106:
                    CommonTools.CloseWaitDialog();
                    Thread migration2308Thread = new Thread(() =>
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            CommonTools.OpenWaitDialogRow(this, "バージョン2308への移行処理を実行しています...", 2);
                        }));
                    });
                    migration2308Thread.IsBackground = true;
                    migration2308Thread.Start();
                    break;

                default:
                    // Any code not listed above shows the E0001 warning and ends the form the same
                    // way as the error codes.
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                        CloseWithEndApplication();
                    }));
                    break;
            }
        }
        #endregion
        /// <summary>
        /// ファイル選択
        /// </summary>
        private void SelectFile()
        {
            // The dialog starts on the user's desktop, and its filter matches only that exact
            // executable name.
            string initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var openFileDialog = new OpenFileDialog()
            {
                FileName = "",
                InitialDirectory = initialDirectory,
                FilterIndex = 1,
                Title = "「就労実績報告作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
            };
            openFileDialog.Filter = "実行ファイル|就労実績報告作成ツール.exe";
            // Only OK changes the path; cancelling the dialog keeps the previous text and does not
            // trigger a new check.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                uiTextFileName.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// ファイル情報を表示
        /// </summary>
        private void ShowFileInformation()
        {
            // The five view-model values fill the version, company, last-update, size and
            // selected-file fields in that order, with default styling because redBold is false.
            SetFileInformation(
                _viewModel.InformationValue01,
                _viewModel.InformationValue02,
                _viewModel.InformationValue03,
                _viewModel.InformationValue04,
                _viewModel.InformationValue05);
        }

        /// <summary>
        /// 移行ボタンを有効化・無効化する
        /// </summary>
        /// <param name="enable">true - 有効化　false - 無効化</param>
        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// ファイル情報の情報更新
        /// </summary>
        /// <param name="version">バージョン</param>
        /// <param name="companyName">会社名</param>
        /// <param name="latestDate">最新更新日</param>
        /// <param name="fileSize">ファイルサイズ</param>
        /// <param name="fileType">選択ファイル</param>
        /// <param name="redBold">赤太字</param>
        private void SetFileInformation
            (string version = "",
            string companyName = "",
            string latestDate = "",
            string fileSize = "",
            string fileType = "",
            bool redBold = false)
        {
            // All parameters default to empty, so a call with no arguments clears every field.
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
            uiTextInformation05Value.Text = fileType;

            // Only the version field changes style; each call builds a new Font from its current
            // font and sets bold or regular.
            if (redBold)
            {
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Bold);
                uiTextInformation01Value.ForeColor = Color.Red;
            }
            else
            {
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Regular);
                uiTextInformation01Value.ForeColor = _defaultForeColor;
            }
        }

        /// <summary>
        /// 移行キャンセルしてフォームを終了
        /// </summary>
        /// <returns>処理結果</returns>
        private bool CloseWithCancelMigration()
        {
            // Answering No returns false, and FormClosing then cancels the close.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027") == DialogResult.No)
            {
                return false;
            }
            _cancelMigration = true;
            // The value is written before FormClosing returns, so Map already holds true once the
            // form has closed.
            Map.Put(CancelMigration, _cancelMigration);

            return true;
        }

        /// <summary>
        /// 移行を実行してフォームを終了
        /// </summary>
        private void CloseWithEndApplication()
        {
            // Map is set to false before Close, because the closing handler only writes Map again
            // if the user is asked and confirms cancelling.
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);
            Close();
        }

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button uiButtonCancel;
        private System.Windows.Forms.Label uiLabelDescription;
        private System.Windows.Forms.Panel uiPanelDropDown;
        private System.Windows.Forms.TextBox uiTextFileName;
        private System.Windows.Forms.Label uiLabelDropArea;
        private System.Windows.Forms.Button uiButtonSelectFile;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Button uiButtonMigration;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox uiPictureBoxIcon;
        private System.Windows.Forms.TextBox uiTextInformation03Value;
        private System.Windows.Forms.TextBox uiTextInformation02Value;
        private System.Windows.Forms.TextBox uiTextInformation01Value;
        private System.Windows.Forms.Label uiLabelInformation03Title;
        private System.Windows.Forms.Label uiLabelInformation02Title;
        private System.Windows.Forms.Label uiLabelInformation01Title;
        private System.Windows.Forms.Label uiLabelContents;
        private System.Windows.Forms.TextBox uiTextInformation04Value;
        private System.Windows.Forms.Label uiLabelInformation04Title;
        private System.Windows.Forms.Label uiLabelInformation05Title;
        private System.Windows.Forms.TextBox uiTextInformation05Value;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container only when called with disposing true,
            // then lets the base form dispose its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler in this class, including form Load and
        /// FormClosing and the panel's DragEnter and DragDrop; renaming a handler requires changing
        /// its hookup here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Migration2308Form));
            this.uiButtonCancel = new System.Windows.Forms.Button();
            this.uiLabelDescription = new System.Windows.Forms.Label();
            this.uiPanelDropDown = new System.Windows.Forms.Panel();
            this.uiTextFileName = new System.Windows.Forms.TextBox();
            this.uiLabelDropArea = new System.Windows.Forms.Label();
            this.uiButtonSelectFile = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label70 = new System.Windows.Forms.Label();
            this.uiButtonMigration = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.uiPictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.uiTextInformation03Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation02Value = new System.Windows.Forms.TextBox();
            this.uiTextInformation01Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation03Title = new System.Windows.Forms.Label();
            this.uiLabelInformation02Title = new System.Windows.Forms.Label();
            this.uiLabelInformation01Title = new System.Windows.Forms.Label();
            this.uiLabelContents = new System.Windows.Forms.Label();
            this.uiTextInformation04Value = new System.Windows.Forms.TextBox();
            this.uiLabelInformation04Title = new System.Windows.Forms.Label();
            this.uiLabelInformation05Title = new System.Windows.Forms.Label();
            this.uiTextInformation05Value = new System.Windows.Forms.TextBox();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCancel.Location = new System.Drawing.Point(1106, 24);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new System.Drawing.Size(120, 40);
            this.uiButtonCancel.TabIndex = 100;
            this.uiButtonCancel.Text = "移行しない";
            this.uiButtonCancel.UseVisualStyleBackColor = true;
            this.uiButtonCancel.Click += new System.EventHandler(this.UiButtonCancel_Click);
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new System.Drawing.Point(23, 24);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new System.Drawing.Size(979, 142);
            this.uiLabelDescription.TabIndex = 395;
            this.uiLabelDescription.Text = "Version 2201 以降から Version 2308 までのデータを Version 2308 にデータを移行します。\r\n\r\n①\u3000ファイル選択ボタンをクリック後、移行元の 「\u3000\u3000 就労実績報告作成ツール」アイコンを選択してください。\r\n\r\n②\u3000ファイル内容がすべて表示されましたら、移行開始ボタンをクリックしてください。";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new System.Drawing.Point(60, 199);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new System.Drawing.Size(476, 141);
            this.uiPanelDropDown.TabIndex = 0;
            this.uiPanelDropDown.DragDrop += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new System.Windows.Forms.DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new System.Drawing.Point(160, 27);
            this.uiTextFileName.MaxLength = 1024;
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new System.Drawing.Size(276, 28);
            this.uiTextFileName.TabIndex = 2;
            this.uiTextFileName.TextChanged += new System.EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new System.Drawing.Point(35, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new System.Drawing.Size(415, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、「就労実績報告作成ツール」アイコンをここへドラッグアンドドロップします";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new System.Drawing.Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new System.Drawing.Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 1;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = true;
            this.uiButtonSelectFile.Click += new System.EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RensaRix.Properties.Resources.square_kadomaru_01;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(468, 131);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label70.Location = new System.Drawing.Point(23, 229);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(31, 21);
            this.label70.TabIndex = 394;
            this.label70.Text = "①";
            // 
            // uiButtonMigration
            // 
            this.uiButtonMigration.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonMigration.Location = new System.Drawing.Point(74, 403);
            this.uiButtonMigration.Name = "uiButtonMigration";
            this.uiButtonMigration.Size = new System.Drawing.Size(121, 37);
            this.uiButtonMigration.TabIndex = 3;
            this.uiButtonMigration.Text = "移行開始";
            this.uiButtonMigration.UseVisualStyleBackColor = true;
            this.uiButtonMigration.Click += new System.EventHandler(this.UiButtonMigration_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(23, 411);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 394;
            this.label1.Text = "②";
            // 
            // uiPictureBoxIcon
            // 
            this.uiPictureBoxIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uiPictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("uiPictureBoxIcon.Image")));
            this.uiPictureBoxIcon.Location = new System.Drawing.Point(415, 64);
            this.uiPictureBoxIcon.Name = "uiPictureBoxIcon";
            this.uiPictureBoxIcon.Size = new System.Drawing.Size(30, 30);
            this.uiPictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.uiPictureBoxIcon.TabIndex = 396;
            this.uiPictureBoxIcon.TabStop = false;
            // 
            // uiTextInformation03Value
            // 
            this.uiTextInformation03Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation03Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation03Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new System.Drawing.Point(834, 335);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation03Value.TabIndex = 13;
            this.uiTextInformation03Value.TabStop = false;
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation02Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation02Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new System.Drawing.Point(834, 293);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 12;
            this.uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation01Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation01Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new System.Drawing.Point(834, 251);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 11;
            this.uiTextInformation01Value.TabStop = false;
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new System.Drawing.Point(629, 338);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new System.Drawing.Size(136, 21);
            this.uiLabelInformation03Title.TabIndex = 403;
            this.uiLabelInformation03Title.Text = "最終更新日時";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new System.Drawing.Point(629, 296);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new System.Drawing.Size(157, 21);
            this.uiLabelInformation02Title.TabIndex = 402;
            this.uiLabelInformation02Title.Text = "初回登録会社名";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new System.Drawing.Point(629, 254);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new System.Drawing.Size(89, 21);
            this.uiLabelInformation01Title.TabIndex = 401;
            this.uiLabelInformation01Title.Text = "バージョン";
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new System.Drawing.Point(629, 199);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new System.Drawing.Size(110, 21);
            this.uiLabelContents.TabIndex = 400;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiTextInformation04Value
            // 
            this.uiTextInformation04Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation04Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation04Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new System.Drawing.Point(834, 377);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new System.Drawing.Size(390, 21);
            this.uiTextInformation04Value.TabIndex = 14;
            this.uiTextInformation04Value.TabStop = false;
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new System.Drawing.Point(629, 380);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation04Title.TabIndex = 405;
            this.uiLabelInformation04Title.Text = "ファイル容量";
            // 
            // uiLabelInformation05Title
            // 
            this.uiLabelInformation05Title.AutoSize = true;
            this.uiLabelInformation05Title.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation05Title.Location = new System.Drawing.Point(629, 419);
            this.uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            this.uiLabelInformation05Title.Size = new System.Drawing.Size(110, 21);
            this.uiLabelInformation05Title.TabIndex = 406;
            this.uiLabelInformation05Title.Text = "選択ファイル";
            // 
            // uiTextInformation05Value
            // 
            this.uiTextInformation05Value.BackColor = System.Drawing.SystemColors.Control;
            this.uiTextInformation05Value.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextInformation05Value.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation05Value.Location = new System.Drawing.Point(834, 419);
            this.uiTextInformation05Value.Multiline = true;
            this.uiTextInformation05Value.Name = "uiTextInformation05Value";
            this.uiTextInformation05Value.ReadOnly = true;
            this.uiTextInformation05Value.Size = new System.Drawing.Size(390, 42);
            this.uiTextInformation05Value.TabIndex = 407;
            this.uiTextInformation05Value.TabStop = false;
            // 
            // Migration2308Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
            this.Controls.Add(this.uiTextInformation05Value);
            this.Controls.Add(this.uiLabelInformation05Title);
            this.Controls.Add(this.uiTextInformation04Value);
            this.Controls.Add(this.uiLabelInformation04Title);
            this.Controls.Add(this.uiTextInformation03Value);
            this.Controls.Add(this.uiTextInformation02Value);
            this.Controls.Add(this.uiTextInformation01Value);
            this.Controls.Add(this.uiLabelInformation03Title);
            this.Controls.Add(this.uiLabelInformation02Title);
            this.Controls.Add(this.uiLabelInformation01Title);
            this.Controls.Add(this.uiLabelContents);
            this.Controls.Add(this.uiPictureBoxIcon);
            this.Controls.Add(this.uiLabelDescription);
            this.Controls.Add(this.uiPanelDropDown);
            this.Controls.Add(this.uiButtonMigration);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.uiButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Migration2308Form";
            this.Text = "就労実績報告作成ツール - Version 2308 データ移行";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Migration2308Form_FormClosing);
            this.Load += new System.EventHandler(this.Migration2308Form_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
