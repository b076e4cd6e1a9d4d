/*
 * Registers a new company or edits an existing one, passing values between the WinForms controls
 * and the view model through the view model's HashMap. On load it fills the three combo boxes,
 * then picks edit mode or new-record mode from what the caller put in Map. Saving copies the
 * controls into Map, validates, and runs a chain of view-model steps in a fixed order, stopping at
 * the first failure. On success it flags the caller's condition map and closes.
 */
using System;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.ViewModel;

namespace RensaRix.View
{
    /// <summary>
    /// 会社情報登録・編集画面
    /// </summary>
    /// <remarks>
    /// 初回起動時（Map の "InitialStarting" が "Y"）は自社（報告者）を登録し、自社工事と設定ファイルまで作る。
    /// 会社情報一覧からは Map に共済契約者番号と支店コードを入れて編集、入れずに新規追加で開く。
    /// 保存したときは Map の "HashMapForCondition" に "IsUpdateRecord" を入れて返す。
    /// </remarks>
    public partial class CompanyForm : Ver2207.SizableBaseForm
    {
        protected static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 本店の業者事業所コード
        /// </summary>
        private const string HeadOfficeBranchBusinessCode = "0000000";

        private readonly CompanyFormViewModel _viewModel;

        /// <summary>
        /// 画面の入力値と呼び出し元とのやり取りに使う
        /// </summary>
        public HashMap Map
        {
            // Returns the view model's own map, so values a caller puts here are what the view
            // model sees, and the form reads and writes that same instance.
            get { return _viewModel.Map; }
        }

        /// <summary>
        /// 初回起動時の自社登録か
        /// </summary>
        private bool IsInitialStarting
        {
            // Only the exact string "Y" counts as initial startup; any other value means a normal
            // open.
            get { return Map.Get("InitialStarting") == "Y"; }
        }

        /// <summary>
        /// 既存レコードの編集か
        /// </summary>
        private bool _isEdit;

        public CompanyForm()
        {
            InitializeComponent();
            // The view model, and so Map, exists from construction, so a caller can fill Map after
            // creating the form and before showing it.
            _viewModel = new CompanyFormViewModel();
        }

        private void CompanyForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanyForm.CompanyForm_Load ");

            Text = ApplicationCommon.GetAssemblyProductName() + " - 会社情報登録・編集";

            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboCompanyType, ColumnNameConstants.CategoryCodeEnum.company_type, false);
            ComboBoxHelper.InitializeRowsFromCategoryList(uiComboReportType, ColumnNameConstants.CategoryCodeEnum.report_type, false);
            var cutoffDate = new ComboBoxHelper(uiComboCutoffDate);
            cutoffDate.Clear();
            // The month-end entry is added first, so SelectedIndex 0 used below selects month end.
            cutoffDate.Add("99", "月末");
            // Day keys have no zero padding: day 5 gives key "5" and text "5日"; only days 1 to 28
            // are offered.
            for (var day = 1; day <= 28; day++)
            {
                cutoffDate.Add(day.ToString(), day + "日");
            }

