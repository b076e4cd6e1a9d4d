/*
 * Lets the user pick a source executable through a file dialog or by drag-and-drop, shows its
 * details, and then runs the migration and an optional deletion of old files. Every change to the
 * file-name box asks the view model to check the file. The view model answers by raising
 * DelegatedEvent with a number, and CallBackDelegatedEvent maps that number to a wait dialog, a
 * field update, a message or a close. The migration button stays disabled until a check succeeds.
 * Each close writes a flag into Map under CancelMigration: true when the user confirms cancelling,
 * false when the flow ends on its own.
 */
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using CommonUtil = BrisaTra.CommonTools;

namespace RensaRix.View.Ver2103
{
    public partial class Migration2103Form : Form
    {
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        private readonly Migration2103FormViewModel _viewModel;
        /// <summary>
        /// Key under which the close paths store the cancel flag in Map, so the code that opens
        /// this form can read the result back.
        /// </summary>
        public const string CancelMigration = "CancelMigration";
        private bool _cancelMigration;
        /// <summary>
        /// Must be assigned by the code that opens this form before it can close, because both
        /// close helpers write to it.
        /// </summary>
        public HashMap Map { get; set; }
        /// <summary>
        /// Set once a migration has been started; from then on FormClosing lets the form close
        /// without the cancel prompt.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// The controls must exist before the view model is built and subscribed, because the
        /// callbacks it raises touch them.
        /// </summary>
        public Migration2103Form()
        {
            InitializeComponent();

            _viewModel = new Migration2103FormViewModel { Form = this };
            InitializeDelegatedAction();
        }

        private void Migration2103Form_Load(object sender, EventArgs e)
        {
            // Stays disabled until the MigrationSuccess callback enables it, so a migration can
            // only start on a file that passed the check.
            uiButtonMigration.Enabled = false;
            uiButtonSelectFile.Focus();
        }

        private void Migration2103Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_canCloseForm)
            {
                return;
            }

            // A Yes answer to the cancel prompt lets the close proceed and records the cancel flag
            // as true; a No answer falls through and cancels the close.
            if (CloseWithCancelMigration())
            {
                return;
            }

