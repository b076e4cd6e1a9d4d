/*
 * A dialog that takes the path of the source executable, has the view model check it and shows
 * four facts about the data, then starts the migration when the user confirms. The path comes from
 * the file dialog, a drag-and-drop onto the panel, or typing. Any non-empty text in the file name
 * box starts a check. The view model reports each stage by raising DelegatedEvent with a number,
 * and CallBackDelegatedEvent turns that number into wait-dialog, button and message updates on the
 * UI thread. How the dialog ended is written into the shared Map under CancelMigration: true when
 * the user confirms cancelling, false when the form closes itself after a result.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using NLog;

namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// Map must be assigned before the form can close, because both close paths call Map.Put on it.
    /// </summary>
    public class Migration2201Form : Form
    {
        /// <summary>
        /// 移行キャンセル
        /// </summary>
        public const string CancelMigration = "CancelMigration";

        /// <summary>
        /// Created in the constructor with Form pointing back here; every progress report from it
        /// arrives through CallBackDelegatedEvent.
        /// </summary>
        private readonly ViewModel.Ver2201.Migration2201FormViewModel _viewModel;

        /// <summary>
        /// Holds the value last written to Map under CancelMigration; it is only set just before
        /// that write.
        /// </summary>
        private bool _cancelMigration;

        /// <summary>
        /// Becomes true once the migration has been started; from then on FormClosing lets the form
        /// close without asking for confirmation.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// Captured right after the controls are built, so SetFileInformation can restore the
        /// normal colour after a red error message.
        /// </summary>
        private System.Drawing.Color _defaultForeColor;

        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// ViewModelからの通知番号（Migration2201FormViewModelの番号）
        /// </summary>
        private enum DelegateNumber
        {
            /// <summary>
            /// Each member takes its value from a view-model constant, so the switch in
            /// CallBackDelegatedEvent compares the same integers the view model raises. A number
            /// with no member here falls into the default case, which shows E0001 and closes the
            /// form.
            /// </summary>
            FILE_CONFIRM_DATA_SUCCESS = ViewModel.Ver2201.Migration2201FormViewModel.EventNoError,
            FILE_CONFIRM_DATA_FAIL = ViewModel.Ver2201.Migration2201FormViewModel.EventNoFileExists,
            FILE_EXTENSION_FAIL = ViewModel.Ver2201.Migration2201FormViewModel.EventFileNameError,
            FILE_VERSION_FAIL = ViewModel.Ver2201.Migration2201FormViewModel.EventFileVersionError,
            FILE_CONFIRM_DATA_ERROR = ViewModel.Ver2201.Migration2201FormViewModel.EventFileAndFolderStructureError,
            FILE_CONFIRM_DATA_START = ViewModel.Ver2201.Migration2201FormViewModel.EventShowProgressBarOnLoading,
            MIGRATION_START = ViewModel.Ver2201.Migration2201FormViewModel.EventShowProgressBarOnMigrating,
            MIGRATION_START_2103 = ViewModel.Ver2201.Migration2201FormViewModel.EventShowProgressBarOnMigratingTo2103,
            MIGRATION_START_2201 = ViewModel.Ver2201.Migration2201FormViewModel.EventShowProgressBarOnMigratingTo2201,
            MIGRATION_SUCCESS = ViewModel.Ver2201.Migration2201FormViewModel.MigrationSuccess,
            DELETE_FILE_START = ViewModel.Ver2201.Migration2201FormViewModel.EventShowProgressBarOnDeletingFiles,
            DELETE_FILE_SUCCESS = ViewModel.Ver2201.Migration2201FormViewModel.MigrationAndDeletionEnd,
            // 失敗した処理の番号が DelegateString に入る
            DELETE_FILE_ERROR = ViewModel.Ver2201.Migration2201FormViewModel.MigrationFailure,
            DELETE_FILE_FAIL = ViewModel.Ver2201.Migration2201FormViewModel.DeletionFailure,
        }

        /// <summary>
        /// 保持マップ
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// The order matters: the controls must exist before their colour is read, and the handler
        /// is attached only after the view model knows its form.
        /// </summary>
        public Migration2201Form()
        {
            InitializeComponent();

            _defaultForeColor = uiTextInformation01Value.ForeColor;

            _viewModel = new ViewModel.Ver2201.Migration2201FormViewModel();
            _viewModel.Form = this;

            InitializeDelegatedAction();
        }

        /// <summary>
        /// The migration button stays disabled until the view model reports
        /// FILE_CONFIRM_DATA_SUCCESS.
        /// </summary>
        private void Migration2201Form_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2201Form.Migration2201Form_Load ");
            // ボタンの初期化
            uiButtonMigration.Enabled = false;
            uiButtonSelectFile.Focus();
        }

        /// <summary>
        /// Close requests made by this class also pass through here. If migration has started they
        /// go through at once. Otherwise the user is asked to confirm cancelling, and the close is
        /// stopped when the answer is No.
        /// </summary>
        private void Migration2201Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> Migration2201Form.Migration2201Form_FormClosing ");
            if (_canCloseForm)
            {
                return;
            }

            if (CloseWithCancelMigration())
            {
                return;
            }

            // Reached only when CloseWithCancelMigration returned false, that is, when the user
            // answered No.
            e.Cancel = true;
        }

        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2201Form.UiButtonCancel_Click ");
            // The confirmation and the Map update happen in FormClosing, which Close triggers.
            Close();
        }

        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2201Form.UiButtonSelectFile_Click ");
            SelectFile();
        }

        /// <summary>
        /// The box is editable, so each keystroke also starts a new check, as do a file dialog pick
        /// and a drop. Clearing the box skips the check and blanks the four information fields.
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            if (uiTextFileName.Text.Length > 0)
            {
                _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
                return;
            }

            // With no arguments every field becomes empty and the first box returns to regular
            // font and its default colour.
            SetFileInformation();
        }

        /// <summary>
        /// Only file drops get the Copy effect; for any other data the effect is left as it is.
        /// </summary>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2201Form.UiPanelDropDown_DragEnter ");
            // データがドラッグされた時に、マウスカーソルの形を現在のカーソルから「Copy」に変更する
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2201Form.UiPanelDropDown_DragDrop ");
            // The view model picks the path from the drop data. Assigning it to the box raises
            // TextChanged, which starts the check.
            var firstKadoMaruFilePath = _viewModel.GetFilePathWithFileDrop(e);
            uiTextFileName.Text = firstKadoMaruFilePath;
        }

        /// <summary>
        /// Nothing runs unless the user answers Yes to confirmation C0028.
        /// </summary>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Migration2201Form.UiButtonMigration_Click ");
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") != DialogResult.Yes)
            {
                return;
            }

            // 開始日時の保存
            _viewModel.MigrationStartDateTime = DateTime.Now;

            // 移行処理
            _viewModel.EventRunMigration(uiTextFileName.Text);
            // Set after EventRunMigration returns, so from then on closing the form no longer asks
            // about cancelling.
            _canCloseForm = true;
        }

        /// <summary>
        /// Viewの処理
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Any exception while subscribing is logged, written to the console and rethrown,
                // so the constructor fails.
                _viewModel.DelegatedEvent += new ViewModel.BaseViewModel.MyEventHandler(CallBackDelegatedEvent);
            }
            catch (Exception ex)
            {
                NLogger.Error(ex.Message);
                NLogger.Trace(ex.StackTrace);
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs on whatever thread the view model raises the event from. All control changes and
        /// message boxes go through Invoke onto the UI thread. CloseWaitDialog is called directly
        /// from the calling thread. Since nothing follows the switch, break and return behave the
        /// same here.
        /// </summary>
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                // The file checked out: the four values come from the view model, and migration is
                // allowed. Here the wait dialog is closed after the UI update; in the other result
                // cases it is closed first.
                case (int)DelegateNumber.FILE_CONFIRM_DATA_SUCCESS:
                    Invoke(new MethodInvoker(() =>
                    {
                        ShowFileInformation();
                        EnableMigrationButton(true);
                    }));
                    BrisaTra.CommonTools.CloseWaitDialog();
                    return;
                // The not-found and bad-name cases show their message in bold red in the first
                // field, clear the other three and disable migration.
                case (int)DelegateNumber.FILE_CONFIRM_DATA_FAIL:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // エラーメッセージ「選択したファイルは存在しません。」
                        SetFileInformation("選択したファイルは存在しません。", "", "", "", true);
                    }));
                    return;
                case (int)DelegateNumber.FILE_EXTENSION_FAIL:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // エラーメッセージ「選択したファイル名は正しくありません。」
                        SetFileInformation("選択したファイル名は正しくありません。", "", "", "", true);
                    }));
                    return;
                // The version is shown with the not-migratable suffix in normal style rather than
                // red. For example, a value V from the view model becomes "V（移行対象外のバージョン）".
                case (int)DelegateNumber.FILE_VERSION_FAIL:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // 情報①「データ全体のバージョン情報、移行可/不可の条件なし」に「移行対象外のバージョン」と表示する。
                        SetFileInformation($"{_viewModel.InformationValue01}（移行対象外のバージョン）", "", "", "", false);
                    }));
                    return;
                case (int)DelegateNumber.FILE_CONFIRM_DATA_ERROR:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // エラーメッセージ「ファイル情報取得時にエラーが発生しました。」
                        SetFileInformation("ファイル情報取得時にエラーが発生しました。", "", "", "", false);
                    }));
                    return;
                // The wait dialog is opened from a short-lived background thread that marshals
                // back with Invoke. That thread, not the caller, waits for the UI thread, and the
                // callback returns at once so the view model can continue.
                case (int)DelegateNumber.FILE_CONFIRM_DATA_START:
                    {
                        var myThread = new System.Threading.Thread(() =>
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
                            }));
                        });
                        myThread.IsBackground = true;
                        myThread.Start();
                    }
                    return;
                // The migration-stage cases first close any open wait dialog, so each new stage
                // message replaces the previous one.
                case (int)DelegateNumber.MIGRATION_START:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    {
                        var myThread = new System.Threading.Thread(() =>
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
                            }));
                        });
                        myThread.IsBackground = true;
                        myThread.Start();
                    }
                    return;
                case (int)DelegateNumber.MIGRATION_START_2103:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    {
                        var myThread = new System.Threading.Thread(() =>
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "バージョン2103への移行処理を実行しています...");
                            }));
                        });
                        myThread.IsBackground = true;
                        myThread.Start();
                    }
                    break;
                case (int)DelegateNumber.MIGRATION_START_2201:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    {
                        var myThread = new System.Threading.Thread(() =>
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "バージョン2201への移行処理を実行しています...");
                            }));
                        });
                        myThread.IsBackground = true;
                        myThread.Start();
                    }
                    break;
                // Two information messages are shown in order, I0055 and then I0017. The form then
                // closes with false written to Map.
                case (int)DelegateNumber.MIGRATION_SUCCESS:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // 移行が完了しました
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0055");

                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");

                        CloseWithEndApplication();
                    }));
                    break;
                case (int)DelegateNumber.DELETE_FILE_START:
                    {
                        var myThread = new System.Threading.Thread(() =>
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                BrisaTra.CommonTools.OpenWaitDialog(this, "ファイルの削除処理を実行しています...");
                            }));
                        });
                        myThread.IsBackground = true;
                        myThread.Start();
                    }
                    break;
                // After deletion finishes, I0018 is shown and the form closes with false in Map.
                case (int)DelegateNumber.DELETE_FILE_SUCCESS:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // ファイルの削除が完了しました
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0018");

                        CloseWithEndApplication();
                    }));
                    break;
                // DelegateString carries the number of the failed step, appended to message E0019.
                // For example, "3" makes the text end with "エラーコード（3）".
                case (int)DelegateNumber.DELETE_FILE_ERROR:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        var sMessage = ApplicationCommon.GetMessageString("E0019");
                        sMessage = $"{sMessage}\n\nエラーコード（{e.DelegateString}）";
                        ApplicationCommon.MessageBoxError(this, sMessage);
                        CloseWithEndApplication();
                    }));
                    break;
                // Deletion failure shows W0140 as an error and closes with false in Map.
                case (int)DelegateNumber.DELETE_FILE_FAIL:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);

                        // ファイルの削除実行失敗
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "W0140");
                        CloseWithEndApplication();
                    }));
                    break;
                // Any number without a case: warning E0001 is shown on the UI thread. Then
                // CloseWithEndApplication runs on the calling thread, outside Invoke.
                default:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                    }));
                    CloseWithEndApplication();
                    break;
            }
        }

        /// <summary>
        ///     データファイルの選択
        /// </summary>
        private void SelectFile()
        {
            // The dialog opens on the desktop and lists only files with that exact executable
            // name. RestoreDirectory puts the process's current directory back afterwards.
            var sInitDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var ofd = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = sInitDir,
                FilterIndex = 1,
                Title = "「就労実績報告作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = @"実行ファイル|就労実績報告作成ツール.exe"
            };

            // On cancel the box keeps its old text, so no new check starts. On OK, setting the
            // text raises TextChanged.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // ファイル選択画面で選択したファイルのパスを入力欄に表示
            uiTextFileName.Text = ofd.FileName;
        }

        /// <summary>
        /// No style flag is passed, so this also clears any red bold styling left by an earlier
        /// error.
        /// </summary>
        private void ShowFileInformation()
        {
            SetFileInformation(
                _viewModel.InformationValue01,
                _viewModel.InformationValue02,
                _viewModel.InformationValue03,
                _viewModel.InformationValue04);
        }

        /// <summary>
        /// Toggled only from the view-model callbacks; the Load handler sets the starting state.
        /// </summary>
        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// ファイル情報の表示
        /// </summary>
        /// <param name="version"></param>
        /// <param name="companyName"></param>
        /// <param name="latestDate"></param>
        /// <param name="fileSize"></param>
        /// <param name="redBold">太字に赤でテキストウィンドウを表示する場合は true、標準フォントで既定色の場合には、false</param>
        private void SetFileInformation(string version = "", string companyName = "", string latestDate = "", string fileSize = "", bool redBold = false)
        {
            // 情報の表示
            uiTextInformation01Value.Text = version;
            // Only the first box is ever restyled; boxes 02 to 04 keep the font and colour set in
            // the designer.
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
            // The new font is built from the current one with only the style changed, so switching
            // back and forth keeps the size and family.
            if (redBold)
            {
                // エラーのみ色を赤にする
                uiTextInformation01Value.Font = new System.Drawing.Font(uiTextInformation01Value.Font, System.Drawing.FontStyle.Bold);
                uiTextInformation01Value.ForeColor = System.Drawing.Color.Red;
                return;
            }

            uiTextInformation01Value.Font = new System.Drawing.Font(uiTextInformation01Value.Font, System.Drawing.FontStyle.Regular);
            uiTextInformation01Value.ForeColor = _defaultForeColor;
        }

        /// <summary>
        /// Returns false only when the user answers No; any other result counts as confirming the
        /// cancel. Writes true to Map, so it needs Map to be set.
        /// </summary>
        private bool CloseWithCancelMigration()
        {
            // キャンセル確認ダイアログ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027") == DialogResult.No)
            {
                return false;
            }

            // 保持マップに情報を保持する
            _cancelMigration = true;
            // Stored as the CancelMigration entry so the code that owns Map can read how the
            // dialog ended.
            Map.Put(CancelMigration, _cancelMigration);
            return true;
        }

        /// <summary>
        /// Writes false to Map before closing. Close then runs FormClosing, which passes straight
        /// through once migration has started.
        /// </summary>
        private void CloseWithEndApplication()
        {
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);
            Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing is true and it is not null.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds and places the controls and wires the handlers: the buttons, TextChanged on the
        /// file name box, DragEnter and DragDrop on the panel (AllowDrop is enabled there), and
        /// Load and FormClosing on the form. The four information boxes are read-only.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Migration2201Form));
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
            this.uiLabelDescription.Text = "Version 2010 以降から Version 2201 までのデータを Version 2201 にデータを移行します。\r\n\r\n①\u3000ファイル選択ボタンをクリック後、移行元の 「\u3000\u3000 就労実績報告作成ツール」アイコンを選択してください。\r\n\r\n②\u3000ファイル内容がすべて表示されましたら、移行開始ボタンをクリックしてください。";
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
            // Migration2201Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 662);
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
            this.Name = "Migration2201Form";
            this.Text = "就労実績報告作成ツール - Version 2201 データ移行";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Migration2201Form_FormClosing);
            this.Load += new System.EventHandler(this.Migration2201Form_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The four uiTextInformation value boxes are filled only through SetFileInformation;
        /// uiTextFileName feeds every check and the migration call.
        /// </summary>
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
    }
}