            // 一覧から共済契約者番号と支店コードを渡されたときは編集
            _isEdit = !IsInitialStarting && Map.Get("kyosai_keiyaku_code") != "" && _viewModel.LoadData();
            if (_isEdit)
            {
                SetValuesToFormControl();
                // Key fields are locked when editing; the Validated handler checks ReadOnly to
                // skip the name search here.
                uiTextKyosaiKeiyakuCode.ReadOnly = true;
                uiTextBranchCode.ReadOnly = true;
                uiTextCorporateNumber.ReadOnly = true;
            }
            else
            {
                // The default company type differs between initial startup ("1") and other new
                // records ("3").
                ComboBoxHelper.SetSelectedRow(uiComboCompanyType, IsInitialStarting ? "1" : "3");
                uiComboReportType.SelectedIndex = 0;
                uiComboCutoffDate.SelectedIndex = 0;
                // New records start with the head office code, which the user can still change.
                uiTextBranchBusinessCode.Text = HeadOfficeBranchBusinessCode;
            }
        }

        /// <summary>
        /// 共済契約者番号の入力後、事業所名称を検索する（入力し直したときだけ。閉じるときにもう一度検索しない）
        /// </summary>
        private void UiTextKyosaiKeiyakuCode_Validated(object sender, EventArgs e)
        {
            // Skips the search when editing or when the text is unchanged since the last search.
            if (uiTextKyosaiKeiyakuCode.ReadOnly || !uiTextKyosaiKeiyakuCode.Modified)
            {
                return;
            }
            // Modified is cleared before searching, so leaving the box again without typing does
            // not search twice.
            uiTextKyosaiKeiyakuCode.Modified = false;
            // The name text box field is passed by reference, so the view model works directly on
            // that control.
            _viewModel.SearchKyosaiKeiyakuNameByKyosaiKeiyakuCode(this, uiTextKyosaiKeiyakuCode.Text.Trim(), ref uiTextKyosaiKeiyakuName);
        }

        /// <summary>
        /// 保存ボタン押下
        /// </summary>
        private void UiButtonSave_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> CompanyForm.UiButtonSave_Click ");

            // ValidateInputData and SaveRecord take no input arguments, so the current input must
            // be copied into Map first.
            SetValuesToViewModel();

            // An empty string means the input passed; any other value is a message id, shown as a
            // warning, and nothing is saved.
            string messageId = _viewModel.ValidateInputData();
            if (messageId != "")
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, messageId);
                return;
            }

            // On failure the error is shown and the form stays open with its input.
            if (!SaveRecord())
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0012");
                return;
            }

            // The as-cast gives null when the caller passed no condition map or a non-HashMap
            // object, and the flag is then skipped.
            var condition = Map.GetObject("HashMapForCondition") as HashMap;
            condition?.Put("IsUpdateRecord", "Y");

            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0003");
            Close();
        }

        /// <summary>
        /// 閉じるボタン押下
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 会社レコード、会社DB、本店の業者事業所と自社工事を作る
        /// </summary>
        private bool SaveRecord()
        {
            // These values were trimmed and stored by SetValuesToViewModel just before this call.
            string kyosaiKeiyakuCode = Map.Get("kyosai_keiyaku_code");
            string branchCode = Map.Get("branch_code");

            // Each following step runs only if the earlier ones returned true.
            if (!_viewModel.SaveRecord(1))
            {
                return false;
            }

            if (!_viewModel.CreateCompanyDbFile(kyosaiKeiyakuCode, branchCode))
            {
                return false;
            }

            var branchBusiness = new HashMap();
            branchBusiness.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);
            // The result of this step is not checked, so it cannot stop the save.
            _viewModel.SaveBranchBusiness(branchBusiness);

            // 登録した自社を先に設定へ入れる（入れる前は会社DBが雛形のままで、自社工事がそこへ書かれる）
            if (IsInitialStarting || _viewModel.IsThisCompanyReporter(kyosaiKeiyakuCode, branchCode))
            {
                _viewModel.SaveCurrentConditionAndXml();
            }

            // 自社工事は開始日を入力してから作る。初回起動時は作った自社工事をそのまま選択中にする
            if (!_viewModel.IsExistOwnConstruction()
                && !_viewModel.CreateOwnConstruction(IsInitialStarting ? 1 : 0, InputOwnConstructionStartingDate()))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 自社工事開始日設定画面で開始日を入力する（未入力なら空）
        /// </summary>
        private string InputOwnConstructionStartingDate()
        {
            // The dialog writes its result into this map, which stays readable after the form is
            // disposed.
            var condition = new HashMap();
            using (var form = new Ver2207.OwnConstructionStartingDateEditForm())
            {
                form.Map.Put("HashMapForCondition", condition);
                form.ShowDialog(this);
            }
            // Reads the date back once the dialog has closed; the summary calls it empty when no
            // date was entered.
            return condition.Get("construction_starting_date");
        }

        private void SetValuesToFormControl()
        {
            ComboBoxHelper.SetSelectedRow(uiComboCompanyType, Map.Get("company_type"));
            uiTextKyosaiKeiyakuCode.Text = Map.Get("kyosai_keiyaku_code");
            uiTextBranchCode.Text = Map.Get("branch_code");
            uiTextBranchBusinessCode.Text = Map.Get("branch_business_code");
            uiTextCorporateNumber.Text = Map.Get("corporate_number");
            uiTextCcusCompanyId.Text = Map.Get("ccus_company_id");
            uiTextKyosaiKeiyakuName.Text = Map.Get("kyosai_keiyaku_name");
            uiTextCompanyNameAlias.Text = Map.Get("company_name_alias");
            // Hyphens are dropped and the code split after three characters: "123-4567" gives
            // "123" and "4567"; "12" gives "12" and an empty second box.
            string postCode = Map.Get("post_code").Replace("-", "");
            uiTextPostCode1.Text = postCode.Length > 3 ? postCode.Substring(0, 3) : postCode;
            uiTextPostCode2.Text = postCode.Length > 3 ? postCode.Substring(3) : "";
            uiTextPrefecture.Text = Map.Get("prefecture");
            uiTextAddress1.Text = Map.Get("address_1");
            uiTextAddress2.Text = Map.Get("address_2");
            uiTextAddress3.Text = Map.Get("address_3");
            uiTextTel.Text = Map.Get("tel");
            uiTextFax.Text = Map.Get("fax");
            uiTextContactDepartment.Text = Map.Get("contact_department");
            uiTextContactPosition.Text = Map.Get("contact_position");
            uiTextContactPersonName.Text = Map.Get("contact_person_name");
            uiTextContactMailAddress.Text = Map.Get("contact_mail_address");
            // If the stored value is not in the list, the first row is used instead.
            if (!ComboBoxHelper.SetSelectedRow(uiComboReportType, Map.Get("report_type")))
            {
                uiComboReportType.SelectedIndex = 0;
            }
            // An unknown cutoff key falls back to index 0, which is month end.
            if (!ComboBoxHelper.SetSelectedRow(uiComboCutoffDate, Map.Get("cutoff_date")))
            {
                uiComboCutoffDate.SelectedIndex = 0;
            }
        }

        private void SetValuesToViewModel()
        {
            // 新規のときだけ主キーの重複を確認させる
            Map.Put("EditMode", _isEdit ? "" : "1");
            Map.Put("company_type", new ComboBoxHelper(uiComboCompanyType).GetSelectedKey());
            Map.Put("kyosai_keiyaku_code", uiTextKyosaiKeiyakuCode.Text.Trim());
            Map.Put("branch_code", uiTextBranchCode.Text.Trim());
            Map.Put("branch_business_code", uiTextBranchBusinessCode.Text.Trim());
            Map.Put("corporate_number", uiTextCorporateNumber.Text.Trim());
            Map.Put("ccus_company_id", uiTextCcusCompanyId.Text.Trim());
            // Line feeds are removed only from the two name fields.
            Map.Put("kyosai_keiyaku_name", ApplicationCommon.RemoveLF(uiTextKyosaiKeiyakuName.Text.Trim()));
            Map.Put("company_name_alias", ApplicationCommon.RemoveLF(uiTextCompanyNameAlias.Text.Trim()));
            Map.Put("post_code_1", uiTextPostCode1.Text.Trim());
            Map.Put("post_code_2", uiTextPostCode2.Text.Trim());
            // post_code is stored as the two boxes joined without a hyphen, so
            // SetValuesToFormControl splits it again after three characters.
            Map.Put("post_code", uiTextPostCode1.Text.Trim() + uiTextPostCode2.Text.Trim());
            Map.Put("prefecture", uiTextPrefecture.Text.Trim());
            Map.Put("address_1", uiTextAddress1.Text.Trim());
            Map.Put("address_2", uiTextAddress2.Text.Trim());
            Map.Put("address_3", uiTextAddress3.Text.Trim());
            Map.Put("tel", uiTextTel.Text.Trim());
            Map.Put("fax", uiTextFax.Text.Trim());
            Map.Put("contact_department", uiTextContactDepartment.Text.Trim());
            Map.Put("contact_position", uiTextContactPosition.Text.Trim());
            Map.Put("contact_person_name", uiTextContactPersonName.Text.Trim());
            Map.Put("contact_mail_address", uiTextContactMailAddress.Text.Trim());
            Map.Put("report_type", new ComboBoxHelper(uiComboReportType).GetSelectedKey());
            Map.Put("cutoff_date", new ComboBoxHelper(uiComboCutoffDate).GetSelectedKey());
            // These two values are written the same on every save, new or edit.
            Map.Put("data_type", "2");
            Map.Put("record_status", "Y");
            // The view model adds the user name to Map last, after all control values.
            _viewModel.SetUserNameInMap(Map);
        }
    }
}
