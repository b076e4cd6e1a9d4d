/*
 * A Windows Forms dialog where the user picks the tool's executable, either with a file dialog or
 * by dragging it onto a panel, and starts moving its data. Each change to the path text is passed
 * to the view model, which checks the file and replies later through DelegatedEvent with a numeric
 * code. CallBackDelegatedEvent uses that code to fill or clear the five information boxes, enable
 * or disable the migration button, open or close the shared wait dialog, show result messages and
 * close the form. Closing is gated in FormClosing: after migration has started it closes freely,
 * otherwise the user must confirm, and the outcome is written to the caller-supplied Map under
 * CancelMigration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;
using NLog;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// Map must be assigned by whoever opens this form before it can close, because both close
    /// paths call Map.Put on it.
    /// </summary>
    public class Migration2207Form : Form
    {
        #region ==============================フィールド==============================

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// マップキー「移行キャンセル」
        /// </summary>
        public const string CancelMigration = "CancelMigration";

        /// <summary>
        /// インスタンスを新規作成する
        /// </summary>
        private readonly Migration2207FormViewModel _viewModel;

        /// <summary>
        /// 移行キャンセルからフォーム閉じる判別用
        /// </summary>
        private bool _cancelMigration;

        /// <summary>
        /// 移行フォームを閉じるかを制御
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// デフォルトのフォント色（赤色もあるため退避して使う）
        /// </summary>
        private System.Drawing.Color _defaultForeColor;

        private IContainer components;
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
        /// <summary>
        /// The five read-only value boxes, 01 to 05, sit beside the titles version, first
        /// registered company name, last update time, file size and selected file;
        /// SetFileInformation writes them in that order.
        /// </summary>
        private TextBox uiTextInformation03Value;
        private TextBox uiTextInformation02Value;
        private TextBox uiTextInformation01Value;
        private Label uiLabelInformation03Title;
        private Label uiLabelInformation02Title;
        private Label uiLabelInformation01Title;
        private Label uiLabelContents;
        private TextBox uiTextInformation04Value;
        private Label uiLabelInformation04Title;
        private Label uiLabelInformation05Title;
        private TextBox uiTextInformation05Value;

        #endregion

        #region ==============================プロパティ==============================

        /// <summary>
        /// 移行状態管理用のマップ
        /// </summary>
        public HashMap Map { get; set; }

        #endregion

        #region ==============================初期処理==============================

        /// <summary>
        /// 移行フォーム起動処理
        /// </summary>
        public Migration2207Form()
        {
            // Must run first: it creates the controls, and the next line reads
            // uiTextInformation01Value's colour, which is saved before any red styling so
            // SetFileInformation can restore it.
            InitializeComponent();

            // デフォルトのフォント色
            _defaultForeColor = uiTextInformation01Value.ForeColor;

            // ViewModelのインスタンスを生成
            _viewModel = new Migration2207FormViewModel();

            // VieWModel実行後に、ViewのDelegate処理を行えるように初期設定する
            InitializeDelegatedAction();
        }

        #endregion

        #region ==============================メソッド==============================

        #region フォーム側のメソッド

        /// <summary>
        /// フォームが表示された後に発生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Migration2207Form_Load(object sender, EventArgs e)
        {
            // The migration button starts disabled; only ShowFileInformation (delegate code 1)
            // enables it, so a valid file check has to succeed before migration can start.
            NLogger.Info("-> Migration2207Form.Migration2207Form_Load ");

            // 移行ボタンを未活性にしておく
            uiButtonMigration.Enabled = false;

            // ファイル選択ボタンにフォーカスを当てる
            // ※ドラッグ＆ドロップ操作を排除したい場合は、ファイル選択テキストボックスにフォーカスを当てる
            //    ※ただし、ドラッグ＆ドロップの説明文が記載されているが利用できない状態になる
            uiButtonSelectFile.Focus();
        }

        /// <summary>
        /// フォームを閉じる操作されているときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Migration2207Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close passes through here: the cancel button, the window's close box and
            // CloseWithEndApplication. If migration has not started, closing needs a Yes to C0027.
            // So even a close from the default branch of CallBackDelegatedEvent asks that
            // question, and a Yes then writes true back into Map.
            NLogger.Info("-> Migration2207Form.Migration2207Form_FormClosing ");

            // 完了時に閉じるフラグが立っている場合、そのまま閉じる
            if (_canCloseForm) return;

            // 移行キャンセルを行っている場合、そのまま閉じる
            if (CloseWithCancelMigration()) return;

            // 閉じるのをキャンセル
            e.Cancel = true;
        }

        /// <summary>
        /// 移行しないボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            // The confirmation and the Map update happen in FormClosing, not here.
            NLogger.Info("-> Migration2207Form.UiButtonCancel_Click ");

            // 移行フォームを閉じる
            Close();
        }

        /// <summary>
        /// ファイル選択ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            // Picking a file only fills the path box; the check itself starts from TextChanged.
            NLogger.Info("-> Migration2207Form.UiButtonSelectFile_Click ");

            // ファイル選択を行う
            SelectFile();
        }

        /// <summary>
        /// ファイル選択のテキストボックスのテキスト変更時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // 移行開始ボタンを有効化
            if (uiTextFileName.Text.Length > 0)
            {
                // ファイル情報表示
                _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
                // Returns without touching the boxes or the button; the file details arrive later
                // through DelegatedEvent (code 1 or 12–15). TextChanged fires on every edit, so
                // each keystroke typed into the box starts a new check, and clearing the box
                // resets the information with the default style.
                return;
            }

            // ファイル情報初期化
            SetFileInformation("", "", "", "", "");
        }

        /// <summary>
        /// ドラッグ＆ドロップ回で領域にドラッグされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted.
            NLogger.Info("-> Migration2207Form.UiPanelDropDown_DragEnter ");

            // For any other data the effect stays None, so DragDrop is not raised for it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// ドラッグ＆ドロップ回で領域にドロップされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Migration2207Form.UiPanelDropDown_DragDrop ");

            // The view model pulls the path out of the drop data. Setting Text raises TextChanged,
            // so a dropped file goes through the same check as one picked in the dialog.
            string fileDropPathName = _viewModel.GetFilePathWithFileDrop(e);
            uiTextFileName.Text = fileDropPathName;
        }

        /// <summary>
        /// 移行開始ボタン押下時処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            // On No nothing changes and the button stays enabled. On Yes the start time is stored
            // before EventRunMigration is called, and _canCloseForm is set once that call returns.
            // Later closes from result codes 80, 81, 90 and 92 then skip the C0027 question.
            NLogger.Info("-> Migration2207Form.UiButtonMigration_Click ");

            // 移行確認メッセージ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") == DialogResult.Yes)
            {
                // 移行開始の日時を保持しておく
                _viewModel.MigrationStartDateTime = DateTime.Now;

                // 移行処理を開始
                _viewModel.EventRunMigration(uiTextFileName.Text);

                // 移行フォームは閉じれるように入れておく
                _canCloseForm = true;
            }
        }

        #endregion

        #region Delegate系のメソッド

        /// <summary>
        /// ViewModelにて実行後に、ViewのDelegate処理を行うように設定する
        /// </summary>
        private void InitializeDelegatedAction()
        {
            // If subscribing fails, the error is logged and rethrown, so the constructor fails and
            // no form is returned.
            try
            {
                // ViewModelの移行アクションが完了後に、Delegateで指定したメソッドを実行
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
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
        /// Delegateで指定したメソッド
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Codes handled: 1 means the file check succeeded; 12–15 mean the file can't be
            // migrated (the button stays disabled); 80, 81, 90 and 92 are final outcomes that end
            // in closing the form; 101–104 open a wait dialog; anything else shows an error and
            // closes. Form work goes through Invoke so it runs on the form's thread whichever
            // thread raised the event.
            switch (e.DelegateNumber)
            {
                // The information is shown before the wait dialog opened for code 101 is closed.
                case 1:
                    // ファイル情報を更新する
                    Invoke(new MethodInvoker(ShowFileInformation));
                    BrisaTra.CommonTools.CloseWaitDialog();
                    break;

                // 移行ボタンが押せないタイプのメッセージ表示
                case 12:
                    // Code 12 means the file does not exist, 13 a wrong file name, 14 a version
                    // outside the migration range, and 15 an error while reading the file
                    // information.
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeOneWithEnableStatus));
                    break;

                case 13:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeTwoWithEnableStatus));
                    break;

                case 14:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeThreeWithEnableStatus));
                    break;

                case 15:
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeFourWithEnableStatus));
                    break;

                // Successful migration: two information messages, then close.
                case 80:
                    // メッセージを表示する（移行完了メッセージの押下後にアプリケーション終了）
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeFiveAndClose));
                    break;

                // Migration skipped because source and target are the same environment: warning
                // W0400, then close.
                case 81:
                    // メッセージを表示する（同一環境のため移行しない）
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeSixAndClose));
                    break;

                case 90:
                    // メッセージを表示する（移行に失敗しました）
                    BrisaTra.CommonTools.CloseWaitDialog();
                    // The lambda captures e so its DelegateString can be shown as the error code.
                    Invoke(new MethodInvoker(() => ShowMessageActionModeSevenAndClose(e)));
                    break;

                case 92:
                    // メッセージを表示する（移行中の想定不可エラーが発生しました）
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeEightAndClose));
                    break;

                // A new thread lets this handler return at once; that thread then marshals
                // OpenWaitDialog onto the form's thread with Invoke. IsBackground stops it from
                // keeping the process alive.
                case 101:
                    // スレッドで別メソッドを起動する
                    var myThreadOpenWaitDialog = new System.Threading.Thread(ThreadOpenWaitDialogMethod) { IsBackground = true };
                    myThreadOpenWaitDialog.Start();
                    break;

                // Codes 102–104 close the current wait dialog before opening a new one with that
                // stage's text.
                case 102:
                    BrisaTra.CommonTools.CloseWaitDialog();

                    //スレッドで別メソッドを起動する
                    var myThreadMigrationVersion1 = new System.Threading.Thread(ThreadOpenWaitDialogMethodRunVersion2101) { IsBackground = true };
                    myThreadMigrationVersion1.Start();
                    break;

                case 103:
                    BrisaTra.CommonTools.CloseWaitDialog();

                    // スレッドで別メソッドを起動する
                    var myThreadMigrationVersion2 = new System.Threading.Thread(ThreadOpenWaitDialogMethodRunVersion2201) { IsBackground = true };
                    myThreadMigrationVersion2.Start();
                    break;

                case 104:
                    BrisaTra.CommonTools.CloseWaitDialog();

                    // スレッドで別メソッドを起動する
                    var myThreadMigrationVersion3 = new System.Threading.Thread(ThreadOpenWaitDialogMethodRunVersion2207) { IsBackground = true };
                    myThreadMigrationVersion3.Start();
                    break;

                // Invoke waits until the modal warning is dismissed, so the form closes only after
                // the user has seen it.
                default:
                    // メッセージを表示する（想定外のエラーが発生しました）
                    BrisaTra.CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowMessageActionModeError));

                    // アプリケーションを再起動
                    CloseWithEndApplication();
                    break;
            }
        }

        #endregion

        #region スレッド系のメソッド

        /// <summary>
        /// 待機中のWAITフォームの実行
        /// ※スレッドで別メソッドを起動するために必要
        /// </summary>
        private void ThreadOpenWaitDialogMethod()
        {
            // Runs on the background thread started for code 101 and hands the dialog work back to
            // the form's thread.
            Invoke(new MethodInvoker(OpenWaitDialog));
        }

        /// <summary>
        /// Thread body for code 102.
        /// </summary>
        private void ThreadOpenWaitDialogMethodRunVersion2101()
        {
            Invoke(new MethodInvoker(OpenWaitDialogRunVersion2101));
        }

        /// <summary>
        /// Thread body for code 103.
        /// </summary>
        private void ThreadOpenWaitDialogMethodRunVersion2201()
        {
            Invoke(new MethodInvoker(OpenWaitDialogRunVersion2201));
        }

        /// <summary>
        /// Thread body for code 104.
        /// </summary>
        private void ThreadOpenWaitDialogMethodRunVersion2207()
        {
            Invoke(new MethodInvoker(OpenWaitDialogRunVersion2207));
        }

        #endregion

        #region 処理モード系のメソッド

        /// <summary>
        /// ファイルを指定する（ファイル選択）
        /// </summary>
        private void SelectFile()
        {
            // The dialog opens on the desktop, and RestoreDirectory puts the process's current
            // directory back after the dialog closes.
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // 指定する拡張子
            var fileOpenDialog = new OpenFileDialog
            {
                FileName = @"",
                InitialDirectory = desktop,
                FilterIndex = 1,
                Title = @"「就労実績報告作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };
            // The filter pattern is one exact file name, so only files with that name are listed.
            fileOpenDialog.Filter = @"実行ファイル|就労実績報告作成ツール.exe";

            // On OK the path is put in the box, which starts the check through TextChanged; on
            // Cancel the current path is kept.
            if (fileOpenDialog.ShowDialog() == DialogResult.OK)
            {
                uiTextFileName.Text = fileOpenDialog.FileName;
            }
        }

        /// <summary>
        /// ファイル情報を画面に表示する
        /// </summary>
        private void ShowFileInformation()
        {
            // テキストボックスの色を黒にする
            SetFileInformation(_viewModel.InformationValue01, _viewModel.InformationValue02, _viewModel.InformationValue03, _viewModel.InformationValue04, _viewModel.InformationValue05);

            // 移行開始ボタン
            EnableMigrationButton(true);
        }

        /// <summary>
        /// 移行開始ボタンを使用可能とする（事前情報取得まで移行開始ボタンは押せない仕様としている）
        /// </summary>
        private void EnableMigrationButton(bool enable)
        {
            // Called from the form's thread only, through the Invoke calls in
            // CallBackDelegatedEvent.
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// 移行開始ボタンが押せないタイプのメッセージ表示
        /// </summary>
        private void ShowMessageActionModeOneWithEnableStatus()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // ファイル情報を表示する
            SetFileInformation("選択したファイルは存在しません。", "", "", "", "", true);
        }

        /// <summary>
        /// Shown for code 13 in red bold, with the other four boxes cleared.
        /// </summary>
        private void ShowMessageActionModeTwoWithEnableStatus()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // ファイル情報を表示する
            SetFileInformation("選択したファイル名は正しくありません。", "", "", "", "", true);
        }

        /// <summary>
        /// Shown for code 14. The view model's version text gets a "not a migration target" note;
        /// redBold stays false, so the normal style is used.
        /// </summary>
        private void ShowMessageActionModeThreeWithEnableStatus()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // ファイル情報を表示する
            SetFileInformation(_viewModel.InformationValue01 + "（移行対象外のバージョン）");
        }

        /// <summary>
        /// Shown for code 15 in the normal style, with the other boxes cleared.
        /// </summary>
        private void ShowMessageActionModeFourWithEnableStatus()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // ファイル情報を表示する
            SetFileInformation("ファイル情報取得時にエラーが発生しました。");
        }

        /// <summary>
        /// 待機中のWAITフォームの実行準備
        /// </summary>
        private void OpenWaitDialog()
        {
            // Opened for code 101 while the source data is being checked.
            BrisaTra.CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
        }

        /// <summary>
        /// Opened for code 102 with a general progress message.
        /// </summary>
        private void OpenWaitDialogRunVersion2101()
        {
            BrisaTra.CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
        }

        /// <summary>
        /// Code 103 uses the row variant of the wait dialog with the value 2.
        /// </summary>
        private void OpenWaitDialogRunVersion2201()
        {
            BrisaTra.CommonTools.OpenWaitDialogRow(this, "バージョン2201への移行処理を実行しています...", 2);
        }

        /// <summary>
        /// Code 104 uses the same row variant with the value 2.
        /// </summary>
        private void OpenWaitDialogRunVersion2207()
        {
            BrisaTra.CommonTools.OpenWaitDialogRow(this, "バージョン2207への移行処理を実行しています...", 2);
        }

        /// <summary>
        /// 完全終了のメッセージを表示する（移行完了メッセージの押下後にアプリケーション終了）
        /// </summary>
        private void ShowMessageActionModeFiveAndClose()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // メッセージを表示する（完全パワーアップバージョンが移行完了しました。）
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0055");

            // メッセージを表示する（アプリケーションを再起動します。）
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");

            // アプリケーションを再起動
            CloseWithEndApplication();
        }

        /// <summary>
        /// メッセージを表示する（移行をキャンセル）
        /// </summary>
        private void ShowMessageActionModeSixAndClose()
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // メッセージを表示する
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0400");

            // アプリケーションを再起動
            CloseWithEndApplication();
        }

        /// <summary>
        /// メッセージを表示する（移行に失敗しました）
        /// ※Exceptionキャッチ時に内容をメッセージに表示する
        /// </summary>
        private void ShowMessageActionModeSevenAndClose(BaseViewModel.MyEventArgs e)
        {
            // 移行開始ボタン
            EnableMigrationButton(false);

            // エラーコードを取得
            var messages = ApplicationCommon.GetMessageString("E0019") + "\n\nエラーコード（" + e.DelegateString + "）";
            // The message is the E0019 text plus the code carried in DelegateString, for example
            // the E0019 text followed by "エラーコード（…）".
            ApplicationCommon.MessageBoxError(this, messages);

            // アプリケーションを再起動
            CloseWithEndApplication();
        }

        /// <summary>
        /// メッセージを表示する
        /// ※想定不可エラーのため詳細記載はしない
        /// </summary>
        private void ShowMessageActionModeEightAndClose()
        {
            // メッセージを表示する（一部データ移行に失敗しました。）
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0467");

            // アプリケーションを再起動
            CloseWithEndApplication();
        }

        /// <summary>
        /// メッセージを表示する（想定外のエラー）
        /// </summary>
        private void ShowMessageActionModeError()
        {
            // メッセージを表示する
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
        }

        #endregion

        #region 単機能系のメソッド

        /// <summary>
        /// ファイル情報をテキストボックスセットする
        /// </summary>
        private void SetFileInformation(string version = @"", string companyName = @"", string latestDate = @"", string fileSize = @"", string fileType = @"", bool redBold = false)
        {
            // All five boxes are overwritten on every call; the empty-string defaults mean a call
            // with one argument clears the other four.
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
            uiTextInformation05Value.Text = fileType;

            // 赤色太字表記
            if (redBold)
            {
                // Only box 01 is ever styled. A new Font is built from the current one with just
                // Bold, which replaces the whole previous style.
                uiTextInformation01Value.Font = new System.Drawing.Font(uiTextInformation01Value.Font, System.Drawing.FontStyle.Bold);
                uiTextInformation01Value.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                // The Regular branch undoes an earlier red bold, so a later successful check shows
                // the version normally.
                uiTextInformation01Value.Font = new System.Drawing.Font(uiTextInformation01Value.Font, System.Drawing.FontStyle.Regular);
                // Restores the colour saved in the constructor rather than assuming black.
                uiTextInformation01Value.ForeColor = _defaultForeColor;
            }
        }

        /// <summary>
        /// 移行キャンセルを処理を行い、フォームクローズを行う
        /// </summary>
        /// <returns></returns>
        private bool CloseWithCancelMigration()
        {
            // No returns false, and FormClosing then cancels the close, leaving the form open.
            if (System.Windows.Forms.DialogResult.No == ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027")) return false;

            // 移行キャンセル時は、移行画面呼出前にMapに格納しておいたフラグをtrueにする
            _cancelMigration = true;
            // Overwrites the CancelMigration entry so the caller can see the user gave up on
            // migrating.
            Map.Put(CancelMigration, _cancelMigration);

            return true;
        }

        /// <summary>
        /// アプリケーションの終了を行う
        /// </summary>
        private void CloseWithEndApplication()
        {
            // 情報取得成功した場合は、移行キャンセルフラグを戻しておく
            _cancelMigration = false;
            // Writes false under the same key, so after a result or error close the caller does
            // not treat it as a user cancel.
            Map.Put(CancelMigration, _cancelMigration);

            // Goes through FormClosing. After migration has started, _canCloseForm lets it close
            // at once; before that, the C0027 question is still asked.
            Close();
        }

        #endregion

        #endregion

        #region ==============================画面レイアウト==============================

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Frees the designer container's components only on an explicit Dispose, not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base Form then releases the controls and the window handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Migration2207Form));
            uiButtonCancel = new Button();
            uiLabelDescription = new Label();
            uiPanelDropDown = new Panel();
            uiTextFileName = new TextBox();
            uiLabelDropArea = new Label();
            uiButtonSelectFile = new Button();
            pictureBox1 = new PictureBox();
            label70 = new Label();
            uiButtonMigration = new Button();
            label1 = new Label();
            uiPictureBoxIcon = new PictureBox();
            uiTextInformation03Value = new TextBox();
            uiTextInformation02Value = new TextBox();
            uiTextInformation01Value = new TextBox();
            uiLabelInformation03Title = new Label();
            uiLabelInformation02Title = new Label();
            uiLabelInformation01Title = new Label();
            uiLabelContents = new Label();
            uiTextInformation04Value = new TextBox();
            uiLabelInformation04Title = new Label();
            uiLabelInformation05Title = new Label();
            uiTextInformation05Value = new TextBox();
            uiPanelDropDown.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(uiPictureBoxIcon)).BeginInit();
            SuspendLayout();
            //
            // uiButtonCancel
            //
            uiButtonCancel.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiButtonCancel.Location = new Point(1106, 24);
            uiButtonCancel.Name = "uiButtonCancel";
            uiButtonCancel.Size = new Size(120, 40);
            uiButtonCancel.TabIndex = 100;
            uiButtonCancel.Text = "移行しない";
            uiButtonCancel.UseVisualStyleBackColor = true;
            uiButtonCancel.Click += new EventHandler(UiButtonCancel_Click);
            //
            // uiLabelDescription
            //
            uiLabelDescription.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelDescription.Location = new Point(23, 24);
            uiLabelDescription.Name = "uiLabelDescription";
            uiLabelDescription.Size = new Size(979, 142);
            uiLabelDescription.TabIndex = 395;
            uiLabelDescription.Text = "Version 2103 以降から Version 2207 までのデータを Version 2207 にデータを移行します。\r\n\r\n①\u3000ファイル選択ボタンをクリック後、移行元の 「\u3000\u3000 就労実績報告作成ツール」アイコンを選択してください。\r\n\r\n②\u3000ファイル内容がすべて表示されましたら、移行開始ボタンをクリックしてください。";
            //
            // uiPanelDropDown
            //
            uiPanelDropDown.AllowDrop = true;
            uiPanelDropDown.Controls.Add(uiTextFileName);
            uiPanelDropDown.Controls.Add(uiLabelDropArea);
            uiPanelDropDown.Controls.Add(uiButtonSelectFile);
            uiPanelDropDown.Controls.Add(pictureBox1);
            uiPanelDropDown.Location = new Point(60, 199);
            uiPanelDropDown.Name = "uiPanelDropDown";
            uiPanelDropDown.Size = new Size(476, 141);
            uiPanelDropDown.TabIndex = 0;
            uiPanelDropDown.DragDrop += new DragEventHandler(UiPanelDropDown_DragDrop);
            uiPanelDropDown.DragEnter += new DragEventHandler(UiPanelDropDown_DragEnter);
            //
            // uiTextFileName
            //
            uiTextFileName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextFileName.Location = new Point(160, 27);
            uiTextFileName.MaxLength = 1024;
            uiTextFileName.Name = "uiTextFileName";
            uiTextFileName.Size = new Size(276, 28);
            uiTextFileName.TabIndex = 2;
            uiTextFileName.TextChanged += new EventHandler(UiTextFileName_TextChanged);
            //
            // uiLabelDropArea
            //
            uiLabelDropArea.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelDropArea.Location = new Point(35, 75);
            uiLabelDropArea.Name = "uiLabelDropArea";
            uiLabelDropArea.Size = new Size(415, 51);
            uiLabelDropArea.TabIndex = 24;
            uiLabelDropArea.Text = "または、「就労実績報告作成ツール」アイコンをここへドラッグアンドドロップします";
            //
            // uiButtonSelectFile
            //
            uiButtonSelectFile.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiButtonSelectFile.Location = new Point(14, 22);
            uiButtonSelectFile.Name = "uiButtonSelectFile";
            uiButtonSelectFile.Size = new Size(121, 37);
            uiButtonSelectFile.TabIndex = 1;
            uiButtonSelectFile.Text = "ファイル選択";
            uiButtonSelectFile.UseVisualStyleBackColor = true;
            uiButtonSelectFile.Click += new EventHandler(UiButtonSelectFile_Click);
            //
            // pictureBox1
            //
            pictureBox1.Image = Properties.Resources.square_kadomaru_01;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(468, 131);
            pictureBox1.TabIndex = 18;
            pictureBox1.TabStop = false;
            //
            // label70
            //
            label70.AutoSize = true;
            label70.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            label70.Location = new Point(23, 229);
            label70.Name = "label70";
            label70.Size = new Size(31, 21);
            label70.TabIndex = 394;
            label70.Text = "①";
            //
            // uiButtonMigration
            //
            uiButtonMigration.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiButtonMigration.Location = new Point(74, 403);
            uiButtonMigration.Name = "uiButtonMigration";
            uiButtonMigration.Size = new Size(121, 37);
            uiButtonMigration.TabIndex = 3;
            uiButtonMigration.Text = "移行開始";
            uiButtonMigration.UseVisualStyleBackColor = true;
            uiButtonMigration.Click += new EventHandler(UiButtonMigration_Click);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            label1.Location = new Point(23, 411);
            label1.Name = "label1";
            label1.Size = new Size(31, 21);
            label1.TabIndex = 394;
            label1.Text = "②";
            //
            // uiPictureBoxIcon
            //
            uiPictureBoxIcon.BackgroundImageLayout = ImageLayout.None;
            uiPictureBoxIcon.Image = ((Image)(resources.GetObject("uiPictureBoxIcon.Image")));
            uiPictureBoxIcon.Location = new Point(415, 64);
            uiPictureBoxIcon.Name = "uiPictureBoxIcon";
            uiPictureBoxIcon.Size = new Size(30, 30);
            uiPictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            uiPictureBoxIcon.TabIndex = 396;
            uiPictureBoxIcon.TabStop = false;
            //
            // uiTextInformation03Value
            //
            uiTextInformation03Value.BackColor = SystemColors.Control;
            uiTextInformation03Value.BorderStyle = BorderStyle.None;
            uiTextInformation03Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextInformation03Value.Location = new Point(834, 335);
            uiTextInformation03Value.Name = "uiTextInformation03Value";
            uiTextInformation03Value.ReadOnly = true;
            uiTextInformation03Value.Size = new Size(390, 21);
            uiTextInformation03Value.TabIndex = 13;
            uiTextInformation03Value.TabStop = false;
            //
            // uiTextInformation02Value
            //
            uiTextInformation02Value.BackColor = SystemColors.Control;
            uiTextInformation02Value.BorderStyle = BorderStyle.None;
            uiTextInformation02Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextInformation02Value.Location = new Point(834, 293);
            uiTextInformation02Value.Name = "uiTextInformation02Value";
            uiTextInformation02Value.ReadOnly = true;
            uiTextInformation02Value.Size = new Size(390, 21);
            uiTextInformation02Value.TabIndex = 12;
            uiTextInformation02Value.TabStop = false;
            //
            // uiTextInformation01Value
            //
            uiTextInformation01Value.BackColor = SystemColors.Control;
            uiTextInformation01Value.BorderStyle = BorderStyle.None;
            uiTextInformation01Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextInformation01Value.Location = new Point(834, 251);
            uiTextInformation01Value.Name = "uiTextInformation01Value";
            uiTextInformation01Value.ReadOnly = true;
            uiTextInformation01Value.Size = new Size(390, 21);
            uiTextInformation01Value.TabIndex = 11;
            uiTextInformation01Value.TabStop = false;
            //
            // uiLabelInformation03Title
            //
            uiLabelInformation03Title.AutoSize = true;
            uiLabelInformation03Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelInformation03Title.Location = new Point(629, 338);
            uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            uiLabelInformation03Title.Size = new Size(136, 21);
            uiLabelInformation03Title.TabIndex = 403;
            uiLabelInformation03Title.Text = "最終更新日時";
            //
            // uiLabelInformation02Title
            //
            uiLabelInformation02Title.AutoSize = true;
            uiLabelInformation02Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelInformation02Title.Location = new Point(629, 296);
            uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            uiLabelInformation02Title.Size = new Size(157, 21);
            uiLabelInformation02Title.TabIndex = 402;
            uiLabelInformation02Title.Text = "初回登録会社名";
            //
            // uiLabelInformation01Title
            //
            uiLabelInformation01Title.AutoSize = true;
            uiLabelInformation01Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelInformation01Title.Location = new Point(629, 254);
            uiLabelInformation01Title.Name = "uiLabelInformation01Title";
            uiLabelInformation01Title.Size = new Size(89, 21);
            uiLabelInformation01Title.TabIndex = 401;
            uiLabelInformation01Title.Text = "バージョン";
            //
            // uiLabelContents
            //
            uiLabelContents.AutoSize = true;
            uiLabelContents.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelContents.Location = new Point(629, 199);
            uiLabelContents.Name = "uiLabelContents";
            uiLabelContents.Size = new Size(110, 21);
            uiLabelContents.TabIndex = 400;
            uiLabelContents.Text = "ファイル内容";
            //
            // uiTextInformation04Value
            //
            uiTextInformation04Value.BackColor = SystemColors.Control;
            uiTextInformation04Value.BorderStyle = BorderStyle.None;
            uiTextInformation04Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextInformation04Value.Location = new Point(834, 377);
            uiTextInformation04Value.Name = "uiTextInformation04Value";
            uiTextInformation04Value.ReadOnly = true;
            uiTextInformation04Value.Size = new Size(390, 21);
            uiTextInformation04Value.TabIndex = 14;
            uiTextInformation04Value.TabStop = false;
            //
            // uiLabelInformation04Title
            //
            uiLabelInformation04Title.AutoSize = true;
            uiLabelInformation04Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelInformation04Title.Location = new Point(629, 380);
            uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            uiLabelInformation04Title.Size = new Size(110, 21);
            uiLabelInformation04Title.TabIndex = 405;
            uiLabelInformation04Title.Text = "ファイル容量";
            //
            // uiLabelInformation05Title
            //
            uiLabelInformation05Title.AutoSize = true;
            uiLabelInformation05Title.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiLabelInformation05Title.Location = new Point(629, 419);
            uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            uiLabelInformation05Title.Size = new Size(110, 21);
            uiLabelInformation05Title.TabIndex = 406;
            uiLabelInformation05Title.Text = "選択ファイル";
            //
            // uiTextInformation05Value
            //
            uiTextInformation05Value.BackColor = SystemColors.Control;
            uiTextInformation05Value.BorderStyle = BorderStyle.None;
            uiTextInformation05Value.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            uiTextInformation05Value.Location = new Point(834, 419);
            uiTextInformation05Value.Multiline = true;
            uiTextInformation05Value.Name = "uiTextInformation05Value";
            uiTextInformation05Value.ReadOnly = true;
            uiTextInformation05Value.Size = new Size(390, 42);
            uiTextInformation05Value.TabIndex = 407;
            uiTextInformation05Value.TabStop = false;
            //
            // Migration2207Form
            //
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1264, 662);
            Controls.Add(uiTextInformation05Value);
            Controls.Add(uiLabelInformation05Title);
            Controls.Add(uiTextInformation04Value);
            Controls.Add(uiLabelInformation04Title);
            Controls.Add(uiTextInformation03Value);
            Controls.Add(uiTextInformation02Value);
            Controls.Add(uiTextInformation01Value);
            Controls.Add(uiLabelInformation03Title);
            Controls.Add(uiLabelInformation02Title);
            Controls.Add(uiLabelInformation01Title);
            Controls.Add(uiLabelContents);
            Controls.Add(uiPictureBoxIcon);
            Controls.Add(uiLabelDescription);
            Controls.Add(uiPanelDropDown);
            Controls.Add(uiButtonMigration);
            Controls.Add(label1);
            Controls.Add(label70);
            Controls.Add(uiButtonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Migration2207Form";
            Text = "就労実績報告作成ツール - Version 2207 データ移行";
            FormClosing += new FormClosingEventHandler(Migration2207Form_FormClosing);
            Load += new EventHandler(Migration2207Form_Load);
            uiPanelDropDown.ResumeLayout(false);
            uiPanelDropDown.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(uiPictureBoxIcon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
