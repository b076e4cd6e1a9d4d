/*
 * Lets the user pick the source executable with a file dialog or by dropping it on the panel, asks
 * the view model to check it, and then runs the migration on request. Every change to the file
 * name text calls EventConfirmMigrationData. The view model reports back through DelegatedEvent
 * with a numeric code, and CallBackDelegatedEvent turns each code into UI work: opening or closing
 * wait dialogs, showing the file details, enabling the start button, showing messages and closing
 * the form. _canCloseForm decides whether closing asks for confirmation. The Map entry under
 * CancelMigration records whether the user cancelled, so Map must be assigned before the form can
 * close through either close helper.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using RensaRix.Properties;
using NLog;
using BrisaTra;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// バージョン2010データ移行フォーム
    /// </summary>
    public partial class Migration2010Form : Form
    {
        #region プロパティ

        /// <summary>
        /// HashMapを転記先のフォームに渡すためのプロパティ
        /// </summary>
        public HashMap Map { get; set; }

        #endregion

        #region フィールド

        // ロガー
        private static readonly Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        // HashMapキー"CancelMigration"
        public const string CancelMigration = "CancelMigration";

        // ViewModel
        private readonly Migration2010FormViewModel _viewModel;

        // 移行をキャンセルしていることを示すフラグ
        private bool _cancelMigration;

        // フォームが閉じていいことを示すフラグ
        private bool _canCloseForm;

        #endregion

        #region メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Migration2010Form()
        {
            // Controls are built first so they exist before the view model is created and can call
            // back into the form.
            InitializeComponent();
            _viewModel = new Migration2010FormViewModel();
            _viewModel.Form = this;

            // Without this subscription no check or migration result would ever reach the screen.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// データ移行2010フォームのLoadイベント処理
        /// ファイル選択ボタンにフォーカスを設定し
        /// 移行開始ボタンの有効無効を制御する。
        /// </summary>
        private void Migration2010Form_Load(object sender, EventArgs e)
        {
            // The start button stays disabled until code 1 enables it, so a migration cannot start
            // before the source file has been checked.
            uiButtonMigration.Enabled = false;
            uiButtonSelectFile.Focus();
        }

        /// <summary>
        /// データ移行2010フォームフォームのFormClosingイベント。
        /// 移行をキャンセルするか確認ダイアログを表示して終了を確認する。
        /// </summary>
        /// <param name="sender">起動元</param>
        /// <param name="e">引数</param>
        private void Migration2010Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This flag is set only after the user confirms the migration with C0028, so closes
            // after that skip the C0027 cancel question.
            if (_canCloseForm)
            {
                return;
            }

            // A Yes to C0027 stores CancelMigration = true in Map and lets the close go ahead.
            if (CloseWithCancelMigration())
            {
                return;
            }
            // A No keeps the form open.
            e.Cancel = true;
        }

        /// <summary>
        /// 移行しないボタンをクリックしたとき、フォームを閉じる。
        /// </summary>
        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the cancel question is still asked unless _canCloseForm
            // is already true.
            Close();
        }

        /// <summary>
        /// ファイル選択ボタンクリック。OpenFileDialogで移行元を選択する。
        /// </summary>
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            SelectFile();
        }

        /// <summary>
        /// ファイル名テキスト変更イベント
        /// </summary>
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Runs on every text change, whether typed, set from the dialog or set by a drop, so
            // each keystroke starts a new check; the outcome comes back as a code to
            // CallBackDelegatedEvent.
            _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
        }

        /// <summary>
        /// PanelのDragEnterイベント
        /// ここにドロップすることを伝える
        /// </summary>
        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect; other data leaves the effect unchanged, so the
            // panel does not accept it.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// ドロップしたファイル名をファイル名入力欄に表示
        /// </summary>
        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            // Setting the text below raises TextChanged, which starts the same check as the file
            // dialog does.
            var fileName = _viewModel.GetFilePathWithFileDrop(e);
            uiTextFileName.Text = fileName;
        }

        /// <summary>
        /// 移行開始ボタンをクリック
        /// </summary>
        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            // The migration runs only after a Yes to C0028.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") == DialogResult.Yes)
            {
                _viewModel.EventRunMigration(uiTextFileName.Text);
                // The flag is set after EventRunMigration returns, so any later close skips the
                // cancel question.
                _canCloseForm = true;
            }
        }

        #region デリゲート関連

        /// <summary>
        /// メッセージ制御から各メッセージのコントロール処理を実装したデリゲートを呼ぶ
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Any failure is logged and rethrown, so the constructor fails instead of leaving
                // a form that never gets results.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e)
            {
                NLogger.Error(e.Message);
                NLogger.Trace(e.StackTrace);
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// CallBack：画面表示処理
        /// 引数で、又はローカルにデリゲートを作成してメッセージ制御からデリゲートを呼ぶ
        /// </summary>
        /// <param name="e">MyEventArgs</param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Codes 101, 102 and 103 open wait dialogs; 1 is a successful check; 12 to 15 are
            // check failures; 80 asks whether to delete the old files; 99 is success; 90 and 91
            // are errors; any other code falls to the default.
            switch (e.DelegateNumber)
            {
                case 101:
                    // 移行元データ確認中の待機ダイアログを表示する
                    var checkThread = new Thread(() =>
                    {
                        BeginInvoke((MethodInvoker) delegate
                        {
                            CommonTools.OpenWaitDialog(this, "移行元のデータを確認しています...");
                        });
                    });
                    checkThread.IsBackground = true;
                    checkThread.Start();
                    checkThread.Join();
                    break;
                // Success fills all four fields and enables the start button on the UI thread,
                // then closes the wait dialog.
                case 1:
                    Invoke((MethodInvoker) delegate
                    {
                        ShowFileInformation();

                        // 移行開始ボタンON
                        EnableMigrationButton(true);
                    });
                    CommonTools.CloseWaitDialog();
                    break;
                // For failures, only the first field gets the message and the other three are
                // cleared with empty strings; the start button is disabled so the bad file cannot
                // be migrated.
                case 12:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate { EnableMigrationButton(false); });
                    
                    // 情報テキストにエラー内容をセットする
                    Invoke((MethodInvoker)delegate
                    {
                        SetFileInformation("選択したファイルは存在しません。", "", "", "");
                    });
                    break;
                case 13:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate { EnableMigrationButton(false); });
                    
                    // 情報テキストにエラー内容をセットする
                    Invoke((MethodInvoker)delegate
                    {
                        SetFileInformation("選択したファイル名は正しくありません。", "", "", "");
                    });
                    break;
                case 14:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        // An unsupported version is shown with a suffix. For example,
                        // InformationValue01 "V" is shown as "V（移行対象外のバージョン）".
                        SetFileInformation($"{_viewModel.InformationValue01}（移行対象外のバージョン）", "", "", "");
                    });
                    break;
                case 15:
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("ファイル情報取得時にエラーが発生しました。" , "", "", "");
                    });
                    break;
                case 102:
                    // 移行処理中の待機ダイアログを表示する
                    var migrationThread = new Thread(() =>
                    {
                        Invoke((MethodInvoker) delegate
                        {
                            CommonTools.OpenWaitDialog(this, "移行処理を実行しています...");
                        });
                    });
                    migrationThread.IsBackground = true;
                    migrationThread.Start();
                    break;
                case 80:
                    // メッセージC0029：移行元データを削除するか確認する
                    CommonTools.CloseWaitDialog();
                    // Yes passes the same file name to EventRunDeleteOldFiles; No shows I0017 and
                    // closes with CancelMigration = false.
                    Invoke((MethodInvoker)delegate
                    {
                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0029") == DialogResult.Yes)
                        {
                            _viewModel.EventRunDeleteOldFiles(uiTextFileName.Text);
                        }
                        else
                        {
                            // 移行元データを削除せずに、データ移行処理を終了する。
                            EnableMigrationButton(false);
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");
                            CloseWithEndApplication();
                        }
                    });
                    break;
                case 103:
                    // ファイル削除中の待機ダイアログを表示する
                    var deleteThread = new Thread(() =>
                    {
                        Invoke((MethodInvoker) delegate
                        {
                            CommonTools.OpenWaitDialog(this, "ファイルの削除処理を実行しています...");
                        });
                    });
                    deleteThread.IsBackground = true;
                    deleteThread.Start();
                    break;
                case 99:
                    // メッセージI0018を表示して終了する
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0018");
                        CloseWithEndApplication();
                    });
                    break;
                case 90:
                    // メッセージE0019にエラーコードを付けて表示し終了する
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        var message = ApplicationCommon.GetMessageString("E0019");
                        // The code from DelegateString is added after a blank line. For example,
                        // "X1" produces the E0019 text, two newlines, then "エラーコード（X1）".
                        message = $"{message}\n\nエラーコード（{e.DelegateString}）";
                        ApplicationCommon.MessageBoxError(this, message);
                        CloseWithEndApplication();
                    });
                    break;
                case 91:
                    // メッセージW0140を表示して終了する
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "W0140");
                        CloseWithEndApplication();
                    });
                    break;
                default:
                    // Any code not listed closes the wait dialog, shows E0001 as a warning and
                    // closes the form.
                    CommonTools.CloseWaitDialog();
                    Invoke((MethodInvoker)delegate
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                        CloseWithEndApplication();
                    });
                    break;
            }
        }

        #endregion


        #region ユーザ定義

        /// <summary>
        /// OpenFileDialogで移行元を選択する
        /// </summary>
        private void SelectFile()
        {
            // The dialog starts at the desktop, and its filter matches only an executable with
            // that exact file name.
            var sFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var selectFileDialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = sFolder,
                FilterIndex = 1,
                Title = "「就労実績報告書作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true,
                Filter = "実行ファイル|就労実績報告作成ツール.exe"
            };

            // On Cancel the text is left unchanged, so no new check starts.
            if (selectFileDialog.ShowDialog() == DialogResult.OK)
            {
                uiTextFileName.Text = selectFileDialog.FileName;
            }
        }

        /// <summary>
        /// 選択した移行元の情報をフォームに表示する。
        /// </summary>
        private void ShowFileInformation()
        {
            // The order of the four values matches the version, company name, last update time and
            // file size rows.
            SetFileInformation(_viewModel.InformationValue01,
                _viewModel.InformationValue02, _viewModel.InformationValue03, _viewModel.InformationValue04);
        }

        /// <summary>
        /// 移行開始ボタンの表示、活性制御を行う
        /// </summary>
        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// 情報テキストをセット
        /// </summary>
        /// <param name="version">Version</param>
        /// <param name="companyName">会社名</param>
        /// <param name="latestDate">最終更新日時</param>
        /// <param name="fileSize">ファイル容量</param>
        private void SetFileInformation(string version = "", string companyName = "",
            string latestDate = "", string fileSize = "")
        {
            // The four read-only boxes sit beside the title labels in the same row order, and the
            // empty defaults clear any box not given a value.
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
        }

        /// <summary>
        /// 移行処理を中断して終了したときに変数を制御して終了する。
        /// </summary>
        /// <returns>終了確認結果（Trueの場合に終了する）</returns>
        private bool CloseWithCancelMigration()
        {
            // Returning false makes FormClosing set e.Cancel, so the form stays open.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027") == DialogResult.No)
            {
                return false;
            }
            _cancelMigration = true;
            // Map carries the result to whatever reads it after the form has closed.
            Map.Put(CancelMigration, _cancelMigration);
            return true;
        }


        /// <summary>
        /// 移行処理が終了したときに変数を制御して終了する。
        /// </summary>
        private void CloseWithEndApplication()
        {
            // False marks the migration as ended rather than cancelled. If _canCloseForm is still
            // false, Close asks C0027 in FormClosing, and a Yes replaces this entry with true.
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);
            Close();
        }

        #endregion

        #endregion
    }
}
