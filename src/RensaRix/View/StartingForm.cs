/*
 * Splash screen driven by a StartingFormViewModel. SetViewModel subscribes to its DelegatedEvent.
 * Load runs the model's LoadForm and shows the version. Each notification either refreshes the
 * message label or closes the form. Notifications may arrive from another thread, so both actions
 * marshal onto the UI thread, and the subscription ends in FormClosed.
 */
using System;
using System.Windows.Forms;
using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// 起動時のシステムチェック中に表示するスプラッシュ画面
    /// </summary>
    /// <remarks>
    /// InitializeFormViewModel が SetViewModel で ViewModel を渡し、ShowDialog で表示する。
    /// メッセージの更新はチェック用スレッドから通知されるため、画面のスレッドに Invoke して反映する。
    /// </remarks>
    public partial class StartingForm : Form
    {
        protected static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        private StartingFormViewModel _viewModel;

        public StartingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ViewModel を設定し、その通知を受け取る
        /// </summary>
        public void SetViewModel(StartingFormViewModel viewModel)
        {
            // Must be called before the form is shown, because the Load handler dereferences
            // _viewModel.
            _viewModel = viewModel;
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        /// <summary>
        /// 画面を閉じる
        /// </summary>
        public void CloseForm()
        {
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has closed the form.
                Invoke((MethodInvoker)Close);
            }
            else
            {
                Close();
            }
        }

        private void StartingForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> StartingForm.StartingForm_Load ");

            _viewModel.LoadForm();
            uiLabelVersion.Text = _viewModel.VersionLabel;
        }

        private void StartingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _viewModel.DelegatedEvent -= CallBackDelegatedEvent;
        }

        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Any DelegateNumber other than these two is ignored.
            switch (e.DelegateNumber)
            {
                case StartingFormViewModel.MessageUpdate:
                    ShowInformationMessage();
                    break;
                case StartingFormViewModel.CloseForm:
                    CloseForm();
                    break;
            }
        }

        private void ShowInformationMessage()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)ShowInformationMessage);
                return;
            }

            uiLabelMessage.Text = _viewModel.InformationMessage;
            // Refresh repaints immediately instead of waiting for the next paint message.
            uiLabelMessage.Refresh();
        }
    }
}
