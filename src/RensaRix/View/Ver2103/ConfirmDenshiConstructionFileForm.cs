/*
 * Lets the user pick a zip file and password, checks the path, and asks the view model to read the
 * file; the results come back as numbered DelegatedEvent notifications. The confirm click puts the
 * path and password into the view model's Map before calling EventReadZipFileConfirm, so the Map
 * must be filled first. Notifications either open a wait dialog or close it and then bind DtDetail
 * to the grid or show a message. Closing is caught once and handed to the form stack.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// 電子申請用工事情報ファイル確認画面
    /// </summary>
    /// <remarks>
    /// Shows the constructions held in a received construction zip (工事情報電子申請用.csv). Nothing
    /// is written to the database. The view model unzips and checks the file ("file_path" and
    /// "password" in its Map) and hands the rows over in DtDetail.
    /// </remarks>
    public partial class ConfirmDenshiConstructionFileForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        private readonly ConfirmDenshiConstructionFileFormViewModel _viewModel;
        /// <summary>
        /// Starts false. The first FormClosing cancels the close, sets this flag, and asks
        /// FormHandling to close the top stacked form. Any later FormClosing then passes through.
        /// </summary>
        private bool _canCloseForm;

        public ConfirmDenshiConstructionFileForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            _viewModel = new ConfirmDenshiConstructionFileFormViewModel();
            // Subscribed in the constructor, so the handler is in place before any button can
            // start a read.
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        private void ConfirmDenshiConstructionFileForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiConstructionFileForm.ConfirmDenshiConstructionFileForm_Load ");

            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("電子申請用工事情報ファイル確認", true);
        }

        private void ConfirmDenshiConstructionFileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiConstructionFileForm.ConfirmDenshiConstructionFileForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiConstructionFileForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiConstructionFileForm.UiButtonSelectFile_Click ");

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Zipファイル(*.zip)|*.zip";
                // Opens in the folder stored by UpdateCurrentCondition below, so each browse
                // starts where the last chosen file was.
                dialog.InitialDirectory = _viewModel.CurrentCondition.InputDirPath;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                uiTextFileName.Text = dialog.FileName;
                // Only the folder is kept, not the file name; a cancelled dialog returns earlier
                // and leaves it unchanged.
                _viewModel.UpdateCurrentCondition(Path.GetDirectoryName(dialog.FileName));
            }
        }

        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmDenshiConstructionFileForm.UiButtonConfirm_Click ");

            // The text is trimmed, so input made only of spaces counts as empty and gets W0055. A
            // path that does not exist gets W0188, and the read is not started.
            var fileName = uiTextFileName.Text.Trim();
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
            // Clears the old rows first, so a failed read leaves an empty grid rather than the
            // previous file's data.
            uiGridConstructionInfo.DataSource = null;
            _viewModel.Map.Put("file_path", fileName);
            _viewModel.Map.Put("password", uiTextPassword.Text.Trim());
            _viewModel.EventReadZipFileConfirm();
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届く）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            if (e.DelegateNumber == ConfirmDenshiConstructionFileFormViewModel.EventShowProgressBarOnCheckData)
            {
                // The dialog is opened from a new background thread, so this callback returns at
                // once.
                var thread = new System.Threading.Thread(() =>
                {
                    InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, "データを確認しています..."); });
                }) { IsBackground = true };
                thread.Start();
                return;
            }

            // Every other notification closes the wait dialog first, then does its UI work through
            // InvokeOnForm.
            CommonTools.CloseWaitDialog();
            InvokeOnForm(delegate
            {
                switch (e.DelegateNumber)
                {
                    case ConfirmDenshiConstructionFileFormViewModel.ReadComplete:
                        uiGridConstructionInfo.DataSource = _viewModel.DtDetail;
                        break;
                    case ConfirmDenshiConstructionFileFormViewModel.ErrorConfirm:
                        // For ErrorConfirm the message ID comes from the view model in
                        // DelegateString. Any notification number not listed shows the generic
                        // E0001.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, e.DelegateString);
                        break;
                    default:
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        break;
                }
            });
        }
    }
}
