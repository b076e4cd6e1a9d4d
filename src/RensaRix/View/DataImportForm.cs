/*
 * Drives a two-step import of a zip file. The user picks and confirms a file, and only then can
 * import it; the view model does the file work and reports back through numbered notifications.
 * The form and view model share one Map, which carries FILE_NAME and password to the view model
 * and brings back the INFORMATION_xx entries shown in the labels. Notifications arrive off the
 * form's thread: progress ones open a wait dialog, and all others close it and are handled through
 * InvokeOnForm. The site-ID and old-date checks can each be waived per import by re-running
 * ImportData with that check off, and closing is routed through FormHandling so the form
 * underneath reappears.
 */
using System;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// データ取込画面
    /// </summary>
    /// <remarks>
    /// The processing type given to the constructor goes to the view model's FunctionType:
    /// 3 imports a working-history zip, 4 a construction-information zip. The file is first
    /// confirmed (the view model reads it into temporary tables and fills the INFORMATION_xx
    /// entries of Map), then imported. A finished import puts "IsUpdateRecord" = "saved" into the
    /// caller's "HashMapForCondition".
    /// </remarks>
    public partial class DataImportForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor with this form as its Form; its DelegatedEvent is the only
        /// path by which confirm and import results come back to this form.
        /// </summary>
        private readonly DataImportFormViewModel _viewModel;
        /// <summary>
        /// Stays false until the first close request, which is cancelled and re-issued through
        /// FormHandling; the re-issued request then passes straight through.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 取込時に、取込済みデータより古いファイルかを確認するか
        /// </summary>
        private bool _oldDateCheck;

        /// <summary>
        /// 取込時に、現場IDの違いを確認するか
        /// </summary>
        private bool _siteIdCheck;

        /// <summary>
        /// 画面間のパラメータ（ビューモデルと共有）
        /// </summary>
        public HashMap Map
        {
            // The form has no map of its own, so whatever a caller assigns here is exactly what
            // LoadData and ImportData read and fill.
            get { return _viewModel.Map; }
            set { _viewModel.Map = value; }
        }

        /// <param name="functionType">処理区分（3:就労実績取込、4:工事情報取込）</param>
        public DataImportForm(int functionType)
        {
            InitializeComponent();
            CancelFirstFlag();
            _viewModel = new DataImportFormViewModel
            {
                FunctionType = functionType,
                Form = this
            };
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        private void DataImportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DataImportForm.DataImportForm_Load ");

            // Any FunctionType other than 3 gets the construction-information title, not only 4.
            var title = _viewModel.FunctionType == 3 ? "就労実績取込" : "工事情報取込";
            uiLabelTitle.Text = title;
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle(title, true);
            // Fills the information labels from whatever Map already holds, before any file has
            // been confirmed.
            ShowInformation();
        }

        private void DataImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DataImportForm.DataImportForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // FormHandling closes the top stacked form; when that is this form, FormClosing runs
            // again with the flag set and lets it close, and the form below is shown. If nothing
            // is stacked, nothing closes now and the next close request goes through directly.
            e.Cancel = true;
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataImportForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataImportForm.UiButtonSelectFile_Click ");

            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = "Zipファイル(*.zip)|*.zip";
                // Opens in the view model's input directory; cancelling the dialog leaves the text
                // box and the condition unchanged.
                dialog.InitialDirectory = _viewModel.CurrentCondition.InputDirPath;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                // Setting the text fires UiTextFileName_TextChanged, which disables Import until
                // the new file is confirmed.
                uiTextFileName.Text = dialog.FileName;
                _viewModel.UpdateCurrentCondition(dialog.FileName);
            }
        }

        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // ファイルが変わったら確認からやり直す
            uiButtonImport.Enabled = false;
        }

        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataImportForm.UiButtonConfirm_Click ");

            var fileName = uiTextFileName.Text.Trim();
            // A blank path warns with W0055 and a path to no existing file warns with W0188; in
            // both cases nothing is put into Map and LoadData is not called.
            if (fileName == "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                return;
            }
            if (!System.IO.File.Exists(fileName))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0188");
                return;
            }
            Map.Put("FILE_NAME", fileName);
            // The path is trimmed but the password is passed exactly as typed.
            Map.Put("password", uiTextPassword.Text);
            // Import stays disabled while confirming; only the InfoConfirmedOk notification turns
            // it back on.
            uiButtonImport.Enabled = false;
            _viewModel.LoadData();
        }

        private void UiButtonImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DataImportForm.UiButtonImport_Click ");

            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") != DialogResult.Yes)
            {
                return;
            }
            // Not re-enabled on InfoImportDone, so importing again needs another confirm first.
            uiButtonImport.Enabled = false;
            // Both checks start on for every click; the callback turns one off only after the user
            // agrees, then reruns ImportData.
            _oldDateCheck = true;
            _siteIdCheck = true;
            _viewModel.ImportData(_oldDateCheck, _siteIdCheck);
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届く）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Progress notifications only open the wait dialog and return; the dialog stays up
            // until the next notification of any other kind closes it below.
            switch (e.DelegateNumber)
            {
                case DataImportFormViewModel.EventShownProgressBarConfirm:
                    OpenWaitDialog("データを確認しています...");
                    return;
                case DataImportFormViewModel.EventShownProgressBarImporting:
                    OpenWaitDialog("データを取り込んでいます...");
                    return;
            }

            CommonTools.CloseWaitDialog();
            // Everything after the wait dialog closes touches controls or shows message boxes, so
            // it goes through InvokeOnForm rather than running on the notifying thread.
            InvokeOnForm(delegate
            {
                switch (e.DelegateNumber)
                {
                    case DataImportFormViewModel.InfoConfirmedOk:
                        ShowInformation();
                        uiButtonImport.Enabled = true;
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                        break;
                    // If Map holds no HashMap under HashMapForCondition, nothing is written and
                    // only the message shows.
                    case DataImportFormViewModel.InfoImportDone:
                        (Map.GetObject("HashMapForCondition") as HashMap)?.Put("IsUpdateRecord", "saved");
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
                        break;
                    case DataImportFormViewModel.EventSiteIdCheck:
                        var cc = _viewModel.CurrentCondition;
                        // C0055's %1 becomes contract code, branch code and contract name joined
                        // by single spaces; for example, code 12345, branch 01 and name ABC give
                        // "12345 01 ABC".
                        var companyInfo = cc.ReportingCompanyKyosaiKeiyakuCode + " " + cc.ReportingCompanyBranchCode + " " + cc.ReportingCompanyKyosaiKeiyakuName;
                        if (ApplicationCommon.MessageBoxQuestionYesNo(this, ApplicationCommon.GetMessageString("C0055").Replace("%1", companyInfo)) == DialogResult.Yes)
                        {
                            // Yes reruns with the site-ID check off but the old-date check
                            // unchanged, so an old-date question can still follow; No ends the
                            // import with Import left disabled.
                            _siteIdCheck = false;
                            _viewModel.ImportData(_oldDateCheck, _siteIdCheck);
                        }
                        break;
                    case DataImportFormViewModel.CheckOldDateUpdate:
                        // 取込済みのデータより古いファイルでも、取り込むと答えれば取り込む
                        if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.Yes)
                        {
                            // Reruns with the old-date check off and the current site-ID setting
                            // kept; No ends the import here.
                            _oldDateCheck = false;
                            _viewModel.ImportData(_oldDateCheck, _siteIdCheck);
                        }
                        break;
                    case DataImportFormViewModel.EventShownWarningMessage:
                        // For this case the view model picks the message ID itself through
                        // MessageCode.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, _viewModel.MessageCode);
                        break;
                    default:
                        // Every other number, error codes included, is turned into a message ID by
                        // GetMessageId.
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, GetMessageId(e.DelegateNumber));
                        break;
                }
            });
        }

        /// <summary>
        /// ビューモデルのエラー番号に対応するメッセージID
        /// </summary>
        private static string GetMessageId(int code)
        {
            // Several codes share one message: both unidentified-file codes give W0334, the
            // no-data codes give E0027, and database and unexpected errors give E0001. Any code
            // not listed falls to W0189.
            switch (code)
            {
                case DataImportFormViewModel.WarnInvalidPassword:
                    return "W0054";
                case DataImportFormViewModel.WarnFileNotFound:
                    return "W0188";
                case DataImportFormViewModel.WarnTamperproofError:
                    return "E0023";
                case DataImportFormViewModel.WarnUnidentifiedFileFormat:
                case DataImportFormViewModel.WarnUnidentifiedFileType:
                    return "W0334";
                case DataImportFormViewModel.ErrorNothingVersion:
                    return "E0020";
                case DataImportFormViewModel.ErrorFileVersionNeedUpgrade:
                    return "E0028";
                case DataImportFormViewModel.ErrorAppVersionNeedUpgrade:
                    return "E0029";
                case DataImportFormViewModel.ErrorNoData:
                case DataImportFormViewModel.WarnNoConstructionDataFound:
                case DataImportFormViewModel.WarnNoConstructionTreeDataFound:
                case DataImportFormViewModel.WarnNoWorkerDataFound:
                case DataImportFormViewModel.WarnNoHistoryDataFound:
                    return "E0027";
                case DataImportFormViewModel.WarnDifferentCutoffDateInCsv:
                case DataImportFormViewModel.WarnWorkingYearMonthCutoffDate:
                    return "W0341";
                case DataImportFormViewModel.ErrorDbError:
                case DataImportFormViewModel.UnexpectedError:
                    return "E0001";
                default:
                    return "W0189";
            }
        }

        /// <summary>
        /// 確認したファイルの情報を表示する
        /// </summary>
        private void ShowInformation()
        {
            // Label n pairs with key number n: index 0 reads INFORMATION_01_TITLE and
            // INFORMATION_01_VALUE, and index 9 reads INFORMATION_10_*. The values array must be
            // at least as long as titles.
            var titles = new[] { uiLabelInformationTitle01, uiLabelInformationTitle02, uiLabelInformationTitle03, uiLabelInformationTitle04, uiLabelInformationTitle05,
                                 uiLabelInformationTitle06, uiLabelInformationTitle07, uiLabelInformationTitle08, uiLabelInformationTitle09, uiLabelInformationTitle10 };
            var values = new[] { uiLabelInformationValue01, uiLabelInformationValue02, uiLabelInformationValue03, uiLabelInformationValue04, uiLabelInformationValue05,
                                 uiLabelInformationValue06, uiLabelInformationValue07, uiLabelInformationValue08, uiLabelInformationValue09, uiLabelInformationValue10 };
            for (var i = 0; i < titles.Length; i++)
            {
                titles[i].Text = Map.Get(string.Format("INFORMATION_{0:00}_TITLE", i + 1));
                values[i].Text = Map.Get(string.Format("INFORMATION_{0:00}_VALUE", i + 1));
            }
        }

        /// <summary>
        /// 処理中ダイアログを表示する（画面のスレッドで）
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // The dialog is opened from a separate thread that hands the call to InvokeOnForm, so
            // the notifying thread returns without waiting for it; IsBackground keeps this thread
            // from holding the process open.
            var thread = new System.Threading.Thread(() =>
            {
                InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, message); });
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
