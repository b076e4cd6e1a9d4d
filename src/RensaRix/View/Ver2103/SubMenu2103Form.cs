/*
 * A tabbed submenu that opens other screens. On load it selects the tab given by
 * Map["InitialTab"]. Every button hands a new form to FormHandling through ShowForm. All buttons
 * except those for the branch business and company lists and the construction list first check
 * through ShowConstructionForm that a construction code is selected in CurrentCondition. Closing,
 * whether from the close button or any other close, goes through CloseForm. CloseForm raises
 * _canCloseForm so the FormClosing that follows passes without running CloseForm again.
 */
using System;
using System.Windows.Forms;
using NLog;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;

namespace RensaRix.View.Ver2103
{
    /// <summary>
    /// サブメニュー画面（会社情報・現場情報・就労実績のタブ）
    /// メインメニューの会社情報・現場情報・就労実績ボタンから Map["InitialTab"] 0, 1, 2 で開かれ、
    /// 各タブから、そのタブに属する画面を開きます。
    /// </summary>
    public partial class SubMenu2103Form : RensaRix.View.Ver2207.SizableBaseForm
    {
        //ログ用
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set to true only by CloseForm, before it calls CloseStackedTopForm. While it is false,
        /// FormClosing routes the close through CloseForm. Once it is true, FormClosing returns at
        /// once, so CloseForm does not run a second time for the same close.
        /// </summary>
        private bool _canCloseForm;

        /// <summary>
        /// 呼び出し元から渡される値（"InitialTab": 最初に開くタブの番号）
        /// </summary>
        public HashMap Map { get; set; }

        #region constructors

        /// <summary>
        /// サブメニュー画面のインスタンスを作成する
        /// </summary>
        public SubMenu2103Form()
        {
            InitializeComponent();
            // Starts empty so that Load can read it even when the caller sets nothing. A caller
            // that wants another tab must put "InitialTab" in before the form is first shown,
            // because Load reads it only then.
            Map = new HashMap();
            CancelFirstFlag();
        }

        #endregion

        #region form event methods

        /// <summary>
        /// 画面初期表示：Map["InitialTab"] のタブを選択する（無いときは会社情報）
        /// </summary>
        private void SubMenu2103Form_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.SubMenu2103Form_Load ");

            // Only a boxed int between 0 and TabCount - 1 is taken. With three tabs, 2 selects the
            // third tab, while 3, -1, a string "1" or a missing key all fall back to tab 0.
            var initialTab = Map.GetObject("InitialTab");
            uiTabMenu.SelectedIndex = initialTab is int tab && 0 <= tab && tab < uiTabMenu.TabCount ? tab : 0;
        }

        private void SubMenu2103Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.SubMenu2103Form_FormClosing ");