            e.Cancel = true;
        }

        private void UiButtonCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so the user is asked to confirm before the form closes
            // unless a migration has already started.
            this.Close();
        }
        
        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            SelectFile();
        }
        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Runs for every change to the box, including each typed character and text set from
            // the dialog or a drop, so the displayed file details always follow the current text.
            _viewModel.EventConfirmMigrationData(uiTextFileName.Text);
        }

        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect; any other data keeps the default None effect,
            // so it is refused and DragDrop does not fire.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            var filePath = _viewModel.GetFilePathWithFileDrop(e);
            // Setting the text raises TextChanged, which starts the same check a dialog selection
            // does.
            uiTextFileName.Text = filePath;
        }

        private void UiButtonMigration_Click(object sender, EventArgs e)
        {
            if(ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0028") == DialogResult.Yes)
            {
                _viewModel.EventRunMigration(uiTextFileName.Text);
                // Set only after the user answers Yes and EventRunMigration returns; a No answer
                // leaves the form unchanged.
                _canCloseForm = true;
            }
        }

        private void InitializeDelegatedAction()
        {
            try
            {
                // Every status the view model reports arrives through this one handler.
                _viewModel.DelegatedEvent += new BaseViewModel.MyEventHandler(this.CallBackDelegatedEvent);
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown, so the constructor fails instead of
                // leaving a form that never receives callbacks.
                NLogger.Error(e.Message);
                NLogger.Trace(e.StackTrace);

                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Can be raised off the UI thread, so each branch that touches controls or shows a message
        /// goes through Invoke.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            var eNumber = e.DelegateNumber;

            switch (eNumber)
            {
                #region 移行元のデータを確認しています...
                case (int)Define.Define.DelegateEnum.MigrationMessageConfirm:
                    // This wait dialog is queued to the UI thread with BeginInvoke, so it opens
                    // before any later UI call from the confirmation, and this handler returns
                    // before the dialog appears. The other wait dialogs are opened from a
                    // background thread through Invoke; IsBackground keeps a waiting thread from
                    // holding the process open.
                    BeginInvoke(new MethodInvoker(ActionConfirmMigrationData));
                    break;
                #endregion 移行元のデータを確認しています...

                #region 正常に送信された時
                case (int)Define.Define.DelegateEnum.MigrationSuccess:
                    // Here the fields are filled and the button enabled before the wait dialog
                    // closes; the error branches close the dialog first.
                    Invoke(new MethodInvoker(() =>
                    {
                        ShowFileInformation();
                        EnableMigrationButton(true);
                    }));
                    CommonUtil.CloseWaitDialog();
                    break;
                #endregion 正常に送信された時

                #region ファイルが存在していない時
                case (int)Define.Define.DelegateEnum.MigrationMessageFileNotFound:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        // Calling with only the first argument clears the other three fields, so
                        // details from an earlier file are not left on screen.
                        SetFileInformation("選択したファイルは存在しません。");
                    }));
                    break;
                #endregion ファイルが存在していない時

                #region ファイル名が正しくない時
                case (int)Define.Define.DelegateEnum.MigrationMessageFileNameFormat:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("選択したファイル名は正しくありません。");
                    }));
                    break;
                #endregion ファイル名が正しくない時

                #region 移行対象外のバージョン
                case (int)Define.Define.DelegateEnum.MigrationMessageNotForMigration:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        // If InformationValue01 is 1.0, the version field shows 1.0（移行対象外のバージョン）
                        // and the other three fields are cleared.
                        SetFileInformation($"{_viewModel.InformationValue01}（移行対象外のバージョン）");
                    }));
                    break;
                #endregion 移行対象外のバージョン

                #region ファイル情報取得時にエラーが発生しました
                case (int)Define.Define.DelegateEnum.MigrationMessageErrorGetFileInformation:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        SetFileInformation("ファイル情報取得時にエラーが発生しました。");
                    }));
                    break;
                #endregion ファイル情報取得時にエラーが発生しました

                #region 移行処理を実行しています...
                case (int)Define.Define.DelegateEnum.MigrationMessageMigration:
                    // The worker only opens the wait dialog through Invoke, and this handler
                    // returns immediately after starting it.
                    var migrationRunWorker = new Thread(ActionMigrationMigration) { IsBackground = true };
                    migrationRunWorker.Start();
                    break;
                #endregion 移行処理を実行しています...

                #region 移行が正常に終了しました
                case (int)Define.Define.DelegateEnum.MigrationMessageCompleted:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // On Yes the form stays open until DeleteOldFileDone or ErrorDeleteOldFile
                        // closes it; on No it closes straight away with I0017.
                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0029") == DialogResult.Yes)
                        {
                            _viewModel.EventRunDeleteOldFiles(uiTextFileName.Text);
                        }
                        else
                        {
                            EnableMigrationButton(false);
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0017");
                            CloseWithEndApplication();
                        }
                    }));
                    break;
                #endregion 移行が正常に終了しました

                #region 削除処理を実行しています...
                case (int)Define.Define.DelegateEnum.DeleteOldFilesRun:
                    var deleteOldFilesRunWorker = new Thread(ActionDeleteOldFilesRun) { IsBackground = true };
                    deleteOldFilesRunWorker.Start();
                    break;
                #endregion 削除処理を実行しています...

                #region ご利用いただきありがとうございました
                case (int)Define.Define.DelegateEnum.DeleteOldFileDone:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0018");
                        CloseWithEndApplication();
                    }));
                    break;
                #endregion ご利用いただきありがとうございました

                #region 移行失敗
                case (int)Define.Define.DelegateEnum.ErrorProcess:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        var message = ApplicationCommon.GetMessageString("E0019");
                        // If DelegateString is 12, the E0019 text is followed by a blank line and
                        // エラーコード（12）.
                        message = message + "\n\nエラーコード（" + e.DelegateString + "）";
                        ApplicationCommon.MessageBoxError(this, message);
                        CloseWithEndApplication();
                    }));
                    break;
                #endregion 移行失敗

                #region ファイルの削除に失敗しました
                case (int)Define.Define.DelegateEnum.ErrorDeleteOldFile:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        EnableMigrationButton(false);
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "W0140");
                        CloseWithEndApplication();
                    }));
                    break;
                #endregion ファイルの削除に失敗しました

                #region システムエラー
                // Any number not listed shows E0001 and closes the form; unlike the other error
                // branches, it leaves the migration button state unchanged.
                default:
                    CommonUtil.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(() =>
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0001");
                        CloseWithEndApplication();
                    }));
                    break;
                #endregion システムエラー
            }
        }

        private void ActionConfirmMigrationData()
        {
            // When this runs through BeginInvoke it is already on the UI thread, so Invoke runs
            // the delegate directly; when it runs on a worker thread, the worker waits for it.
            Invoke(new MethodInvoker(() =>
            {
                CommonUtil.OpenWaitDialog(this, "移行元のデータを確認しています...");
            }));
        }

        private void ActionMigrationMigration()
        {
            Invoke(new MethodInvoker(() =>
            {
                CommonUtil.OpenWaitDialog(this, "移行処理を実行しています...");
            }));
        }

        private void ActionDeleteOldFilesRun()
        {
            Invoke(new MethodInvoker(() =>
            {
                CommonUtil.OpenWaitDialog(this, "ファイルの削除処理を実行しています...");
            }));
        }

        private void SelectFile()
        {
            // デスクトップのディレクトリ取得
            var currentDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var ofd = new OpenFileDialog()
            {
                FileName = "",
                // 参照先のディレクトリ
                InitialDirectory = currentDir,
                FilterIndex = 1,
                Title = "「就労実績報告作成ツール」実行ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true, // 実在ファイルに限定
                CheckPathExists = true, // 実在パスに限定

            };
            //拡張子
            ofd.Filter = "実行ファイル|就労実績報告作成ツール.exe";
            // Cancelling leaves the box unchanged, so no new check is started.
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            uiTextFileName.Text = ofd.FileName;
        }

        private void ShowFileInformation()
        {
            SetFileInformation(_viewModel.InformationValue01, _viewModel.InformationValue02,
                _viewModel.InformationValue03, _viewModel.InformationValue04);
        }

        private void EnableMigrationButton(bool enable)
        {
            uiButtonMigration.Enabled = enable;
        }

        /// <summary>
        /// The defaults are empty strings, so calling with no arguments blanks all four fields.
        /// </summary>
        private void SetFileInformation(string version = "" , string companyName = "", string latestDate = "", string fileSize = "")
        {
            uiTextInformation01Value.Text = version;
            uiTextInformation02Value.Text = companyName;
            uiTextInformation03Value.Text = latestDate;
            uiTextInformation04Value.Text = fileSize;
        }

        private bool CloseWithCancelMigration()
        {
            // キャンセル確認ダイアログ
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0027") == DialogResult.No)
            {
                return false;
            }

            // データ移行キャンセルで終了
            _cancelMigration = true;
            // Returning true lets FormClosing finish the close that triggered this prompt.
            Map.Put(CancelMigration, _cancelMigration);
            return true;
        }

        private void CloseWithEndApplication()
        {
            _cancelMigration = false;
            Map.Put(CancelMigration, _cancelMigration);
            // Close raises FormClosing; the close goes through without a prompt only once
            // _canCloseForm has been set by the migration button.
            Close();
        }
    }
}
