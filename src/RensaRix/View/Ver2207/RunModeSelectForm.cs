/*
 * Lets the user choose normal mode or CCUS bulk mode and passes the choice to
 * RunModeSelectFormViewModel, which reports back through DelegatedEvent. A button click disables
 * both buttons and asks the view model to save. The notification numbers then drive the rest. A
 * DB-updating notice opens the wait dialog. Either close notice shuts the wait dialog and the
 * form. Any other number is treated as a failure, which shows error E0001 and turns the buttons
 * back on. Work on the form from the callback goes through Invoke so that it runs on the form's
 * thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2207;

namespace RensaRix.View.Ver2207
{
    /// <summary>
    /// ツール利用方式選択画面（初回起動時に通常版・一括版を選ぶ）
    /// </summary>
    public partial class RunModeSelectForm : Form
    {
        protected static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        private readonly RunModeSelectFormViewModel _viewModel;

        public RunModeSelectForm()
        {
            InitializeComponent();
            _viewModel = new RunModeSelectFormViewModel();
            // The handler stays subscribed while the form is open, and FormClosed removes it so
            // the view model no longer calls into a closed form.
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        private void RunModeSelectForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> RunModeSelectForm.RunModeSelectForm_Load ");

            Text = ApplicationCommon.GetAssemblyProductName() + " - " + ApplicationConstants.FormTitleRunModeSelectForm;
        }

        /// <summary>
        /// 通常版ボタン押下
        /// </summary>
        private void UiButtonNormalMode_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> RunModeSelectForm.UiButtonNormalMode_Click ");

            SaveRunMode(ApplicationConstants.RunMode.NormalMode);
        }

        /// <summary>
        /// 一括版ボタン押下
        /// </summary>
        private void UiButtonCcusMode_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> RunModeSelectForm.UiButtonCcusMode_Click ");

            SaveRunMode(ApplicationConstants.RunMode.CcusMode);
        }

        private void SaveRunMode(ApplicationConstants.RunMode runMode)
        {
            // Both buttons are disabled before saving so that a second click cannot start another
            // save. Only ShowErrorMessage enables them again.
            uiButtonNormalMode.Enabled = false;
            uiButtonCcusMode.Enabled = false;
            _viewModel.SaveRunMode(runMode);
        }

        /// <summary>
        /// 委譲メソッド（保存用スレッドから呼ばれる）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                case RunModeSelectFormViewModel.EventDbUpdating:
                    // The wait dialog is opened from a separate background thread that marshals
                    // back with Invoke. Because it is a background thread, it does not keep the
                    // process alive.
                    var thread = new Thread(OpenWaitDialog);
                    thread.IsBackground = true;
                    thread.Start();
                    break;
                case RunModeSelectFormViewModel.EventCloseWaitDialogAndCloseFormWithNormalMode:
                case RunModeSelectFormViewModel.EventCloseWaitDialogAndCloseFormWithCcusMode:
                    CommonTools.CloseWaitDialog();
                    // Both close notices end the same way. Whichever mode was chosen, the form
                    // only closes here.
                    Invoke(new MethodInvoker(Close));
                    break;
                default:
                    // Any notification number not listed above counts as a failure.
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowErrorMessage));
                    break;
            }
        }

        private void OpenWaitDialog()
        {
            Invoke(new MethodInvoker(() => CommonTools.OpenWaitDialog(this, "利用方式を保存しています...")));
        }

        private void ShowErrorMessage()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
            uiButtonNormalMode.Enabled = true;
            uiButtonCcusMode.Enabled = true;
        }

        private void RunModeSelectForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _viewModel.DelegatedEvent -= CallBackDelegatedEvent;
        }
    }
}
