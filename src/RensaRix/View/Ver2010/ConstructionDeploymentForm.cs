/*
 * Shows one selected construction with its reporting company, prime contractor, period and site
 * ID, and deploys its information to up to three target companies chosen in combo boxes, after a
 * first company and an upper company are picked. Load runs LoadForm, which fills the read-only
 * texts and the combo boxes from CurrentCondition and view model lookups, then sets visibility,
 * colours and whether Execute is enabled. Execute runs ViewToViewModel, which validates the
 * choices and writes them into the view model's maps, then asks the view model to deploy. The view
 * model reports back through DelegatedEvent, which opens or closes a wait dialog, logs each target
 * and shows messages. The first close request is cancelled and sent through CloseForm.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Define;
using RensaRix.Model;
using RensaRix.Model.Ver2010;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2010;
using NLog;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// Every lookup and the deployment itself go through the one
    /// ConstructionDeploymentFormViewModel made in the constructor. The combo helper fields are
    /// rebuilt on each load, and their item order must match the company lists kept beside them.
    /// </summary>
    public class ConstructionDeploymentForm : Ver2207.SizableBaseForm
    {
        /// <summary>
        /// 本フォーム用のViewModel
        /// </summary>
        private readonly ConstructionDeploymentFormViewModel _viewModel;

        /// <summary>
        /// マニュアル表示用フラグ
        /// </summary>
        private Boolean _guideFlag;

        /// <summary>
        /// フォームを閉じてよいかどうかのフラグ
        /// </summary>
        private Boolean _canCloseForm;

        /// <summary>
        /// 上位会社コンボボックス
        /// </summary>
        private ComboBoxHelper _comboUpperCompany;

        /// <summary>
        /// 上位会社一覧        
        /// </summary>
        private List<HashMap> _upperCompaniesList;

        /// <summary>
        /// 一次会社コンボボックス
        /// </summary>
        private ComboBoxHelper _comboFirstCompany;

        /// <summary>
        /// 一次会社一覧
        /// </summary>
        private List<HashMap> _firstCompaniesList;

        /// <summary>
        /// 事業所コンボボックス1
        /// </summary>
        private ComboBoxHelper _comboboxAgency1;

        /// <summary>
        /// 事業所コンボボックス2
        /// </summary>
        private ComboBoxHelper _comboboxAgency2;

        /// <summary>
        /// 事業所コンボボックス3
        /// </summary>
        private ComboBoxHelper _comboboxAgency3;

        /// <summary>
        /// 事業所一覧
        /// </summary>
        private List<HashMap> _AgenciesList;

        /// <summary>
        /// コンボボックスの選択状態チェック抑止フラグ
        /// </summary>
        private Boolean _denyCheckCompaniesCombination;

        /// <summary>
        /// 工事展開先会社情報リスト
        /// </summary>
        private List<ConstructionExpansionTargetCompanyInfo> _expansionTargetCompanyInfoList;

        /// <summary>
        /// HashMapの取得（読み取り専用） 
        /// </summary>
        public HashMap Map { get; }

        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// フォームのロード時イベント
        /// </summary>
        /// <param name="sender">
        /// 引数
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ConstructionDevelopmentForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.ConstructionDevelopmentForm_Load ");
            // Setup runs in Load, not in the constructor, so a caller can put a
            // HashMapForCondition entry into Map after construction and LoadForm still reads it.
            LoadForm();
        }

        /// <summary>
        /// 閉じるボタンのクリック 
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// e
        /// </param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.UiButtonClose_Click ");
            // Close raises FormClosing, and the handler cancels this first request and sends it
            // through CloseForm.
            this.Close();
        }

        /// <summary>
        /// マニュアルボタンのクリック 
        /// </summary>
        /// <param name="sender">
        /// sender
        /// </param>
        /// <param name="e">
        /// e
        /// </param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.UiButtonManual_Click ");
            ToggleGuideLabel();
        }

        /// <summary>
        /// フォーム閉じる直前のイベント
        /// </summary>
        /// <param name="sender">
        /// 引数
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ConstructionInformationDevelopmentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.ConstructionInformationDevelopmentForm_FormClosing ");
            // _canCloseForm stays false until CloseForm sets it. Until then every close request,
            // from the button or the title bar, is cancelled and handed to CloseForm. Once the
            // flag is set, any later close passes straight through.
            if (_canCloseForm)
            {
                return;
            }

            // Cancelling keeps the form open, so the real close happens only through FormHandling
            // in CloseForm.
            e.Cancel = true;

            CloseForm();
        }

        /// <summary>
        /// 上位会社コンボボックスの値がが変更された際のイベント
        /// </summary>
        /// <param name="sender">
        /// センダー。
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.UiComboUpperCompanyName_SelectedIndexChanged ");
            // Both combo boxes run the same check because availability depends on the pair of
            // selections, not on either one alone.
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <summary>
        /// 一次会社コンボボックスの値がが変更された際のイベント
        /// </summary>
        /// <param name="sender">
        /// センダー。
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.UiComboFirstCompanyName_SelectedIndexChanged ");
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <summary>
        /// 工事展開ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">
        /// 引数
        /// </param>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void ButtonExecute_click(object sender, EventArgs e)
        {
            NLogger.Info("-> ConstructionDeploymentForm.ButtonExecute_click ");
            // ConstructionDeployment validates first and only then asks the view model to deploy.
            ConstructionDeployment();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConstructionDeploymentForm()
        {
            // The designer controls must exist before anything below, or later in Load, touches
            // them.
            InitializeComponent();
            // Map starts empty. Its only use shown here is the optional HashMapForCondition entry
            // that LoadForm reads for a cutoff date.
            Map = new HashMap();
            _viewModel = new ConstructionDeploymentFormViewModel();

            // Subscribed once for each form instance, so each view model notification reaches
            // CallBackDelegatedEvent exactly once.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// 委譲イベントアクションの初期化
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // If subscribing throws, the message and stack trace are logged and the exception
                // is rethrown, so construction of the form fails.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception exception)
            {
                NLogger.Error(exception.Message);
                NLogger.Error(exception.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ViewModelから処理の終了通知を受け取ったときのコールバックメソッド
        /// </summary>
        /// <param name="e">
        /// イベント引数
        /// </param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Switches on the view model's delegate number. The start case opens the wait dialog,
            // and each of the three ending cases closes it.
            switch (e.DelegateNumber)
            {
                case BaseViewModel.DelegateLoadFormCompetion:
                    break;
                case BaseViewModel.DelegateConstructionDeploymentStart:
                    // The wait dialog is opened from a new thread, and OpenWaitDialog moves the
                    // actual open onto the form's thread with Invoke. IsBackground keeps this
                    // thread from holding the process open on exit.
                    Thread thread = new Thread(() => OpenWaitDialog("工事情報を展開しています..."));
                    thread.IsBackground = true;
                    thread.Start();

                    break;
                case BaseViewModel.DelegateConstructionDeploymentCompetion:
                    // The wait dialog is closed first. The log output and the completion box then
                    // run through Invoke, which executes them on the thread that owns the form.
                    BrisaTra.CommonTools.CloseWaitDialog();

                    Invoke((MethodInvoker)delegate
                    {
                        // Writes one log line for each target slot that ViewToViewModel filled,
                        // reading the own_* keys it put in the view model's Map.
                        OutputLogAfterProcessingComplete();

                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0034");
                    });
                    break;
                case BaseViewModel.DelegateExecutionFaildConstructionDeploymentCompetion:
                    // On failure only the wait dialog is closed, and no message is shown from this
                    // case.
                    BrisaTra.CommonTools.CloseWaitDialog();
                    break;
                case BaseViewModel.DelegateOutputMessage:
                    BrisaTra.CommonTools.CloseWaitDialog();

                    // The string from the view model selects which message box ShowOutputMessage
                    // shows.
                    ShowOutputMessage(e.DelegateString);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// フォーム部品の初期化
        /// </summary>
        private void InitializeFormControls()
        {
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("外部ファイル作成", true);

            // Each company combo is wrapped in a ComboBoxHelper and cleared, so the sample items
            // added in InitializeComponent are not left in the lists.
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();

            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();
        }

        /// <summary>
        /// フォームの初期化（表示状態）
        /// </summary>
        ///
        private void LoadForm()
        {
            // While this flag is set, SelectedIndexChanged is ignored. Filling and preselecting
            // the combos below raises that event, and the W0137 warning is kept from popping up
            // during load.
            _denyCheckCompaniesCombination = true;

            InitializeFormControls();

            // Clears the view model's Map before this load fills anything.
            _viewModel.Map.Clear();

            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("工事情報展開", true);

            string outputCutoffDate = "";
            // The cutoff date is read only when a caller stored HashMapForCondition in Map, and an
            // empty string is passed otherwise.
            if (Map.GetObject("HashMapForCondition") != null)
            {
                outputCutoffDate = ((HashMap)Map.GetObject("HashMapForCondition")).Get("cutoff_date");
            }
            // Order matters here. The combos are filled first. VisibleSetting then reads the first
            // company item count. ChangeLayout recolours. Finally CheckSelectionAvailability reads
            // the combos' selections and visibility.
            GetConstructionInformationOnLoad(outputCutoffDate);
            VisibleSetting();
            ChangeLayout();

            // The flag is cleared before the direct call, so later user changes are checked. The
            // direct call only sets Execute's enabled state and never shows the warning.
            _denyCheckCompaniesCombination = false;
            CheckSelectionAvailability();
        }

        /// <summary>
        /// 画面起動時の工事情報を取得する
        /// </summary>
        private void GetConstructionInformationOnLoad(string outputCutoffDate)
        {
            // The construction and its prime contractor come from the view model's
            // CurrentCondition.
            CurrentCondition condition = _viewModel.CurrentCondition;
            string contractorKyosaiKeiyakuCode = condition.SelectedContractorKyosaiKeiyakuCode;
            string contractorBranchCode = condition.SelectedContractorBranchCode;
            string contractorKyosaiKeiyakuName = condition.SelectedContractorKyosaiKeiyakuName;
            string contractorCompanyNameAlias = condition.SelectedContractorCompanyNameAlias;
            // The application construction code wins, and the plain construction code is used only
            // when it is null or empty.
            string constructionCode = string.IsNullOrEmpty(condition.SelectedApplicationConstructionCode) ? condition.SelectedConstructionCode
                                                                                                          : condition.SelectedApplicationConstructionCode;
            string constructionName = condition.SelectedConstructionName;
            string constructionNameAlias = condition.SelectedConstructionNameAlias;
            string contractorCorporateNumber = _viewModel.GetCorporateNumber(contractorKyosaiKeiyakuCode, contractorBranchCode);

            // 工事名
            string displayConstructionName = constructionName;
            // A non-empty alias replaces the name. For example, code 123456789012345 with an empty
            // alias shows as "123456789012345 " followed by the construction name.
            if (!string.IsNullOrEmpty(constructionNameAlias))
            {
                displayConstructionName = constructionNameAlias;
            }
            uiTextConstructionName.Text = constructionCode + " " + displayConstructionName;

            // 元請会社

            // 共済契約コード
            string contractorKyosaiKeiyakuCodeWithHyphenOrMikanyu = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(contractorKyosaiKeiyakuCode, contractorCorporateNumber);

            // The code text from GetKyosaiKeiyakuCodeWithHyphenOrMikanyu is joined with the
            // branch, name, alias and corporate number into one display string. Every company text
            // and combo item on this screen is built with this same call pattern.
            uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(contractorKyosaiKeiyakuCodeWithHyphenOrMikanyu,
                                                                                         contractorBranchCode,
                                                                                         contractorKyosaiKeiyakuName,
                                                                                         contractorCompanyNameAlias,
                                                                                         contractorCorporateNumber,
                                                                                         "",
                                                                                         true,
                                                                                         false);

            // Fills the reporting company, both company combos, the dates, the target combos and
            // the site ID.
            ShowConstructionInformation(outputCutoffDate);
        }

        /// <summary>
        /// 工事情報を画面に表示
        /// </summary>
        /// <param name="outputCutoffDate">
        /// 書出締日
        /// </param>
        private void ShowConstructionInformation(string outputCutoffDate = "")
        {
            // The reporting company's code, branch, name and alias come from the CurrentCondition
            // instance.
            CurrentCondition condition = CurrentCondition.GetInstance();

            // 報告元会社
            // 共済契約コード
            // 法人番号
            string reportingKyosaiKeiyakuCode = condition.ReportingCompanyKyosaiKeiyakuCode;
            string reportingBranchCode = condition.ReportingCompanyBranchCode;
            string reportingKyosaiKeiyakuName = condition.ReportingCompanyKyosaiKeiyakuName;
            string reportingCompanyNameAlias = condition.ReportingCompanyCompanyNameAlias;
            // The corporate number is looked up by code and branch and feeds both the code text
            // and the display string.
            string reportingCorporateNumber = _viewModel.GetCorporateNumber(reportingKyosaiKeiyakuCode, reportingBranchCode);

            string reportingKyosaiKeiyakuCodeWithHyphenOrMikanyu = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(reportingKyosaiKeiyakuCode, reportingCorporateNumber);

            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(reportingKyosaiKeiyakuCodeWithHyphenOrMikanyu,
                                                                                  reportingBranchCode,
                                                                                  reportingKyosaiKeiyakuName,
                                                                                  reportingCompanyNameAlias,
                                                                                  reportingCorporateNumber,
                                                                                  "",
                                                                                  true,
                                                                                  false);

            // 提出先
            _firstCompaniesList = _viewModel.GetFirstCompanyInformation();

            // The helper is recreated and cleared before items are added, so combo index i always
            // matches _firstCompaniesList[i]. CheckSelectionAvailability depends on that match.
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();

            // 一次会社
            foreach (var h in _firstCompaniesList)
            {
                // 一次会社コード
                string firstKyosaiKeiyakuCode = h.Get("first_kyosai_keiyaku_code");
                string firstBranchCode = h.Get("first_branch_code");
                string firstKyosaiKeiyakuName = h.Get("first_kyosai_keiyaku_name");
                string firstCompanyNameAlias = h.Get("firstCompanyNameAlias");

                // 一次会社法人番号
                string firstCorporateNumber = h.Get("corporate_number");

                // The key joins code and branch with no separator, for example 3033333 and 000
                // become 3033333000. ViewToViewModel later splits it at fixed positions 7 and 3.
                string key = firstKyosaiKeiyakuCode + firstBranchCode;
                string value = string.Empty;

                // 一次会社コードと共済契約名を表示 
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(firstKyosaiKeiyakuCode, firstCorporateNumber),
                                                                firstBranchCode,
                                                                firstKyosaiKeiyakuName,
                                                                firstCompanyNameAlias,
                                                                firstCorporateNumber,
                                                                "",
                                                                true,
                                                                false);
                // Items are added in list order, which keeps each index the same as its list
                // position.
                _comboFirstCompany.Add(key, value);
            }

            // With an empty list nothing is selected. SelectedIndex stays -1, and
            // CheckSelectionAvailability then returns false.
            if (_firstCompaniesList.Count > 0)
            {
                // 保持している提出先会社情報と重複する値がコンボのリストに含まれている場合はそれを表示
                string key = condition.SelectedFirstKyosaiKeiyakuCode + condition.SelectedFirstBranchCode;
                // The remembered first company key is built the same way as the item keys, so an
                // earlier choice is restored when present. Otherwise the first item is selected.
                // Both selections raise SelectedIndexChanged, which the load flag suppresses.
                if (!_comboFirstCompany.SetSelectedRow(key))
                {
                    // 重複する値がない場合は一番初めのレコードを表示、HashMapの情報を更新
                    uiComboFirstCompanyName.SelectedIndex = 0;
                }

                // コンボボックスで選択された行を取得
                int i = uiComboFirstCompanyName.SelectedIndex;

                string kyosaiKeiyakuCode = _firstCompaniesList[i].Get("first_kyosai_keiyaku_code");              // 一次会社の共済契約コード
                string branchCode = _firstCompaniesList[i].Get("first_branch_code");                             // 一次会社の枝番
                string kyosaiKeiyakuName = _firstCompaniesList[i].Get("first_kyosai_keiyaku_name");              // 一次会社の共済契約名
                string companyNameAlias = _firstCompaniesList[i].Get("firstCompanyNameAlias");
            }

            // 送付先
            _upperCompaniesList = _viewModel.GetUpperCompanyInformation();

            // Same rebuild as the first company combo, so upper combo index i always matches
            // _upperCompaniesList[i].
            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();

            // 上位会社
            foreach (var h in _upperCompaniesList)
            {
                // 上位会社コード
                string upperKyosaiKeiyakuCode = h.Get("upper_kyosai_keiyaku_code");
                string upperBranchCode = h.Get("upper_branch_code");
                string upperKyosaiKeiyakuName = h.Get("upper_kyosai_keiyaku_name");
                string upperCompanyNameAlias = h.Get("upperCompanyNameAlias");

                // 上位会社法人番号
                string upperCorporateNumber = h.Get("corporate_number");

                // Same joined key form as the first company combo, code immediately followed by
                // branch.
                string key = upperKyosaiKeiyakuCode + upperBranchCode;
                string value = string.Empty;

                // 上位会社コードと共済契約名を表示 
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(upperKyosaiKeiyakuCode, upperCorporateNumber),
                                                                upperBranchCode,
                                                                upperKyosaiKeiyakuName,
                                                                upperCompanyNameAlias,
                                                                upperCorporateNumber,
                                                                "",
                                                                true,
                                                                false);
                _comboUpperCompany.Add(key, value);
            }

            // With no upper companies the upper combo stays unselected. If it is visible,
            // CheckSelectionAvailability returns false.
            if (_upperCompaniesList.Count > 0)
            {
                // 保持している提出先会社情報と重複する値がコンボのリストに含まれている場合はそれを表示
                string key = condition.SelectedUpperKyosaiKeiyakuCode + condition.SelectedUpperBranchCode;
                // Restores the remembered upper company by key, and otherwise falls back to the
                // first item.
                if (!_comboUpperCompany.SetSelectedRow(key))
                {
                    // 重複する値がない場合は一番初めのレコードを表示、HashMapの情報を更新
                    uiComboUpperCompanyName.SelectedIndex = 0;
                }

                // コンボボックスで選択された行を取得
                int i = uiComboUpperCompanyName.SelectedIndex;

                string kyosaiKeiyakuCode = _upperCompaniesList[i].Get("upper_kyosai_keiyaku_code"); // 上位会社の共済契約コード
                string branchCode = _upperCompaniesList[i].Get("upper_branch_code");                // 上位会社の枝番
                string kyosaiKeiyakuName = _upperCompaniesList[i].Get("upper_kyosai_keiyaku_name"); // 上位会社の共済契約名
                string companyNameAlias = _upperCompaniesList[i].Get("upperCompanyNameAlias");
            }

            // 工期開始日、完工日
            string constructionStartingDate = condition.SelectedConstructionStartingDate;
            // Both dates come from CurrentCondition and are reformatted for display by
            // ConstructionDeploymentFormModel.YmdStr2DateStr.
            string constructionCompletionDate = condition.SelectedConstructionCompletionDate;

            // 工期開始日
            uiTextConstructionStartingDate.Text = ConstructionDeploymentFormModel.YmdStr2DateStr(constructionStartingDate);

            // 完工日
            uiTextConstructionCompletionDate.Text = ConstructionDeploymentFormModel.YmdStr2DateStr(constructionCompletionDate);

            // The target combos are built only when both the reporting code and the branch are
            // non-empty. Otherwise, on a first load the three agency helpers stay null,
            // ViewToViewModel reads them through ?., and error 7 results.
            if (!string.IsNullOrEmpty(reportingKyosaiKeiyakuCode) && !string.IsNullOrEmpty(reportingBranchCode))
            {
                // Every agency from the view model becomes an item in each of the three target
                // combos.
                _AgenciesList = _viewModel.GetAllAgencyData();

                _comboboxAgency1 = new ComboBoxHelper(uiComboBoxAgency1);
                _comboboxAgency2 = new ComboBoxHelper(uiComboBoxAgency2);
                _comboboxAgency3 = new ComboBoxHelper(uiComboBoxAgency3);

                _comboboxAgency1.Clear();
                _comboboxAgency2.Clear();
                _comboboxAgency3.Clear();

                _comboboxAgency1.Clear();
                _comboboxAgency2.Clear();
                _comboboxAgency3.Clear();

                // 事業所の初期行（空）
                // キー
                var key = string.Empty;
                // 値
                var valueStr = string.Empty;

                // 空行追加
                _comboboxAgency1.Add(key, key);
                // Each target combo starts with a blank item whose key is empty. Choosing it
                // leaves that slot unused, because ViewToViewModel skips empty keys.
                _comboboxAgency2.Add(key, key);
                _comboboxAgency3.Add(key, key);

                // 工事展開先会社情報のリストを初期化
                _expansionTargetCompanyInfoList = new List<ConstructionExpansionTargetCompanyInfo>();

                // コンボボックスに一覧表示するデータをセット
                foreach (var own in _AgenciesList)
                {
                    // 事業所会社の共済契約コード
                    string kyosaiKeiyakuCode = own.Get("kyosai_keiyaku_code");

                    // 事業所会社の枝番
                    string branchCode = own.Get("branch_code");

                    // 事業所会社の法人番号
                    string corporateNumber = own.Get("corporate_number");

                    // 事業所会社の事業区分コード
                    string branchBusinessCode = own.Get("branch_business_code");

                    // 事業所会社の共済契約名
                    string kyosaiKeiyakuName = own.Get("kyosai_keiyaku_name");

                    // 事業所会社の会社名別名
                    string companyNameAlias = own.Get("company_name_alias");

                    // 工事展開先会社情報リストに追加
                    _expansionTargetCompanyInfoList.Add(new ConstructionExpansionTargetCompanyInfo
                    {
                        KyosaiKeiyakuCode = kyosaiKeiyakuCode,
                        BranchCode = branchCode,
                        CorporateNumber = corporateNumber,
                        KyosaiKeiyakuName = kyosaiKeiyakuName,
                        CompanyNameAlias = companyNameAlias
                    });

                    // キー
                    key = kyosaiKeiyakuCode + " " + branchCode;

                    // 値
                    valueStr = string.Empty;

                    // 事業所名の円滑化法5条の2区分コードに応じて表示名を変更
                    valueStr = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber),
                                                                       branchCode,
                                                                       kyosaiKeiyakuName,
                                                                       companyNameAlias,
                                                                       corporateNumber,
                                                                       branchBusinessCode,
                                                                       true,
                                                                       false);
                    // Agency keys put a space between code and branch, for example "1004567 000",
                    // unlike the company keys. ViewToViewModel splits them at the first space. The
                    // same entry goes into all three combos, so every slot offers the full list,
                    // and each agency is also kept in _expansionTargetCompanyInfoList for the
                    // completion log.
                    _comboboxAgency1.Add(key, valueStr);
                    _comboboxAgency2.Add(key, valueStr);
                    _comboboxAgency3.Add(key, valueStr);
                }
            }
			
			// 現場IDの取得
            uiTextSiteId.Text = _viewModel.GetCcusGenbaId();
        }

        /// <summary>
        /// 表示制御（元請会社が報告元の場合は不要なコントロールを非表示にする）
        /// </summary>
        private void VisibleSetting()
        {
            // 状態制御フラグ初期化
            bool statusFlag1 = true;
            // Both flags start true and are recomputed below from CurrentCondition.
            bool statusFlag2 = true;

            CurrentCondition condition = _viewModel.CurrentCondition;
            // All four controls are made visible first. Only the two combos are then hidden as
            // needed, so the two labels stay visible.
            uiComboUpperCompanyName.Visible = true;
            uiComboFirstCompanyName.Visible = true;
            uiLabelFirstConstructor.Visible = true;
            uiLabelSendTo.Visible = true;

            // statusFlag1 is true when the prime contractor differs from the reporting company in
            // code or branch. When they match, both company combos are hidden.
            statusFlag1 = condition.SelectedContractorKyosaiKeiyakuCode != condition.ReportingCompanyKyosaiKeiyakuCode
                                || condition.SelectedContractorBranchCode != condition.ReportingCompanyBranchCode;

            // statusFlag2 matters only when the selected first company is the reporting company
            // and the reporting company is not the prime contractor. The first company combo then
            // stays visible only with more than one item, so 1 item hides it and 3 items show it.
            // In every other case the flag is true.
            statusFlag2 = condition.SelectedFirstKyosaiKeiyakuCode == condition.ReportingCompanyKyosaiKeiyakuCode
                                   && condition.SelectedFirstBranchCode == condition.ReportingCompanyBranchCode
                                   && (condition.SelectedContractorKyosaiKeiyakuCode != condition.ReportingCompanyKyosaiKeiyakuCode
                                       || condition.SelectedContractorBranchCode != condition.ReportingCompanyBranchCode)
                              ? uiComboFirstCompanyName.Items.Count > 1
                              : true;

            // 状態設定
            uiComboUpperCompanyName.Visible = statusFlag1;
            // The first company combo needs both flags, so it is hidden whenever the upper combo
            // is hidden. Hiding does not clear a selection, and ViewToViewModel still reads both
            // combos.
            uiComboFirstCompanyName.Visible = statusFlag1 && statusFlag2;
            // Each not-necessary label shows exactly when its combo is hidden, in the same place
            // the combo would be.
            uiLabelNotNecessary1.Visible = !uiComboUpperCompanyName.Visible;
            uiLabelNotNecessary2.Visible = !uiComboFirstCompanyName.Visible;
        }

        /// <summary>
        /// 画面全体のレイアウトを状態に応じて変化させる
        /// </summary>
        private void ChangeLayout()
        {
            CurrentCondition condition = CurrentCondition.GetInstance();
            // Only the exact status "Y" switches the title, the buttons and the line label25 to
            // dark blue (0, 0, 153). Every other value uses HotPink, which matches the designer
            // defaults. Equals is called on the status, so it must not be null.
            if (condition.SelectedConstructionElectronicApplicationStatus.Equals("Y"))
            {
                // 申請中工事の場合
                uiButtonExecute.BackColor = Color.FromArgb(0, 0, 153);
                uiButtonClose.BackColor = Color.FromArgb(0, 0, 153);
                uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
                uiButtonManual.BackColor = Color.FromArgb(0, 0, 153);

                label25.BackColor = Color.FromArgb(0, 0, 153);
            }
            else
            {
                uiButtonExecute.BackColor = Color.HotPink;
                uiButtonClose.BackColor = Color.HotPink;
                uiLabelTitle.ForeColor = Color.HotPink;
                uiButtonManual.BackColor = Color.HotPink;

                label25.BackColor = Color.HotPink;
            }
        }

        /// <summary>
        /// 簡易マニュアルの表示・非表示を切り替える
        /// </summary>
        private void ToggleGuideLabel()
        {
            // _guideFlag starts false, so the first click shows the guides and the second hides
            // them again.
            _guideFlag = !_guideFlag;
            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }
            uiLabelGuide01.Visible = _guideFlag;
            uiLabelGuide02.Visible = _guideFlag;
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            // Guides 05 and 06 sit beside the upper and first company combos and appear only when
            // those combos are visible. Visibility is read at the moment of the toggle, so
            // VisibleSetting must already have run.
            uiLabelGuide05.Visible = _guideFlag && uiComboUpperCompanyName.Visible;
            uiLabelGuide06.Visible = _guideFlag && uiComboFirstCompanyName.Visible;
        }

        /// <summary>
        /// 工事情報展開処理
        /// </summary>
        private void ConstructionDeployment()
        {
            // ビュー →　ビューモデルのデータコピー
            string warningMessageId = ViewToViewModel();

            // 入力チェック
            if (warningMessageId != "")
            {
                // An id starting with C is a confirmation, where Yes continues and No stops. Any
                // other id is a warning that stops the deployment. Every id ViewToViewModel
                // returns starts with W, so each non-empty result takes the warning branch.
                if (warningMessageId.Substring(0, 1) != "C")
                {
                    // 確認メッセージ以外
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(warningMessageId);
                    return;
                }

                // 確認メッセージ
                if (DialogResult.No == ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, warningMessageId))
                {
                    return;
                }
            }

            // Reached only with no validation message or after a Yes. The view model deploys and
            // reports progress through DelegatedEvent.
            _viewModel.EventConstructionDeployment();
        }

        /// <summary>
        /// デリゲートメソッドのビュー →　ビューモデルのデータコピー
        /// </summary>
        /// <returns></returns>
        private string ViewToViewModel()
        {
            // Error numbers are collected in check order (2, 3, 4, 12, 5, 6, 7, 8), and only
            // errors[0] picks the message. For example, no construction code (3) together with
            // duplicate targets (8) gives [3, 8] and W0030. Selected values are written into the
            // view model's maps even when a later check fails.
            string messageId = "";

            // エラーリスト
            List<int> errors = new List<int>();

            CurrentCondition condition = _viewModel.CurrentCondition;
            // 報告元共済契約番号
            if (condition.ReportingCompanyKyosaiKeiyakuCode == "")
            {
                errors.Add(2);
            }

            // 工事コード
            if (condition.SelectedConstructionCode == "")
            {
                errors.Add(3);
            }

            // 元請共済契約番号
            if (condition.SelectedContractorKyosaiKeiyakuCode == "")
            {
                errors.Add(4);
            }

            // 提出先
            string kyosaiKeiyakuCode = "";
            string firstBranchCode = "";
            string firstKyosaiKeiyakuName = "";
            string upperKyosaiKeiyakuCode = "";
            string upperBranchCode = "";
            string upperKyosaiKeiyakuName = "";

            // The construction tree check is added after the reporting, construction and
            // contractor checks but before the combo checks, so its W0114 outranks missing company
            // or target errors.
            if (!_viewModel.FindConstructionTree(condition.SelectedContractorKyosaiKeiyakuCode,
                                                 condition.SelectedContractorBranchCode,
                                                 condition.SelectedConstructionCode,
                                                 condition.ReportingCompanyKyosaiKeiyakuCode,
                                                 condition.ReportingCompanyBranchCode))
            {
                errors.Add(12);
            }

            // 一次会社
            string firstCompaniesKey = _comboFirstCompany.GetSelectedKey();
            // An empty key counts as no first company selected and adds error 5.
            if (firstCompaniesKey == "")
            {
                errors.Add(5);
            }
            else
            {
                // The joined key is split at fixed offsets, 7 characters of code then 3 of branch,
                // so 3033333000 gives 3033333 and 000. The name is the display text from index 12
                // on, which fits a prefix like "3033333 000 " in the designer samples.
                kyosaiKeiyakuCode = Util.SubstringExt(firstCompaniesKey, 0, 7);
                firstBranchCode = Util.SubstringExt(firstCompaniesKey, 7, 3);
                firstKyosaiKeiyakuName = Util.SubstringExt(_comboFirstCompany.GetSelectedValue(), 12);

                // 選択された会社情報を保持する
                _viewModel.SelectedCompaniesMap.Put("first_kyosai_keiyaku_code", kyosaiKeiyakuCode); // 共済契約コード
                // These first company values go into SelectedCompaniesMap, not Map. Later checks
                // never remove them.
                _viewModel.SelectedCompaniesMap.Put("first_branch_code", firstBranchCode);           // 枝番
                _viewModel.SelectedCompaniesMap.Put("first_kyosai_keiyaku_name", firstKyosaiKeiyakuName); // 共済契約名
            }

            // 上位会社
            string upperCompaniesKey = _comboUpperCompany.GetSelectedKey();
            if (upperCompaniesKey == "")
            {
                errors.Add(6);
            }
            else
            {
                // Split the same way as the first company key, 7 characters of code then 3 of
                // branch, with the name read from index 12 of the display text.
                upperKyosaiKeiyakuCode = Util.SubstringExt(upperCompaniesKey, 0, 7);
                upperBranchCode = Util.SubstringExt(upperCompaniesKey, 7, 3);
                upperKyosaiKeiyakuName = Util.SubstringExt(_comboUpperCompany.GetSelectedValue(), 12);

                // 選択された会社情報を保持する
                _viewModel.SelectedCompaniesMap.Put("upper_kyosai_keiyaku_code", upperKyosaiKeiyakuCode); // 共済契約コード
                // Upper company values also go into SelectedCompaniesMap, under upper_* keys.
                _viewModel.SelectedCompaniesMap.Put("upper_branch_code", upperBranchCode);           // 枝番
                _viewModel.SelectedCompaniesMap.Put("upper_kyosai_keiyaku_name", upperKyosaiKeiyakuName); // 共済契約名
            }

            // 事業所情報
            string valueKey = string.Empty;
            string valueStr = string.Empty;
            string ownKyosaiKeiyakuCode = string.Empty;
            string ownKyosaiKeiyakuCode2 = string.Empty;
            string ownKyosaiKeiyakuCode3 = string.Empty;

            // 選択された事業所情報のマップ事前クリア
            _viewModel.ClearSelectedCompanyInfoFromMap();

            // ?. yields null when the agency helpers were never built. IsNullOrEmpty treats that
            // the same as the blank first item, so the slot is skipped.
            valueKey = _comboboxAgency1?.GetSelectedKey();
            if (!string.IsNullOrEmpty(valueKey))
            {
                // The agency key is split at its first space, so "1004567 000" gives code 1004567
                // and branch 000. The name is everything after the last space in the display text.
                int blankIndex = valueKey.IndexOf(" ");
                string kyosaiKeiyakuCode1 = valueKey.Substring(0, blankIndex);
                string branchCode1 = valueKey.Substring(blankIndex + 1);
                string kyosaiKeiyakuName1 = Util.SubstringExt(_comboboxAgency1.GetSelectedValue().ToString(),
                                                                 _comboboxAgency1.GetSelectedValue().ToString().LastIndexOf(" ") + 1);
                // These numbered own_* keys in the view model's Map are the same keys
                // OutputLogAfterProcessingComplete reads after deployment.
                _viewModel.Map.Put("own_kyosai_keiyaku_code1", kyosaiKeiyakuCode1); // 共済契約コード1
                _viewModel.Map.Put("own_branch_code1", branchCode1); // 枝番1
                _viewModel.Map.Put("own_kyosai_keiyaku_name1", kyosaiKeiyakuName1); // 共済契約名1

                // Code and branch are joined for the emptiness and duplicate checks below, and
                // these strings stay empty for unused slots.
                ownKyosaiKeiyakuCode = kyosaiKeiyakuCode1 + branchCode1;
            }

            // Slot 2 is handled exactly like slot 1 and writes the own_*2 keys.
            valueKey = _comboboxAgency2?.GetSelectedKey();
            if (!string.IsNullOrEmpty(valueKey))
            {
                int blankIndex = valueKey.IndexOf(" ");
                string kyosaiKeiyakuCode2 = valueKey.Substring(0, blankIndex);
                string branchCode2 = valueKey.Substring(blankIndex + 1);
                string kyosaiKeiyakuName2 = Util.SubstringExt(_comboboxAgency2.GetSelectedValue().ToString(),
                                                                 _comboboxAgency2.GetSelectedValue().ToString().LastIndexOf(" ") + 1);
                _viewModel.Map.Put("own_kyosai_keiyaku_code2", kyosaiKeiyakuCode2); // 共済契約コード2
                _viewModel.Map.Put("own_branch_code2", branchCode2); // 枝番2
                _viewModel.Map.Put("own_kyosai_keiyaku_name2", kyosaiKeiyakuName2); // 共済契約名2

                ownKyosaiKeiyakuCode2 = kyosaiKeiyakuCode2 + branchCode2;
            }

            // Slot 3 is handled exactly like slot 1 and writes the own_*3 keys.
            valueKey = _comboboxAgency3?.GetSelectedKey();
            if (!string.IsNullOrEmpty(valueKey))
            {
                int blankIndex = valueKey.IndexOf(" ");
                string kyosaiKeiyakuCode3 = valueKey.Substring(0, blankIndex);
                string branchCode3 = valueKey.Substring(blankIndex + 1);
                string kyosaiKeiyakuName3 = Util.SubstringExt(_comboboxAgency3.GetSelectedValue().ToString(), _comboboxAgency3.GetSelectedValue().ToString().LastIndexOf(" ") + 1);
                _viewModel.Map.Put("own_kyosai_keiyaku_code3", kyosaiKeiyakuCode3);  // 共済契約コード3
                _viewModel.Map.Put("own_branch_code3", branchCode3);  // 枝番3
                _viewModel.Map.Put("own_kyosai_keiyaku_name3", kyosaiKeiyakuName3);  // 共済契約名3

                ownKyosaiKeiyakuCode3 = kyosaiKeiyakuCode3 + branchCode3;
            }
            
            // All three slots empty, whether blank items or missing helpers, means no target was
            // chosen.
            if (string.IsNullOrEmpty(ownKyosaiKeiyakuCode) && 
                string.IsNullOrEmpty(ownKyosaiKeiyakuCode2) && 
                string.IsNullOrEmpty(ownKyosaiKeiyakuCode3))
            {
                // 事業所が1件も選ばれていない場合エラー
                errors.Add(7);
            }

            // Every pair of slots is compared, and a pair of two empty slots is ignored. For
            // example, slots 1 and 3 both 1004567000 with slot 2 blank gives error 8, while three
            // blank slots give only error 7.
            if ((ownKyosaiKeiyakuCode.Equals(ownKyosaiKeiyakuCode2) && !ownKyosaiKeiyakuCode.Equals(string.Empty)) ||
                (ownKyosaiKeiyakuCode.Equals(ownKyosaiKeiyakuCode3) && !ownKyosaiKeiyakuCode.Equals(string.Empty)) ||
                (ownKyosaiKeiyakuCode2.Equals(ownKyosaiKeiyakuCode3) && !ownKyosaiKeiyakuCode2.Equals(string.Empty)))
            {
                // 重複した事業所を指定していたらエラー
                errors.Add(8);
            }
            
            // An empty string means no errors, and ConstructionDeployment then goes ahead.
            if (errors.Count == 0)
            {
                return "";
            }
            else
            {
                // Each number added above has its own case. Any other number would fall back to
                // W0087.
                switch (errors[0])
                {
                    case 2:
                        messageId = "W0106";
                        break;

                    case 3:
                        messageId = "W0030";
                        break;

                    case 4:
                        messageId = "W0107";
                        break;

                    case 5:
                        messageId = "W0100";
                        break;

                    case 6:
                        messageId = "W0101";
                        break;

                    case 7:
                        messageId = "W0157";
                        break;

                    case 8:
                        messageId = "W0158";
                        break;

                    case 12:
                        messageId = "W0114";
                        break;

                    default:
                        messageId = "W0087";
                        break;
                }
            }

            return messageId;
        }

        /// <summary>
        /// フォームの終了
        /// </summary>
        private void CloseForm()
        {
            // The flag must be set before CloseStackedTopForm, so a FormClosing raised during that
            // call passes instead of being cancelled again.
            _canCloseForm = true;

            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 返される一定のメッセージを基づきまして、メッセージを作成
        /// </summary>
        /// <param name="errorCode">
        /// エラーコード
        /// </param>
        private void ShowOutputMessage(string errorCode)
        {
            string id;

            id = errorCode;
            // The view model's string is compared with iErrorNothingRecord as text. That one value
            // gives W0131, and any other value, including empty, gives E0001.
            if (id == OutputWorkingHistoryInfoModel.iErrorNothingRecord.ToString())
            {
                // 提出する帳票データがありませんでした
                Invoke((MethodInvoker)delegate
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131");
                });
            }
            else
            {
                // 予期せぬエラー
                Invoke((MethodInvoker)delegate
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                });
            }
        }

        /// <summary>
        /// 待合ダイアログ表示
        /// </summary>
        /// <param name="message">
        /// メッセージ
        /// </param>
        private void OpenWaitDialog(string message)
        {
            // Called from the background thread started in CallBackDelegatedEvent. There
            // InvokeRequired is true, so the dialog is opened on the form's thread, and Invoke
            // waits until that call returns.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate
                {
                    BrisaTra.CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                BrisaTra.CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// 提出先と送付先の一次会社・上位会社の選択組み合わせチェック
        /// </summary>
        private void CheckUpperAndFirstCompaniesCombination()
        {
            // Returns silently while LoadForm is filling and preselecting the combos.
            if (_denyCheckCompaniesCombination)
            {
                return;
            }

            // A valid pair needs no message. An invalid pair shows W0137, and
            // CheckSelectionAvailability has already disabled Execute.
            if (CheckSelectionAvailability())
            {
                return;
            }

            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0137");
        }

        /// <summary>
        /// 提出先と送付先の一次会社・上位会社の選択組み合わせから実行の可否をチェック
        /// </summary>
        /// <returns>
        /// true：実行可  false：実行不可
        /// </returns>
        private bool CheckSelectionAvailability()
        {
            // The selected index reads _firstCompaniesList directly, which depends on the combo
            // and the list having the same order.
            int firstCompanySelectedIndex = uiComboFirstCompanyName.SelectedIndex;
            // -1 means nothing is selected, for example with an empty list. This early return
            // leaves Execute's enabled state as it was.
            if (firstCompanySelectedIndex < 0)
            {
                return false;
            }

            // 提出先の一次会社
            string firstKyosaiKeiyakuCode = _firstCompaniesList[firstCompanySelectedIndex].Get("first_kyosai_keiyaku_code"); // 一次会社の共済契約コード
            string firstBranchCode = _firstCompaniesList[firstCompanySelectedIndex].Get("first_branch_code");               // 一次会社の枝番

            bool available = true;

            // A hidden upper combo means only the first company is needed, and available stays
            // true. Otherwise the view model judges the selected first and upper pair.
            if (uiComboUpperCompanyName.Visible)
            {
                int upperCompanySelectedIndex = uiComboUpperCompanyName.SelectedIndex;
                if (upperCompanySelectedIndex < 0)
                {
                    return false;
                }

                // 送付先の上位会社
                string upperKyosaiKeiyakuCode = _upperCompaniesList[upperCompanySelectedIndex].Get("upper_kyosai_keiyaku_code");    // 上位会社の共済契約コード
                string upperBranchCode = _upperCompaniesList[upperCompanySelectedIndex].Get("upper_branch_code");                    // 上位会社の枝番

                available = _viewModel.CheckSelectionAvailability(firstKyosaiKeiyakuCode, firstBranchCode, upperKyosaiKeiyakuCode, upperBranchCode);
            }

            // Execute follows the result of each check that gets past the early returns.
            uiButtonExecute.Enabled = available;
            return available;
        }

        /// <summary>
        /// 処理が終了した後ログファイルに出力
        /// </summary>
        private void OutputLogAfterProcessingComplete()
        {
            // Each filled slot is matched to an agency by code and branch. A slot with no match is
            // simply not logged.
            ConstructionExpansionTargetCompanyInfo expansionInfo;

            // 帳票利用事業所
            if (!string.IsNullOrEmpty(_viewModel.Map.Get("own_kyosai_keiyaku_code1")))
            {
                // Looks up slot 1's code and branch in the list built at load. For example,
                // own_kyosai_keiyaku_code1 1004567 with own_branch_code1 000 finds the agency
                // whose code is 1004567 and branch is 000.
                expansionInfo = _expansionTargetCompanyInfoList.Where(
                                        x => x.KyosaiKeiyakuCode == _viewModel.Map.Get("own_kyosai_keiyaku_code1")
                                        && x.BranchCode == _viewModel.Map.Get("own_branch_code1")
                                    ).FirstOrDefault();

                if (expansionInfo != null)
                {
                    OutputLogAfterProcessingCompleteSub(expansionInfo);
                }
            }

            // 帳票利用事業所
            if (!string.IsNullOrEmpty(_viewModel.Map.Get("own_kyosai_keiyaku_code2")))
            {
                // Same lookup for slot 2.
                expansionInfo = _expansionTargetCompanyInfoList.Where(
                                        x => x.KyosaiKeiyakuCode == _viewModel.Map.Get("own_kyosai_keiyaku_code2")
                                        && x.BranchCode == _viewModel.Map.Get("own_branch_code2")
                                    ).FirstOrDefault();

                if (expansionInfo != null)
                {
                    OutputLogAfterProcessingCompleteSub(expansionInfo);
                }
            }

            // 帳票利用事業所
            if (!string.IsNullOrEmpty(_viewModel.Map.Get("own_kyosai_keiyaku_code3")))
            {
                // Same lookup for slot 3.
                expansionInfo = _expansionTargetCompanyInfoList.Where(
                                        x => x.KyosaiKeiyakuCode == _viewModel.Map.Get("own_kyosai_keiyaku_code3")
                                        && x.BranchCode == _viewModel.Map.Get("own_branch_code3")
                                    ).FirstOrDefault();

                if (expansionInfo != null)
                {
                    OutputLogAfterProcessingCompleteSub(expansionInfo);
                }
            }
        }

        /// <summary>
        /// 処理が終了した後ログファイルに出力
        /// </summary>
        /// <param name="expansionInfo">
        /// 展開先会社
        /// </param>
        private void OutputLogAfterProcessingCompleteSub(ConstructionExpansionTargetCompanyInfo expansionInfo)
        {
            // The six placeholders take the construction code, the reporting company id, the
            // target company id, the construction name, the reporting company name and the target
            // company name, in that order.
            string message = "工事情報展開　工事コード：{0}　報告元会社：{1}　展開先会社：{2}　工事名：{3}　報告元会社名：{4}　展開先会社名：{5}";
            object[] args = new object[6];

            args[0] = _viewModel.CurrentCondition.SelectedConstructionCode;
            // The reporting company id uses the corporate number plus the branch when a corporate
            // number exists, and otherwise the contract code plus the branch. For example, an
            // empty corporate number, code 1004567 and branch 000 give "1004567 000".
            args[1] = string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber) ?
                      _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode :
                      _viewModel.CurrentCondition.ReportingCompanyCorporateNumber + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode;
            // The target company id is chosen the same way from the matched agency's corporate
            // number, code and branch.
            args[2] = string.IsNullOrEmpty(expansionInfo.CorporateNumber) ?
                      expansionInfo.KyosaiKeiyakuCode + " " + expansionInfo.BranchCode :
                      expansionInfo.CorporateNumber + " " + expansionInfo.BranchCode;
            args[3] = _viewModel.CurrentCondition.SelectedConstructionName;
            args[4] = _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName;
            args[5] = expansionInfo.KyosaiKeiyakuName;

            string outputLogText = string.Format(message, args);

            // Writes one info line for each deployed target company.
            NLogger.Info(outputLogText);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// クリーンアップする
        /// </summary>
        /// <param name="disposing">
        /// true の場合、ディスポーズすべきマネージ リソースがディスポーズされる。false の場合、アンマネージ リソースだけがディスポーズされる。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing and only when it is not null. The base
            // form then disposes itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 必要なコードを初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructionDeploymentForm));
            this.uiLabelPrimeContractor = new System.Windows.Forms.Label();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiLabelConstruction = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiTextConstructionName = new System.Windows.Forms.TextBox();
            this.uiTextMainContractCompanyName = new System.Windows.Forms.TextBox();
            this.uiLabelConstructionPeriod = new System.Windows.Forms.Label();
            this.uiTextConstructionStartingDate = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.uiTextConstructionCompletionDate = new System.Windows.Forms.TextBox();
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiComboBoxAgency1 = new System.Windows.Forms.ComboBox();
            this.uiLabelCompany1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uiComboBoxAgency2 = new System.Windows.Forms.ComboBox();
            this.uiComboBoxAgency3 = new System.Windows.Forms.ComboBox();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiButtonExecute = new System.Windows.Forms.Button();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.uiLabelGuide05 = new System.Windows.Forms.Label();
            this.uiLabelGuide06 = new System.Windows.Forms.Label();
            this.uiComboFirstCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelFirstConstructor = new System.Windows.Forms.Label();
            this.uiComboUpperCompanyName = new System.Windows.Forms.ComboBox();
            this.uiLabelSendTo = new System.Windows.Forms.Label();
            this.uiLabelNotNecessary2 = new System.Windows.Forms.Label();
            this.uiLabelNotNecessary1 = new System.Windows.Forms.Label();
            this.uiLabelSiteId = new System.Windows.Forms.Label();
            this.uiTextSiteId = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new System.Drawing.Point(69, 203);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 36;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(69, 117);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 212;
            this.uiLabelReportingCompany.Text = "報告元会社";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstruction.Location = new System.Drawing.Point(69, 160);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new System.Drawing.Size(73, 21);
            this.uiLabelConstruction.TabIndex = 38;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = System.Drawing.Color.White;
            this.uiTextReportingCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextReportingCompany.Location = new System.Drawing.Point(230, 117);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new System.Drawing.Size(575, 21);
            this.uiTextReportingCompany.TabIndex = 12;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionName.Location = new System.Drawing.Point(230, 157);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new System.Drawing.Size(575, 21);
            this.uiTextConstructionName.TabIndex = 13;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "123456789012345 ○×橋";
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = System.Drawing.Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new System.Drawing.Point(230, 203);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new System.Drawing.Size(575, 21);
            this.uiTextMainContractCompanyName.TabIndex = 15;
            this.uiTextMainContractCompanyName.TabStop = false;
            this.uiTextMainContractCompanyName.Text = "1004567 000 あいうえお建設";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new System.Drawing.Point(69, 246);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new System.Drawing.Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 345;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new System.Drawing.Point(230, 246);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionStartingDate.TabIndex = 16;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2018/01/21";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(375, 246);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 21);
            this.label1.TabIndex = 347;
            this.label1.Text = "～";
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.BackColor = System.Drawing.Color.White;
            this.uiTextConstructionCompletionDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiTextConstructionCompletionDate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompletionDate.Location = new System.Drawing.Point(412, 246);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new System.Drawing.Size(139, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 17;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2018/01/21";
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.HotPink;
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(213, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "工事情報展開";
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonManual.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = System.Drawing.Color.White;
            this.uiButtonManual.Location = new System.Drawing.Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new System.Drawing.Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new System.EventHandler(this.UiButtonManual_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonClose.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = System.Drawing.Color.White;
            this.uiButtonClose.Location = new System.Drawing.Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new System.Drawing.Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new System.EventHandler(this.UiButtonClose_Click);
            // 
            // uiComboBoxAgency1
            // 
            this.uiComboBoxAgency1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboBoxAgency1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboBoxAgency1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboBoxAgency1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiComboBoxAgency1.FormattingEnabled = true;
            this.uiComboBoxAgency1.IntegralHeight = false;
            this.uiComboBoxAgency1.Location = new System.Drawing.Point(230, 431);
            this.uiComboBoxAgency1.Name = "uiComboBoxAgency1";
            this.uiComboBoxAgency1.Size = new System.Drawing.Size(421, 29);
            this.uiComboBoxAgency1.TabIndex = 4;
            // 
            // uiLabelCompany1
            // 
            this.uiLabelCompany1.AutoSize = true;
            this.uiLabelCompany1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelCompany1.Location = new System.Drawing.Point(69, 435);
            this.uiLabelCompany1.Name = "uiLabelCompany1";
            this.uiLabelCompany1.Size = new System.Drawing.Size(129, 21);
            this.uiLabelCompany1.TabIndex = 349;
            this.uiLabelCompany1.Text = "展開先会社１";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(69, 486);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(129, 21);
            this.label3.TabIndex = 350;
            this.label3.Text = "展開先会社２";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(69, 538);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(129, 21);
            this.label4.TabIndex = 351;
            this.label4.Text = "展開先会社３";
            // 
            // uiComboBoxAgency2
            // 
            this.uiComboBoxAgency2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboBoxAgency2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboBoxAgency2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboBoxAgency2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiComboBoxAgency2.FormattingEnabled = true;
            this.uiComboBoxAgency2.IntegralHeight = false;
            this.uiComboBoxAgency2.Location = new System.Drawing.Point(230, 483);
            this.uiComboBoxAgency2.Name = "uiComboBoxAgency2";
            this.uiComboBoxAgency2.Size = new System.Drawing.Size(421, 29);
            this.uiComboBoxAgency2.TabIndex = 5;
            // 
            // uiComboBoxAgency3
            // 
            this.uiComboBoxAgency3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboBoxAgency3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboBoxAgency3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboBoxAgency3.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiComboBoxAgency3.FormattingEnabled = true;
            this.uiComboBoxAgency3.IntegralHeight = false;
            this.uiComboBoxAgency3.Location = new System.Drawing.Point(230, 535);
            this.uiComboBoxAgency3.Name = "uiComboBoxAgency3";
            this.uiComboBoxAgency3.Size = new System.Drawing.Size(421, 29);
            this.uiComboBoxAgency3.TabIndex = 6;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(695, 423);
            this.uiLabelGuide01.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(301, 30);
            this.uiLabelGuide01.TabIndex = 343;
            this.uiLabelGuide01.Text = "工事情報を展開する会社を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(695, 479);
            this.uiLabelGuide02.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(301, 30);
            this.uiLabelGuide02.TabIndex = 354;
            this.uiLabelGuide02.Text = "工事情報を展開する会社を選択します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(695, 535);
            this.uiLabelGuide03.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(301, 30);
            this.uiLabelGuide03.TabIndex = 355;
            this.uiLabelGuide03.Text = "工事情報を展開する会社を選択します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiButtonExecute
            // 
            this.uiButtonExecute.BackColor = System.Drawing.Color.HotPink;
            this.uiButtonExecute.FlatAppearance.BorderSize = 0;
            this.uiButtonExecute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonExecute.Font = new System.Drawing.Font("MS UI Gothic", 15.75F);
            this.uiButtonExecute.ForeColor = System.Drawing.Color.White;
            this.uiButtonExecute.Location = new System.Drawing.Point(230, 603);
            this.uiButtonExecute.Name = "uiButtonExecute";
            this.uiButtonExecute.Size = new System.Drawing.Size(130, 40);
            this.uiButtonExecute.TabIndex = 7;
            this.uiButtonExecute.Text = "実行";
            this.uiButtonExecute.UseVisualStyleBackColor = false;
            this.uiButtonExecute.Click += new System.EventHandler(this.ButtonExecute_click);
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(379, 603);
            this.uiLabelGuide04.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(301, 30);
            this.uiLabelGuide04.TabIndex = 357;
            this.uiLabelGuide04.Text = "工事情報の展開を開始します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.HotPink;
            this.label25.Enabled = false;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 397;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide05.Location = new System.Drawing.Point(695, 329);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new System.Drawing.Size(301, 24);
            this.uiLabelGuide05.TabIndex = 403;
            this.uiLabelGuide05.Text = "ファイルの提出先を選択します。";
            this.uiLabelGuide05.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide06
            // 
            this.uiLabelGuide06.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide06.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide06.Location = new System.Drawing.Point(695, 375);
            this.uiLabelGuide06.Name = "uiLabelGuide06";
            this.uiLabelGuide06.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide06.Size = new System.Drawing.Size(301, 24);
            this.uiLabelGuide06.TabIndex = 402;
            this.uiLabelGuide06.Text = "提出先の一次会社を選択します。";
            this.uiLabelGuide06.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide06.Visible = false;
            // 
            // uiComboFirstCompanyName
            // 
            this.uiComboFirstCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboFirstCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboFirstCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboFirstCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboFirstCompanyName.FormattingEnabled = true;
            this.uiComboFirstCompanyName.IntegralHeight = false;
            this.uiComboFirstCompanyName.Items.AddRange(new object[]
    {
    "3033333 000 いろはに建設株式会社",
    "4123456 000 株式会社ほへと工務店",
    "6025789 000 あの丘工業"
    });
            this.uiComboFirstCompanyName.Location = new System.Drawing.Point(230, 375);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new System.Drawing.Size(421, 29);
            this.uiComboFirstCompanyName.TabIndex = 3;
            this.uiComboFirstCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboFirstCompanyName_SelectedIndexChanged);
            // 
            // uiLabelFirstConstructor
            // 
            this.uiLabelFirstConstructor.AutoSize = true;
            this.uiLabelFirstConstructor.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelFirstConstructor.Location = new System.Drawing.Point(69, 378);
            this.uiLabelFirstConstructor.Name = "uiLabelFirstConstructor";
            this.uiLabelFirstConstructor.Size = new System.Drawing.Size(94, 21);
            this.uiLabelFirstConstructor.TabIndex = 401;
            this.uiLabelFirstConstructor.Text = "一次会社";
            // 
            // uiComboUpperCompanyName
            // 
            this.uiComboUpperCompanyName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboUpperCompanyName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboUpperCompanyName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboUpperCompanyName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboUpperCompanyName.FormattingEnabled = true;
            this.uiComboUpperCompanyName.IntegralHeight = false;
            this.uiComboUpperCompanyName.Items.AddRange(new object[]
    {
    "3033333 000 いろはに建設株式会社",
    "4123456 000 株式会社ほへと工務店",
    "6025789 000 あの丘工業"
    });
            this.uiComboUpperCompanyName.Location = new System.Drawing.Point(230, 329);
            this.uiComboUpperCompanyName.MaxDropDownItems = 5;
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new System.Drawing.Size(421, 29);
            this.uiComboUpperCompanyName.TabIndex = 2;
            this.uiComboUpperCompanyName.SelectedIndexChanged += new System.EventHandler(this.UiComboUpperCompanyName_SelectedIndexChanged);
            // 
            // uiLabelSendTo
            // 
            this.uiLabelSendTo.AutoSize = true;
            this.uiLabelSendTo.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelSendTo.Location = new System.Drawing.Point(69, 332);
            this.uiLabelSendTo.Name = "uiLabelSendTo";
            this.uiLabelSendTo.Size = new System.Drawing.Size(73, 21);
            this.uiLabelSendTo.TabIndex = 400;
            this.uiLabelSendTo.Text = "提出先";
            // 
            // uiLabelNotNecessary2
            // 
            this.uiLabelNotNecessary2.AutoSize = true;
            this.uiLabelNotNecessary2.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNotNecessary2.Location = new System.Drawing.Point(226, 378);
            this.uiLabelNotNecessary2.Name = "uiLabelNotNecessary2";
            this.uiLabelNotNecessary2.Size = new System.Drawing.Size(116, 21);
            this.uiLabelNotNecessary2.TabIndex = 418;
            this.uiLabelNotNecessary2.Text = "（選択不要）";
            this.uiLabelNotNecessary2.Visible = false;
            // 
            // uiLabelNotNecessary1
            // 
            this.uiLabelNotNecessary1.AutoSize = true;
            this.uiLabelNotNecessary1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelNotNecessary1.Location = new System.Drawing.Point(226, 332);
            this.uiLabelNotNecessary1.Name = "uiLabelNotNecessary1";
            this.uiLabelNotNecessary1.Size = new System.Drawing.Size(116, 21);
            this.uiLabelNotNecessary1.TabIndex = 417;
            this.uiLabelNotNecessary1.Text = "（選択不要）";
            this.uiLabelNotNecessary1.Visible = false;
            this.uiLabelSiteId.AutoSize = true;
			this.uiLabelSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiLabelSiteId.Location = new System.Drawing.Point(69, 288);
			this.uiLabelSiteId.Name = "uiLabelSiteId";
			this.uiLabelSiteId.Size = new System.Drawing.Size(71, 21);
			this.uiLabelSiteId.TabIndex = 420;
			this.uiLabelSiteId.Text = "現場ID";
			// 
			// uiTextSiteId
			// 
			this.uiTextSiteId.BackColor = System.Drawing.Color.White;
			this.uiTextSiteId.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.uiTextSiteId.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.uiTextSiteId.Location = new System.Drawing.Point(230, 285);
			this.uiTextSiteId.Name = "uiTextSiteId";
			this.uiTextSiteId.ReadOnly = true;
			this.uiTextSiteId.Size = new System.Drawing.Size(575, 21);
			this.uiTextSiteId.TabIndex = 419;
			this.uiTextSiteId.TabStop = false;
			this.uiTextSiteId.Text = "12345678901234";
			// 
			// ConstructionDeploymentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 662);
			this.Controls.Add(this.uiLabelSiteId);
			this.Controls.Add(this.uiTextSiteId);
            this.Controls.Add(this.uiLabelNotNecessary2);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide06);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelFirstConstructor);
            this.Controls.Add(this.uiLabelSendTo);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiButtonExecute);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiComboBoxAgency3);
            this.Controls.Add(this.uiComboBoxAgency2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uiLabelCompany1);
            this.Controls.Add(this.uiComboBoxAgency1);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelNotNecessary1);
            this.Controls.Add(this.uiComboUpperCompanyName);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ConstructionDeploymentForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 工事情報展開";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConstructionInformationDevelopmentForm_FormClosing);
            this.Load += new System.EventHandler(this.ConstructionDevelopmentForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label uiLabelPrimeContractor;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        private System.Windows.Forms.Label uiLabelConstruction;
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.TextBox uiTextConstructionName;
        private System.Windows.Forms.TextBox uiTextMainContractCompanyName;
        private System.Windows.Forms.Label uiLabelConstructionPeriod;
        private System.Windows.Forms.TextBox uiTextConstructionStartingDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uiTextConstructionCompletionDate;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Button uiButtonClose;
        /// <summary>
        /// The three target combos are drop-down lists filled at load with a blank item followed by
        /// every agency.
        /// </summary>
        private System.Windows.Forms.ComboBox uiComboBoxAgency1;
        private System.Windows.Forms.Label uiLabelCompany1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox uiComboBoxAgency2;
        private System.Windows.Forms.ComboBox uiComboBoxAgency3;
        /// <summary>
        /// The guide labels start hidden, and ToggleGuideLabel shows or hides them.
        /// </summary>
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        /// <summary>
        /// Enabled or disabled by CheckSelectionAvailability, and recoloured by ChangeLayout.
        /// </summary>
        private System.Windows.Forms.Button uiButtonExecute;
        private System.Windows.Forms.Label uiLabelGuide04;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label uiLabelGuide05;
        private System.Windows.Forms.Label uiLabelGuide06;
        /// <summary>
        /// Its designer sample items are cleared at load and replaced with the first companies from
        /// the view model.
        /// </summary>
        private System.Windows.Forms.ComboBox uiComboFirstCompanyName;
        private System.Windows.Forms.Label uiLabelFirstConstructor;
        /// <summary>
        /// Its designer sample items are cleared at load and replaced with the upper companies from
        /// the view model.
        /// </summary>
        private System.Windows.Forms.ComboBox uiComboUpperCompanyName;
        private System.Windows.Forms.Label uiLabelSendTo;
        private System.Windows.Forms.Label uiLabelNotNecessary2;
        private System.Windows.Forms.Label uiLabelNotNecessary1;
        private System.Windows.Forms.Label uiLabelSiteId;
        /// <summary>
        /// Read-only, and filled at load from the view model's GetCcusGenbaId.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextSiteId;

        #endregion
    }
}
