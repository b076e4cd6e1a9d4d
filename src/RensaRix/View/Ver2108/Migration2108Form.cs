/*
 * A WinForms dialog that lets the user pick an executable, by file dialog or by dropping it on a
 * panel, then shows details of it and migrates its data once the user confirms. Any change to the
 * file-name text box passes the path to Migration2108FormViewModel. The view model answers through
 * DelegatedEvent with a numeric code, and CallBackDelegatedEvent turns each code into wait-dialog,
 * field and button updates. Closing is guarded by Migration2108Form_FormClosing, and the outcome
 * is written to Map under the CancelMigration key.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Properties;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2108;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2108
{
    /// <summary>
    /// 2108版のデータ移行フォーム
    /// </summary>
    public class Migration2108Form : Form
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 移行機能の処理を中止したかのキー
        /// </summary>
        public const string CancelMigration = "CancelMigration";

        /// <summary>
        /// 設定値処理クラス（ビジネスロジック）
        /// </summary>
        private readonly Migration2108FormViewModel _viewModel;

        /// <summary>
        /// 移行処理を中止したかのフラグ
        /// （ <c>true</c> ：中止／　<c>false</c> ：実行）
        /// </summary>
        private bool _cancelMigration;
        
        /// <summary>
        /// フォームの終了が許可されているかのフラグ
        /// （ <c>true</c> ：終了可能／　<c>false</c> ：終了後処理中）
        /// </summary>
        private bool _canCloseForm;
        
        /// <summary>
        /// Formのパラメータ値保持用Map
        /// </summary>
        public HashMap Map { get; set; }

        /// <summary>
        /// テキストボックスの既定の文字色
        /// </summary>
        private Color _defaultForeColor;

        private System.ComponentModel.IContainer components;
        private Button uiButtonCancel;
        private Label uiLabelDescription;
        private Panel uiPanelDropDown;
        private TextBox uiTextFileName;
        private Label uiLabelDropArea;
        private Button uiButtonSelectFile;
        private PictureBox pictureBox1;
        private Label label70;
        private Button uiButtonMigration;
        private Label label1;
        private PictureBox uiPictureBoxIcon;
        private TextBox uiTextInformation03Value;
        private TextBox uiTextInformation02Value;
        private TextBox uiTextInformation01Value;
        private Label uiLabelInformation03Title;
        private Label uiLabelInformation02Title;
        private Label uiLabelInformation01Title;
        private Label uiLabelContents;
        private TextBox uiTextInformation04Value;
        private Label uiLabelInformation04Title;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2108Form()
        {
            // Controls only exist after InitializeComponent, so it must run before the foreground
            // colour is read on the next line.
            InitializeComponent();

            // Saved so SetFileInformation can restore the normal colour after a red warning has
            // been shown.
            _defaultForeColor = uiTextInformation01Value.ForeColor;
            _viewModel = new Migration2108FormViewModel();
            // Gives the view model a reference back to this form; the callback subscription below
            // needs _viewModel to already exist.
            _viewModel.Form = this;
            InitializeDelegatedAction();
        }

        /// <summary>
        /// フォームのロード時
        /// </summary>
        private void Migration2108Form_Load(object sender, EventArgs e)
        {
            NLogger.Info(string.Empty);

            //選択ファイル関連情報の初期化
            uiButtonMigration.Enabled = false;
            //ファイル選択ボタンを初期に選択しておく
            uiButtonSelectFile.Focus();
        }

        /// <summary>
        /// フォームがクローズされる時
        /// </summary>
        private void Migration2108Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info(string.Empty);

            //既にフォームのクローズを許可していた時は何もしない
            if (_canCloseForm)
            {
                // Set once UiButtonMigration_Click has passed through EventRunMigration, or by an
                // earlier pass here, so a later close skips the confirmation prompt.
                return;
            }

            //「移行しない」ボタンの押下時はClose()を許可
            if (CloseWithCancelMigration())
            {
                // The user answered yes to C0027, and CloseWithCancelMigration has already stored
                // true under CancelMigration.
                return;
            }

            //上記以外は、Close()をキャンセル
            e.Cancel = true;
        }

        /// <summary>
        /// 「移行しない」ボタンのクリック時
        /// </summary>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            NLogger.Info(string.Empty);

            // Close raises FormClosing, where the actual confirmation and the cancel flag are
            // handled.
            Close();
        }

        /// <summary>
        /// 「ファイル選択」ボタンのクリック時
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info(string.Empty);

            // SelectFile only writes the path into the text box; the file check starts from the
            // resulting TextChanged event.
            SelectFile();
        }

        /// <summary>
        /// テキスト変更時
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to the text, whether typed, dropped or chosen in the dialog,
            // and each time it sends the full current text to the view model. The view model
            // reports back through the DelegateNumber codes handled in CallBackDelegatedEvent.
            _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
        }
        
        /// <summary>
        /// ファイルドラッグイベント発生時
        /// </summary>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info(string.Empty);
            
            //ドラッグアンドドロップ時のカーソルを指定
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The copy cursor is offered only for file-drop data; for anything else Effect is
                // left unchanged here.
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ファイルドロップイベント発生時
        /// </summary>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info(string.Empty);

            //ファイルドラッグアンドドロップで取得したファイルパスを取得
            var filePath = _viewModel.GetFilePathWithFileDrop(e);
            
            //ファイル名のテキストボックスを更新
            uiTextFileName.Text = filePath;
        }

        /// <summary>
        /// 「移行開始」ボタンのクリック時
        /// </summary>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            NLogger.Info(string.Empty);

            // Nothing is recorded or started unless the user answers Yes to confirmation C0028.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") == DialogResult.Yes)
            {
                //移行開始日時の記録
                _viewModel.MigrationStartDateTime = DateTime.Now;

                //データ移行の実行
                _viewModel.EventRunMigration(uiTextFileName.Text);
                // Set only after EventRunMigration has returned, so closes from then on are no
                // longer blocked or confirmed in Migration2108Form_FormClosing.
                _canCloseForm = true;
            }
        }
        
        /// <summary>
        /// デリゲート（イベント）
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // Attaches CallBackDelegatedEvent to the view model; this is the only route by which
            // the view model's results reach the controls.
            try
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Trace(exception.StackTrace);
                Console.WriteLine(exception);

                // Rethrows after logging, so a failed subscription makes the constructor fail
                // instead of leaving a form that never receives results.
                throw;
            }
        }

        /// <summary>
        /// [プロパティ]デリゲート（イベント）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Control updates go through Invoke so they run on the UI thread, whichever thread
            // raises the event. Codes 101 to 103 open a wait dialog, 1 and 12 to 15 report the
            // file check, and 80 to 99 and any unlisted code end the form.
            switch (e.DelegateNumber)
            {
                // File check succeeded: the four values from the view model are shown and
                // migration is allowed. Invoke waits for the UI work, so the wait dialog closes
                // only after the fields are filled.
                case 1:
                    Invoke((MethodInvoker)delegate
                    {
                        ShowFileInformation();
                        EnableMigrationButton(true);
                    });

                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    break;

                //選択ファイルが存在しない場合
                case 12:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        // Cases 12 and 13 clear the other three fields and show the message in red
                        // bold; cases 14 and 15 below use normal style.
                        SetFileInformation("選択したファイルは存在しません。", "", "", "", true);
                    });
                    break;

                //選択ファイル名が規則に沿っていない場合
                case 13:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("選択したファイル名は正しくありません。", "", "", "", true);
                    });
                    break;

                //選択ファイル名のバージョンが対象外の場合
                case 14:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        // The version the view model read is still shown, with a suffix marking it
                        // as not migratable, e.g. "2012" becomes "2012（移行対象外のバージョン）".
                        SetFileInformation(_viewModel.InformationValue01 + "（移行対象外のバージョン）", "", "", "", false);
                    });
                    break;

                //選択ファイルの読み込みで例外が発生した場合
                case 15:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("ファイル情報取得時にエラーが発生しました。", "", "", "", false);
                    });
                    break;

                //移行完了の場合
                case 80:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        // Both messages are modal, so CloseWithEndApplication runs only after the
                        // user has dismissed I0055 and then I0017.
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0055"); //移行が完了しました。
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");
                        CloseWithEndApplication();
                    });
                    break;

                //エラーコード付きのエラーの場合
                case 90:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        var errorMsg = ApplicationCommon.GetMessageString("E0019");
                        // The error code carried in DelegateString follows the E0019 text after a
                        // blank line, e.g. "...\n\nエラーコード（ABC）" for DelegateString "ABC".
                        errorMsg += "\n\nエラーコード（" + e.DelegateString + "）";
                        ApplicationCommon.MessageBoxError(this, errorMsg);
                        CloseWithEndApplication();
                    });
                    break;

                //一時ファイル削除
                case 91:
                    //一時ファイルの削除でエラーが発生
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "W0140"); //作成した一時ファイルの削除に失敗しました。
                        // As with cases 80, 90 and 99, CloseWithEndApplication stores false under
                        // CancelMigration before closing.
                        CloseWithEndApplication();
                    });
                    break;

                case 99:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        // Shows message I0018 and then ends the form like the other terminal
                        // codes.
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0018");
                        CloseWithEndApplication();
                    });
                    break;

                //移行元データの確認中
                case 101:
                    // The raising thread only starts a thread and returns. That thread marshals
                    // OpenWaitDialog onto the UI thread, so the dialog opens when the UI thread
                    // next processes messages and not inside this callback.
                    var confirmThread = new Thread(() =>
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            BrisaTra.CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
                        });
                    });
                    // A background thread does not keep the process alive if the application exits
                    // while it waits on Invoke.
                    confirmThread.IsBackground = true;
                    confirmThread.Start();
                    break;

                //移行処理の実行中
                case 102:
                    var migrationThread = new Thread(() =>
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            BrisaTra.CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
                        });
                    });
                    migrationThread.IsBackground = true;
                    migrationThread.Start();
                    break;

                //ファイルの削除処理の実行中
                case 103:
                    var deleteThread = new Thread(() =>
                    {
                        Invoke((MethodInvoker)delegate
                        {
                            BrisaTra.CommonTools.OpenWaitDialog(this, "ファイルの削除処理を実行しています...");
                        });
                    });
                    deleteThread.IsBackground = true;
                    deleteThread.Start();
                    break;

                //その他のエラーの場合
                default:
                    //ロード中ポップアップを閉じる
                    BrisaTra.CommonTools.CloseWaitDialog();
                    // Any code not listed above, e.g. 2 or 100, shows warning E0001 and closes the
                    // form.
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                        CloseWithEndApplication();
                    });
                    break;
            }
        }

        /// <summary>
        /// ファイルの選択を表示する
        /// </summary>
        private void SelectFile()
        {
            // The dialog starts on the current user's desktop folder.
            var appDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // The filter allows only a file with exactly this executable name, and CheckFileExists
            // stops the dialog from returning a path that does not exist.
            var dialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = appDirectory,
                FilterIndex = 1,
                Title = "「就労実績報告作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = "実行ファイル|就労実績報告作成ツール.exe"
            };

            // On cancel the text box is left untouched, so no new file check is triggered.
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                uiTextFileName.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// 情報を表示する
        /// </summary>
        private void ShowFileInformation()
        {
            //ファイル情報を表示する
            SetFileInformation(_viewModel.InformationValue01, _viewModel.InformationValue02, _viewModel.InformationValue03, _viewModel.InformationValue04, false);
        }

        /// <summary>
        /// 「移行開始」ボタンを選択可/不可にする
        /// </summary>
        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// ファイル情報をラベルに表示する
        /// </summary>
        private void SetFileInformation(string version = "", string companyName = "", string latestDate = "",
            string fileSize = "", bool redBold = false)
        {
            // Omitted arguments default to empty strings, so any field not passed is cleared.
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;

            // Only the first field is styled. A new Font built from the current one keeps its
            // family and size and changes only the style.
            if (redBold)
            {
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Bold);
                uiTextInformation01Value.ForeColor = Color.Red;
            }
            else
            {
                // Resetting here keeps an earlier red bold warning from carrying over to a
                // successful result.
                uiTextInformation01Value.Font = new Font(uiTextInformation01Value.Font, FontStyle.Regular);
                uiTextInformation01Value.ForeColor = _defaultForeColor;
            }
        }

        /// <summary>
        /// 「移行しない」ボタンのクリックに応じて、ウィンドウ表示状態を調整
        /// </summary>
        private bool CloseWithCancelMigration()
        {
            // 処理終了の確認ダイアログ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027") == DialogResult.No)
            {
                // Returning false makes Migration2108Form_FormClosing cancel the close, so the
                // form stays open.
                return false;
            }

            _cancelMigration = true;
            // Map must be assigned by whoever opens the form before it closes, because Put is
            // called on it directly.
            Map.Put(CancelMigration, _cancelMigration);
            return true;
        }

        /// <summary>
        /// 「アプリケーションを直接終了する」し、ウィンドウ表示状態を調整
        /// </summary>
        private void CloseWithEndApplication()
        {
            // False under CancelMigration records that the form ended through the migration flow,
            // not through the 移行しない confirmation.
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);

            //画面を閉じる
            Close();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container when disposing explicitly; base.Dispose
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers: Load and FormClosing on the form, TextChanged
        /// on the file-name box, drag events on the panel (the only control with AllowDrop) and the
        /// three button clicks. Tab order runs file select (1), file name (2), then migration start
        /// (3).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Migration2108Form));
            this.uiButtonCancel = new Button();
            this.uiLabelDescription = new Label();
            this.uiPanelDropDown = new Panel();
            this.uiTextFileName = new TextBox();
            this.uiLabelDropArea = new Label();
            this.uiButtonSelectFile = new Button();
            this.pictureBox1 = new PictureBox();
            this.label70 = new Label();
            this.uiButtonMigration = new Button();
            this.label1 = new Label();
            this.uiPictureBoxIcon = new PictureBox();
            this.uiTextInformation03Value = new TextBox();
            this.uiTextInformation02Value = new TextBox();
            this.uiTextInformation01Value = new TextBox();
            this.uiLabelInformation03Title = new Label();
            this.uiLabelInformation02Title = new Label();
            this.uiLabelInformation01Title = new Label();
            this.uiLabelContents = new Label();
            this.uiTextInformation04Value = new TextBox();
            this.uiLabelInformation04Title = new Label();
            this.uiPanelDropDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonCancel.Location = new Point(1106, 24);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Size = new Size(120, 40);
            this.uiButtonCancel.TabIndex = 100;
            this.uiButtonCancel.Text = "移行しない";
            this.uiButtonCancel.UseVisualStyleBackColor = true;
            this.uiButtonCancel.Click += new EventHandler(this.UiButtonCancel_Click);
            // 
            // uiLabelDescription
            // 
            this.uiLabelDescription.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDescription.Location = new Point(23, 24);
            this.uiLabelDescription.Name = "uiLabelDescription";
            this.uiLabelDescription.Size = new Size(979, 142);
            this.uiLabelDescription.TabIndex = 395;
            this.uiLabelDescription.Text = "Version 2103 または Version 2108から Version 2108 にデータを移行します。\r\n\r\n①\u3000ファイル選択ボタンをクリック後、移行元の 「\u3000\u3000 就労実績報告作成ツール」アイコンを選択してください。\r\n\r\n②\u3000ファイル内容がすべて表示されましたら、移行開始ボタンをクリックしてください。";
            // 
            // uiPanelDropDown
            // 
            this.uiPanelDropDown.AllowDrop = true;
            this.uiPanelDropDown.Controls.Add(this.uiTextFileName);
            this.uiPanelDropDown.Controls.Add(this.uiLabelDropArea);
            this.uiPanelDropDown.Controls.Add(this.uiButtonSelectFile);
            this.uiPanelDropDown.Controls.Add(this.pictureBox1);
            this.uiPanelDropDown.Location = new Point(60, 199);
            this.uiPanelDropDown.Name = "uiPanelDropDown";
            this.uiPanelDropDown.Size = new Size(476, 141);
            this.uiPanelDropDown.TabIndex = 0;
            this.uiPanelDropDown.DragDrop += new DragEventHandler(this.UiPanelDropDown_DragDrop);
            this.uiPanelDropDown.DragEnter += new DragEventHandler(this.UiPanelDropDown_DragEnter);
            // 
            // uiTextFileName
            // 
            this.uiTextFileName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextFileName.Location = new Point(160, 27);
            this.uiTextFileName.MaxLength = 1024;
            this.uiTextFileName.Name = "uiTextFileName";
            this.uiTextFileName.Size = new Size(276, 28);
            this.uiTextFileName.TabIndex = 2;
            this.uiTextFileName.TextChanged += new EventHandler(this.UiTextFileName_TextChanged);
            // 
            // uiLabelDropArea
            // 
            this.uiLabelDropArea.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelDropArea.Location = new Point(35, 75);
            this.uiLabelDropArea.Name = "uiLabelDropArea";
            this.uiLabelDropArea.Size = new Size(415, 51);
            this.uiLabelDropArea.TabIndex = 24;
            this.uiLabelDropArea.Text = "または、「就労実績報告作成ツール」アイコンをここへドラッグアンドドロップします";
            // 
            // uiButtonSelectFile
            // 
            this.uiButtonSelectFile.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFile.Location = new Point(14, 22);
            this.uiButtonSelectFile.Name = "uiButtonSelectFile";
            this.uiButtonSelectFile.Size = new Size(121, 37);
            this.uiButtonSelectFile.TabIndex = 1;
            this.uiButtonSelectFile.Text = "ファイル選択";
            this.uiButtonSelectFile.UseVisualStyleBackColor = true;
            this.uiButtonSelectFile.Click += new EventHandler(this.UiButtonSelectFile_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Resources.square_kadomaru_01;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(468, 131);
            this.pictureBox1.TabIndex = 18;
            this.pictureBox1.TabStop = false;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label70.Location = new Point(23, 229);
            this.label70.Name = "label70";
            this.label70.Size = new Size(31, 21);
            this.label70.TabIndex = 394;
            this.label70.Text = "①";
            // 
            // uiButtonMigration
            // 
            this.uiButtonMigration.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonMigration.Location = new Point(74, 403);
            this.uiButtonMigration.Name = "uiButtonMigration";
            this.uiButtonMigration.Size = new Size(121, 37);
            this.uiButtonMigration.TabIndex = 3;
            this.uiButtonMigration.Text = "移行開始";
            this.uiButtonMigration.UseVisualStyleBackColor = true;
            this.uiButtonMigration.Click += new EventHandler(this.UiButtonMigration_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(23, 411);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 21);
            this.label1.TabIndex = 394;
            this.label1.Text = "②";
            // 
            // uiPictureBoxIcon
            // 
            this.uiPictureBoxIcon.BackgroundImageLayout = ImageLayout.None;
            this.uiPictureBoxIcon.Image = ((Image)(resources.GetObject("uiPictureBoxIcon.Image")));
            this.uiPictureBoxIcon.Location = new Point(415, 64);
            this.uiPictureBoxIcon.Name = "uiPictureBoxIcon";
            this.uiPictureBoxIcon.Size = new Size(30, 30);
            this.uiPictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.uiPictureBoxIcon.TabIndex = 396;
            this.uiPictureBoxIcon.TabStop = false;
            // 
            // uiTextInformation03Value
            // 
            this.uiTextInformation03Value.BackColor = SystemColors.Control;
            this.uiTextInformation03Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation03Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation03Value.Location = new Point(834, 335);
            this.uiTextInformation03Value.Name = "uiTextInformation03Value";
            this.uiTextInformation03Value.ReadOnly = true;
            this.uiTextInformation03Value.Size = new Size(390, 21);
            this.uiTextInformation03Value.TabIndex = 13;
            // 
            // uiTextInformation02Value
            // 
            this.uiTextInformation02Value.BackColor = SystemColors.Control;
            this.uiTextInformation02Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation02Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation02Value.Location = new Point(834, 293);
            this.uiTextInformation02Value.Name = "uiTextInformation02Value";
            this.uiTextInformation02Value.ReadOnly = true;
            this.uiTextInformation02Value.Size = new Size(390, 21);
            this.uiTextInformation02Value.TabIndex = 12;
            // 
            // uiTextInformation01Value
            // 
            this.uiTextInformation01Value.BackColor = SystemColors.Control;
            this.uiTextInformation01Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation01Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation01Value.Location = new Point(834, 251);
            this.uiTextInformation01Value.Name = "uiTextInformation01Value";
            this.uiTextInformation01Value.ReadOnly = true;
            this.uiTextInformation01Value.Size = new Size(390, 21);
            this.uiTextInformation01Value.TabIndex = 11;
            // 
            // uiLabelInformation03Title
            // 
            this.uiLabelInformation03Title.AutoSize = true;
            this.uiLabelInformation03Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation03Title.Location = new Point(629, 338);
            this.uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            this.uiLabelInformation03Title.Size = new Size(136, 21);
            this.uiLabelInformation03Title.TabIndex = 403;
            this.uiLabelInformation03Title.Text = "最終更新日時";
            // 
            // uiLabelInformation02Title
            // 
            this.uiLabelInformation02Title.AutoSize = true;
            this.uiLabelInformation02Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation02Title.Location = new Point(629, 296);
            this.uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            this.uiLabelInformation02Title.Size = new Size(157, 21);
            this.uiLabelInformation02Title.TabIndex = 402;
            this.uiLabelInformation02Title.Text = "初回登録会社名";
            // 
            // uiLabelInformation01Title
            // 
            this.uiLabelInformation01Title.AutoSize = true;
            this.uiLabelInformation01Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation01Title.Location = new Point(629, 254);
            this.uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            this.uiLabelInformation01Title.Size = new Size(89, 21);
            this.uiLabelInformation01Title.TabIndex = 401;
            this.uiLabelInformation01Title.Text = "バージョン";
            // 
            // uiLabelContents
            // 
            this.uiLabelContents.AutoSize = true;
            this.uiLabelContents.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelContents.Location = new Point(629, 199);
            this.uiLabelContents.Name = "uiLabelContents";
            this.uiLabelContents.Size = new Size(110, 21);
            this.uiLabelContents.TabIndex = 400;
            this.uiLabelContents.Text = "ファイル内容";
            // 
            // uiTextInformation04Value
            // 
            this.uiTextInformation04Value.BackColor = SystemColors.Control;
            this.uiTextInformation04Value.BorderStyle = BorderStyle.None;
            this.uiTextInformation04Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextInformation04Value.Location = new Point(834, 377);
            this.uiTextInformation04Value.Name = "uiTextInformation04Value";
            this.uiTextInformation04Value.ReadOnly = true;
            this.uiTextInformation04Value.Size = new Size(390, 21);
            this.uiTextInformation04Value.TabIndex = 14;
            // 
            // uiLabelInformation04Title
            // 
            this.uiLabelInformation04Title.AutoSize = true;
            this.uiLabelInformation04Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelInformation04Title.Location = new Point(629, 380);
            this.uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            this.uiLabelInformation04Title.Size = new Size(110, 21);
            this.uiLabelInformation04Title.TabIndex = 405;
            this.uiLabelInformation04Title.Text = "ファイル容量";
            // 
            // Migration2108Form
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1264, 662);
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
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Migration2108Form";
            this.Text = "就労実績報告作成ツール - Version 2108 データ移行";
            this.FormClosing += new FormClosingEventHandler(this.Migration2108Form_FormClosing);
            this.Load += new EventHandler(this.Migration2108Form_Load);
            this.uiPanelDropDown.ResumeLayout(false);
            this.uiPanelDropDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
