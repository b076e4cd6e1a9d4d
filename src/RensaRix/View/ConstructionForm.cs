/*
 * Shows one construction record in a dialog and edits it, passing every value through the HashMap
 * it shares with ConstructionFormViewModel. Load picks create or edit mode from the contract code,
 * loads the data through the view model, applies the create-mode defaults, copies Map into the
 * controls and takes a snapshot of the inputs. Both the save button and closing with changes copy
 * the controls back into Map with ViewToMap and then run SaveRecord. SaveRecord validates, asks or
 * warns according to the message it gets, saves, and flags the caller's condition map. DialogOk is
 * set only after a successful save, and it lets the closing handler skip its unsaved-change
 * prompt.
 */
using System;
using System.Text.RegularExpressions;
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
    /// 工事情報登録画面
    /// </summary>
    /// <remarks>
    /// Opened as a dialog by the construction list. An empty "kyosai_keiyaku_code" in Map opens it
    /// in create mode for the reporting company; otherwise the three key codes name the
    /// construction to edit. A save puts "IsUpdateRecord" = "saved" into the caller's
    /// "HashMapForCondition".
    /// </remarks>
    public partial class ConstructionForm : RensaRix.View.Ver2207.SizableBaseForm
    {
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        private readonly ConstructionFormViewModel _viewModel;

        /// <summary>
        /// true=新規作成、false=修正
        /// </summary>
        private bool _isNewRecord;

        /// <summary>
        /// 表示した直後の入力欄の状態（閉じるときの変更確認に使う）
        /// </summary>
        private string _loadedViewState;

        /// <summary>
        /// 画面間のパラメータ（ビューモデルと共有）
        /// </summary>
        public HashMap Map
        {
            // The form keeps no map of its own, so a Map assigned before the form is shown is the
            // parameter set that the view model loads from and saves.
            get { return _viewModel.Map; }
            set { _viewModel.Map = value; }
        }

        public ConstructionForm()
        {
            InitializeComponent();
            _viewModel = new ConstructionFormViewModel();

            // The combo rows are filled in the constructor, before Load runs, so that
            // SetSelectedRow in MapToView can find the row for each stored code.
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboContractorType, ColumnNameConstants.CategoryCodeEnum.contractor_type, true);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboReportType, ColumnNameConstants.CategoryCodeEnum.report_type, true);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboConstructionStatus, ColumnNameConstants.CategoryCodeEnum.construction_status, true);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboElectronicApplicationStatus, ColumnNameConstants.CategoryCodeEnum.electronic_application_status, true);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboMultipleConstructionAggregationStatus, ColumnNameConstants.CategoryCodeEnum.multiple_construction_aggregation_status, true);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboJvStatus, ColumnNameConstants.CategoryCodeEnum.jv_status, true);
        }

        private void ConstructionForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionForm.ConstructionForm_Load ");

            // A null or empty contract code means create mode; any other value means the key codes
            // in Map name an existing construction.
            _isNewRecord = string.IsNullOrEmpty(Map.Get("kyosai_keiyaku_code"));
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事情報登録", true);

            var loaded = _isNewRecord ? _viewModel.LoadDataOnNewRecord() : _viewModel.LoadData();
            // A failed load only shows E0001; the form still maps and shows whatever Map holds, so
            // the user can see the dialog and close it.
            if (!loaded)
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
            }

            // 修正時は工事コードを変えられない（変えると別の工事として登録されるため）
            uiTextConstructionCode.ReadOnly = !_isNewRecord;
            // 新規は表示（一覧・選択に出る）、非JV工事、複数工事集約の対象外で始める
            if (_isNewRecord)
            {
                // These defaults go into Map before MapToView, so the combos show them; the
                // snapshot is taken afterwards, so they do not count as user changes.
                Map.Put("record_status", "Y");
                Map.Put("jv_status", "0");
                Map.Put("multiple_construction_aggregation_status", "0");
            }
            MapToView();
            // The snapshot is taken after all values are displayed, so a later GetViewState equal
            // to it means the user changed nothing.
            _loadedViewState = GetViewState();
        }

        private void ConstructionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConstructionForm.ConstructionForm_FormClosing ");

            // DialogOk is true only after SaveRecord has succeeded, so a close that follows a save
            // returns here without asking again.
            if (_viewModel.DialogOk)
            {
                return;
            }
            // 変更があれば保存するか確認する
            if (GetViewState() == _loadedViewState)
            {
                return;
            }
            // The controls are copied into Map before the question, so choosing Yes saves exactly
            // what is on screen.
            ViewToMap();
            var result = ApplicationCommon.MessageBoxQuestionYesNoCancelWithMessageId(this, "C0001");
            // Cancel keeps the form open; Yes keeps it open only when the save fails; No lets it
            // close and discards the edits.
            if (result == DialogResult.Cancel || (result == DialogResult.Yes && !SaveRecord()))
            {
                e.Cancel = true;
            }
        }

        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionForm.UiButtonClose_Click ");

            Close();
        }

        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionForm.UiButtonSave_Click ");

            ViewToMap();
            if (SaveRecord())
            {
                // SaveRecord has already set DialogOk, so this Close passes straight through
                // FormClosing without a second prompt.
                Close();
            }
        }

        /// <summary>
        /// Mapの値を画面に表示する
        /// </summary>
        private void MapToView()
        {
            uiTextCompany.Text = ApplicationCommon.GetCompanyCodeAndName(
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(Map.Get("kyosai_keiyaku_code")),
                Map.Get("branch_code"), Map.Get("kyosai_keiyaku_name"), Map.Get("company_name_alias"), true);
            uiTextBranchBusiness.Text = Map.Get("branch_business_name");
            uiTextConstructionCode.Text = Map.Get("construction_code");
            uiTextApplicationConstructionCode.Text = Map.Get("application_construction_code");
            uiTextConstructionName.Text = Map.Get("construction_name");
            uiTextConstructionNameAlias.Text = Map.Get("construction_name_alias");
            uiTextOwnerName.Text = Map.Get("owner_name");
            uiTextContractorName.Text = Map.Get("contractor_name");
            ComboBoxHelper.SetSelectedRow(uiComboContractorType, Map.Get("contractor_type"));
            uiTextConstructionStartingDate.Text = Util.FormatDateTimeStringChanger(Map.Get("construction_starting_date"), true);
            uiTextConstructionCompletionDate.Text = Util.FormatDateTimeStringChanger(Map.Get("construction_completion_date"), true);
            ComboBoxHelper.SetSelectedRow(uiComboReportType, Map.Get("report_type"));
            // In create mode the cutoff date comes from the view model's initial data rather than
            // from Map; a missing value becomes an empty string through Convert.ToString.
            uiTextCutoffDate.Text = Convert.ToString(_isNewRecord ? _viewModel.InitialDataMap.GetObject("cutoff_date") : Map.GetObject("cutoff_date"));
            ComboBoxHelper.SetSelectedRow(uiComboConstructionStatus, Map.Get("construction_status"));
            ComboBoxHelper.SetSelectedRow(uiComboElectronicApplicationStatus, Map.Get("electronic_application_status"));
            ComboBoxHelper.SetSelectedRow(uiComboMultipleConstructionAggregationStatus, Map.Get("multiple_construction_aggregation_status"));
            ComboBoxHelper.SetSelectedRow(uiComboJvStatus, Map.Get("jv_status"));
            uiTextJvName.Text = Map.Get("jv_name");
            uiTextSiteId.Text = Map.Get("site_id");
            uiTextConstructionCompanyNameAlias.Text = Map.Get("construction_company_name_alias");
            uiTextPostCode.Text = Map.Get("post_code");
            uiTextPrefecture.Text = Map.Get("prefecture");
            uiTextAddress1.Text = Map.Get("address_1");
            uiTextAddress2.Text = Map.Get("address_2");
            uiTextAddress3.Text = Map.Get("address_3");
            uiTextTel.Text = Map.Get("tel");
            uiTextFax.Text = Map.Get("fax");
            uiTextContactMailAddress.Text = Map.Get("contact_mail_address");
            uiTextContactDepartment.Text = Map.Get("contact_department");
            uiTextContactPosition.Text = Map.Get("contact_position");
            uiTextContactPersonName.Text = Map.Get("contact_person_name");
            uiTextAdditionalText01.Text = Map.Get("additional_text_01");
            uiTextAdditionalText02.Text = Map.Get("additional_text_02");
            uiTextAdditionalText03.Text = Map.Get("additional_text_03");
        }

        /// <summary>
        /// 画面の入力値をMapに格納する
        /// </summary>
        private void ViewToMap()
        {
            // Codes, dates, phone numbers and mail addresses are trimmed, while names and address
            // lines are stored exactly as typed.
            Map.Put("construction_code", uiTextConstructionCode.Text.Trim());
            Map.Put("application_construction_code", uiTextApplicationConstructionCode.Text.Trim());
            Map.Put("construction_name", uiTextConstructionName.Text);
            Map.Put("construction_name_alias", uiTextConstructionNameAlias.Text);
            Map.Put("owner_name", uiTextOwnerName.Text);
            Map.Put("contractor_name", uiTextContractorName.Text);
            Map.Put("contractor_type", new ComboBoxHelper(uiComboContractorType).GetSelectedKey());
            // 日付は yyyyMMdd で持つ（入力は yyyy/MM/dd でも yyyyMMdd でもよい）
            Map.Put("construction_starting_date", Util.FormatDateTimeStringChanger(uiTextConstructionStartingDate.Text.Trim(), false) ?? "");
            Map.Put("construction_completion_date", Util.FormatDateTimeStringChanger(uiTextConstructionCompletionDate.Text.Trim(), false) ?? "");
            Map.Put("report_type", new ComboBoxHelper(uiComboReportType).GetSelectedKey());
            Map.Put("cutoff_date", uiTextCutoffDate.Text.Trim());
            Map.Put("construction_status", new ComboBoxHelper(uiComboConstructionStatus).GetSelectedKey());
            Map.Put("electronic_application_status", new ComboBoxHelper(uiComboElectronicApplicationStatus).GetSelectedKey());
            Map.Put("multiple_construction_aggregation_status", new ComboBoxHelper(uiComboMultipleConstructionAggregationStatus).GetSelectedKey());
            Map.Put("jv_status", new ComboBoxHelper(uiComboJvStatus).GetSelectedKey());
            Map.Put("jv_name", uiTextJvName.Text);
            Map.Put("site_id", uiTextSiteId.Text.Trim());
            Map.Put("construction_company_name_alias", uiTextConstructionCompanyNameAlias.Text);
            var postCode = uiTextPostCode.Text.Trim();
            // For example, "123-4567" stores post_code "1234567", post_code_1 "123" and
            // post_code_2 "4567"; "1234567" stores post_code_1 "1234567" and post_code_2 "".
            Map.Put("post_code", postCode.Replace("-", ""));
            var postCodeParts = postCode.Split('-');
            // Split always returns at least one element, even for empty input, so index 0 is
            // always present.
            Map.Put("post_code_1", postCodeParts[0]);
            Map.Put("post_code_2", postCodeParts.Length > 1 ? postCodeParts[1] : "");
            Map.Put("prefecture", uiTextPrefecture.Text);
            Map.Put("address_1", uiTextAddress1.Text);
            Map.Put("address_2", uiTextAddress2.Text);
            Map.Put("address_3", uiTextAddress3.Text);
            Map.Put("tel", uiTextTel.Text.Trim());
            Map.Put("fax", uiTextFax.Text.Trim());
            Map.Put("contact_mail_address", uiTextContactMailAddress.Text.Trim());
            Map.Put("contact_department", uiTextContactDepartment.Text);
            Map.Put("contact_position", uiTextContactPosition.Text);
            Map.Put("contact_person_name", uiTextContactPersonName.Text);
            Map.Put("additional_text_01", uiTextAdditionalText01.Text);
            Map.Put("additional_text_02", uiTextAdditionalText02.Text);
            Map.Put("additional_text_03", uiTextAdditionalText03.Text);
            // この画面で書いた工事はデータ区分「手動」（取込は「自動取込」を書く）。施工体系の行は自社工事
            // （CompanyFormViewModel.CreateOwnConstruction）と同じく、一次・上位・自社とも工事の会社。
            // 施工体系は新規のときだけ作る（修正で取込の施工体系を書き換えない）
            Map.Put("data_type", "2");
            // Each of the three prefixes receives the same company key that the form was opened
            // with, not a value entered on this screen.
            foreach (var level in new[] { "first_", "upper_", "own_" })
            {
                Map.Put(level + "kyosai_keiyaku_code", Map.Get("kyosai_keiyaku_code"));
                Map.Put(level + "branch_code", Map.Get("branch_code"));
                Map.Put(level + "kyosai_keiyaku_name", Map.Get("kyosai_keiyaku_name"));
            }
        }

        /// <summary>
        /// 入力欄の状態（各欄の文字と選択位置）
        /// </summary>
        private string GetViewState()
        {
            var state = new System.Text.StringBuilder();
            // Only the form's direct child controls are read; text boxes or combos placed inside a
            // container control do not appear in the state string.
            foreach (Control control in Controls)
            {
                if (control is TextBox || control is ComboBox)
                {
                    // Each line has the form name=text, so a combo's state is its displayed text
                    // and a change of selection changes the string.
                    state.Append(control.Name).Append('=').Append(control.Text).Append('\n');
                }
            }
            return state.ToString();
        }

        /// <summary>
        /// 入力内容を検証して保存する
        /// </summary>
        /// <returns>true=保存した</returns>
        private bool SaveRecord()
        {
            // 新規作成（EditMode.NEW）では登録済みの工事コードは登録しない。ビューモデルは Map の "EditMode" が
            // EditMode.MODIFY のときだけ工事コードの重複を確かめるので、新規作成のときにだけそれを入れる
            // （修正では工事コードは変えられず、確かめると必ず重複になる）。
            var mode = _isNewRecord ? EditMode.NEW : EditMode.MODIFY;
            Map.Put("EditMode", _isNewRecord ? EditMode.MODIFY.ToString() : "");
            // The reporting company's codes are passed along so that the view model's validation
            // and save can use them.
            Map.Put("ReporterKyosaiKeiyakuCode", _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode);
            Map.Put("ReporterBranchCode", _viewModel.CurrentCondition.ReportingCompanyBranchCode);

            // The result is empty when the input is valid; otherwise it is either a four-character
            // message ID or a full message text.
            var message = _viewModel.ValidateInputData();
            // A code starting with C would also match the general pattern below, so this test must
            // come first; for example "C0001" is asked as a question, and "E0001" falls to the
            // warning branch.
            if (Regex.IsMatch(message, "^C[0-9]{4}$"))
            {
                // Yes continues to the save; No returns false, and the caller then keeps the form
                // open.
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, message) != DialogResult.Yes) return false;
            }
            else if (Regex.IsMatch(message, "^[A-Z][0-9]{4}$"))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, message);
                return false;
            }
            else if (message != "")
            {
                // W0396（集約しないへの変更の確認）だけが質問、W0464は警告
                if ("2".Equals(Map.Get("multiple_construction_aggregation_status")))
                {
                    if (ApplicationCommon.MessageBoxQuestionYesNo(this, message) != DialogResult.Yes) return false;
                }
                else
                {
                    ApplicationCommon.MessageBoxWarningOkOnly(this, message);
                    return false;
                }
            }

            var status = _viewModel.SaveConstructionRecord(mode, _isNewRecord, _isNewRecord);
            // Any status other than success shows E0001 and returns false, and DialogOk stays
            // false, so a later close still checks for unsaved changes.
            if (status != ConstructionFormViewModel.SAVE_CONSTRUCTION_STATUS_SUCCESS)
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                return false;
            }

            (Map.GetObject("HashMapForCondition") as HashMap)?.Put("IsUpdateRecord", "saved");
            // This is set only on this success path, and it is what tells the closing handler that
            // the current values have been saved.
            _viewModel.DialogOk = true;
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0012");
            return true;
        }
    }
}
