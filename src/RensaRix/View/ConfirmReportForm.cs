/*
 * Lets the user produce work-record reports for the construction selected in the shared current
 * condition. The constructor fills the format and file-type lists. Load fills the span list from
 * the construction's cutoff day and dates, then asks the view model to check that span's data. The
 * generate button checks the span and folder, saves the folder, copies the choices into the view
 * model and starts output. The view model answers through DelegatedEvent, whose handler opens or
 * closes the wait dialog and shows the matching message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NLog;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define.Ver2207;
using RensaRix.View.Helper;
using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// 就労実績報告作成画面（事務受託様式2/4/5 の Excel/PDF）
    /// </summary>
    /// <remarks>
    /// Works on the selected construction of the current condition. On load the view model checks
    /// the monthly data of the chosen span; "作成" hands span, format, file type and folder to the
    /// view model, which writes the reports and answers through its events.
    /// </remarks>
    public partial class ConfirmReportForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Created in the constructor and kept for the form's life; its properties carry the
        /// choices between Load, the generate button and the event handler.
        /// </summary>
        private readonly ConfirmReportFormViewModel _viewModel;
        /// <summary>
        /// False until the first closing request has been handed to the form stack; after that,
        /// closing is let through.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 前画面で選択されていた期間（締日 yyyy/MM/dd）
        /// </summary>
        public string SelectedSpanCutoffDateFromPreviousScreen { get; set; }

        public ConfirmReportForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            _viewModel = new ConfirmReportFormViewModel
            {
                OutputOperationType = ConfirmReportFormDefine.OutputOperationTypeBusinessReport
            };
            // Subscribed before any Event call so that loading and output notices reach
            // CallBackDelegatedEvent.
            _viewModel.DelegatedEvent += CallBackDelegatedEvent;

            // Each list pairs a key passed to the view model with a label; the empty key stands
            // for all formats, and Excel is the default file type.
            var format = new ComboBoxHelper(uiComboFormat);
            format.Add("", "全て");
            format.Add("2", "様式2");
            format.Add("4", "様式4");
            format.Add("5", "様式5");
            format.SetSelectedRow("");
            var outputType = new ComboBoxHelper(uiComboOutputType);
            outputType.Add("excel", "Excel");
            outputType.Add("pdf", "PDF");
            outputType.SetSelectedRow("excel");
        }

        private void ConfirmReportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmReportForm.ConfirmReportForm_Load ");

            var cc = _viewModel.CurrentCondition;
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労実績報告作成", true);
            // Shows the application construction code when it is set, else the internal code, then
            // a space, then the alias when it is set, else the full name.
            uiTextConstruction.Text = (string.IsNullOrEmpty(cc.SelectedApplicationConstructionCode) ? cc.SelectedConstructionCode : cc.SelectedApplicationConstructionCode)
                                      + " " + (string.IsNullOrEmpty(cc.SelectedConstructionNameAlias) ? cc.SelectedConstructionName : cc.SelectedConstructionNameAlias);
            // A saved folder that no longer exists is shown as empty, so generate will warn until
            // a folder is chosen.
            uiTextOutputFolder.Text = Directory.Exists(cc.OutputDirPath) ? cc.OutputDirPath : "";

            _viewModel.CutoffDay = cc.SelectedConstructionCutoffDay;
            var span = new ComboBoxHelper(uiComboSelectableSpan);
            span.Clear();
            // Span keys come from a helper given today, the cutoff day, and the construction's
            // start and completion dates as converted by Util.
            foreach (KeyValuePair<string, string> t in ApplicationCommon.GetCutoffDateListForDropDownList(DateTime.Today, cc.SelectedConstructionCutoffDay,
                         Util.FormatDateTimeStringChanger(cc.SelectedConstructionStartingDate, true), Util.FormatDateTimeStringChanger(cc.SelectedConstructionCompletionDate, true)))
            {
                span.Add(t.Key, t.Value);
            }
            // Prefers the span chosen on the previous screen. If that span is missing or not in
            // the list, the last entry is selected. An empty list leaves nothing selected, and
            // then no data is loaded.
            if (!span.SetSelectedRow(SelectedSpanCutoffDateFromPreviousScreen ?? "") && uiComboSelectableSpan.Items.Count > 0)
            {
                uiComboSelectableSpan.SelectedIndex = uiComboSelectableSpan.Items.Count - 1;
            }

            if (uiComboSelectableSpan.SelectedIndex >= 0)
            {
                _viewModel.CutoffDateYmd = span.GetSelectedKey();
                _viewModel.EventLoadData();
            }
        }

        private void ConfirmReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConfirmReportForm.ConfirmReportForm_FormClosing ");

            if (_canCloseForm)
            {
                return;
            }
            // The first request is cancelled and the flag is set before FormHandling is asked to
            // close the top form, so the close that follows passes the check above instead of
            // looping.
            e.Cancel = true;
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmReportForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConfirmReportForm.UiButtonSelectFolder_Click ");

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
            NLogger.Info("-> ConfirmReportForm.UiButtonGenerate_Click ");

            if (uiComboSelectableSpan.SelectedIndex < 0)
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                return;
            }
            var folder = uiTextOutputFolder.Text.Trim();
            if (!Directory.Exists(folder))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0367");
                return;
            }
            // The folder is stored and saved before the generate settings are read, so it is kept
            // even if output later fails.
            _viewModel.CurrentCondition.OutputDirPath = folder;
            _viewModel.ChangeAttachFileAndSaveToXml();

            var cutoffDate = new ComboBoxHelper(uiComboSelectableSpan).GetSelectedKey();
            _viewModel.CutoffDateYmd = cutoffDate;
            // Start and end both take the one selected cutoff date, so each run covers a single
            // span.
            _viewModel.ReportStartDate = cutoffDate;
            _viewModel.ReportEndDate = cutoffDate;
            _viewModel.FormatNumber = new ComboBoxHelper(uiComboFormat).GetSelectedKey();
            _viewModel.OutputType = new ComboBoxHelper(uiComboOutputType).GetSelectedKey();
            // Any type key other than pdf, here only excel, selects Excel generation.
            _viewModel.GenerateType = _viewModel.OutputType == "pdf" ? ConfirmReportFormDefine.GenerateTypePDF : ConfirmReportFormDefine.GenerateTypeEXCEL;
            _viewModel.FolderName = folder;
            _viewModel.EventOutputFile();
        }

        /// <summary>
        /// ビューモデルからの通知（別スレッドから届く）
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Runs on the thread that raised the event, so message boxes and the opening of the
            // wait dialog go through InvokeOnForm.
            switch (e.DelegateNumber)
            {
                case ConfirmReportFormDefine.EventShowProgressBarOnLoading:
                    OpenWaitDialog("データを確認しています...");
                    break;
                case ConfirmReportFormDefine.EventShowProgressBarOnCreateExcelPdf:
                    OpenWaitDialog("ファイルを作成しています...");
                    break;
                case ConfirmReportFormDefine.EventShowData:
                // Only EventShowData closes the wait dialog; EventShownProgressBarMessage is
                // accepted and changes nothing.
                case ConfirmReportFormDefine.EventShownProgressBarMessage:
                    if (e.DelegateNumber == ConfirmReportFormDefine.EventShowData) CommonTools.CloseWaitDialog();
                    break;
                case ConfirmReportFormDefine.EventNoDataFound:
                    ShowMessage(false, "W0131");
                    break;
                case ConfirmReportFormDefine.EventExportPDF:
                case ConfirmReportFormDefine.EventExportPDFSpecialFileSplit:
                case ConfirmReportFormDefine.EventExportWorkerInfoByConstruction:
                    ShowMessage(true, "I0001");
                    break;
                case ConfirmReportFormDefine.ErrorOutputFile:
                    // A DelegateString of 3009 gets its own warning; any other output error gets
                    // the general error message.
                    ShowMessage(false, e.DelegateString == "3009" ? "W0144" : "E0001");
                    break;
                case ConfirmReportFormDefine.EventDbConnectError:
                    ShowMessage(false, "E0001");
                    break;
                default:
                    // 作成時のエラー番号の後には ErrorOutputFile が続く
                    CommonTools.CloseWaitDialog();
                    break;
            }
        }

        /// <summary>
        /// 処理中ダイアログを閉じてメッセージを表示する
        /// </summary>
        private void ShowMessage(bool isInfo, string messageId)
        {
            // Closes the wait dialog on the calling thread first, then shows the box on the form's
            // thread.
            CommonTools.CloseWaitDialog();
            InvokeOnForm(delegate
            {
                if (isInfo)
                {
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, messageId);
                }
                else
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, messageId);
                }
            });
        }

        /// <summary>
        /// 処理中ダイアログを表示する（画面のスレッドで）
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // A separate background thread does the marshalling, so the view model's notice
            // returns without waiting for the dialog, and the thread does not keep the process
            // alive.
            var thread = new System.Threading.Thread(() =>
            {
                InvokeOnForm(delegate { CommonTools.OpenWaitDialog(this, message); });
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
