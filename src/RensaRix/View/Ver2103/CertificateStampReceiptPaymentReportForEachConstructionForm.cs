/*
 * Shows the stamp receipt and payment book for the selected construction, then lets the user
 * reload, save and export it. The form asks the view model for work, and the view model reports
 * back only through DelegatedEvent, which CallBackDelegatedEvent routes by number. Progress events
 * open a wait dialog, and all other events close it and then run on the form. The
 * _loadedFromMonthly flag tracks whether the rows came from the monthly history, so a failed load
 * of saved data falls back to that history only once. Exports are written to the temporary folder
 * first and then moved to the chosen folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// 工事別共済証紙受払簿画面
    /// </summary>
    /// <remarks>
    /// For the selected construction it shows the stamp receipt and payment rows (saved ones, or
    /// rebuilt from the monthly working history), whose totals the view model writes into the
    /// public summary labels; the rows are saved and written to Excel or PDF.
    /// </remarks>
    public partial class CertificateStampReceiptPaymentReportForEachConstructionForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        /// <summary>
        /// Records entry into each handler so the order of user actions can be traced in the log.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor and kept for the form's lifetime; it holds the current
        /// condition, the loaded tables and the export settings.
        /// </summary>
        private readonly CertificateStampReceiptPaymentReportForEachConstructionFormViewModel _viewModel;
        /// <summary>
        /// Stays false until CloseForm runs. While it is false, FormClosing cancels every close
        /// request and routes it through the unsaved-changes check.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 保存済みの受払簿がなかったので就労実績から作り直したか
        /// </summary>
        private bool _loadedFromMonthly;

        /// <summary>
        /// 作成先フォルダ（作業フォルダに作ったファイルを移す先）
        /// </summary>
        private string _outputFolder;

        /// <summary>
        /// The view model is built before DelegatedEvent is hooked, so nothing it reports during
        /// construction reaches this form.
        /// </summary>
        public CertificateStampReceiptPaymentReportForEachConstructionForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            _viewModel = new CertificateStampReceiptPaymentReportForEachConstructionFormViewModel(this);
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;
        }

        private void CertificateStampReceiptPaymentReportForEachConstructionForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.CertificateStampReceiptPaymentReportForEachConstructionForm_Load ");

            var cc = _viewModel.CurrentCondition;
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle(ApplicationConstants.FormTitleCertificateStampReceiptPaymentReportForEachConstructionForm, true);
            // 受払簿は工事ごとなので、工事を選んでいなければ開かない
            if (string.IsNullOrEmpty(cc.SelectedConstructionCode))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0321");
                BeginInvoke(new MethodInvoker(Close));
                return;
            }
            // The alias is shown when one is set; otherwise the registered construction name
            // follows the code.
            uiTextConstruction.Text = GetConstructionCode() + " " + (string.IsNullOrEmpty(cc.SelectedConstructionNameAlias) ? cc.SelectedConstructionName : cc.SelectedConstructionNameAlias);
            uiTextOwnerName.Text = _viewModel.GetOwnerName();
            // A stored folder that no longer exists is shown blank, so an export is refused with
            // W0367 until the user picks a folder.
            uiTextOutputFolder.Text = Directory.Exists(cc.OutputDirPath) ? cc.OutputDirPath : "";
            // 保存済みの受払簿（ヘッダ・明細）を読み、なければ就労実績から作る
            _viewModel.GetDtHeaderFooter();
            _viewModel.GetDtDetail();
            // An empty header table means nothing has been saved for this construction. The book
            // is then rebuilt from the monthly history rather than filtered from saved rows.
            _loadedFromMonthly = _viewModel.DtHeaderFooter.Rows.Count == 0;
            if (_loadedFromMonthly) _viewModel.EventFilteringCertificateStampReportDataFromMonthly(); else _viewModel.EventFilteringCertificateStampReportData();
        }

        private void CertificateStampReceiptPaymentReportForEachConstructionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.CertificateStampReceiptPaymentReportForEachConstructionForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // Every close is cancelled here, and CloseForm later closes the form for real through
            // the form stack after setting _canCloseForm.
            e.Cancel = true;
            if (_viewModel.AllData.IsDirtyAllData)
            {
                var result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    // The form stays open for now. It closes only when the view model reports
                    // EventSaveAndExit, so a failed save leaves the user on the screen.
                    Save(CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.SaveMode.SaveAndExit);
                    return;
                }
            }
            // Reached when nothing is dirty or the user answered No, so any unsaved edits are
            // discarded.
            CloseForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonReload_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonReload_Click ");

            // Setting the flag first means a failure during this reload shows the grid with I0015
            // instead of triggering the fallback a second time.
            _loadedFromMonthly = true;
            _viewModel.AllData.IsReget = true;
            _viewModel.EventFilteringCertificateStampReportDataFromMonthly();
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonSave_Click ");

            // SaveShowMessage leads to EventSaveDataSuccess, which shows I0012 and keeps the form
            // open.
            Save(CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.SaveMode.SaveShowMessage);
        }

        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonSelectFolder_Click ");

            using (var dialog = new FolderBrowserDialog())
            {
                // Starts browsing from the folder currently typed in, which may be blank.
                dialog.SelectedPath = uiTextOutputFolder.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    uiTextOutputFolder.Text = dialog.SelectedPath;
                }
            }
        }

        private void UiButtonExcel_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonExcel_Click ");

            GenerateFile(false);
        }

        private void UiButtonPdf_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CertificateStampReceiptPaymentReportForEachConstructionForm.UiButtonPdf_Click ");

            GenerateFile(true);
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届く）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                // The three progress events only open the wait dialog and return, so the dialog
                // stays up until the next non-progress event arrives.
                case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventShowProgressBarOnLoading:
                    OpenWaitDialog("データを読み込んでいます...");
                    return;
                case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventShowProgressBarOnSaving:
                    OpenWaitDialog("データを保存しています...");
                    return;
                case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventShowProgressBarOnCreateExcel:
                    OpenWaitDialog("ファイルを作成しています...");
                    return;
            }

            // Each remaining event first closes the wait dialog, then runs its handling through
            // InvokeOnForm.
            CommonTools.CloseWaitDialog();
            InvokeOnForm(delegate
            {
                switch (e.DelegateNumber)
                {
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventShowData:
                        ShowGrid();
                        break;
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventShowDataFailure:
                        // Saved data failed to load and no rebuild has been tried yet. Setting the
                        // flag before the rebuild limits the fallback to a single attempt.
                        if (!_loadedFromMonthly)
                        {
                            // 保存済みの受払簿がなければ就労実績から作る
                            _loadedFromMonthly = true;
                            _viewModel.EventFilteringCertificateStampReportDataFromMonthly();
                            break;
                        }
                        ShowGrid();
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0015");
                        break;
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventSaveDataSuccess:
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0012");
                        break;
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventSaveAndExit:
                        CloseForm();
                        break;
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.EventFileGenerationDone:
                        var fileName = _viewModel.AllData.ExportInfo.ExportFileName;
                        // OutputDirPath already ends with a separator, which Path.Combine accepts
                        // without doubling it.
                        var source = Path.Combine(_viewModel.AllData.ExportInfo.OutputDirPath, fileName);
                        if (File.Exists(source))
                        {
                            // The copy overwrites any same-named file in the chosen folder, and
                            // the temporary file is deleted afterwards. When the source is
                            // missing, the success message I0001 is still shown.
                            File.Copy(source, Path.Combine(_outputFolder, fileName), true);
                            File.Delete(source);
                        }
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                        break;
                    case CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.ErrorFolderPermissionError:
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                        break;
                    default:
                        // Any event number not listed above, including unexpected failures, is
                        // reported with the generic error E0001.
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        break;
                }
            });
        }

        /// <summary>
        /// 一覧と内訳欄の合計を表示する
        /// </summary>
        private void ShowGrid()
        {
            // The totals are recalculated and written to the summary labels before the grid is
            // rebound, so the labels and rows reflect the same data.
            _viewModel.AllData.CalculateAll();
            _viewModel.AllData.DisplaySummaryData();
            // Clearing DataSource first forces the grid to rebind even when LineDataList is the
            // same list instance as before.
            uiGridLineData.DataSource = null;
            uiGridLineData.DataSource = _viewModel.AllData.LineDataList;
        }

        private void Save(CertificateStampReceiptPaymentReportForEachConstructionFormViewModel.SaveMode mode)
        {
            // The mode is stored on the view model before the save starts, because it decides
            // which event (EventSaveDataSuccess or EventSaveAndExit) comes back afterwards.
            _viewModel.ForceSaveMode = mode;
            _viewModel.EventSaveRecords();
        }

        /// <summary>
        /// 受払簿を作業フォルダに作り、できたら保存先へ移す
        /// </summary>
        private void GenerateFile(bool flgPdf)
        {
            var folder = uiTextOutputFolder.Text.Trim();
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
            // The target folder is stored only after both checks pass. The EventFileGenerationDone
            // handler reads it later, when the file is moved.
            _outputFolder = folder;

            var cc = _viewModel.CurrentCondition;
            var info = _viewModel.AllData.ExportInfo;
            info.FlgPdf = flgPdf;
            // The file is always built in the temporary directory. It reaches the chosen folder
            // only through the move in EventFileGenerationDone.
            info.OutputDirPath = cc.TemporaryDirectoryPath + Path.DirectorySeparatorChar;
            // The name is the title, the construction code with prohibited path characters
            // removed, and a 14-digit yyyyMMddHHmmss timestamp, plus .pdf or .xlsx depending on
            // flgPdf.
            info.ExportFileName = string.Format("工事別共済証紙受払簿_{0}_{1}{2}",
                Util.RemoveProhibitFilePathCharSupportingSqlite(GetConstructionCode()),
                DateTime.Now.ToString("yyyyMMddHHmmss"), flgPdf ? ".pdf" : ".xlsx");
            info.OwnerName = uiTextOwnerName.Text;
            info.ConstructionCode = GetConstructionCode();
            info.ConstructionName = uiTextConstruction.Text;
            // These two fields are always exported empty from this screen.
            info.SiteId = "";
            info.CcusCompanyId = "";
            info.KyosaiKeiyakuName = cc.ReportingCompanyKyosaiKeiyakuName;
            info.KyosaiKeiyakuCode = cc.ReportingCompanyKyosaiKeiyakuCode;

            // 契約締結日（yyyyMMdd）は和暦で出す
            var establishment = Util.FormatDateTimeFromString(_viewModel.AllData.Kyosai_keiyaku_establishment_date);
            // When the stored date cannot be read, none of the era, year, month or day fields are
            // set here.
            if (establishment.HasValue)
            {
                // The Key holds the era name and the Value holds the year within that era.
                var wareki = _viewModel.ConvertDateTimeToWareki(establishment.Value);
                info.KyosaiKeiyakuEstablishmentDateNengo = wareki.Key;
                info.KyosaiKeiyakuEstablishmentDateYear = wareki.Value.ToString();
                // Month and day are written without padding, so month 4 becomes "4".
                info.KyosaiKeiyakuEstablishmentDateMonth = establishment.Value.Month.ToString();
                info.KyosaiKeiyakuEstablishmentDateDay = establishment.Value.Day.ToString();
            }

            // A null result becomes "", so the length checks below yield empty parts instead of
            // throwing.
            var fromDate = Util.FormatDateTimeStringChanger(cc.SelectedConstructionStartingDate, false) ?? "";
            var toDate = Util.FormatDateTimeStringChanger(cc.SelectedConstructionCompletionDate, false) ?? "";
            // Only an 8-character yyyyMMdd value is split, into characters 0–3, 4–5 and 6–7, which
            // keeps the zero padding ("04"). Any other length leaves all three parts empty.
            info.ConstructionKoukiFromDateYear = fromDate.Length == 8 ? fromDate.Substring(0, 4) : "";
            info.ConstructionKoukiFromDateMonth = fromDate.Length == 8 ? fromDate.Substring(4, 2) : "";
            info.ConstructionKoukiFromDateDay = fromDate.Length == 8 ? fromDate.Substring(6, 2) : "";
            info.ConstructionKoukiToDateYear = toDate.Length == 8 ? toDate.Substring(0, 4) : "";
            info.ConstructionKoukiToDateMonth = toDate.Length == 8 ? toDate.Substring(4, 2) : "";
            info.ConstructionKoukiToDateDay = toDate.Length == 8 ? toDate.Substring(6, 2) : "";

            _viewModel.EventOutputFile();
        }

        /// <summary>
        /// 画面に出す工事コード（電子申請工事コードがあればそちら）
        /// </summary>
        private string GetConstructionCode()
        {
            var cc = _viewModel.CurrentCondition;
            // Prefers the electronic application construction code when one is set; otherwise the
            // registered code is used. The display, the file name and ConstructionCode all share
            // this choice.
            return string.IsNullOrEmpty(cc.SelectedApplicationConstructionCode) ? cc.SelectedConstructionCode : cc.SelectedApplicationConstructionCode;
        }

        private void CloseForm()
        {
            // The flag must be set before the stacked form is closed, so the resulting FormClosing
            // returns without cancelling.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 処理中ダイアログを表示する（画面のスレッドで）
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // Opening the dialog from a separate background thread lets the callback return
            // immediately. IsBackground keeps this thread from holding the process open at exit.
            var thread = new System.Threading.Thread(() =>
            {
                InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, message); });
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
