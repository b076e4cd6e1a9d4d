/*
 * Shows the construction and companies held in the current condition and fills a first-company
 * combo and a target-company combo from the view model. On Execute it checks the choices, writes
 * them back into the current condition and asks the view model to run the deployment. The view
 * model reports back through a delegated event whose number decides the reaction: open or close
 * the wait dialog, show a result message, or, for unknown numbers, show an error and end the
 * process. Load has to run before Execute, because ShowConstructionInformation builds the combo
 * helpers and the target list that ViewToViewModel and the completion log read.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Model;
using RensaRix.View.Helper;
using RensaRix.ViewModel.Ver2010;
using RensaRix.ViewModel;
using RensaRix.View.Ver2207;
using RensaRix.Common;
using RensaRix.Define;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// 就労実績情報展開画面
    /// </summary>
    public partial class WorkingHistoryDeploymentForm : SizableBaseForm
    {
        /// <summary>ロガー</summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        #region 変数

        /// <summary>展開先会社一覧</summary>
        private List<WorkingHistoryExpansionTargetCompanyInfo> _expansionTargetCompanyInfoList;

        /// <summary>選択されている展開先会社キー</summary>
        private string _selectedUpperKyosaiKeiyakuCode;
        /// <summary>
        /// Branch half of the chosen target key. It is set together with the code above only when
        /// ViewToViewModel finds a non-empty target key. OutputLogAfterProcessingComplete uses the
        /// pair to find the matching entry in _expansionTargetCompanyInfoList.
        /// </summary>
        private string _selectedUpperBranchCode;

        #endregion 変数

        /// <summary>ビューモデルを取得します。</summary>
        private readonly WorkingHistoryDeploymentFormViewModel _viewModel;

        /// <summary>
        /// フォームを閉じれる。
        /// </summary>
        bool _canCloseForm = false;

        /// <summary>
        /// マニュアルラベルの表示・非表示フラグ
        /// </summary>
        private bool _guideFlag = false;

        #region プライベートフィールド

        /// <summary>一次会社コンボ</summary>
        private ComboBoxHelper _comboFirstCompany;
        /// <summary>一次会社情報</summary>
        private List<HashMap> _firstCompaniesList;
        /// <summary>展開先会社コンボ</summary>
        private ComboBoxHelper _comboUpperCompany;
        /// <summary>展開先会社情報</summary>
        private List<HashMap> _upperCompaniesList;

        #endregion プライベートフィールド

        #region 別スレッドからの要求を実行するメソッド

        /// <summary>
        /// 待機ダイアログを表示する。
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            // CallBackDelegatedEvent calls this from a new background thread. On that thread
            // InvokeRequired is true, so the dialog is opened on the UI thread through Invoke.
            if (base.InvokeRequired)
            {
                // Invoke blocks the background thread until the dialog call returns on the UI
                // thread.
                this.Invoke(new MethodInvoker(delegate { CommonTools.OpenWaitDialog(this, message); }));
                return;
            }
            else
            {
                // Branch taken when the caller is already on the UI thread.
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        #endregion 別スレッドからの要求を実行するメソッド

        #region コンストラクタ
        public WorkingHistoryDeploymentForm()
        {
            // The designer controls must exist before the view model gets a reference to this form
            // and before any delegated callback can touch them.
            InitializeComponent();

            _viewModel = new WorkingHistoryDeploymentFormViewModel();
            // Gives the view model a reference to this form.
            _viewModel.Form = this;
            // Subscribes CallBackDelegatedEvent so that view-model progress and results reach this
            // form.
            InitializeDelegatedAction();
        }
        #endregion コンストラクタ

        #region イベントハンドラ

        /// <summary>
        /// 就労実績情報展開画面の起動直後に発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryDeploymentForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryDeploymentForm.WorkingHistoryDeploymentForm_Load ");
            // Clears and refills every control from the current condition, then applies the colour
            // scheme.
            LoadForm();
        }

        /// <summary>
        /// 就労実績情報展開画面が閉じる時に発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WorkingHistoryDeploymentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> WorkingHistoryDeploymentForm.WorkingHistoryDeploymentForm_FormClosing ");
            // CloseForm sets this flag before it closes the stacked top form. If that close raises
            // FormClosing again, this handler returns at once instead of calling CloseForm a
            // second time.
            if (_canCloseForm)
            {
                return;
            }
            // Any close that did not come through CloseForm, such as the window close box or the
            // Back button, is sent through CloseForm so that the form stack closes its top form.
            CloseForm();
        }

        /// <summary>
        /// 簡易マニュアルボタンを押したとき発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryDeploymentForm.UiButtonManual_Click ");
            // Flips the visibility of the three guide labels and the button caption.
            ToggleGuideLabel();
        }

        /// <summary>
        /// 戻るボタンを押したとき発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryDeploymentForm.UiButtonClose_Click ");
            // Goes through FormClosing, which sends the close on to CloseForm.
            Close();
        }

        /// <summary>
        /// 実行ボタンを押したとき発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonExecute_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> WorkingHistoryDeploymentForm.UiButtonExecute_Click ");
            // Checks the input first; the deployment itself runs only if no error comes back or
            // the user confirms a question.
            this.WorkingHistoryDeployment();
        }
        #endregion イベントハンドラ

        #region デリゲート制御

        /// <summary>
        /// デリゲートで処理を行うように、デリゲートアクションを登録を行います。
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // The event stays subscribed for the life of the form, and nothing shown here
                // removes it.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                // The exception is only written to the console and then rethrown, so construction
                // still fails.
                throw;
            }
        }

        /// <summary>
        /// デリゲートで行う処理を記載します。
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // The number in the event arguments picks the action. Cases 1, 12 and 3006 close the
            // wait dialog that case 2 opened. Any number not listed ends the process.
            switch (e.DelegateNumber)
            {
                case 2:
                    // The thread is started and then left alone. OpenWaitDialog marshals the
                    // actual dialog call back onto the UI thread.
                    Thread th = new Thread(delegate() { OpenWaitDialog("就労実績を展開しています..."); });
                    // As a background thread it does not keep the process alive if the application
                    // exits.
                    th.IsBackground = true;
                    th.Start();
                    break;
                case 1:
                    // Closes the wait dialog before any message box appears, so the message is not
                    // hidden behind it.
                    CommonTools.CloseWaitDialog();
                    // Logging and the info message run on the UI thread. The log needs the target
                    // recorded in ViewToViewModel.
                    this.Invoke(new MethodInvoker(delegate { OutputLogAfterProcessingComplete();
                            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0035"); }));
                    break;
                // Number 11 is accepted and does nothing, so it does not fall into the default
                // case.
                case 11:
                    break;
                case 12:
                    CommonTools.CloseWaitDialog();
                    break;
                // A result code arrives in DelegateString and picks a warning or an error message.
                case 3006:
                    CommonTools.CloseWaitDialog();
                    ShowOutputMessage(e.DelegateString);
                    break;
                default:
                    // For unknown numbers the error box runs on the UI thread, then the form
                    // closes and Environment.Exit(1) ends the whole process with exit code 1.
                    this.Invoke(new MethodInvoker(delegate {
                        ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
                        CloseForm();
                        Environment.Exit(1);
                    }));
                    break;
            }
        }

        #endregion デリゲート制御

        #region 内部メソッド

        #region 初期化処理
        /// <summary>
        /// ロード
        /// </summary>
        private void LoadForm()
        {
            // Resets the text boxes and combo helpers before they are filled again.
            InitializeFormControls();

            // Empties the view model's Map before the construction data is read.
            _viewModel.Map.Clear();

            //フォームのタイトルを再設定
            base.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労実績情報展開", true);

            // An empty cutoff date is passed down to ShowConstructionInformation.
            string outputCutoffDate = "";
            GetConstructionInformationOnLoad(outputCutoffDate);

            // Runs last, so the colours follow the electronic-application status of the
            // construction just loaded.
            ChangeLayout();
        }

        /// <summary>
        /// 各種フォームコントロールの初期化
        /// </summary>
        private void InitializeFormControls()
        {
            // フォームのタイトルを再設定
            base.Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("就労実績情報展開", true);

            // The designer sample texts are cleared here. The reporting company is filled again
            // later in ShowConstructionInformation.
            uiTextReportingCompany.Text = "";
            uiTextConstructionName.Text = "";
            uiTextMainContractCompanyName.Text = "";
            uiTextConstructionStartingDate.Text = "";
            uiTextConstructionCompletionDate.Text = "";

            // Creates a helper over each combo and empties it. ShowConstructionInformation creates
            // fresh helpers again before filling them.
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();

            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();
        }

        /// <summary>
        /// ロード時に工事情報取得
        /// </summary>
        /// <param name="outputCutoffDate">集計締日抽出年月</param>
        private void GetConstructionInformationOnLoad(string outputCutoffDate)
        {
            // 「現場一覧」で選択した行の現場情報を現場条件クラスから取得する
            CurrentCondition cc = _viewModel.CurrentCondition;

            //【工事コード】
            string constructionKyosaiKeiyakuCode = cc.SelectedContractorKyosaiKeiyakuCode;
            // The code, branch, name and alias of the prime contractor all come from the row
            // picked on the previous screen.
            string constructionBranchCode = cc.SelectedContractorBranchCode;
            string constructionKyosaiKeiyakuName = cc.SelectedContractorKyosaiKeiyakuName;
            string constructionCompanyNameAlias = cc.SelectedContractorCompanyNameAlias;
            // The application construction code takes priority. The plain construction code is
            // used only when the application code is null or empty.
            string constructionCode = string.IsNullOrEmpty(cc.SelectedApplicationConstructionCode) ? cc.SelectedConstructionCode : cc.SelectedApplicationConstructionCode;
            string constructionName = cc.SelectedConstructionName;
            string constructionNameAlias = cc.SelectedConstructionNameAlias;
            //【法人番号】
            string corporateNumber = _viewModel.GetCorporateNumber(constructionKyosaiKeiyakuCode, constructionBranchCode);
            //【工事名】
            string displayConstructionName = constructionName;
            // The alias replaces the construction name whenever it is non-empty.
            if (!string.IsNullOrEmpty(constructionNameAlias))
            {
                displayConstructionName = constructionNameAlias;
            }
            // The construction code and the display name are joined with one space, for example
            // "123456789012345 ○×橋".
            this.uiTextConstructionName.Text = constructionCode + " " + displayConstructionName;

            //【元請会社名】
            string kyosaiKeiyakuWithHyphen = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(constructionKyosaiKeiyakuCode, corporateNumber);
            // Shows the prime contractor's code and name, built from the hyphenated contract code
            // or its replacement, the branch, the name, the alias and the corporate number.
            this.uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuWithHyphen, constructionBranchCode, constructionKyosaiKeiyakuName, constructionCompanyNameAlias, corporateNumber, "", true, false);

            // Fills the reporting company, both combos, the construction dates and the site ID.
            this.ShowConstructionInformation(outputCutoffDate);
        }

        /// <summary>
        /// 工事情報を表示
        /// </summary>
        /// <param name="outputCutoffDate">集計締日抽出年月</param>
        private void ShowConstructionInformation(string outputCutoffDate = "")
        {
            // 報告元会社
            CurrentCondition cc = CurrentCondition.GetInstance();
            string reportingKyosaiKeiyakuCode = cc.ReportingCompanyKyosaiKeiyakuCode;
            string reportingBranchCode = cc.ReportingCompanyBranchCode;
            string reportingCompanyName = cc.ReportingCompanyKyosaiKeiyakuName;
            string reportingCompanyNameAlias = cc.ReportingCompanyCompanyNameAlias;
            
            // The corporate number is looked up from the reporting company's code and branch. The
            // helper then uses it to build the hyphenated code or its replacement.
            string reportingCorporateNumber = _viewModel.GetCorporateNumber(reportingKyosaiKeiyakuCode, reportingBranchCode);
            string kyosaiKeiyakuWithHyphen = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(reportingKyosaiKeiyakuCode, reportingCorporateNumber);
            this.uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuWithHyphen, reportingBranchCode, reportingCompanyName, reportingCompanyNameAlias, reportingCorporateNumber, "", true, false);

            // 一次会社一覧を取得
            this._firstCompaniesList = this._viewModel.GetFirstCompanyInformation();
            // 一次会社のコンボBOXを取得
            this._comboFirstCompany = new ComboBoxHelper(this.uiComboFirstCompanyName);
            // 一次会社のコンボを初期化
            this._comboFirstCompany.Clear();
            // 一次会社のコンボに追加
            foreach (HashMap row in this._firstCompaniesList)
            {
                // Every row gives a combo key of code plus branch. The later split at 7 and 3
                // characters expects a 7-character code and a 3-character branch, for example
                // "3033333" + "000" = "3033333000".
                string firstKyosaiKeiyakuCode = row.Get("first_kyosai_keiyaku_code");
                string firstBranchCode = row.Get("first_branch_code");
                string firstKyosaiKeiyakuName = row.Get("first_kyosai_keiyaku_name");
                string firstCompanyNameAlias = row.Get("firstCompanyNameAlias");
                string corporateNumber = row.Get("corporate_number");
                string key = firstKyosaiKeiyakuCode + firstBranchCode;
                string name = string.Empty;

                kyosaiKeiyakuWithHyphen = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(firstKyosaiKeiyakuCode, corporateNumber);
                name = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuWithHyphen, firstBranchCode, firstKyosaiKeiyakuName, firstCompanyNameAlias, corporateNumber, "", true, false);

                // The key is stored with the display text, so the code and branch can be read back
                // from the selection later.
                this._comboFirstCompany.Add(key, name);
            }

            // Selection happens only when the list has rows. With no rows the combo stays empty
            // and unselected.
            if (0 < _firstCompaniesList.Count)
            {
                // 前回選択した一次会社を選択し、無ければ最初のインデックスを選択する
                string firstKyosaiKeiyakuCodeAndFirstBranchCode = cc.SelectedFirstKyosaiKeiyakuCode + cc.SelectedFirstBranchCode;
                // Tries to select again the first company chosen last time, by its code plus
                // branch. If that key is not in the combo, the first row is selected.
                if (!this._comboFirstCompany.SetSelectedRow(firstKyosaiKeiyakuCodeAndFirstBranchCode))
                {
                    uiComboFirstCompanyName.SelectedIndex = 0;
                }
            }

            // 上位会社一覧を取得
            this._upperCompaniesList = this._viewModel.GetUpperCompanyInformation();
            // 上位会社のコンボBOXを取得
            this._comboUpperCompany = new ComboBoxHelper(this.uiComboUpperCompanyName);
            // 上位会社のコンボを初期化
            this._comboUpperCompany.Clear();
            // 上位会社のコンボに追加 1行目を空白行にする
            string brankKyosaiKeiyakuCode = string.Empty;
            // The blank row has an empty key. If it stays chosen, ViewToViewModel reports error 6.
            string brankName = string.Empty;
            this._comboUpperCompany.Add(brankKyosaiKeiyakuCode, brankName);
            // 会社情報リスト
            _expansionTargetCompanyInfoList = new List<WorkingHistoryExpansionTargetCompanyInfo>();
            // Each target row goes both into the combo and into _expansionTargetCompanyInfoList.
            // That list is the only place where the completion log looks up the target's corporate
            // number and name.
            foreach (HashMap row in this._upperCompaniesList)
            {
                string upperKyosaiKeiyakuCode = row.Get("upper_kyosai_keiyaku_code");
                string upperBranchCode = row.Get("upper_branch_code");
                string upperKyosaiKeiyakuName = row.Get("upper_kyosai_keiyaku_name");
                string upperCompanyNameAlias = row.Get("upperCompanyNameAlias");
                string corporateNumber = row.Get("corporate_number");
                string key = upperKyosaiKeiyakuCode + upperBranchCode;
                _expansionTargetCompanyInfoList.Add(new WorkingHistoryExpansionTargetCompanyInfo
                {
                    KyosaiKeiyakuCode = upperKyosaiKeiyakuCode,
                    BranchCode = upperBranchCode,
                    CorporateNumber = corporateNumber,
                    KyosaiKeiyakuName = upperKyosaiKeiyakuName,
                    CompanyNameAlias = upperCompanyNameAlias
                });

                string name = string.Empty;

                kyosaiKeiyakuWithHyphen = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(upperKyosaiKeiyakuCode, corporateNumber);
                name = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuWithHyphen, upperBranchCode, upperKyosaiKeiyakuName, upperCompanyNameAlias, corporateNumber, "", true, false);

                // Uses the same key format as the first-company combo, so ViewToViewModel can
                // split both keys the same way.
                this._comboUpperCompany.Add(key, name);
            }

            // 工事開始日 工事完了日
            string Start = cc.SelectedConstructionStartingDate;
            string FinishDate = cc.SelectedConstructionCompletionDate;
            // The stored dates pass through DataExportFormModel.YmdStr2DateStr before display. The
            // start text shown here later becomes ReportStartDate.
            uiTextConstructionStartingDate.Text = DataExportFormModel.YmdStr2DateStr(Start);
            uiTextConstructionCompletionDate.Text = DataExportFormModel.YmdStr2DateStr(FinishDate);

            // The site ID shown comes from the view model.
            uiTextSiteId.Text = _viewModel.GetCcusGenbaId();
        }

        /// <summary>
        /// ユーザーが選択した電子申請ステイタスに合わせて、画面のレイアウトを変更する
        /// </summary>
        private void ChangeLayout()
        {
            // Status "Y" keeps the navy colour that the designer also sets. Any other status
            // switches the same five controls to HotPink.
            if (CurrentCondition.GetInstance().SelectedConstructionElectronicApplicationStatus.Equals("Y"))
            {
                // レイアウトを変更する（紺色）
                this.uiButtonExecute.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
                this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
                this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 153);
                this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
                this.uiTitleSeparater.BackColor = System.Drawing.Color.FromArgb(0, 0, 153);
            }
            else
            {
                // レイアウトを変更する（紅色）
                this.uiButtonExecute.BackColor = System.Drawing.Color.HotPink;
                this.uiButtonClose.BackColor = System.Drawing.Color.HotPink;
                this.uiLabelTitle.ForeColor = System.Drawing.Color.HotPink;
                this.uiButtonManual.BackColor = System.Drawing.Color.HotPink;
                this.uiTitleSeparater.BackColor = System.Drawing.Color.HotPink;
            }
        }

        #endregion 初期化処理

        #region ボタンイベントメソッド
        /// <summary>
        /// 就労実績情報展開ボタン_実行　を押した時の処理
        /// </summary>
        private void WorkingHistoryDeployment()
        {
            // An empty string means no error. Any other value is a message ID.
            string ErrorMsg = ViewToViewModel();
            if (ErrorMsg != "")
            {
                // IDs that do not start with "C" block the run with an OK-only warning. IDs that
                // start with "C" are asked as a Yes/No question, and Yes continues the run.
                if (ErrorMsg.Substring(0, 1) != "C")
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(ErrorMsg);
                    return;
                }
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, ErrorMsg) == DialogResult.No)
                {
                    return;
                }
            }

            // Reached when no error came back or the user answered Yes to a "C" question.
            _viewModel.EventWorkingHistoryDeployment();
        }

        /// <summary>
        /// 画面の選択内容を現場条件・ビューモデルへ設定し、エラーメッセージIDを返します。
        /// </summary>
        /// <returns></returns>
        private string ViewToViewModel()
        {
            // Each check adds a number to errors, but only errors[0] becomes the message. So the
            // order of checks sets priority: if both the reporting company and the first company
            // are missing, 2 comes first and W0106 is shown.
            string ErrorMsg = "";
            List<int> errors = new List<int>();

            // 工事にかかわる情報を取得
            CurrentCondition cc = _viewModel.CurrentCondition;
            if (cc.ReportingCompanyKyosaiKeiyakuCode == "")
                errors.Add(2);

            if (cc.SelectedConstructionCode == "")
                errors.Add(3);

            if (cc.SelectedContractorKyosaiKeiyakuCode == "")
                errors.Add(4);
            string firstKyosaiKeiyakuCode = string.Empty;
            string firstKyosaiKeiyakuName = string.Empty;
            string firstBranchCode = string.Empty;
            string upperKyosaiKeiyakuCode = string.Empty;
            string upperKyosaiKeiyakuName = string.Empty;
            string upperBranchCode = string.Empty;

            // The start date is read back from the display text box, not from the current
            // condition.
            string reportStartDate = this.uiTextConstructionStartingDate.Text;
            string reportEndDate = _viewModel.GetLastWorkingYearMonthCutoffDate();
            // Both dates are stored in the view model before validation finishes, so the view
            // model holds them even when an error is returned.
            _viewModel.ReportStartDate = reportStartDate;
            _viewModel.ReportEndDate = reportEndDate;
            // CompareTo is a plain string comparison. It matches date order only when both strings
            // use the same zero-padded layout. A start after the end adds error 8 (W0109).
            if (reportStartDate.CompareTo(reportEndDate) > 0)
                errors.Add(8);

            //（１）　一次会社
            string key = this._comboFirstCompany.GetSelectedKey();
            // An empty key, which can happen when no row is chosen, adds error 5 (W0100).
            if (key == "")
            {
                errors.Add(5);
            }
            else
            {
                // The first 7 characters of the key are the code and the next 3 are the branch,
                // mirroring how ShowConstructionInformation built the key.
                firstKyosaiKeiyakuCode = key.SubstringExt(0, 7);  // 一次会社　協請会会社コード　７桁　
                firstBranchCode = key.SubstringExt(7, 3);　　　　　// 一次会社　支店コード　３桁　

                string FirstCompanyList = this._comboFirstCompany.GetSelectedValue(); // 一次会社コンボ（文字列）
                // The company name is cut from the display text. The offset is 8 when the text
                // starts with "未加入" and 13 otherwise, which skips a different prefix before the
                // name.
                if (FirstCompanyList.SubstringExt(0, 3) == "未加入")
                {
                    firstKyosaiKeiyakuName = FirstCompanyList.SubstringExt(8, 0); // 一次会社名
                }
                else
                {
                    firstKyosaiKeiyakuName = FirstCompanyList.SubstringExt(13, 0); // 一次会社名
                }
            }

            // （２）　後続会社
            key = this._comboUpperCompany.GetSelectedKey();
            // The blank first row has key "", so leaving it selected adds error 6 (W0157).
            if (key == "")
            {
                errors.Add(6);
            }
            else
            {
                upperKyosaiKeiyakuCode = key.SubstringExt(0, 7);		// 後続会社　協請会会社コード　７桁　
                upperBranchCode = key.SubstringExt(7, 3);		        // 後続会社　支店コード　３桁　
                // Stored only here, so a later log can find this target in
                // _expansionTargetCompanyInfoList.
                _selectedUpperKyosaiKeiyakuCode = upperKyosaiKeiyakuCode;
                _selectedUpperBranchCode = upperBranchCode;

                string UpperCompanyList = this._comboUpperCompany.GetSelectedValue(); // ひとつ入会社コンボ（文字列）
                if (UpperCompanyList.SubstringExt(0, 3) == "未加入")
                {
                    upperKyosaiKeiyakuName = UpperCompanyList.SubstringExt(8, 0); // ひとつ入会社名
                }
                else
                {
                    upperKyosaiKeiyakuName = UpperCompanyList.SubstringExt(13, 0); // ひとつ入会社名
                }
            }

            // ＣＣＵＳ検索
            if (_viewModel.CheckCcusCompanyId())
            {
                // A true result from CheckCcusCompanyId adds 102, which maps to "C0059". Because
                // it starts with "C", it is asked as a Yes/No question, not shown as a block.
                errors.Add(102);
            }

            // The current condition is rewritten before the errors are checked, so it is updated
            // even when an error ID is returned. Any company that was not chosen is written as
            // empty strings, and both alias arguments are always "".
            cc.SetConstructionAllInformation(
                cc.SelectedContractorKyosaiKeiyakuCode,     // 工事の元請け情報
                cc.SelectedContractorBranchCode,            // 工事の元請け情報
                cc.SelectedConstructionCode,                // 工事コード
                cc.SelectedContractorKyosaiKeiyakuName,     // 会社名
                cc.SelectedContractorCompanyNameAlias,      // 会社名（表示）
                cc.SelectedConstructionName,                // 工事名
                cc.SelectedConstructionNameAlias,           // 工事名（表示）
                cc.SelectedConstructionStartingDate,        // 工事開始日
                cc.SelectedConstructionCompletionDate,      // 工事完了日
                cc.SelectedConstructionCutoffDay,           // 締日
                cc.SelectedConstructionReportType,          // 報告区分
                firstKyosaiKeiyakuCode,                     // 一次会社の協請会会社コード
                firstBranchCode,                            // 一次会社の支店コード
                firstKyosaiKeiyakuName,                     // 一次会社名　⇔　firstName
                "",                                         // 一次会社名⎯表示用    CompanyNameAlias
                upperKyosaiKeiyakuCode,                     // ひとつ上位会社の協請会会社コード　⇔　upperKyosaiCode                              
                upperBranchCode,                            // ひとつ上位会社の支店コード　⇔　branchNum　　
                upperKyosaiKeiyakuName,                     // ひとつ上位会社名　⇔　upperName
                "",                                         // ひとつ上位会社名⎯表示用    CompanyNameAlias
                cc.SelectedConstructionElectronicApplicationStatus,     // 電子申請フラグ
                cc.SelectedConstructionIcon,                // 工事Icon
                cc.SelectedApplicationConstructionCode);    // 申請工事コード
            if (errors.Count > 0)
            {
                // Numbers without a case here map to "W0087".
                switch (errors[0])
                {
                    case 2: ErrorMsg = "W0106"; break;
                    case 3: ErrorMsg = "W0030"; break;
                    case 4: ErrorMsg = "W0107"; break;
                    case 5: ErrorMsg = "W0100"; break;
                    case 6: ErrorMsg = "W0157"; break;
                    case 7: ErrorMsg = "W0108"; break;
                    case 8: ErrorMsg = "W0109"; break;
                    case 9: ErrorMsg = "W0110"; break;
                    case 10: ErrorMsg = "W0111"; break;
                    case 11: ErrorMsg = "W0099"; break;
                    case 12: ErrorMsg = "W0114"; break;
                    case 101: ErrorMsg = "C0019"; break;
                    case 102: ErrorMsg = "C0059"; break;
                    default: ErrorMsg = "W0087"; break;
                }
            }
            return ErrorMsg;
        }

        #endregion ボタンイベントメソッド

        #region　画面遷移メソッド

        /// <summary>
        /// 画面を閉じます。
        /// </summary>
        private void CloseForm()
        {
            // Closes through the shared form stack, not through this form's own Close.
            var instance = FormHandling.GetInstance();

            // 前の画面に戻る
            _canCloseForm = true;
            // The flag is already true here, so a FormClosing raised by this call returns early
            // and does not call CloseForm again.
            instance.CloseStackedTopForm();
        }

        #endregion　画面遷移メソッド

        #region その他イベントメソッド

        /// <summary>
        /// 簡易マニュアルボタンを押したとき
        /// 　　簡易マニュアルラベルの表示・非表示フラグを設定する
        /// 　　ボタンのテキストの変更
        /// </summary>
        private void ToggleGuideLabel()
        {
            //簡易マニュアルラベルの表示・非表示フラグを設定する
            this._guideFlag = !this._guideFlag;

            //ボタンのテキストを変更
            if (this._guideFlag)
            {
                // While the guides are showing, the button offers to hide them.
                this.uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                this.uiButtonManual.Text = "簡易マニュアル";
            }

            // 簡易マニュアルラベルの表示・非表示フラグを設定する
            this.uiLabelGuide01.Visible = _guideFlag;
            // The three guide labels start hidden in the designer and the flag starts false, so
            // the first click shows them and the second hides them.
            this.uiLabelGuide02.Visible = _guideFlag;
            this.uiLabelGuide03.Visible = _guideFlag;
        }
        #endregion
        #endregion メソッド

        #region 20180308 書出完了、書出未処理対象データなしメッセージ
        /// <summary>
        /// 処理結果のメッセージを表示する。
        /// </summary>
        private void ShowOutputMessage(string errorCode)
        {
            // The code arrives as a string, so it is compared against the string form of
            // iErrorNothingRecord. That code gives the W0131 warning; every other code gives
            // E0001.
            if (errorCode == OutputWorkingHistoryInfoModel.iErrorNothingRecord.ToString())
            {
                // Invoke moves the message box onto the UI thread, because the delegated event may
                // be raised from another thread.
                this.Invoke(new MethodInvoker(delegate { ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0131"); }));
            }
            else
            {
                this.Invoke(new MethodInvoker(delegate { ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001"); }));
            }
        }
        #endregion

        #region ログ出力
        /// <summary>
        /// 処理完了後のログ出力
        /// </summary>
        private void OutputLogAfterProcessingComplete()
        {
            // Finds the target that ViewToViewModel last recorded, matching both code and branch.
            // If no entry matches, FirstOrDefault gives null.
            var expansionInfo = _expansionTargetCompanyInfoList.Where(x => x.KyosaiKeiyakuCode == _selectedUpperKyosaiKeiyakuCode && x.BranchCode == _selectedUpperBranchCode)
                                                               .FirstOrDefault();

            // When no target matches, no log line is written.
            if (expansionInfo != null)
            {
                OutputLogAfterProcessingCompleteSub(expansionInfo);
            }
        }

        /// <summary>
        /// 処理完了後のログ出力
        /// </summary>
        /// <param name="expansionInfo">展開先会社情報</param>
        private void OutputLogAfterProcessingCompleteSub(WorkingHistoryExpansionTargetCompanyInfo expansionInfo)
        {
            // Writes the construction code, both companies as identifiers, and their names.
            const string Format = "就労実績情報展開　工事コード：{0}　報告元会社：{1}　展開先会社：{2}　工事名：{3}　報告元会社名：{4}　展開先会社名：{5}";

            // Each company is identified by its corporate number when there is one, otherwise by
            // its contract code, followed by a space and the branch. For example, an empty
            // corporate number with code 1004567 and branch 000 gives "1004567 000".
            var strMsg = string.Format(Format
                                     , _viewModel.CurrentCondition.SelectedConstructionCode                                                                // 0：工事コード
                                     , string.IsNullOrEmpty(_viewModel.CurrentCondition.ReportingCompanyCorporateNumber)
                                        ? _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuCode + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode    // 1：報告元会社
                                        : _viewModel.CurrentCondition.ReportingCompanyCorporateNumber + " " + _viewModel.CurrentCondition.ReportingCompanyBranchCode
                                     , string.IsNullOrEmpty(expansionInfo.CorporateNumber)
                                        ? expansionInfo.KyosaiKeiyakuCode + " " + expansionInfo.BranchCode
                                        : expansionInfo.CorporateNumber + " " + expansionInfo.BranchCode                                                  // 2：展開先会社
                                     , _viewModel.CurrentCondition.SelectedConstructionName                                                                // 3：工事名
                                     , _viewModel.CurrentCondition.ReportingCompanyKyosaiKeiyakuName                                                       // 4：報告元会社名
                                     , expansionInfo.KyosaiKeiyakuName                                                                                     // 5：展開先会社名
                                     );

            // Written at Info level after a successful deployment.
            NLogger.Info(strMsg);
        }

        #endregion
    }
}
