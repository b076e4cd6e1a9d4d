/*
 * Runs start-up checks from a hidden form and reacts to the numbered callbacks its view model
 * raises. The constructor creates the view model, gives it this form and subscribes to its event,
 * so the handler is attached before Load calls InitialCheck. Callback codes 1–8 update a progress
 * message and pause. Every other code closes the lock file and the form, then ends the process.
 * The four buttons open migration or the menu type selection form in one of three modes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.Common;
using Microsoft.Win32;

namespace RensaRix.View.Ver2108 {
    public partial class InitializeForm : InvisibleBaseForm {
        protected static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created once in the constructor and never replaced; all check and message logic is
        /// delegated to it.
        /// </summary>
        private InitializeFormViewModel _viewModel;

        public InitializeForm() {
            InitializeComponent();
            this._viewModel = new InitializeFormViewModel();
            this._viewModel.ViewForm = this;

            // Must run before Load, because InitialCheck is called from Load and its callbacks
            // only reach this form once the handler is attached.
            InitializeDelegatedAction();
        }

        private void InitializeForm_Load(object sender, EventArgs e) {
            NLogger.Info("-> InitializeForm.InitializeForm_Load ");
            // The form stays hidden while the checks run.
            this.Visible = false;
            _viewModel.InitialCheck();
        }

        #region CallBackMethod

        private void InitializeDelegatedAction() {
            try {
                this._viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception e) {
                Console.WriteLine(e);
                throw;
            }
        }

        /// <summary>
        /// Codes 1–8 each show one message and then block the calling thread with Thread.Sleep,
        /// either 1000 ms or 100 ms, so the message stays readable. Code 2 also closes the starting
        /// form.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e) {
            switch (e.DelegateNumber) {
                case 1:
                    //Starting form
                    this._viewModel.UpdateMessageStarting();
                    System.Threading.Thread.Sleep(1000);
                    break;
                case 2:
                    //Finish starting form
                    this._viewModel.UpdateMessageFinishing();
                    Thread.Sleep(1000);
                    this._viewModel.CloseStartingForm();
                    break;
                case 3:
                    //database directory check
                    this._viewModel.UpdateMessageDirectoryCheck();
                    Thread.Sleep(100);
                    break;
                case 4:
                    //Index database .mu2 file check
                    this._viewModel.UpdateMessageIndexDbCheck();
                    Thread.Sleep(100);
                    break;
                case 5:
                    //Company database .dat file check
                    this._viewModel.UpdateMessageCompanyDbCheck();
                    Thread.Sleep(100);
                    break;
                case 6:
                    //Construction database check
                    this._viewModel.UpdateMessageConstructionDbCheck();
                    Thread.Sleep(100);
                    break;
                case 7:
                    //Temp data database check
                    this._viewModel.UpdateMessageTemporaryDbCheck();
                    Thread.Sleep(100);
                    break;
                case 8:
                    //Current data database check
                    this._viewModel.UpdateMessageCurrentDbCheck();
                    Thread.Sleep(100);
                    break;
                case 11:
                    //Cannot start
                    this._viewModel.CantStart();
                    this.CloseForm();
                    // Ends the process with exit code 1 even after the form has closed.
                    Environment.Exit(1);
                    break;
                case 9:
                case 10:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                // The listed codes 9, 10 and 12–17 behave exactly like default, so any code other
                // than 1–8 and 11 shows a message and exits with code 1.
                default:
                    //Show information message
                    this._viewModel.ShowMessageOnStartingForm();
                    this._viewModel.CloseStartingForm();
                    this.CloseForm();
                    Environment.Exit(1);
                    break;
            }
        }

        /// <summary>
        /// Any status from CloseLockFile other than "0000" shows error E0018, but the form is
        /// closed anyway.
        /// </summary>
        private void CloseForm() {
            if (_viewModel.CloseLockFile() != "0000")
                ApplicationCommon.MessageBoxErrorWithMessageId("E0018");
            // A callback may arrive on another thread, so Close is marshalled to the UI thread
            // with Invoke.
            if (this.InvokeRequired) {
                this.Invoke((MethodInvoker) (() => this.Close()));
            }
            else 
                this.Close();
        }

        #endregion

        private void UiButtonOpenMigration_Click(object sender, EventArgs e) {
            // A true result means there is no data, and migration is skipped.
            var isNoData = _viewModel.ShowFirstOpeningForm();
            if (isNoData) return;
            var isClosed = _viewModel.MigrateData(this);
            // Exits with code 1 only when MigrateData reports the form was closed.
            if (isClosed)
                Environment.Exit(1);
        }

        private void UiButtonSelectMenuType_Click(object sender, EventArgs e) {
            // Only the FirstTime mode passes true as the third argument; the normal and easy menus
            // pass false.
            FormHandling.GetInstance().ShowFormSwitch(this, new MenuTypeSelectForm(MenuTypeSelectForm.MenuMode.FirstTime), true);
        }

        private void UiButtonOpenNormalMenu_Click(object sender, EventArgs e) {
            FormHandling.GetInstance().ShowFormSwitch(this, new MenuTypeSelectForm(MenuTypeSelectForm.MenuMode.NormalMenu), false);
        }

        private void UiButtonOpenEasyMenu_Click(object sender, EventArgs e) {
            FormHandling.GetInstance().ShowFormSwitch(this, new MenuTypeSelectForm(MenuTypeSelectForm.MenuMode.EasyMenu), false);
        }
    }
}
