/*
 * Runs a Windows Forms screen that imports a file (described on screen as an Excel sheet) in three
 * steps: choose a path by dialog or drag and drop, confirm its contents, then import. The form
 * owns an Excel5FileImport2201FormViewModel and hands it the path through the view model's Map
 * under FILE_NAME. LoadData reads the file and fills three company lists that become the combo
 * boxes, and ImportData receives the companies the user picked. The view model reports outcomes
 * through DelegatedEvent, which CallBackDelegatedEvent turns into message boxes and button states.
 * Editing the path clears the shown contents and disables import until the file is confirmed
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.Properties;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2201;
using NLog;

namespace RensaRix.View.Ver2201
{
    /// <summary>
    /// Screen for the import flow; the view-model results, the three company combos and the close
    /// handshake with the form stack are all handled in this one class.
    /// </summary>
    public class Excel5FileImport2201Form : Ver2207.SizableBaseForm

    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Created in the constructor and kept for the form's lifetime; every file read, status
        /// search and import goes through it.
        /// </summary>
        private readonly Excel5FileImport2201FormViewModel _viewModel;

        /// <summary>
        /// ViewModelからの通知番号（Excel5FileImport2201FormViewModelの処理結果）
        /// </summary>
        private enum DelegateNumber
        {
            /// <summary>
            /// Each member takes the value of the matching view-model constant, so
            /// CallBackDelegatedEvent can cast a member to int and compare it directly with the
            /// number the view model raises.
            /// </summary>
            ShowingExcel4ConfirmCompanyError = Excel5FileImport2201FormViewModel.WarnUnidentifiedFileType,
            ShowingWarningMessageQuestionYesNo25 = Excel5FileImport2201FormViewModel.WarnFileNotFound,
            ShowingQuestion25 = Excel5FileImport2201FormViewModel.CheckOldDateUpdate,
            ShowingErrorMessageOk22 = Excel5FileImport2201FormViewModel.ErrorNothingVersion,
            ShowingInfomationMessageOk23 = Excel5FileImport2201FormViewModel.InfoImportDone,
            ShowingWarningMessageOk28 = Excel5FileImport2201FormViewModel.ErrorFileVersionNeedUpgrade,
            ShowingWarningMessageOk29 = Excel5FileImport2201FormViewModel.ErrorAppVersionNeedUpgrade,
            ShowingWarningMessageOk27 = Excel5FileImport2201FormViewModel.ErrorNoData,
            ShowingInformationMessageOk13 = Excel5FileImport2201FormViewModel.InfoConfirmedOk,
            ShowingWarningMessageOk24 = Excel5FileImport2201FormViewModel.ErrorFileVersionNotFound,
            /// <summary>
            /// ErrorVersionCheck and ErrorFileVersionNotFound are separate numbers, yet the
            /// callback shows message E0024 for both.
            /// </summary>
            ShowingWarningMessageNew = Excel5FileImport2201FormViewModel.ErrorVersionCheck,
        }

        /// <summary>
        /// True while the guide labels are shown; ToggleGuideLabel flips it and drives the
        /// visibility of all seven guide labels from it.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Set to DefineState.Import in LoadForm and handed to SetValuesToFormControl when a file
        /// is confirmed.
        /// </summary>
        private int _editMode;
        /// <summary>
        /// Stays false until CloseForm runs, so the first closing request is cancelled and routed
        /// through CloseForm; once true, the next closing is let through.
        /// </summary>
        private bool _canCloseForm;
        /// <summary>
        /// Result of the last ConfirmFile call: true only when LoadData returned 0. CanImport reads
        /// it to decide whether the import button may be enabled.
        /// </summary>
        private bool _confirmed;
        /// <summary>
        /// Same shade as the designer's dark blue, so the Y status and the default case leave the
        /// colours as designed.
        /// </summary>
        private readonly Color _blue = Color.FromArgb(0, 0, 153);
        private readonly Color _pink = Color.HotPink;
        /// <summary>
        /// Wrappers that pair each combo item with a key; the key is the company code followed by
        /// the branch code, and ExecuteFileImport and SearchImportSituation split it back into
        /// those two parts.
        /// </summary>
        private ComboBoxHelper _comboUpperCompany;
        private ComboBoxHelper _comboFirstCompany;
        private ComboBoxHelper _comboReporterCompany;

        /// <summary>
        /// Raised by ConfirmFile while SetValuesToFormControl refills the combos, so the
        /// SelectedIndex changes made during filling do not each trigger a status search.
        /// </summary>
        private bool _nowFiltering;

        /// <summary>
        /// The contractor's code with hyphens removed and its branch code, set in LoadForm.
        /// ExecuteFileImport compares the chosen submission company against these to allow the
        /// contractor as a valid submission target.
        /// </summary>
        private string _contractorCompanyKyosaiKeiyakuCode = string.Empty;
        private string _contractorCompanyBranchCode = string.Empty;

        private IContainer components;
        private Label uiLabelInformation03Title;
        private Label uiLabelInformation08Title;
        private Label uiLabelInformation07Title;
        private Label uiLabelInformation02Title;
        private Label uiLabelInformation06Title;
        private Label uiLabelInformation04Title;
        private Label uiLabelInformation05Title;
        private Label uiLabelKyosaiKeiyakuName;
        private Label uiLabelContents;
        private Button uiButtonExecute;
        private Label label77;
        private Button uiButtonConfirm;
        private Label label74;
        private Panel uiPanelDropDown;
        private TextBox uiTextFileName;
        private Label uiLabelDropArea;
        private Button uiButtonSelectFile;
        private PictureBox pictureBox1;
        private Label label70;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private Label label25;
        private Label uiLabelDescription;
        private Label uiLabelGuide01;
        private TextBox uiTextInformation05Value;
        private TextBox uiTextInformation06Value;
        private TextBox uiTextInformation07Value;
        private TextBox uiTextInformation08Value;
        private Label uiLabelGuide03;
        private Label uiLabelGuide05;
        private Label uiLabelGuide02;
        private Button uiButtonManual;
        private Label uiLabelGuide04;
        private ComboBox uiComboUpperCompanyName;
        private Label uiLabelGuide06;
        private ComboBox uiComboFirstCompanyName;
        private Label label1;
        private Label uiLabelSiteId;
        private Label uiLabelConstructionName;
        private Label uiLabelConstructionCode;
        private Label uiLabelGuide07;
        private ComboBox uiComboReporterCompanyName;
        private TextBox uiTextConstructionCode;
        private TextBox uiTextConstructionName;
        private TextBox uiTextSiteId;
        private TextBox uiTextInformation02Value;
        private TextBox uiTextInformation03Value;
        private TextBox uiTextKyosaiKeiyakuName;

        public Excel5FileImport2201Form()
        {
            // Map is built before the designer code and the view model so it exists when
            // CallBackDelegatedEvent looks up HashMapForCondition after an import.
            Map = new HashMap();
            InitializeComponent();
            _viewModel = new Excel5FileImport2201FormViewModel();
            // Seeds FILE_NAME with an empty string; ConfirmFile and ExecuteFileImport overwrite it
            // with the trimmed path before each view-model call.
            _viewModel.Map.Put("FILE_NAME", "");
            CancelFirstFlag();

            // Subscribes last, after the view model exists, so the first event the view model
            // raises already reaches the callback.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// Public exchange map; after a completed import the callback adds an IsUpdateRecord marker
        /// into its HashMapForCondition entry when that entry exists.
        /// </summary>
        public HashMap Map { get; }

        private void Excel5FileImportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.Excel5FileImportForm_Load ");
            LoadForm();
        }

        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        private void Excel5FileImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.Excel5FileImportForm_FormClosing ");
            // A close started by CloseForm has already set the flag and passes straight through.
            if (_canCloseForm)
            {
                return;
            }
            // Any other close (the window's X, the return button, Close()) is cancelled here and
            // replaced by CloseForm, which closes through the shared form stack.
            e.Cancel = true;
            CloseForm();
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiButtonClose_Click ");
            Close();
        }


        private void UiPanelDropDown_DragEnter(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiPanelDropDown_DragEnter ");
            // Only file drops get the Copy effect; other data keeps the default effect of none, so
            // dropping it onto the panel is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void UiPanelDropDown_DragDrop(object sender, DragEventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiPanelDropDown_DragDrop ");

            // Only the first dropped path is used when several files are dropped. Assigning it to
            // the text box fires TextChanged, which resets the shown contents just as typing
            // would.
            var list = (string[])e.Data.GetData(DataFormats.FileDrop);
            uiTextFileName.Text = list[0];
        }

        private void UiTextFileName_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the path hides the previously confirmed contents and combos, and import
            // is switched off so the new path has to be confirmed first. Confirm is enabled as
            // soon as the box holds at least one character.
            InitializeFileInformation();
            uiButtonConfirm.Enabled = CanConfirm();
            //取込不可にする。
            uiButtonExecute.Enabled = false;
        }

        private void UiButtonConfirm_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiButtonConfirm_Click ");
            ConfirmFile();
        }

        private void UiButtonSelectFile_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiButtonSelectFile_Click ");
            SelectFile();
        }


        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiButtonExecute_Click ");
            ExecuteFileImport();

        }
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiComboFirstCompanyName_SelectedIndexChanged ");
            //フィルタ中は処理しない
            if (_nowFiltering is true) {
                return;
            }
            //取込状況を再検索する
            SearchImportSituation();
        }
        
        /// <summary>
        /// Same rule as the first-company combo: a new submission company reruns the import-status
        /// search unless filling is in progress.
        /// </summary>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiComboUpperCompanyName_SelectedIndexChanged ");
            //フィルタ中は処理しない
            if (_nowFiltering is true) {
                return;
            }
            //取込状況を再検索する
            SearchImportSituation();
        }
        
        /// <summary>
        /// Same rule for the reporter combo.
        /// </summary>
        private void UiComboReporterCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileImport2201Form.UiComboReporterCompanyName_SelectedIndexChanged ");
            //フィルタ中は処理しない
            if (_nowFiltering is true) {
                return;
            }
            //取込状況を再検索する
            SearchImportSituation();
        }
        
        /*------------------------------------------------*/
        /*-- 以下からは他クラスから呼び出される関数  --*/
        /*------------------------------------------------*/

        private void InitializeDelegatedAction()
        {
            // Rethrows after writing the exception to the console, so a failed subscription still
            // aborts construction of the form.
            try 
            {
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            } 
            catch (Exception ex) 
            {
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// Maps each number raised by the view model to a message box. Most cases only show a
        /// message; InfoImportDone also moves focus and disables import, and InfoConfirmedOk
        /// enables import. Any number not listed here is treated as fatal.
        /// </summary>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            switch (e.DelegateNumber)
            {
                case (int)DelegateNumber.ShowingExcel4ConfirmCompanyError:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0134");
                    return;
                case (int)DelegateNumber.ShowingWarningMessageQuestionYesNo25:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0055");
                    return;
                case (int)DelegateNumber.ShowingQuestion25:
                    // The Yes/No answer to C0025 is not read here; ExecuteFileImport asks the same
                    // question itself and acts on the answer.
                    ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0025");
                    return;
                case (int)DelegateNumber.ShowingErrorMessageOk22:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0020");
                    return;
                case (int)DelegateNumber.ShowingInfomationMessageOk23:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0002");
                    // After a finished import the button is disabled, so the same file cannot be
                    // imported again without editing the path and confirming.
                    uiButtonManual.Focus();
                    uiButtonExecute.Enabled = false;
                    HashMap criteriaMap0 = Map.GetHashMap("HashMapForCondition");
                    // The marker is only written when the caller has put a HashMapForCondition map
                    // into Map; otherwise the case simply ends.
                    if (criteriaMap0 is null) { return; }
                    criteriaMap0.Put("IsUpdateRecord", "IsUpdateRecord");
                    return;
                case (int)DelegateNumber.ShowingWarningMessageOk28:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0028");
                    return;
                case (int)DelegateNumber.ShowingWarningMessageOk29:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0029");
                    return;
                case (int)DelegateNumber.ShowingWarningMessageOk27:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0027");
                    return;
                case (int)DelegateNumber.ShowingInformationMessageOk13:
                    ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0013");
                    // A confirmation the view model accepted unlocks the import step.
                    uiButtonExecute.Enabled = true;
                    return;
                case (int)DelegateNumber.ShowingWarningMessageOk24:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0024");
                    return;
                case (int)DelegateNumber.ShowingWarningMessageNew:
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "E0024");
                    return;
                default:
                    // The error box is shown on the form's UI thread through Invoke, and then
                    // Environment.Exit(1) ends the whole process, not just this form.
                    Invoke(new MethodInvoker(delegate
                    {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                    }));
                    Environment.Exit(1);
                    return;
            }
        }
        
        /// <summary>
        /// 内容確認ボタンを有効にするか
        /// </summary>
        /// <returns>Boolean</returns>
        private bool CanConfirm()
        {
            // Only checks that the path is non-empty; whether the file exists is checked when
            // Confirm is pressed.
            return uiTextFileName.Text.Length > 0;
        }

        /// <summary>
        /// 取り込みができるか
        /// </summary>
        /// <returns>Boolean</returns>
        private bool CanImport()
        {
            // Import is allowed only after a confirmation where LoadData returned 0.
            return _confirmed;
        }

        /// <summary>
        /// フォームの初期設定
        /// </summary>
        private void LoadForm()
        {
            //タイトル
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("Excel5号様式取込", true);

            //契約会社を読み込む
            DataTable dt = _viewModel.GetContractorCompanyInfo();
            // When no contractor row is returned, these stay empty and an empty code and name are
            // shown instead of failing.
            string kyosaiKeiyakuCode = string.Empty;
            string branchCode = string.Empty;
            string kyosaiKeiyakuName = string.Empty;
            string companyNameAlias =  string.Empty;
            string corporateNumber = string.Empty;
            if (dt != null && dt.Rows.Count > 0 ) {
                // Only the first returned row is used. The code is formatted by
                // GetKyosaiKeiyakuCodeWithHyphenOrMikanyu, which also receives the corporate
                // number.
                kyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(Util.DbNullToStringEmpty(dt.Rows[0]["kyosai_keiyaku_code"]), Util.DbNullToStringEmpty(dt.Rows[0]["corporate_number"]));
                branchCode = Util.DbNullToStringEmpty(dt.Rows[0]["branch_code"]);
                kyosaiKeiyakuName = Util.DbNullToStringEmpty(dt.Rows[0]["kyosai_keiyaku_name"]);
                companyNameAlias = Util.DbNullToStringEmpty(dt.Rows[0]["company_name_alias"]);
                corporateNumber = Util.DbNullToStringEmpty(dt.Rows[0]["corporate_number"]);
            }
            uiTextKyosaiKeiyakuName.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuCode, branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true);
            // Hyphens are stripped so the stored code has the same form as the seven characters
            // cut from a combo key; ExecuteFileImport compares the two directly.
            _contractorCompanyKyosaiKeiyakuCode = kyosaiKeiyakuCode.Replace("-", "");
            _contractorCompanyBranchCode = branchCode;
            
            // The application construction code wins when present; the plain construction code is
            // shown only when it is null or empty.
            if(string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedApplicationConstructionCode)) {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedConstructionCode;
            }
            else {
                uiTextConstructionCode.Text = _viewModel.CurrentCondition.SelectedApplicationConstructionCode;
            }
            // The name alias is preferred; the full construction name is shown only when the alias
            // is empty.
            if (_viewModel.CurrentCondition.SelectedConstructionNameAlias.Equals(string.Empty)) {
                uiTextConstructionName.Text = _viewModel.CurrentCondition.SelectedConstructionName;
            }
            else {
                uiTextConstructionName.Text = _viewModel.CurrentCondition.SelectedConstructionNameAlias;
            }
            uiTextSiteId.Text = _viewModel.GetCcusGenbaId();

            // Initial button state: confirm depends on the path text, which is empty at load, and
            // import on _confirmed, which is still false.
            uiButtonConfirm.Enabled = CanConfirm();
            uiButtonExecute.Enabled = CanImport();
            // Starts with the contents area hidden and the three combos invisible until a file is
            // confirmed.
            InitializeFileInformation();

            Color c;
            // The electronic application status colours the title, the rule and the buttons. Y is
            // blue, N is pink, and any other value keeps the designer's default blue.
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                case "Y":
                    c = _blue;
                    break;
                case "N":
                    c = _pink;
                    break;
                default:
                    c = _blue;
                    break;
            }
            uiLabelTitle.ForeColor = c;
            label25.BackColor = c;
            uiButtonClose.BackColor = c;
            uiButtonManual.BackColor = c;
            uiButtonSelectFile.BackColor = c;
            uiButtonConfirm.BackColor = c;
            uiButtonExecute.BackColor = c;

            // Import is the only mode this form sets.
            _editMode = (int)DefineState.Import;

            // Removes the items the designer put into the combos, so no entry exists until a
            // confirmed file supplies the real lists.
            uiComboFirstCompanyName.Items.Clear();
            uiComboUpperCompanyName.Items.Clear();
            uiComboReporterCompanyName.Items.Clear();
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before closing through FormHandling, so the FormClosing handler
            // lets this close proceed instead of cancelling it again.
            _canCloseForm = true;
            View.Helper.FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// フォーム情報の初期設定
        /// </summary>
        private void InitializeFileInformation()
        {
            // Undoes everything SetValuesToFormControl shows: titles and values are blanked, and
            // the value boxes for rows 02 and 03 are hidden because combos normally occupy those
            // rows.
            uiLabelContents.Visible = false;
            uiLabelInformation02Title.Text = "";
            uiLabelInformation03Title.Text = "";
            uiLabelInformation04Title.Text = "";
            uiLabelInformation05Title.Text = "";
            uiLabelInformation06Title.Text = "";
            uiLabelInformation07Title.Text = "";
            uiLabelInformation08Title.Text = "";
            
            uiTextInformation02Value.Text = "";
            uiTextInformation02Value.Visible = false;
            uiTextInformation03Value.Text = "";
            uiTextInformation03Value.Visible = false;
            uiTextInformation05Value.Text = "";
            uiTextInformation06Value.Text = "";
            uiTextInformation07Value.Text = "";
            uiTextInformation08Value.Text = "";
            
            // Hiding the combos also hides any selection left from an earlier file until a new
            // confirmation refills them.
            uiComboFirstCompanyName.Visible = false;
            uiComboUpperCompanyName.Visible = false;
            uiComboReporterCompanyName.Visible = false;
        }

        /// <summary>
        /// フォームに値とコントロールの値を設定する。
        /// </summary>
        /// <param name="editMode">EditMode</param>
        /// <param name="returnMap"></param>
        private void SetValuesToFormControl(int editMode, HashMap returnMap)
        {
            uiLabelContents.Visible = true;
            uiLabelInformation02Title.Text = returnMap.Get("INFORMATION_02_TITLE");
            uiLabelInformation03Title.Text = returnMap.Get("INFORMATION_03_TITLE");
            uiLabelInformation04Title.Text = returnMap.Get("INFORMATION_04_TITLE");
            uiLabelInformation05Title.Text = returnMap.Get("INFORMATION_05_TITLE");
            uiLabelInformation06Title.Text = returnMap.Get("INFORMATION_06_TITLE");
            uiLabelInformation07Title.Text = returnMap.Get("INFORMATION_07_TITLE");
            uiLabelInformation08Title.Text = returnMap.Get("INFORMATION_08_TITLE");
            
            uiTextInformation05Value.Text = returnMap.Get("INFORMATION_05_VALUE");
            uiTextInformation06Value.Text = returnMap.Get("INFORMATION_06_VALUE");
            uiTextInformation07Value.Text = returnMap.Get("INFORMATION_07_VALUE");
            uiTextInformation08Value.Text = returnMap.Get("INFORMATION_08_VALUE");

            uiComboUpperCompanyName.Visible = true;
            uiComboReporterCompanyName.Visible = true;
            uiComboFirstCompanyName.Visible = true;
            uiTextInformation02Value.Visible = false;
            
            // A new helper is made on every confirmation and cleared, so entries from an earlier
            // file never mix with the new list.
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();
            foreach (var criteriaMap in _viewModel.FirstList)
            {
                string kyosaiKeiyakuCode = criteriaMap.Get("kyosai_keiyaku_code");
                string branchCode = criteriaMap.Get("branch_code");
                string kyosaiKeiyakuName = criteriaMap.Get("kyosai_keiyaku_name");
                string companyNameAlias = criteriaMap.Get("company_name_alias");
                string corporateNumber = criteriaMap.Get("corporate_number");
                // The key is code plus branch, which the readers split at fixed offsets: for code
                // 1234567 and branch 001 the key is 1234567001, read back as 1234567 and 001.
                string key = kyosaiKeiyakuCode + branchCode;
                string value = "";
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber), branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true);
                // When the file is marked as having corporate numbers (flag value Y),
                // first-company entries without a corporate number are left out; with any other
                // flag value every entry is added.
                if (!(
                        returnMap.Get(Excel5FileImport2201FormViewModel.CorporateNumberExistence) == "Y" &&
                        string.IsNullOrEmpty(corporateNumber)))
                {
                    _comboFirstCompany.Add(key, value);
                }
            }
            if (uiComboFirstCompanyName.Items.Count == 1)
            {
                uiComboFirstCompanyName.SelectedIndex = 0;
            }

            // With CorporationFlg the submission company is not chosen: the combo stays hidden and
            // the file's row-03 value is shown as read-only text. The submission company is then
            // taken to be the first company.
            if (_viewModel.CorporationFlg) {
                uiComboUpperCompanyName.Visible = false;
                uiTextInformation03Value.Visible = true;
                uiTextInformation03Value.Text = returnMap.Get("INFORMATION_03_VALUE");
            }
            else {
                uiComboUpperCompanyName.Visible = true;
                uiTextInformation03Value.Visible = false;
                _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
                _comboUpperCompany.Clear();
                foreach (var criteriaMap in _viewModel.UpperList)
                {
                    string kyosaiKeiyakuCode = criteriaMap.Get("kyosai_keiyaku_code");
                    string branchCode = criteriaMap.Get("branch_code");
                    string kyosaiKeiyakuName = criteriaMap.Get("kyosai_keiyaku_name");
                    string companyNameAlias = criteriaMap.Get("company_name_alias");
                    string corporateNumber = criteriaMap.Get("corporate_number");
                    string key = kyosaiKeiyakuCode + branchCode;
                    string value = "";
                    value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber), branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true);
                    _comboUpperCompany.Add(key, value);
                }
                if (uiComboUpperCompanyName.Items.Count == 1)
                {
                    uiComboUpperCompanyName.SelectedIndex = 0;
                }
            }

            _comboReporterCompany = new ComboBoxHelper(uiComboReporterCompanyName);
            _comboReporterCompany.Clear();
            foreach (var criteriaMap in _viewModel.ReporterList)
            {
                string kyosaiKeiyakuCode = criteriaMap.Get("kyosai_keiyaku_code");
                string branchCode = criteriaMap.Get("branch_code");
                string kyosaiKeiyakuName = criteriaMap.Get("kyosai_keiyaku_name");
                string companyNameAlias = criteriaMap.Get("company_name_alias");
                string corporateNumber = criteriaMap.Get("corporate_number");
                string key = kyosaiKeiyakuCode + branchCode;
                string value = "";
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber), branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true);
                _comboReporterCompany.Add(key, value);
            }
            if (uiComboReporterCompanyName.Items.Count == 1)
            {
                uiComboReporterCompanyName.SelectedIndex = 0;
            }
            
            //会社が、１つの場合は、取込状況を、チェックする
            uiComboFirstCompanyName.Focus();
            // When each of the three combos has exactly one entry, all are already preselected, so
            // only the colour of the status text is set here: red for a first-time import, black
            // otherwise. The status text itself came from the map above.
            if (uiComboFirstCompanyName.Items.Count == 1 && uiComboUpperCompanyName.Items.Count == 1 && uiComboReporterCompanyName.Items.Count == 1){

                if(returnMap.Get("INFORMATION_08_VALUE").Equals("初めて取り込む施工体制です")) {
                    uiTextInformation08Value.ForeColor = Color.Red;
                } 
                else {
                    uiTextInformation08Value.ForeColor = Color.Black;
                }

            } else if (_viewModel.CorporationFlg && uiComboFirstCompanyName.Items.Count == 1 && uiComboReporterCompanyName.Items.Count == 1) {
                SearchImportSituation(true);
            }
            else {
                // With more than one possible choice, the status is blanked until a combo
                // selection triggers a search.
                uiTextInformation08Value.Text = string.Empty;
            }

            // Import stays off here; ConfirmFile re-enables it right after this returns when the
            // confirmation succeeded.
            uiButtonExecute.Enabled = false;
        }

        /// <summary>
        /// 簡易マニュアルの表示を切替える
        /// </summary>
        private void ToggleGuideLabel()
        {
            _guideFlag = !_guideFlag;

            // The button text shows the next action: hide the manual when the labels are shown,
            // show it when they are hidden.
            uiButtonManual.Text = _guideFlag ? "マニュアル非表示" : "簡易マニュアル";
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
            uiLabelGuide06.Visible = _guideFlag;
            uiLabelGuide07.Visible = _guideFlag;

        }

        /// <summary>
        /// ファイル選択ダイアログを開く
        /// </summary>
        private void SelectFile()
        {
            // Starts at the desktop unless the stored InputDirPath is non-empty and still exists
            // on disk.
            var inputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            var inputDirPath = _viewModel.CurrentCondition.InputDirPath;
            if ((inputDirPath!="") && Directory.Exists(inputDirPath))
            {
                inputDirectory = inputDirPath;
            }

            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                InitialDirectory = inputDirectory,
                FilterIndex = 1,
                Title = "取込ファイルを選択してください",
                RestoreDirectory = true,
                CheckFileExists = true,
                CheckPathExists = true
            };

            // Cancelling the dialog leaves the path and all state unchanged.
            if (openFileDialog.ShowDialog() != DialogResult.OK) return;

            // Setting the text fires TextChanged, which resets the contents area; the chosen path
            // is also passed to the view model through UpdateCurrentCondition.
            uiTextFileName.Text = openFileDialog.FileName;
            _viewModel.UpdateCurrentCondition(openFileDialog.FileName);

        }

        /// <summary>
        /// ファイル確認を行う
        /// </summary>
        private void ConfirmFile()
        {
            // The path is trimmed, so surrounding spaces typed or pasted into the box do not cause
            // a not-found warning.
            var filePath = uiTextFileName.Text.Trim();
            // 取り込むファイルがあるかを確認する。
            try
            {
                if (!File.Exists(filePath))
                {
                    // A missing file shows W0055 and stops before the view model is called, so the
                    // previous _confirmed value is kept.
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

            _viewModel.Map.Put("FILE_NAME", filePath);
            // LoadData returns 0 on success and fills checkCompanyMap with the titles, values and
            // flags that SetValuesToFormControl shows; any other result leaves the contents area
            // as it was.
            var result = _viewModel.LoadData(out var checkCompanyMap);
            // The flag spans the whole refill so that combo selection events do not start
            // searches; it is cleared afterwards whether or not the load succeeded.
            _nowFiltering = true;
            _confirmed = result == 0;
            if (_confirmed)
            {
                SetValuesToFormControl(_editMode, checkCompanyMap);
                uiButtonExecute.Enabled = (CanImport());

                // Confirm is turned off so the same file is not read twice; editing the path turns
                // it back on.
                uiButtonConfirm.Enabled = (false); //内容確認ボタンを非活性にする
            }

            _nowFiltering = false;
        }

        /// <summary>
        /// ファイルを取り込む
        /// </summary>
        private void ExecuteFileImport()
        {
            string kyosaiKeiyakuCodeUpper = string.Empty;
            string branchCodeUpper = string.Empty;
            string kyosaiKeiyakuNameUpper = string.Empty;
            var filePath = uiTextFileName.Text.Trim();
            // The file may have been moved or deleted since confirmation, so its existence is
            // checked again before anything is imported.
            if (filePath.Length == 0 || !File.Exists(filePath))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0055");
                return;
            }

            //一次会社
            string kyosaiKeiyakuCodeFirst = string.Empty;
            string branchCodeFirst = string.Empty;
            string kyosaiKeiyakuNameFirst = string.Empty;
            string firstKey = _comboFirstCompany.GetSelectedKey();
            if (firstKey == "") {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0159");
                return;
            }
            // The combo key is split into a seven-character code and a three-character branch,
            // matching how keys are built in SetValuesToFormControl.
            kyosaiKeiyakuCodeFirst = Util.SubstringExt(firstKey, 0, 7);
            branchCodeFirst = Util.SubstringExt(firstKey, 7, 3);
            kyosaiKeiyakuNameFirst = "";
            // The display text is cut at a different offset depending on whether it starts with
            // 未加入, because the code part of the text differs in length between the two forms.
            if (Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 0, 3) == "未加入") {
                kyosaiKeiyakuNameFirst = Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 8, 0);
            }
            else {
                kyosaiKeiyakuNameFirst = Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 13, 0);
            }

            //提出先
            if (_viewModel.CorporationFlg is true) {
                kyosaiKeiyakuCodeUpper = kyosaiKeiyakuCodeFirst;
                branchCodeUpper = branchCodeFirst;
                kyosaiKeiyakuNameUpper = kyosaiKeiyakuNameFirst; //提出先の法人番号が存在する場合は、一次会社と同じ）
            }
            else {
                string upperKey;
                upperKey = _comboUpperCompany.GetSelectedKey();
                if (upperKey == "") {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0101");
                    return;
                }
                kyosaiKeiyakuCodeUpper = Util.SubstringExt(upperKey, 0, 7);
                branchCodeUpper = Util.SubstringExt(upperKey, 7, 3);
                kyosaiKeiyakuNameUpper = "";
                if (Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 0, 3) == "未加入") {
                    kyosaiKeiyakuNameUpper = Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 8, 0);
                }
                else {
                    kyosaiKeiyakuNameUpper = Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 13, 0);
                }
                //下次会社　＝　契約会社を選択した場合は、提出先を「なし（元請け）は選択」していない時
                if (kyosaiKeiyakuCodeUpper != _contractorCompanyKyosaiKeiyakuCode || branchCodeUpper != _contractorCompanyBranchCode)
                {
                    if (!(kyosaiKeiyakuCodeUpper == kyosaiKeiyakuCodeFirst && branchCodeUpper == branchCodeFirst))
                    {
                        ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0488");
                        return;
                    }
                }
            }
            //報告元
            string kyosaiKeiyakuCodeReporter;
            string branchCodeReporter;
            string kyosaiKeiyakuNameReporter;
            string reporterKey = _comboReporterCompany.GetSelectedKey();
            if (reporterKey ==  "") {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0106");
                return;
            }
            kyosaiKeiyakuCodeReporter = Util.SubstringExt(reporterKey, 0, 7);
            branchCodeReporter = Util.SubstringExt(reporterKey, 7, 3);
            kyosaiKeiyakuNameReporter = "";
            if (Util.SubstringExt(_comboReporterCompany.GetSelectedValue(), 0, 3) == "未加入") {
                kyosaiKeiyakuNameReporter = Util.SubstringExt(_comboReporterCompany.GetSelectedValue(), 8, 0);
            }
            else {
                kyosaiKeiyakuNameReporter = Util.SubstringExt(_comboReporterCompany.GetSelectedValue(), 13, 0);
            }
            
            // C0018 is the general confirmation; No cancels without changing any state.
            if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0018") == DialogResult.No) {
                return;
            }
            // When the status text shows a first-time import, a second question (C0070) must also
            // be answered Yes.
            if(uiTextInformation08Value.Text.Equals("初めて取り込む施工体制です")){
                const string e0018 = "C0070";
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, e0018) == DialogResult.No) {
                    return;
                }
            }
            // Keys here are the names the view model reads; the reporter code and branch keys use
            // a different naming style from the others and must be kept exactly as written.
            var returnMap = new HashMap();
            returnMap.Put("upper_kyosai_keiyaku_code", kyosaiKeiyakuCodeUpper);
            returnMap.Put("upper_branch_code", branchCodeUpper);
            returnMap.Put("upper_kyosai_keiyaku_name", kyosaiKeiyakuNameUpper);
            returnMap.Put("first_kyosai_keiyaku_code", kyosaiKeiyakuCodeFirst);
            returnMap.Put("first_branch_code", branchCodeFirst);
            returnMap.Put("first_kyosai_keiyaku_name", kyosaiKeiyakuNameFirst);
            returnMap.Put("ReporterKyosaiKeiyakuCode", kyosaiKeiyakuCodeReporter);
            returnMap.Put("ReporterBranchCode", branchCodeReporter);
            returnMap.Put("reporter_kyosai_keiyaku_name", kyosaiKeiyakuNameReporter);

            _viewModel.Map.Put("FILE_NAME", filePath);
            var isRecheck = true;
            // A true result from the first ImportData call means the view model wants another
            // confirmation; on Yes the same map is imported again with isRecheck false, and on No
            // the method returns with import still enabled.
            if (_viewModel.ImportData(isRecheck, returnMap))
            {
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, "C0025") == DialogResult.No)
                {
                    return;
                }
                //一次入力チェックを行わないようにする
                isRecheck = false;
                _viewModel.ImportData(isRecheck, returnMap);
            }
            // Import is disabled after an import has run, so a second click cannot repeat it
            // without a new confirmation.
            uiButtonExecute.Enabled = false;
        }
        
        /// <summary>
        /// Asks the view model for the import status of the chosen first, submission and reporter
        /// companies and shows it in the row-08 value. It quietly returns when any required combo
        /// has no selection. A first-time result turns the text red and, unless confirmFlg is true,
        /// shows the I0060 notice; any other result turns it black.
        /// </summary>
        private void SearchImportSituation(Boolean confirmFlg = false)
        {
            string firstCompanyCode = string.Empty;
            string firstBranchCode = string.Empty;
            string upperCompanyCode = string.Empty;
            string upperBranchCode = string.Empty;
            string reporterCompanyCode = string.Empty;
            string reporterBranchCode = string.Empty;
            // 一次会社
            var firstKey = _comboFirstCompany.GetSelectedKey();
            if (firstKey == "") {
                return;
            }
            firstCompanyCode = Util.SubstringExt(firstKey, 0, 7);
            firstBranchCode = Util.SubstringExt(firstKey, 7, 3);
            // 下次会社
            if (_viewModel.CorporationFlg) {
                upperCompanyCode = firstCompanyCode;
                upperBranchCode = firstBranchCode;
            }
            else {
                var upperKey = _comboUpperCompany.GetSelectedKey();
                if (upperKey == "") {
                    return;
                }
                upperCompanyCode = Util.SubstringExt(upperKey, 0, 7);
                upperBranchCode = Util.SubstringExt(upperKey, 7, 3);
            }
            // 報告元
            var reporterKeyName = _comboReporterCompany.GetSelectedKey();
            if (reporterKeyName == "") {
                return;
            }
            reporterCompanyCode = Util.SubstringExt(reporterKeyName, 0, 7);
            reporterBranchCode = Util.SubstringExt(reporterKeyName, 7, 3);

            // Only codes and branches are sent; company names are not needed for the status
            // search.
            var returnMap = new HashMap();
            returnMap.Put("upper_kyosai_keiyaku_code", upperCompanyCode);
            returnMap.Put("upper_branch_code", upperBranchCode);
            returnMap.Put("first_kyosai_keiyaku_code", firstCompanyCode);
            returnMap.Put("first_branch_code", firstBranchCode);
            returnMap.Put("ReporterKyosaiKeiyakuCode", reporterCompanyCode);
            returnMap.Put("ReporterBranchCode", reporterBranchCode);
            
            _viewModel.SearchImportSituation(returnMap, out var rtnMapSearch);
            uiTextInformation08Value.Text = rtnMapSearch.Get("INFORMATION_08_VALUE");
            
            if(rtnMapSearch.Get("INFORMATION_08_VALUE").Equals("初めて取り込む施工体制です")){
                uiTextInformation08Value.ForeColor = Color.Red;
                // Called with confirmFlg true from SetValuesToFormControl, so the red text appears
                // without a message box during confirmation.
                if (confirmFlg) { return; }
                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0060");
            } 
            else {
                uiTextInformation08Value.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Disposes the designer's component container when present, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: numbered steps on the left (drop panel, confirm and import buttons),
        /// read-only construction fields, a right-hand contents area with three company combos, and
        /// seven guide labels hidden until the manual button is pressed. Fonts and colours are made
        /// once and shared among the controls. The combo items added here are cleared by LoadForm
        /// and only refilled from a confirmed file. Event handlers for every button, the drop
        /// panel, the path box and the combos are wired at the end of each control's setup.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Excel5FileImport2201Form));
            var regularFont = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            var guideFont = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            var darkBlue = Color.FromArgb(0, 0, 153);
            var guideBack = Color.FromArgb(255, 255, 192);
            var sampleCompanies = new object[] { "3033333 000 いろはに建設株式会社", "4123456 000 株式会社ほへと工務店", "6025789 000 あの丘工業" };

            uiLabelContents = new Label();
            uiButtonExecute = new Button();
            label77 = new Label();
            uiButtonConfirm = new Button();
            label74 = new Label();
            uiPanelDropDown = new Panel();
            uiTextFileName = new TextBox();
            uiLabelDropArea = new Label();
            uiButtonSelectFile = new Button();
            pictureBox1 = new PictureBox();
            label70 = new Label();
            uiButtonClose = new Button();
            uiLabelTitle = new Label();
            label25 = new Label();
            uiLabelDescription = new Label();
            uiLabelGuide01 = new Label();
            uiLabelKyosaiKeiyakuName = new Label();
            uiLabelInformation02Title = new Label();
            uiLabelInformation03Title = new Label();
            uiLabelInformation04Title = new Label();
            uiLabelInformation05Title = new Label();
            uiLabelInformation06Title = new Label();
            uiLabelInformation07Title = new Label();
            uiLabelInformation08Title = new Label();
            uiTextInformation05Value = new TextBox();
            uiTextInformation06Value = new TextBox();
            uiTextInformation07Value = new TextBox();
            uiTextInformation08Value = new TextBox();
            uiLabelGuide03 = new Label();
            uiLabelGuide05 = new Label();
            uiLabelGuide02 = new Label();
            uiButtonManual = new Button();
            uiLabelGuide04 = new Label();
            uiComboUpperCompanyName = new ComboBox();
            uiLabelGuide06 = new Label();
            uiComboFirstCompanyName = new ComboBox();
            label1 = new Label();
            uiLabelSiteId = new Label();
            uiLabelConstructionName = new Label();
            uiLabelConstructionCode = new Label();
            uiLabelGuide07 = new Label();
            uiComboReporterCompanyName = new ComboBox();
            uiTextConstructionCode = new TextBox();
            uiTextConstructionName = new TextBox();
            uiTextSiteId = new TextBox();
            uiTextInformation02Value = new TextBox();
            uiTextInformation03Value = new TextBox();
            uiTextKyosaiKeiyakuName = new TextBox();
            uiPanelDropDown.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // uiLabelContents
            // 
            uiLabelContents.AutoSize = true;
            uiLabelContents.Font = regularFont;
            uiLabelContents.Location = new Point(633, 140);
            uiLabelContents.Name = "uiLabelContents";
            uiLabelContents.Size = new Size(110, 21);
            uiLabelContents.TabIndex = 53;
            uiLabelContents.Text = "ファイル内容";
            // 
            // uiButtonExecute
            // 
            uiButtonExecute.BackColor = darkBlue;
            uiButtonExecute.FlatAppearance.BorderSize = 0;
            uiButtonExecute.FlatStyle = FlatStyle.Flat;
            uiButtonExecute.Font = regularFont;
            uiButtonExecute.ForeColor = Color.White;
            uiButtonExecute.Location = new Point(101, 597);
            uiButtonExecute.Name = "uiButtonExecute";
            uiButtonExecute.Size = new Size(121, 37);
            uiButtonExecute.TabIndex = 34;
            uiButtonExecute.Text = "取込実行";
            uiButtonExecute.UseVisualStyleBackColor = false;
            uiButtonExecute.Click += UiButtonExecute_Click;
            // 
            // label77
            // 
            label77.AutoSize = true;
            label77.Font = regularFont;
            label77.Location = new Point(50, 605);
            label77.Name = "label77";
            label77.Size = new Size(31, 21);
            label77.TabIndex = 52;
            label77.Text = "③";
            // 
            // uiButtonConfirm
            // 
            uiButtonConfirm.BackColor = darkBlue;
            uiButtonConfirm.FlatAppearance.BorderSize = 0;
            uiButtonConfirm.FlatStyle = FlatStyle.Flat;
            uiButtonConfirm.Font = regularFont;
            uiButtonConfirm.ForeColor = Color.White;
            uiButtonConfirm.Location = new Point(101, 538);
            uiButtonConfirm.Name = "uiButtonConfirm";
            uiButtonConfirm.Size = new Size(121, 37);
            uiButtonConfirm.TabIndex = 32;
            uiButtonConfirm.Text = "内容確認";
            uiButtonConfirm.UseVisualStyleBackColor = false;
            uiButtonConfirm.Click += UiButtonConfirm_Click;
            // 
            // label74
            // 
            label74.AutoSize = true;
            label74.Font = regularFont;
            label74.Location = new Point(50, 546);
            label74.Name = "label74";
            label74.Size = new Size(31, 21);
            label74.TabIndex = 46;
            label74.Text = "②";
            // 
            // uiPanelDropDown
            // 
            uiPanelDropDown.AllowDrop = true;
            uiPanelDropDown.Controls.Add(uiTextFileName);
            uiPanelDropDown.Controls.Add(uiLabelDropArea);
            uiPanelDropDown.Controls.Add(uiButtonSelectFile);
            uiPanelDropDown.Controls.Add(pictureBox1);
            uiPanelDropDown.Location = new Point(87, 365);
            uiPanelDropDown.Name = "uiPanelDropDown";
            uiPanelDropDown.Size = new Size(476, 141);
            uiPanelDropDown.TabIndex = 21;
            uiPanelDropDown.DragDrop += UiPanelDropDown_DragDrop;
            uiPanelDropDown.DragEnter += UiPanelDropDown_DragEnter;
            // 
            // uiTextFileName
            // 
            uiTextFileName.BackColor = Color.White;
            uiTextFileName.BorderStyle = BorderStyle.FixedSingle;
            uiTextFileName.Font = regularFont;
            uiTextFileName.Location = new Point(160, 27);
            uiTextFileName.Name = "uiTextFileName";
            uiTextFileName.Size = new Size(276, 28);
            uiTextFileName.TabIndex = 23;
            uiTextFileName.TextChanged += UiTextFileName_TextChanged;
            // 
            // uiLabelDropArea
            // 
            uiLabelDropArea.Font = regularFont;
            uiLabelDropArea.Location = new Point(48, 75);
            uiLabelDropArea.Name = "uiLabelDropArea";
            uiLabelDropArea.Size = new Size(358, 51);
            uiLabelDropArea.TabIndex = 24;
            uiLabelDropArea.Text = "または、ここへExcel５号様式(Excel)を\r\nドラッグアンドドロップ";
            // 
            // uiButtonSelectFile
            // 
            uiButtonSelectFile.BackColor = darkBlue;
            uiButtonSelectFile.FlatAppearance.BorderSize = 0;
            uiButtonSelectFile.FlatStyle = FlatStyle.Flat;
            uiButtonSelectFile.Font = regularFont;
            uiButtonSelectFile.ForeColor = Color.White;
            uiButtonSelectFile.Location = new Point(14, 22);
            uiButtonSelectFile.Name = "uiButtonSelectFile";
            uiButtonSelectFile.Size = new Size(121, 37);
            uiButtonSelectFile.TabIndex = 22;
            uiButtonSelectFile.Text = "ファイル選択";
            uiButtonSelectFile.UseVisualStyleBackColor = false;
            uiButtonSelectFile.Click += UiButtonSelectFile_Click;
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Resources.square_kadomaru_01;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(468, 131);
            pictureBox1.TabIndex = 18;
            pictureBox1.TabStop = false;
            // 
            // label70
            // 
            label70.AutoSize = true;
            label70.Font = regularFont;
            label70.Location = new Point(50, 395);
            label70.Name = "label70";
            label70.Size = new Size(31, 21);
            label70.TabIndex = 44;
            label70.Text = "①";
            // 
            // uiButtonClose
            // 
            uiButtonClose.BackColor = darkBlue;
            uiButtonClose.FlatAppearance.BorderSize = 0;
            uiButtonClose.FlatStyle = FlatStyle.Flat;
            uiButtonClose.Font = new Font("MS UI Gothic", 15.75F);
            uiButtonClose.ForeColor = Color.White;
            uiButtonClose.Location = new Point(1120, 8);
            uiButtonClose.Name = "uiButtonClose";
            uiButtonClose.Size = new Size(130, 40);
            uiButtonClose.TabIndex = 1;
            uiButtonClose.Text = "戻る";
            uiButtonClose.UseVisualStyleBackColor = false;
            uiButtonClose.Click += UiButtonClose_Click;
            // 
            // uiLabelTitle
            // 
            uiLabelTitle.AutoSize = true;
            uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 128);
            uiLabelTitle.ForeColor = darkBlue;
            uiLabelTitle.Location = new Point(15, 15);
            uiLabelTitle.Name = "uiLabelTitle";
            uiLabelTitle.Size = new Size(280, 33);
            uiLabelTitle.TabIndex = 187;
            uiLabelTitle.Text = "Excel５号様式取込";
            // 
            // label25
            // 
            label25.BackColor = darkBlue;
            label25.Enabled = false;
            label25.FlatStyle = FlatStyle.Flat;
            label25.Font = regularFont;
            label25.ForeColor = darkBlue;
            label25.Location = new Point(15, 55);
            label25.Name = "label25";
            label25.Size = new Size(1235, 1);
            label25.TabIndex = 210;
            label25.UseMnemonic = false;
            // 
            // uiLabelDescription
            // 
            uiLabelDescription.Font = regularFont;
            uiLabelDescription.Location = new Point(50, 66);
            uiLabelDescription.Name = "uiLabelDescription";
            uiLabelDescription.Size = new Size(733, 60);
            uiLabelDescription.TabIndex = 211;
            uiLabelDescription.Text = "Excel５号様式(Excel)で入力した就労実績を取り込み\r\n登録することができます。";
            // 
            // uiLabelGuide01
            // 
            uiLabelGuide01.BackColor = guideBack;
            uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide01.Font = guideFont;
            uiLabelGuide01.Location = new Point(261, 362);
            uiLabelGuide01.Name = "uiLabelGuide01";
            uiLabelGuide01.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide01.Size = new Size(262, 62);
            uiLabelGuide01.TabIndex = 392;
            uiLabelGuide01.Text = "ファイル選択ボタンをクリックするか\r\n入力様式(Excel)をドラッグアンド\r\nドロップしてください。";
            uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide01.Visible = false;
            // 
            // uiLabelKyosaiKeiyakuName
            // 
            uiLabelKyosaiKeiyakuName.AutoSize = true;
            uiLabelKyosaiKeiyakuName.Font = regularFont;
            uiLabelKyosaiKeiyakuName.Location = new Point(50, 192);
            uiLabelKyosaiKeiyakuName.Name = "uiLabelKyosaiKeiyakuName";
            uiLabelKyosaiKeiyakuName.Size = new Size(94, 21);
            uiLabelKyosaiKeiyakuName.TabIndex = 54;
            uiLabelKyosaiKeiyakuName.Text = "元請会社";
            // 
            // uiLabelInformation02Title
            // 
            uiLabelInformation02Title.AutoSize = true;
            uiLabelInformation02Title.Font = regularFont;
            uiLabelInformation02Title.Location = new Point(633, 192);
            uiLabelInformation02Title.Name = "uiLabelInformation02Title";
            uiLabelInformation02Title.Size = new Size(94, 21);
            uiLabelInformation02Title.TabIndex = 58;
            uiLabelInformation02Title.Text = "一次会社";
            // 
            // uiLabelInformation03Title
            // 
            uiLabelInformation03Title.AutoSize = true;
            uiLabelInformation03Title.Font = regularFont;
            uiLabelInformation03Title.Location = new Point(633, 234);
            uiLabelInformation03Title.Name = "uiLabelInformation03Title";
            uiLabelInformation03Title.Size = new Size(115, 21);
            uiLabelInformation03Title.TabIndex = 62;
            uiLabelInformation03Title.Text = "提出先会社";
            // 
            // uiLabelInformation04Title
            // 
            uiLabelInformation04Title.AutoSize = true;
            uiLabelInformation04Title.Font = regularFont;
            uiLabelInformation04Title.Location = new Point(633, 276);
            uiLabelInformation04Title.Name = "uiLabelInformation04Title";
            uiLabelInformation04Title.Size = new Size(115, 21);
            uiLabelInformation04Title.TabIndex = 56;
            uiLabelInformation04Title.Text = "報告元会社";
            // 
            // uiLabelInformation05Title
            // 
            uiLabelInformation05Title.AutoSize = true;
            uiLabelInformation05Title.Font = regularFont;
            uiLabelInformation05Title.Location = new Point(633, 318);
            uiLabelInformation05Title.Name = "uiLabelInformation05Title";
            uiLabelInformation05Title.Size = new Size(94, 21);
            uiLabelInformation05Title.TabIndex = 55;
            uiLabelInformation05Title.Text = "対象年月";
            // 
            // uiLabelInformation06Title
            // 
            uiLabelInformation06Title.AutoSize = true;
            uiLabelInformation06Title.Font = regularFont;
            uiLabelInformation06Title.Location = new Point(633, 360);
            uiLabelInformation06Title.Name = "uiLabelInformation06Title";
            uiLabelInformation06Title.Size = new Size(90, 21);
            uiLabelInformation06Title.TabIndex = 57;
            uiLabelInformation06Title.Text = "延べ日数";
            // 
            // uiLabelInformation07Title
            // 
            uiLabelInformation07Title.AutoSize = true;
            uiLabelInformation07Title.Font = regularFont;
            uiLabelInformation07Title.Location = new Point(634, 402);
            uiLabelInformation07Title.Name = "uiLabelInformation07Title";
            uiLabelInformation07Title.Size = new Size(90, 21);
            uiLabelInformation07Title.TabIndex = 59;
            uiLabelInformation07Title.Text = "延べ人数";
            // 
            // uiLabelInformation08Title
            // 
            uiLabelInformation08Title.AutoSize = true;
            uiLabelInformation08Title.Font = regularFont;
            uiLabelInformation08Title.Location = new Point(633, 444);
            uiLabelInformation08Title.Name = "uiLabelInformation08Title";
            uiLabelInformation08Title.Size = new Size(94, 21);
            uiLabelInformation08Title.TabIndex = 60;
            uiLabelInformation08Title.Text = "取込状況";
            // 
            // uiTextInformation05Value
            // 
            uiTextInformation05Value.BackColor = Color.White;
            uiTextInformation05Value.BorderStyle = BorderStyle.None;
            uiTextInformation05Value.Font = regularFont;
            uiTextInformation05Value.Location = new Point(838, 315);
            uiTextInformation05Value.Name = "uiTextInformation05Value";
            uiTextInformation05Value.ReadOnly = true;
            uiTextInformation05Value.Size = new Size(390, 21);
            uiTextInformation05Value.TabIndex = 45;
            uiTextInformation05Value.TabStop = false;
            // 
            // uiTextInformation06Value
            // 
            uiTextInformation06Value.BackColor = Color.White;
            uiTextInformation06Value.BorderStyle = BorderStyle.None;
            uiTextInformation06Value.Font = regularFont;
            uiTextInformation06Value.Location = new Point(838, 357);
            uiTextInformation06Value.Name = "uiTextInformation06Value";
            uiTextInformation06Value.ReadOnly = true;
            uiTextInformation06Value.Size = new Size(390, 21);
            uiTextInformation06Value.TabIndex = 46;
            uiTextInformation06Value.TabStop = false;
            // 
            // uiTextInformation07Value
            // 
            uiTextInformation07Value.BackColor = Color.White;
            uiTextInformation07Value.BorderStyle = BorderStyle.None;
            uiTextInformation07Value.Font = regularFont;
            uiTextInformation07Value.Location = new Point(838, 399);
            uiTextInformation07Value.Name = "uiTextInformation07Value";
            uiTextInformation07Value.ReadOnly = true;
            uiTextInformation07Value.Size = new Size(390, 21);
            uiTextInformation07Value.TabIndex = 47;
            uiTextInformation07Value.TabStop = false;
            // 
            // uiTextInformation08Value
            // 
            uiTextInformation08Value.BackColor = Color.White;
            uiTextInformation08Value.BorderStyle = BorderStyle.None;
            uiTextInformation08Value.Font = regularFont;
            uiTextInformation08Value.Location = new Point(838, 441);
            uiTextInformation08Value.Name = "uiTextInformation08Value";
            uiTextInformation08Value.ReadOnly = true;
            uiTextInformation08Value.Size = new Size(390, 21);
            uiTextInformation08Value.TabIndex = 48;
            uiTextInformation08Value.TabStop = false;
            // 
            // uiLabelGuide03
            // 
            uiLabelGuide03.BackColor = guideBack;
            uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide03.Font = guideFont;
            uiLabelGuide03.Location = new Point(261, 546);
            uiLabelGuide03.Name = "uiLabelGuide03";
            uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide03.Size = new Size(262, 24);
            uiLabelGuide03.TabIndex = 406;
            uiLabelGuide03.Text = "ファイルの内容を右欄に表示します。";
            uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide05
            // 
            uiLabelGuide05.BackColor = guideBack;
            uiLabelGuide05.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide05.Font = guideFont;
            uiLabelGuide05.Location = new Point(261, 605);
            uiLabelGuide05.Name = "uiLabelGuide05";
            uiLabelGuide05.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide05.Size = new Size(262, 24);
            uiLabelGuide05.TabIndex = 407;
            uiLabelGuide05.Text = "ファイル取り込みを実行します。";
            uiLabelGuide05.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide02
            // 
            uiLabelGuide02.BackColor = guideBack;
            uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide02.Font = guideFont;
            uiLabelGuide02.Location = new Point(856, 113);
            uiLabelGuide02.Name = "uiLabelGuide02";
            uiLabelGuide02.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide02.Size = new Size(296, 24);
            uiLabelGuide02.TabIndex = 408;
            uiLabelGuide02.Text = "ファイルの内容はこの欄に表示されます。";
            uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide02.Visible = false;
            // 
            // uiButtonManual
            // 
            uiButtonManual.BackColor = darkBlue;
            uiButtonManual.FlatAppearance.BorderSize = 0;
            uiButtonManual.FlatStyle = FlatStyle.Flat;
            uiButtonManual.Font = new Font("MS UI Gothic", 12F);
            uiButtonManual.ForeColor = Color.White;
            uiButtonManual.Location = new Point(980, 8);
            uiButtonManual.Name = "uiButtonManual";
            uiButtonManual.Size = new Size(130, 40);
            uiButtonManual.TabIndex = 0;
            uiButtonManual.Text = "簡易マニュアル";
            uiButtonManual.UseVisualStyleBackColor = false;
            uiButtonManual.Click += UiButtonManual_Click;
            // 
            // uiLabelGuide04
            // 
            uiLabelGuide04.BackColor = guideBack;
            uiLabelGuide04.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide04.Font = guideFont;
            uiLabelGuide04.Location = new Point(966, 246);
            uiLabelGuide04.Name = "uiLabelGuide04";
            uiLabelGuide04.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide04.Size = new Size(262, 24);
            uiLabelGuide04.TabIndex = 411;
            uiLabelGuide04.Text = "取込対象の提出先を選択します。";
            uiLabelGuide04.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide04.Visible = false;
            // 
            // uiComboUpperCompanyName
            // 
            uiComboUpperCompanyName.BackColor = Color.WhiteSmoke;
            uiComboUpperCompanyName.DropDownStyle = ComboBoxStyle.DropDownList;
            uiComboUpperCompanyName.FlatStyle = FlatStyle.Flat;
            uiComboUpperCompanyName.Font = regularFont;
            uiComboUpperCompanyName.FormattingEnabled = true;
            uiComboUpperCompanyName.IntegralHeight = false;
            uiComboUpperCompanyName.Items.AddRange(sampleCompanies);
            uiComboUpperCompanyName.Location = new Point(838, 229);
            uiComboUpperCompanyName.MaxDropDownItems = 5;
            uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            uiComboUpperCompanyName.Size = new Size(390, 29);
            uiComboUpperCompanyName.TabIndex = 33;
            uiComboUpperCompanyName.SelectedIndexChanged += UiComboUpperCompanyName_SelectedIndexChanged;
            // 
            // uiLabelGuide06
            // 
            uiLabelGuide06.BackColor = guideBack;
            uiLabelGuide06.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide06.Font = guideFont;
            uiLabelGuide06.Location = new Point(966, 204);
            uiLabelGuide06.Name = "uiLabelGuide06";
            uiLabelGuide06.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide06.Size = new Size(262, 24);
            uiLabelGuide06.TabIndex = 414;
            uiLabelGuide06.Text = "提出先の一次会社を選択します。";
            uiLabelGuide06.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide06.Visible = false;
            // 
            // uiComboFirstCompanyName
            // 
            uiComboFirstCompanyName.BackColor = Color.WhiteSmoke;
            uiComboFirstCompanyName.DropDownStyle = ComboBoxStyle.DropDownList;
            uiComboFirstCompanyName.FlatStyle = FlatStyle.Flat;
            uiComboFirstCompanyName.Font = regularFont;
            uiComboFirstCompanyName.FormattingEnabled = true;
            uiComboFirstCompanyName.IntegralHeight = false;
            uiComboFirstCompanyName.Items.AddRange(sampleCompanies);
            uiComboFirstCompanyName.Location = new Point(838, 186);
            uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            uiComboFirstCompanyName.Size = new Size(390, 29);
            uiComboFirstCompanyName.TabIndex = 412;
            uiComboFirstCompanyName.SelectedIndexChanged += UiComboFirstCompanyName_SelectedIndexChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = regularFont;
            label1.Location = new Point(50, 140);
            label1.Name = "label1";
            label1.Size = new Size(94, 21);
            label1.TabIndex = 415;
            label1.Text = "工事情報";
            // 
            // uiLabelSiteId
            // 
            uiLabelSiteId.AutoSize = true;
            uiLabelSiteId.Font = regularFont;
            uiLabelSiteId.Location = new Point(50, 318);
            uiLabelSiteId.Name = "uiLabelSiteId";
            uiLabelSiteId.Size = new Size(71, 21);
            uiLabelSiteId.TabIndex = 418;
            uiLabelSiteId.Text = "現場ID";
            // 
            // uiLabelConstructionName
            // 
            uiLabelConstructionName.AutoSize = true;
            uiLabelConstructionName.Font = regularFont;
            uiLabelConstructionName.Location = new Point(50, 276);
            uiLabelConstructionName.Name = "uiLabelConstructionName";
            uiLabelConstructionName.Size = new Size(73, 21);
            uiLabelConstructionName.TabIndex = 417;
            uiLabelConstructionName.Text = "工事名";
            // 
            // uiLabelConstructionCode
            // 
            uiLabelConstructionCode.AutoSize = true;
            uiLabelConstructionCode.Font = regularFont;
            uiLabelConstructionCode.Location = new Point(50, 234);
            uiLabelConstructionCode.Name = "uiLabelConstructionCode";
            uiLabelConstructionCode.Size = new Size(99, 21);
            uiLabelConstructionCode.TabIndex = 416;
            uiLabelConstructionCode.Text = "工事コード";
            // 
            // uiLabelGuide07
            // 
            uiLabelGuide07.BackColor = guideBack;
            uiLabelGuide07.BorderStyle = BorderStyle.FixedSingle;
            uiLabelGuide07.Font = guideFont;
            uiLabelGuide07.Location = new Point(966, 282);
            uiLabelGuide07.Name = "uiLabelGuide07";
            uiLabelGuide07.Padding = new Padding(2, 0, 2, 0);
            uiLabelGuide07.Size = new Size(262, 24);
            uiLabelGuide07.TabIndex = 420;
            uiLabelGuide07.Text = "取込対象の報告元を選択します。";
            uiLabelGuide07.TextAlign = ContentAlignment.MiddleLeft;
            uiLabelGuide07.Visible = false;
            // 
            // uiComboReporterCompanyName
            // 
            uiComboReporterCompanyName.BackColor = Color.WhiteSmoke;
            uiComboReporterCompanyName.DropDownStyle = ComboBoxStyle.DropDownList;
            uiComboReporterCompanyName.FlatStyle = FlatStyle.Flat;
            uiComboReporterCompanyName.Font = regularFont;
            uiComboReporterCompanyName.FormattingEnabled = true;
            uiComboReporterCompanyName.IntegralHeight = false;
            uiComboReporterCompanyName.Items.AddRange(sampleCompanies);
            uiComboReporterCompanyName.Location = new Point(838, 271);
            uiComboReporterCompanyName.MaxDropDownItems = 5;
            uiComboReporterCompanyName.Name = "uiComboReporterCompanyName";
            uiComboReporterCompanyName.Size = new Size(390, 29);
            uiComboReporterCompanyName.TabIndex = 419;
            uiComboReporterCompanyName.SelectedIndexChanged += UiComboReporterCompanyName_SelectedIndexChanged;
            // 
            // uiTextConstructionCode
            // 
            uiTextConstructionCode.BackColor = Color.White;
            uiTextConstructionCode.BorderStyle = BorderStyle.None;
            uiTextConstructionCode.Font = regularFont;
            uiTextConstructionCode.Location = new Point(173, 234);
            uiTextConstructionCode.Name = "uiTextConstructionCode";
            uiTextConstructionCode.ReadOnly = true;
            uiTextConstructionCode.Size = new Size(390, 21);
            uiTextConstructionCode.TabIndex = 421;
            uiTextConstructionCode.TabStop = false;
            // 
            // uiTextConstructionName
            // 
            uiTextConstructionName.BackColor = Color.White;
            uiTextConstructionName.BorderStyle = BorderStyle.None;
            uiTextConstructionName.Font = regularFont;
            uiTextConstructionName.Location = new Point(173, 276);
            uiTextConstructionName.Name = "uiTextConstructionName";
            uiTextConstructionName.ReadOnly = true;
            uiTextConstructionName.Size = new Size(390, 21);
            uiTextConstructionName.TabIndex = 422;
            uiTextConstructionName.TabStop = false;
            // 
            // uiTextSiteId
            // 
            uiTextSiteId.BackColor = Color.White;
            uiTextSiteId.BorderStyle = BorderStyle.None;
            uiTextSiteId.Font = regularFont;
            uiTextSiteId.Location = new Point(173, 321);
            uiTextSiteId.Name = "uiTextSiteId";
            uiTextSiteId.ReadOnly = true;
            uiTextSiteId.Size = new Size(390, 21);
            uiTextSiteId.TabIndex = 423;
            uiTextSiteId.TabStop = false;
            // 
            // uiTextInformation02Value
            // 
            uiTextInformation02Value.BackColor = Color.White;
            uiTextInformation02Value.BorderStyle = BorderStyle.None;
            uiTextInformation02Value.Font = regularFont;
            uiTextInformation02Value.Location = new Point(838, 190);
            uiTextInformation02Value.Name = "uiTextInformation02Value";
            uiTextInformation02Value.ReadOnly = true;
            uiTextInformation02Value.Size = new Size(390, 21);
            uiTextInformation02Value.TabIndex = 424;
            uiTextInformation02Value.TabStop = false;
            // 
            // uiTextInformation03Value
            // 
            uiTextInformation03Value.BackColor = Color.White;
            uiTextInformation03Value.BorderStyle = BorderStyle.None;
            uiTextInformation03Value.Font = regularFont;
            uiTextInformation03Value.Location = new Point(838, 232);
            uiTextInformation03Value.Name = "uiTextInformation03Value";
            uiTextInformation03Value.ReadOnly = true;
            uiTextInformation03Value.Size = new Size(390, 21);
            uiTextInformation03Value.TabIndex = 425;
            uiTextInformation03Value.TabStop = false;
            // 
            // uiTextKyosaiKeiyakuName
            // 
            uiTextKyosaiKeiyakuName.BackColor = Color.White;
            uiTextKyosaiKeiyakuName.BorderStyle = BorderStyle.None;
            uiTextKyosaiKeiyakuName.Font = regularFont;
            uiTextKyosaiKeiyakuName.Location = new Point(173, 192);
            uiTextKyosaiKeiyakuName.Name = "uiTextKyosaiKeiyakuName";
            uiTextKyosaiKeiyakuName.ReadOnly = true;
            uiTextKyosaiKeiyakuName.Size = new Size(390, 21);
            uiTextKyosaiKeiyakuName.TabIndex = 426;
            uiTextKyosaiKeiyakuName.TabStop = false;
            // 
            // Excel5FileImport2201Form
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(1264, 661);
            Controls.Add(uiTextKyosaiKeiyakuName);
            Controls.Add(uiTextSiteId);
            Controls.Add(uiTextConstructionName);
            Controls.Add(uiTextConstructionCode);
            Controls.Add(uiLabelGuide07);
            Controls.Add(uiComboReporterCompanyName);
            Controls.Add(uiLabelSiteId);
            Controls.Add(uiLabelConstructionName);
            Controls.Add(uiLabelConstructionCode);
            Controls.Add(label1);
            Controls.Add(uiLabelGuide06);
            Controls.Add(uiComboFirstCompanyName);
            Controls.Add(uiLabelGuide04);
            Controls.Add(uiComboUpperCompanyName);
            Controls.Add(uiButtonManual);
            Controls.Add(uiLabelGuide02);
            Controls.Add(uiLabelGuide05);
            Controls.Add(uiLabelGuide03);
            Controls.Add(uiLabelGuide01);
            Controls.Add(uiTextInformation08Value);
            Controls.Add(uiTextInformation07Value);
            Controls.Add(uiTextInformation06Value);
            Controls.Add(uiTextInformation05Value);
            Controls.Add(uiLabelDescription);
            Controls.Add(label25);
            Controls.Add(uiLabelTitle);
            Controls.Add(uiButtonClose);
            Controls.Add(uiLabelInformation03Title);
            Controls.Add(uiLabelInformation08Title);
            Controls.Add(uiLabelInformation07Title);
            Controls.Add(uiLabelInformation02Title);
            Controls.Add(uiLabelInformation06Title);
            Controls.Add(uiLabelInformation04Title);
            Controls.Add(uiLabelInformation05Title);
            Controls.Add(uiLabelKyosaiKeiyakuName);
            Controls.Add(uiLabelContents);
            Controls.Add(uiButtonExecute);
            Controls.Add(label77);
            Controls.Add(uiButtonConfirm);
            Controls.Add(label74);
            Controls.Add(uiPanelDropDown);
            Controls.Add(label70);
            Controls.Add(uiTextInformation02Value);
            Controls.Add(uiTextInformation03Value);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Excel5FileImport2201Form";
            Text = "Excel５号様式取込";
            FormClosing += Excel5FileImportForm_FormClosing;
            Load += Excel5FileImportForm_Load;
            uiPanelDropDown.ResumeLayout(false);
            uiPanelDropDown.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