            // True only when this close was started by CloseForm, which has already asked
            // FormHandling to close the form.
            if (_canCloseForm)
            {
                return;
            }
            // A close that did not start in CloseForm, such as from the window's own close box, is
            // sent down the same path as the close button.
            CloseForm();
        }

        #endregion

        #region control event methods

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonClose_Click ");
            CloseForm();
        }

        // 会社情報タブ
        private void UiButtonBranchBusinessList_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonBranchBusinessList_Click ");
            // The company tab buttons and the construction list go straight to ShowForm and do not
            // need a construction to be selected.
            ShowForm(new RensaRix.View.Ver2207.BranchBusinessListForm());
        }

        private void UiButtonBranchBusinessAndConstruction_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonBranchBusinessAndConstruction_Click ");
            ShowForm(new RensaRix.View.Ver2207.BranchBusinessAndConstructionForm());
        }

        private void UiButtonCompanyList_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCompanyList_Click ");
            ShowForm(new CompanyListForm());
        }

        // 現場情報タブ
        private void UiButtonConstructionList_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonConstructionList_Click ");
            ShowForm(new ConstructionListForm());
        }

        private void UiButtonConstructionAndCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonConstructionAndCompany_Click ");
            // The form is passed as a factory, so no instance is created when ShowConstructionForm
            // stops at the construction check.
            ShowConstructionForm(() => new ConstructionAndCompanyForm());
        }

        private void UiButtonMultipleConstructionAggregation_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonMultipleConstructionAggregation_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2207.MultipleConstructionAggregationForm());
        }

        // 就労実績タブ（取込）
        private void UiButtonCcusWorkingHistoryCsvImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCcusWorkingHistoryCsvImport_Click ");
            // The import screens on this tab all need a selected construction, so each is opened
            // through ShowConstructionForm.
            ShowConstructionForm(() => new RensaRix.View.Ver2010.CcusWorkingHistoryCsvImportForm());
        }

        private void UiButtonExcel5FileImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonExcel5FileImport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2010.Excel5FileImportForm());
        }

        private void UiButtonExcel5FileImport2201_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonExcel5FileImport2201_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2201.Excel5FileImport2201Form());
        }

        private void UiButtonOfficeAssociationExcelImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonOfficeAssociationExcelImport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2201.OfficeAssociationExcelImportForm());
        }

        private void UiButtonIkkatsuExcelImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonIkkatsuExcelImport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2303.IkkatsuExcelImportForm());
        }

        private void UiButtonDokujiBulkImport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonDokujiBulkImport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2207.DokujiBulkImportForm());
        }

        private void UiButtonCcusBulkImportPrimary_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCcusBulkImportPrimary_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2207.CcusBulkImportPrimaryForm());
        }

        private void UiButtonCcusBulkImportFirst_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCcusBulkImportFirst_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2207.CcusBulkImportFirstForm());
        }

        // 就労実績タブ（作成）
        private void UiButtonExcel5FileExport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonExcel5FileExport_Click ");
            // The output and report screens on this tab are gated by the same construction check
            // as the imports.
            ShowConstructionForm(() => new RensaRix.View.Ver2010.Excel5FileExportForm());
        }

        private void UiButtonCcusWorkingHistoryCsvExport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCcusWorkingHistoryCsvExport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2201.CcusWorkingHistoryCsvExportForm());
        }

        private void UiButtonCertificateStampReport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCertificateStampReport_Click ");
            ShowConstructionForm(() => new RensaRix.View.Ver2010.CertificateStampReportForm());
        }

        private void UiButtonCertificateStampReceiptPaymentReport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonCertificateStampReceiptPaymentReport_Click ");
            ShowConstructionForm(() => new CertificateStampReceiptPaymentReportForEachConstructionForm());
        }

        private void UiButtonSummaryReportExport_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SubMenu2103Form.UiButtonSummaryReportExport_Click ");
            ShowConstructionForm(() => new SummaryReportExportForm());
        }

        #endregion

        #region private methods

        /// <summary>
        /// このメニューを隠して画面を開く（閉じるとこのメニューに戻る）
        /// </summary>
        private void ShowForm(Form form)
        {
            // Every screen opened from this menu, checked or not, goes through this one
            // FormHandling call with this form as the first argument.
            FormHandling.GetInstance().ShowFormSwitch(this, form, true);
        }

        /// <summary>
        /// 選択されている工事の画面を、メインメニューと同じく工事が選択されているか確かめてから開く
        /// </summary>
        private void ShowConstructionForm(Func<Form> newForm)
        {
            // 現場が選択されていない場合
            if (string.IsNullOrEmpty(CurrentCondition.GetInstance().SelectedConstructionCode))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0030");
                return;
            }
            // The factory runs only after the check passes, and its form then goes through
            // ShowForm like the unchecked screens.
            ShowForm(newForm());
        }

        /// <summary>
        /// 画面を閉じてメインメニューに戻る
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before CloseStackedTopForm. If that call closes this form,
            // FormClosing will then see the flag and return instead of calling CloseForm again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        #endregion
    }
}
