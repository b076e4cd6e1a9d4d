/*
 * Lets the user pick a CSV file and an existing output folder, checks both on the form, then hands
 * them to DenshiResultReportFormViewModel, which does the work and answers through DelegatedEvent.
 * Answers arrive in CallBackDelegatedEvent, which may run off the UI thread, so it moves the wait
 * dialog and each result message onto the form's thread. Closing goes through FormHandling: the
 * first FormClosing is cancelled and a flag lets the next one through.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// 予約結果報告ファイル取込画面
    /// </summary>
    /// <remarks>
    /// Reads the result CSV of an electronic application and writes its error reports as PDF files
    /// into the chosen folder; the view model answers through its events.
    /// </remarks>
    public partial class DenshiResultReportForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        private readonly DenshiResultReportFormViewModel _viewModel;
        /// <summary>
        /// False until the first FormClosing has handed the close to FormHandling; from then on
        /// every closing event is let through.
        /// </summary>
        private bool _canCloseForm;

        public DenshiResultReportForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            _viewModel = new DenshiResultReportFormViewModel();
            // Every progress, result and error notice from the view model reaches the form only
            // through this handler.
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        private void DenshiResultReportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.DenshiResultReportForm_Load ");

            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("予約結果報告ファイル取込", true);
            var outputDirPath = _viewModel.CurrentCondition.OutputDirPath;
            // A stored folder that no longer exists is not shown, so the user must pick a folder
            // again instead of starting with a missing path.
            uiTextOutputFolder.Text = Directory.Exists(outputDirPath) ? outputDirPath : "";
        }

        private void DenshiResultReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.DenshiResultReportForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // Cancelling and setting the flag first means the close started by CloseStackedTopForm
            // finds _canCloseForm true and returns at the check above, instead of being cancelled
            // again.
            e.Cancel = true;
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.UiButtonSelectFile_Click ");

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "CSVファイル(*.csv)|*.csv";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    uiTextFileName.Text = dialog.FileName;
                }
            }
        }

        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.UiButtonSelectFolder_Click ");

            using (var dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = uiTextOutputFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    uiTextOutputFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiResultReportForm.UiButtonGenerate_Click ");

            // Trimming means a name of only spaces counts as empty and gets W0055, not the
            // missing-file warning.
            var fileName = uiTextFileName.Text.Trim();
            var folder = uiTextOutputFolder.Text.Trim();
            // The checks run in order and stop at the first failure, so only one warning is shown;
            // for example, an empty name with a missing folder gives W0055, never W0367.
            if (fileName == "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                return;
            }
            if (!File.Exists(fileName))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0188");
                return;
            }
            if (!Directory.Exists(folder))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0367");
                return;
            }
            // 書き込めないときは ErrorFolderPermissionError が通知される
            if (!_viewModel.HasWritePermission(folder))
            {
                return;
            }
            // The folder is stored in the current condition and both paths are set before
            // EventOutputFile, which starts the output with these values.
            _viewModel.UpdateCurrentCondition(folder);
            _viewModel.FileName = fileName;
            _viewModel.FolderName = folder;
            _viewModel.EventOutputFile();
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届くことがある）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            if (e.DelegateNumber == DenshiResultReportFormViewModel.EventShownProgressBar)
            {
                // Thread.Start returns at once, so the view model is not held up while the wait
                // dialog is opened; InvokeOnForm puts the opening on the form's thread, and
                // IsBackground keeps this thread from holding the process open.
                var thread = new System.Threading.Thread(() =>
                {
                    InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, "ファイルを作成しています..."); });
                }) { IsBackground = true };
                thread.Start();
                return;
            }

            // Any notice other than the progress one ends the wait, so the dialog is closed before
            // a message is shown.
            CommonTools.CloseWaitDialog();
            MethodInvoker show = delegate
            {
                switch (e.DelegateNumber)
                {
                    case DenshiResultReportFormViewModel.EventFileGenerationDone:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                        break;
                    case DenshiResultReportFormViewModel.EventFileGenerationDoneWithError:
                    case DenshiResultReportFormViewModel.EventErrorReadOrOutput:
                        ApplicationCommon.MessageBoxWarningOkOnly(this, _viewModel.Error);
                        break;
                    case DenshiResultReportFormViewModel.ErrorFolderPermissionError:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                        break;
                    case DenshiResultReportFormViewModel.WarnUnidentifiedFileType:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0220");
                        break;
                    // A notice number not listed above falls through to the general error E0001.
                    default:
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        break;
                }
            };
            // When the notice comes from another thread the message box is marshalled through
            // InvokeOnForm; otherwise it is shown directly.
            if (InvokeRequired)
            {
                InvokeOnForm(show);
            }
            else
            {
                show();
            }
        }
    }
}
