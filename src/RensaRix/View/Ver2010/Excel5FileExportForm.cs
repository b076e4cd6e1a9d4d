/*
 * Runs a Windows Forms screen that checks the chosen construction, reporting company, first-tier
 * and upper companies, report period and output folder, then asks the view model to write an Excel
 * file or an empty template. LoadForm fills the read-only fields, the company combos and the
 * period combos from the view model's current condition. During that fill, two flags stop the
 * combo selection events from running the company check. The generate button runs ViewToViewModel,
 * whose numbered error codes ReturnErrorCode turns into message IDs; GenerateFile then shows the
 * message or starts the output. Results come back through CallBackDelegatedEvent, and the company
 * and construction selection dialogs change the condition and rerun LoadForm.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ServiceModel;
using BrisaTra;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.View.Helper;
using RensaRix.View.Ver2207;
using RensaRix.ViewModel.Ver2010;
using System.Threading;
using System.IO;
using System.Reflection;

namespace RensaRix.View.Ver2010
{
	/// <summary>
	/// The selected index of each company combo is used directly as an index into its HashMap list,
	/// so each combo and its list must always be filled together, in the same order, one row per
	/// entry.
	/// </summary>
	public class Excel5FileExportForm : SizableBaseForm
	{
        private static readonly NLog.Logger NLogger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// エラーなし
        /// </summary>
        private const string noError = "";

        // 簡易マニュアルの表示状態
        private bool _guideFlag;

		/// <summary>
		/// 入力チェック用のエラーコード：報告元会社情報が取得できない
		/// </summary>
		private const int errorCodeReportingCompany = 2;

		/// <summary>
		/// 入力チェック用のエラーコード：工事コード
		/// </summary>
		private const int errorCodeConstruction = 3;

		/// <summary>
		/// 入力チェック用のエラーコード：協会契約会社コード(管理会社選択した会社CD)
		/// </summary>
		private const int errorCodeContractor = 4;

        /// <summary>
        /// 入力チェック用のエラーコード：１次会社選択漏れ
        /// </summary>
        private const int errorCodeFirstCompany = 5;

        /// <summary>
        /// 入力チェック用のエラーコード：上位会社選択漏れ
        /// </summary>
        private const int errorCodeUpperCompany = 6;

        /// <summary>
        /// 入力チェック用のエラーコード：選択データなし
        /// </summary>
        private const int errorCodeSelectedDate = 7;

        /// <summary>
        /// 入力チェック用のエラーコード：開始>終了
        /// </summary>
        private const int errorCodeSelectedDateOrder = 8;

		/// <summary>
		/// 入力チェック用のエラーコード：フォルダの存在
		/// </summary>
		private const int errorCodeDirectoryPath = 11;

        /// <summary>
        /// 入力チェック用のエラーコード：対象データなし（対象折り込み）
        /// </summary>
        private const int errorCodeNoConstructionTreeDataFound = 12;

		/// <summary>
		/// 入力チェック用のエラーコード：就業者が未登録
		/// </summary>
		private const int errorCodeNoWorkerRegistered = 14;

		///<summary>
		///法人番号が未入力（入力方法の変更により、エラーコードの設定を同様に変更）
		///旧) 就業者に専用タブレットが登録されていない  新)事業概要⇒法人番号が登録されていない
		///W0043から、W0162へ
		///</summary>
		private const int errorCodeReportingCompanyIsMikanyu = 201;

		/// <summary>
		/// 入力チェック用のエラーコード：振替先工事を選択している
		/// </summary>
		private const int errorCodeProrateDestinationConstruction = 202;

        /// <summary>
        /// 入力チェック用のエラーコード：事務組合の自社工事を選択している
        /// </summary>
        private const int errorCodeJimukumiaiOwnConstruction = 203;

        /// <summary>
        /// 入力チェック用のエラーコード：複数工事集約の代表工事を選択している
        /// </summary>
        private const int errorCodeMultipleConstructionAggregationStatusIsRepresentative = 211;

        // バリデーションに関する固定値
        private const int errorCodeNotSelectedConstruction = 204;
        /// <summary>
        /// Codes 204 and 205 are produced only by ViewToViewModel. ReturnErrorCode maps 204 to the
        /// same message ID as code 3, and 205 to the ID that the combo-change check shows.
        /// </summary>
        private const int errorCodeSelectionAvailability = 205;

        /// <summary>
        /// ViewModelからの通知番号：ファイル保存成功
        /// </summary>
        private const int delegateNumberSaveSuccess = 1;

        /// <summary>
        /// ViewModelからの通知番号：待機ダイアログを閉じる
        /// </summary>
        private const int delegateNumberCloseWaitDialog = 12;

        /// <summary>
        /// ViewModelからの通知番号：待機ダイアログ表示開始
        /// </summary>
        private const int delegateNumberProgressBarStart = 103;

        /// <summary>
        /// ViewModelからの通知番号：ファイル保存失敗
        /// </summary>
        private const int delegateNumberSaveError = 3006;

        /// <summary>
        /// ViewModelからの通知番号：出力エラー
        /// </summary>
        private const int delegateNumberOutputError = 3007;

        /// <summary>
        /// ViewModelからの通知番号：出力警告
        /// </summary>
        private const int delegateNumberOutputWarning = 3008;

        /// <summary>
        /// ViewModelからの通知番号：待機ダイアログを閉じた後の出力警告
        /// </summary>
        private const int delegateNumberOutputWarningAfterWait = 3009;

        /// <summary>
        /// Created and subscribed in the constructor. Every read of condition data and every output
        /// request goes through this instance.
        /// </summary>
        private readonly RensaRix.ViewModel.Ver2010.Excel5FileExportFormViewModel _viewModel;
		/// <summary>
		/// Set only by CloseForm. Until then, FormClosing cancels the close and hands it to
		/// CloseForm instead.
		/// </summary>
		private bool _canCloseForm;
		/// <summary>
		/// Date combo helpers are created in InitializeFormControls and filled in
		/// ShowConstructionInformation, where each row's key equals its display text.
		/// ViewToViewModel reads them by key.
		/// </summary>
		private ComboBoxHelper _comboStartDate;
		private ComboBoxHelper _comboEndDate;
		/// <summary>
		/// Upper-company helper and its source list. The combo's SelectedIndex indexes
		/// _upperCompaniesList, so both are rebuilt together in ShowConstructionInformation.
		/// </summary>
		private ComboBoxHelper _comboUpperCompany;
		private List<HashMap> _upperCompaniesList;
		/// <summary>
		/// First-company helper and its source list, kept in the same row order for the same reason
		/// as the upper pair.
		/// </summary>
		private ComboBoxHelper _comboFirstCompany;
		private List<HashMap> _firstCompaniesList;

		/// <summary>
		/// Container for non-visual components, released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Button uiButtonManual;
		private Label label25;
		private Label uiLabelTitle;
		private Button uiButtonClose;
		private TextBox uiTextMainContractCompanyName;
		private TextBox uiTextConstructionName;
		private TextBox uiTextReportingCompany;
		private Label uiLabelConstruction;
		private Label uiLabelReportingCompany;
		private Label uiLabelPrimeContractor;
		private Label uiLabelBusinessType;
		private Label uiLabelOutputFolder;
		private Button uiButtonGenerate;
		private TextBox uiTextOutputFolder;
		private Button uiButtonSelectFolder;
		private ComboBox uiComboFirstCompanyName;
		private Label uiLabelFirstConstructor;
		private Label uiLabelDateSeparator;
		private ComboBox uiComboEndDate;
		private ComboBox uiComboUpperCompanyName;
		private Label uiLabelSendTo;
		private ComboBox uiComboStartDate;
		private Label uiLabelDate;
		private Label uiLabelOutputType;
		private Label uiLabelOutputName;
		private Label uiLabelReporType;
		private TextBox uiTextConstructionCompletionDate;
		private Label label1;
		private TextBox uiTextConstructionStartingDate;
		private Label uiLabelConstructionPeriod;
		private Label uiLabelGuide05;
		private Label uiLabelGuide04;
		private Label uiLabelGuide02;
		private Label uiLabelGuide03;
		private Label uiLabelGuide01;
		private Label uiLabelNotNecessary2;
		private Label uiLabelNotNecessary1;
		private Button uiButtonTemplateGenerate;
		private Button uiButtonSelectCompany;
		private Button uiButtonSelectConstruction;
		private PictureBox uiPictureCcus;
		private Label uiLabelInstitution;
		private PictureBox uiPicturePosition;

		/// <summary>
		/// Theme colours. Blue is used for electronic status Y or an unknown value, and pink for N;
		/// they are applied to the title, the buttons and the institution label.
		/// </summary>
		private readonly Color _blue = Color.FromArgb(0, 0, 153);
		private readonly Color _pink = Color.HotPink;

        private HashMap _conditionMap = new HashMap();

        /// <summary>
        /// 協会契約会社コードと支店コードの組み合わせのチェックを行わないフラグフロアへの入力に、チェックが邪魔になるイベントを起こさないため
        /// 一次会社と上位会社の組み合わせを変更した最初からチェックを行う
        /// </summary>
        private bool _denyCheckCompaniesCombination = true;

        /// <summary>
        /// 画面の初期化中かどうか
        /// </summary>
        private bool _initializing = true;

        /// <summary>
        /// メイン画面側表示用のコンストラクタ
        /// </summary>
        public Excel5FileExportForm()
		{
			// Controls are built first and the view model is created afterwards. Its event is
			// hooked last, so no callback can reach the form before it is fully constructed.
			InitializeComponent();

			CancelFirstFlag();

			// Set once here and exposed through the getter-only Map property.
			Map = new HashMap();
			_viewModel = new RensaRix.ViewModel.Ver2010.Excel5FileExportFormViewModel();
			InitializeDelegatedAction();
		}

        #region フォームイベント

        private void Excel5FileExportForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.Excel5FileExportForm_Load ");
            // LoadForm does the whole fill and, at its end, re-enables the company combination
            // check.
            LoadForm();
        }

        /// <remarks>
        /// 遷移前画面に戻る処理
        /// </remarks>
        private void Excel5FileExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.Excel5FileExportForm_FormClosing ");
            // The first close attempt is cancelled and passed to CloseForm. CloseForm sets
            // _canCloseForm, so any later FormClosing passes straight through.
            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            CloseForm();
        }

        #endregion

        #region ボタンコントロールイベント

        /// <remarks>
        /// 遷移前画面に戻る処理
        /// </remarks>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonClose_Click ");
            // Close raises FormClosing, so the back button takes the same CloseForm path as the
            // window's close box.
            Close();
        }

        /// <remarks>
        /// フォルダ選択ボタンを押すと、フォルダ選択のためのダイアログが表示される処理
        /// </remarks>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonSelectFolder_Click ");
            SelectFolder();
        }

        /// <remarks>
        /// 簡易マニュアルボタンを押すと、簡易マニュアルの表示・非表示が行われる処理
        /// </remarks>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonManual_Click ");
            SwitchGuideLabel();
        }

        /// <remarks>
        /// 上位会社コンボの選択変更時に、会社の組み合わせをチェックする
        /// </remarks>
        private void UiComboUpperCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiComboUpperCompanyName_SelectedIndexChanged ");
            // Both company combos share this check. It returns early while the form is loading,
            // because filling the combos fires this event.
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <remarks>
        /// 一次会社コンボの選択変更時に、会社の組み合わせをチェックする
        /// </remarks>
        private void UiComboFirstCompanyName_SelectedIndexChanged(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiComboFirstCompanyName_SelectedIndexChanged ");
            CheckUpperAndFirstCompaniesCombination();
        }

        /// <remarks>
        /// ファイル作成ボタンを押すと、ファイルの作成が行われる処理
        /// </remarks>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonGenerate_Click ");
            GenerateFile();
        }

        /// <remarks>
        /// 空のファイルを作成ボタンを押すと、空のファイルの作成が行われる処理
        /// </remarks>
        private void UiButtonTemplateGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonTemplateGenerate_Click ");
            GenerateTemplateFile();
        }

        /// <remarks>
        /// 報告元会社選択ボタンのイベント
        /// 会社選択画面を表示する
        /// パラメータに工事の一覧対象会社用のフラグをセット
        /// </remarks>
        private void UiButtonSelectCompany_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonSelectCompany_Click ");
            // After the dialog closes, the whole screen is rebuilt from the changed condition.
            CallCompanySelectView();
        }

        /// <remarks>
        /// 工事選択ボタンのイベント
        /// 工事選択画面を表示する
        /// </remarks>
        private void UiButtonSelectConstruction_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> Excel5FileExportForm.UiButtonSelectConstruction_Click ");
            CallConstructionSelectView();
        }
        #endregion

        /// <summary>
        /// If the subscription fails, the message and stack trace are logged and the exception is
        /// rethrown, so constructing the form fails.
        /// </summary>
        private void InitializeDelegatedAction()
		{
			try
			{
				_viewModel.DelegatedEvent += CallBackDelegatedEvent;
			}
			catch (Exception ex)
			{
				NLogger.Error(ex.Message);
				NLogger.Error(ex.StackTrace);
				throw;
			}
		}
        // ViewModelのデリゲート
        private void CallBackDelegatedEvent(ViewModel.BaseViewModel.MyEventArgs e)
        {
            // Dispatches on the view model's notification number. Message boxes go through Invoke,
            // so they run on the UI thread whatever thread raised the event. Unlisted numbers are
            // ignored.
            switch (e.DelegateNumber)
            {
                case delegateNumberSaveSuccess:
                    // On success the operation log is written first, then the wait dialog is
                    // closed, then the success message is shown.
                    Invoke(new MethodInvoker(this.AddOperationLog));
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowSaveSuccessMessage));

                    //出力先フォルダを開く
                    System.Diagnostics.Process.Start(this.uiTextOutputFolder.Text);
                    break;
                case delegateNumberCloseWaitDialog:
                    CommonTools.CloseWaitDialog();
                    break;
                case delegateNumberProgressBarStart:
                    // The wait dialog is opened from a new background thread. OpenWaitDialog
                    // marshals back with the synchronous Invoke, so any blocking while the dialog
                    // opens falls on that thread, not on the thread that raised this event.
                    Thread t = new Thread(new ThreadStart(ViewCallbackOpenWaitSavingDialog));
                    t.IsBackground = true;
                    t.Start();
                    break;
                case delegateNumberSaveError:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowSaveErrorMessage));
                    break;
                case delegateNumberOutputError:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowOutputErrorMessage));
                    break;
                case delegateNumberOutputWarning:
                    // Unlike 3009, this warning leaves the wait dialog open.
                    Invoke(new MethodInvoker(ShowOutputWarningMessage));
                    break;
                case delegateNumberOutputWarningAfterWait:
                    CommonTools.CloseWaitDialog();
                    Invoke(new MethodInvoker(ShowOutputWarningAfterWaitMessage));
                    break;
                default:
                    break;
            }
        }

		public HashMap Map { get; }

        /// <summary>
        /// 画面表示処理
        /// </summary>
        private void LoadForm()
        {
            // Order matters: controls are reset, data is loaded, and only then are the two
            // suppression flags cleared, so the selection events raised by the fill skip the
            // company check. The empty cutoff date passed here makes ShowConstructionInformation
            // use the stored cutoff date.
            InitializeFormControls();
            string outputCutoffDate = "";
            GetConstructionInformationOnLoad(outputCutoffDate);

            //コンボチェックを再開し、画面の初期化を完了する
            _denyCheckCompaniesCombination = false;
            this._initializing = false;
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeFormControls()
        {
            // The window caption comes from the view model, built from the screen title plus
            // reporting-company information.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("Excel5号様式作成",true);
            _viewModel.ParentForm = this;

            // データ出力先フォルダ
            uiTextOutputFolder.Text = "";

            // 日付コンボ初期化
            _comboStartDate = new ComboBoxHelper(uiComboStartDate);
            _comboStartDate.Clear();
            _comboEndDate = new ComboBoxHelper(uiComboEndDate);
            _comboEndDate.Clear();

            // 一次会社コンボ初期化
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();
            // 上位会社コンボ初期化
            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();
            
            // The last used output folder is restored only if it still exists. Otherwise the box
            // stays empty and generation later stops at the folder check.
            var tmpFolderPath = _viewModel.CurrentCondition.OutputDirPath;
            if (!Directory.Exists(tmpFolderPath))
            {
                tmpFolderPath = "";
            }
            uiTextOutputFolder.Text = tmpFolderPath;

            // 簡易マニュアルボタンにフォーカスしておく
            uiButtonManual.Focus();
        }

        #region 処理

        /// <summary>
        /// 画面を閉じる処理
        /// </summary>
        private void CloseForm()
        {
            // Must be set before CloseStackedTopForm. Any Close it triggers re-enters FormClosing,
            // which lets the close through only when this flag is true.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// ファイル作成処理
        /// </summary>
        private void GenerateFile()
        {
            // VIEW の値を ViewModel にセット
            string messageCode = ViewToViewModel();
            // Stays empty when validation passes. TemplateFlg is put only after the user confirms
            // a C-prefixed message.
            HashMap templateOrNot = new HashMap();

            // 取得失敗
            if (!string.IsNullOrEmpty(messageCode))
            {
                // Warningなら警告を表示する
                if (!messageCode.Substring(0, 1).Equals("C"))
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(messageCode);
                    return;
                }

                // 出力確認
                if (ApplicationCommon.MessageBoxQuestionYesNoWithMessageId(this, messageCode) == DialogResult.No)
                {
                    return;
                }

                // C0069 comes from the missing construction-and-worker-data check, so confirming
                // it produces a template file.
                if (messageCode.Equals("C0069"))
                {
                    // テンプレートファイル作成
                    templateOrNot.Put("TemplateFlg", "True");
                }
                else
                {
                    // 日付・協会契約者コード・支店部門があるためファイル作成
                    templateOrNot.Put("TemplateFlg", "False");
                }
            }

            // ファイル保存時のみ
            var outputFilePath = uiTextOutputFolder.Text;
            // The folder is handed to the view model before the write-permission check, so this
            // happens even when the check then stops the output.
            _viewModel.UpdateCurrentCondition(outputFilePath);

            //保存先アクセス権限確認
            if (!_viewModel.HasWritePermission(outputFilePath))
            {
                return;
            }

            // The view model reports save success, failure, warnings and the wait dialog through
            // the notification numbers handled in CallBackDelegatedEvent.
            _viewModel.EventOutputFile(templateOrNot);
        }

        /// <summary>
        /// 工事の情報を画面に表示する
        /// </summary>
        private void ShowConstructionInformation(string outputCutoffDate = "")
        {
            // Reads the condition singleton. The first and upper company picks made here are
            // written back into it at the end, so a later reload reselects the same companies.
            var condition = CurrentCondition.GetInstance();

            // ラベル類
            uiTextReportingCompany.Text = _viewModel.GetReportingCompanyInformation(true);

            // 1次業者 取得
            _firstCompaniesList = _viewModel.GetFirstCompanyInformation();

            // 1次業者 フリーコンボ初期化
            _comboFirstCompany = new ComboBoxHelper(uiComboFirstCompanyName);
            _comboFirstCompany.Clear();

            // Each row key is the company code followed directly by the branch code;
            // ViewToViewModel later splits it at 7 and 3 characters. The display text comes from
            // the common company formatter, which receives the code through the
            // hyphen-or-placeholder helper together with the corporate number.
            foreach (HashMap map in _firstCompaniesList)
            {
                var kyosaiKeiyakuCode = map.Get("first_kyosai_keiyaku_code");
                var branchCode = map.Get("first_branch_code");
                var kyosaiKeiyakuName = map.Get("first_kyosai_keiyaku_name");
                var companyNameAlias = map.Get("firstCompanyNameAlias");
                var key = kyosaiKeiyakuCode + branchCode;
                string value;
                var corporateNumber = map.Get("first_corporate_number");
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber), branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true, false);
                _comboFirstCompany.Add(key, value);
            }

            string firstCompanyKyosaiKeiyakuCode = "";
            string firstCompanyBranchCode = "";
            string firstCompanyKyosaiKeiyakuName = "";
            string firstCompanyCompanyNameAlias = "";

            // 初期選択を行う
            if (_firstCompaniesList.Count > 0)
            {
                // Reselects the stored first company by the same concatenated key, and falls back
                // to row 0 if that key is not among the rows. With an empty list no selection is
                // made and the first-company fields stay empty strings.
                var key = condition.SelectedFirstKyosaiKeiyakuCode + condition.SelectedFirstBranchCode;
                if (!_comboFirstCompany.SetSelectedRow(key))
                {
                    uiComboFirstCompanyName.SelectedIndex = 0;
                }
                var selectRow = uiComboFirstCompanyName.SelectedIndex;

                firstCompanyKyosaiKeiyakuCode = _firstCompaniesList[selectRow].Get("first_kyosai_keiyaku_code");
                firstCompanyBranchCode = _firstCompaniesList[selectRow].Get("first_branch_code");
                firstCompanyKyosaiKeiyakuName = _firstCompaniesList[selectRow].Get("first_kyosai_keiyaku_name");
                firstCompanyCompanyNameAlias  = _firstCompaniesList[selectRow].Get("firstCompanyNameAlias");
            }

            // 上位会社 取得
            _upperCompaniesList = _viewModel.GetUpperCompanyInformation();

            // 上位会社 フリーコンボ初期化
            _comboUpperCompany = new ComboBoxHelper(uiComboUpperCompanyName);
            _comboUpperCompany.Clear();

            // Built the same way as the first-company combo, using the upper_ field names.
            foreach (HashMap map in _upperCompaniesList)
            {
                var kyosaiKeiyakuCode = map.Get("upper_kyosai_keiyaku_code");
                var branchCode = map.Get("upper_branch_code");
                var kyosaiKeiyakuName = map.Get("upper_kyosai_keiyaku_name");
                var companyNameAlias = map.Get("upperCompanyNameAlias");
                var key = kyosaiKeiyakuCode + branchCode;
                string value;
                var corporateNumber = map.Get("upper_corporate_number");
                value = ApplicationCommon.GetCompanyCodeAndName(ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber), branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, "", true, false);
                _comboUpperCompany.Add(key, value);
            }

            string upperCompanyKyosaiKeiyakuCode = "";
            string upperCompanyBranchCode = "";
            string upperCompanyKyosaiKeiyakuName = "";
            string upperCompanyCompanyNameAlias = "";

            // 初期選択を行う
            if (_upperCompaniesList.Count > 0)
            {
                // Same reselection rule: the stored upper company by key, otherwise row 0.
                var key = condition.SelectedUpperKyosaiKeiyakuCode + condition.SelectedUpperBranchCode;
                if (!_comboUpperCompany.SetSelectedRow(key))
                {
                    uiComboUpperCompanyName.SelectedIndex = 0;
                }
                var selectRow = uiComboUpperCompanyName.SelectedIndex;

                upperCompanyKyosaiKeiyakuCode = _upperCompaniesList[selectRow].Get("upper_kyosai_keiyaku_code");
                upperCompanyBranchCode = _upperCompaniesList[selectRow].Get("upper_branch_code");
                upperCompanyKyosaiKeiyakuName = _upperCompaniesList[selectRow].Get("upper_kyosai_keiyaku_name");
                upperCompanyCompanyNameAlias = _upperCompaniesList[selectRow].Get("upperCompanyNameAlias");
            }

            // 工事期間
            string start = condition.SelectedConstructionStartingDate;
            string end = condition.SelectedConstructionCompletionDate;
            // Construction start and completion dates are converted for display by the model's
            // date-string helper.
            uiTextConstructionStartingDate.Text = RensaRix.Model.DataExportFormModel.YmdStr2DateStr(start);
            uiTextConstructionCompletionDate.Text = RensaRix.Model.DataExportFormModel.YmdStr2DateStr(end);

            // 締上げ日
            List<string> startList;
            List<string> endList;
            // Fills two lists of period start and end keys from the construction start, completion
            // and cutoff day. The code below assumes the same index gives matching start and end
            // entries.
            _viewModel.CaluculateConstructionPeriod(start, end, condition.SelectedConstructionCutoffDay, out startList, out endList);
            // A cutoff date passed in takes priority. Only when it is empty is the stored cutoff
            // date formatted and used. If that also gives an empty string, the step-back rule
            // below applies.
            string _outputCutoffDate = outputCutoffDate;
            //outputCutoffDateが未入力の時のみ現在時刻を利用する
            if (outputCutoffDate == "")
            {
                _outputCutoffDate = Util.FormatDateTimeStringChanger((_viewModel.CurrentCondition.SelectedCutoffDateYmd), true);
            }

            // 開始
            _comboStartDate.Clear();
            foreach (string key in startList)
            {
                _comboStartDate.Add(key, key);
            }
            // By default the last period is selected in both combos. With empty lists nothing is
            // selected, and ViewToViewModel later reports missing dates.
            if (startList.Count > 0)
            {
                uiComboStartDate.SelectedIndex = startList.Count - 1;
            }

            // 終了
            _comboEndDate.Clear();
            int index = 0;
            int outputCutoffDateIndex = -1;

            // While filling the end combo, this loop remembers the index whose key equals the
            // cutoff date. If several keys match, the last one wins; if none match, the index
            // stays -1.
            foreach (string key in endList)
            {
                _comboEndDate.Add(key, key);
                if (_outputCutoffDate == key)
                {
                    outputCutoffDateIndex = index;
                }
                index++;
            }
            if (endList.Count > 0)
            {
                uiComboEndDate.SelectedIndex = endList.Count - 1;
            }

            // 初期表示する月が当月であった場合、
            // 1ヶ月後に該当する部分が存在していれば、
            // 前月を開始、１ヶ月後を終了として表示する

            if (_outputCutoffDate == "" && index > 0)
            {
                // Applies only when no cutoff date is known. If the last end date is today or
                // later and there are at least two periods, both combos step back one. Example:
                // with three periods whose last end is in the future, index 1 is selected in each.
                // The end key must parse as a date, or DateTime.Parse throws.
                ComboBoxHelper cbh = new ComboBoxHelper(uiComboEndDate);
                if (cbh.GetKey(uiComboEndDate.SelectedIndex) != "")
                {
                    DateTime selectedDate = DateTime.Parse(cbh.GetKey(uiComboEndDate.SelectedIndex));
                    if (DateTime.Today <= selectedDate && uiComboEndDate.Items.Count >= 2)
                    {
                        uiComboStartDate.SelectedIndex = uiComboStartDate.Items.Count - 2;
                        uiComboEndDate.SelectedIndex = uiComboEndDate.Items.Count - 2;
                    }
                }
            }

            // A matching cutoff date overrides every default above. It selects the same index in
            // both combos, so the chosen range is one period wide.
            if (outputCutoffDateIndex >= 0)
            {
                uiComboStartDate.SelectedIndex = outputCutoffDateIndex;
                uiComboEndDate.SelectedIndex = outputCutoffDateIndex;
            }

            // Writes the initially selected first and upper companies back into the condition.
            // Empty lists store empty strings.
            condition.SetConstructionAllInformationForUpdatePartially(firstKyosaiKeiyakuCode:firstCompanyKyosaiKeiyakuCode, firstBranchCode:firstCompanyBranchCode, firstKyosaiKeiyakuName:firstCompanyKyosaiKeiyakuName, firstKyoasaiKeiyakuNameAlias:firstCompanyCompanyNameAlias, upperKyosaiKeiyakuCode:upperCompanyKyosaiKeiyakuCode, upperBranchCode:upperCompanyBranchCode, upperKyosaiKeiyakuName:upperCompanyKyosaiKeiyakuName, upperKyoasaiKeiyakuNameAlias:upperCompanyCompanyNameAlias);

            // 工事アイコン
            switch (_viewModel.CurrentCondition.SelectedConstructionIcon)
            {
                case "self":
                    this.uiPicturePosition.Image = Properties.Resources.self;
                    break;
                case "prime":
                    this.uiPicturePosition.Image = Properties.Resources.prime;
                    break;
                case "first":
                    this.uiPicturePosition.Image = Properties.Resources.first;
                    break;
                case "second":
                    this.uiPicturePosition.Image = Properties.Resources.second;
                    break;
                default:
                    this.uiPicturePosition.Image = null;
                    break;
            }

            // Electronic application status Y shows 電 on blue and N shows 証 on pink. Any other
            // value blanks the label and makes its background transparent.
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                case "Y":
                    this.uiLabelInstitution.Text = "電";
                    this.uiLabelInstitution.BackColor = _blue;
                    break;
                case "N":
                    this.uiLabelInstitution.Text = "証";
                    this.uiLabelInstitution.BackColor = _pink;
                    break;
                default:
                    this.uiLabelInstitution.Text = "";
                    this.uiLabelInstitution.BackColor = Color.Transparent;
                    break;
            }

            // Cleared first so the initial image does not remain when there is no site ID.
            this.uiPictureCcus.Image = null;
            if (!string.IsNullOrEmpty(_viewModel.GetCcusGenbaId()))
            {
                // CCUSアイコン
                this.uiPictureCcus.Image = Properties.Resources.ccus;
            }
        }

        /// <summary>
        /// 工事情報の取得・表示
        /// 画面の起動時にconfingファイルからの読込のみ
        /// </summary>
        private void GetConstructionInformationOnLoad(string outputCutoffDate)
        {
            var condition = _viewModel.CurrentCondition;

            // 以下、画面上に表示される会社と工事は、
            // 世界共通の変数ではなく、
            // 当該ファイル固有の変数に一度保存してから表示する
            // そうしないと作成ボタンを押された時点で
            // ラベルにしたい値と制御用の値が、違うものになってしまうケースがあるため。

            var constructionCode = condition.SelectedConstructionCode;
            var constructionName = condition.SelectedConstructionName;
            var constructionNameAlias = condition.SelectedConstructionNameAlias;
            var applicationConstructionCode = condition.SelectedApplicationConstructionCode;
            // Display text prefers the alias over the name, and the application construction code
            // over the construction code. Example: code A1, empty application code and alias X
            // give "A1 X".
            var name = constructionName;
            if (!string.IsNullOrEmpty(constructionNameAlias))
            {
                name = constructionNameAlias;
            }
            var constructionCodeVar = constructionCode;
            if (!string.IsNullOrEmpty(applicationConstructionCode))
            {
                constructionCodeVar = applicationConstructionCode;
            }
            uiTextConstructionName.Text = constructionCodeVar + " " + name;

            // 元請会社名
            var dt = _viewModel.GetContractorCompanyInfo();

            string contractorKyosaiKeiyakuCode = string.Empty;
            string contractorBranchCode = string.Empty;
            string contractorKyosaiKeiyakuName = string.Empty;
            string contractorCompanyNameAlias = string.Empty;
            string contractorCorporateNumber = string.Empty;

            // Only the first row of the contractor table is used. A null or empty table leaves
            // every part as an empty string for the formatter.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    // DB nulls become empty strings. The contractor code goes through the
                    // hyphen-or-placeholder helper together with the corporate number before
                    // display.
                    contractorKyosaiKeiyakuCode = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(Util.DbNullToStringEmpty(dt.Rows[0]["kyosai_keiyaku_code"]), Util.DbNullToStringEmpty(dt.Rows[0]["corporate_number"]));
                    contractorBranchCode = Util.DbNullToStringEmpty(dt.Rows[0]["branch_code"]);
                    contractorKyosaiKeiyakuName = Util.DbNullToStringEmpty(dt.Rows[0]["kyosai_keiyaku_name"]);
                    contractorCompanyNameAlias = Util.DbNullToStringEmpty(dt.Rows[0]["company_name_alias"]);
                    contractorCorporateNumber = Util.DbNullToStringEmpty(dt.Rows[0]["corporate_number"]);
                }
            }

            uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(contractorKyosaiKeiyakuCode, contractorBranchCode, contractorKyosaiKeiyakuName, contractorCompanyNameAlias, contractorCorporateNumber, "", true, false);

            Color color;
            // Only status N gives pink; Y and any other value give blue. This differs from the
            // institution label, which goes transparent for unknown values.
            switch (_viewModel.CurrentCondition.SelectedConstructionElectronicApplicationStatus)
            {
                case "Y":
                    color = _blue;
                    break;
                case "N":
                    color = _pink;
                    break;
                default:
                    color = _blue;
                    break;
            }
            uiLabelTitle.ForeColor = color;
            label25.BackColor = color;
            uiButtonClose.BackColor = color;
            uiButtonManual.BackColor = color;
            uiButtonSelectFolder.BackColor = color;
            uiButtonGenerate.BackColor = color;
            uiButtonTemplateGenerate.BackColor = color;

            // 上記で文字列を処理したので、表示のみをやればイケますな。。。
            ShowConstructionInformation(outputCutoffDate);
        }

		/// <summary>
		/// 操作者ログの保存
		/// </summary>
		private void AddOperationLog()
		{

			// 「事務受託入力様式Excel」出力時
			var str = _viewModel.CurrentCondition.SelectedConstructionName;
			// Records an action-history entry with the selected construction's name. It is called
			// through Invoke from the success callback, before the success message.
			_viewModel.AddActionHistoryOutputExcel(str);
		}

		/// <summary>
		/// フォルダ選択用のダイアログを表示する
		/// </summary>
		private void SelectFolder()
		{
			// The text box changes only when the user confirms with OK. Cancelling keeps the
			// previous path.
			FolderBrowserDialog fbd = new FolderBrowserDialog();

			// 上部に表示する説明テキストを指定する
			fbd.Description = "フォルダーを指定してください。";

			// ルートフォルダを指定する
			// デフォルトでDesktop
			fbd.RootFolder = Environment.SpecialFolder.Desktop;

			// 新しいフォルダを作成するボタンを表示する
			// デフォルトでTrue
			fbd.ShowNewFolderButton = true;

			// ダイアログを表示する
			if (fbd.ShowDialog(this) == DialogResult.OK)
			{
				// 選択されたフォルダを表示する
				uiTextOutputFolder.Text = fbd.SelectedPath;
			}
		}

        /// <summary>
        /// 操作説明ラベルの表示・非表示切替
        /// </summary>
        private void SwitchGuideLabel()
        {
            // Toggles the guide state, and the button caption switches between the show and hide
            // texts.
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
            // The guide for the upper-company combo is shown only while that combo is itself
            // visible.
            uiLabelGuide02.Visible = (_guideFlag && uiComboUpperCompanyName.Visible);
            uiLabelGuide03.Visible = _guideFlag;
            uiLabelGuide04.Visible = _guideFlag;
            uiLabelGuide05.Visible = _guideFlag;
        }

        /// <summary>
        /// ファイル保存成功メッセージを表示する
        /// </summary>
        private void ShowSaveSuccessMessage()
        {
            // Each message method below is invoked on the UI thread from CallBackDelegatedEvent
            // and shows one fixed message ID through the common message box helper.
            ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
        }

        /// <summary>
        /// ファイル保存失敗メッセージを表示する
        /// </summary>
        private void ShowSaveErrorMessage()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0001");
        }

        /// <summary>
        /// 保存中の待機ダイアログを表示する
        /// </summary>
        private void ViewCallbackOpenWaitSavingDialog()
        {
            // Runs on the background thread started for notification 103. OpenWaitDialog handles
            // the move back to the UI thread.
            OpenWaitDialog("Excel/PDFを保存しています...");
        }

        /// <summary>
        /// 出力時の警告メッセージを表示する
        /// </summary>
        private void ShowOutputWarningMessage()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
        }

        /// <summary>
        /// 出力時のエラーメッセージを表示する
        /// </summary>
        private void ShowOutputErrorMessage()
        {
            ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0020");
        }

        /// <summary>
        /// 待機ダイアログを閉じた後の警告メッセージを表示する
        /// </summary>
        private void ShowOutputWarningAfterWaitMessage()
        {
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0454");
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 各コンボで会社選択をした時のチェック
        /// </summary>
        private void CheckUpperAndFirstCompaniesCombination()
        {
            // Both flags suppress the check. _denyCheckCompaniesCombination does so only until the
            // first LoadForm finishes; _initializing does so during every LoadForm, including
            // reloads after the selection dialogs.
            if (_denyCheckCompaniesCombination)
            {
                return;
            }
            if (_initializing)
            {
                return;
            }
            // A valid pair ends quietly. An invalid pair, or a combo with no selection, shows the
            // same warning ID that ViewToViewModel returns for code 205.
            if (CheckSelectionAvailability())
            {
                return;
            }
            ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0137");
        }


        /// <summary>
        ///  就労データを出力する会社選択が作成可能なものかチェックする
        /// </summary>
        /// <returns></returns>
        private bool CheckSelectionAvailability()
        {
            // If a combo has no selection, the method returns false without touching the generate
            // button. Otherwise the button's Enabled state follows the view model's verdict, so an
            // invalid pair disables generation until a valid pair is chosen.
            var firstCompanySelectedIndex = uiComboFirstCompanyName.SelectedIndex;
            if (firstCompanySelectedIndex < 0)
            {
                return false;
            }
            // Selected indexes address the company lists directly, relying on the combos having
            // been filled in list order.
            var firstCompanyKyosaiKeiyakuCode = _firstCompaniesList[firstCompanySelectedIndex].Get("first_kyosai_keiyaku_code");
            var firstCompanyBranchCode        = _firstCompaniesList[firstCompanySelectedIndex].Get("first_branch_code");
            var upperCompanySelectedIndex = uiComboUpperCompanyName.SelectedIndex;
            if (upperCompanySelectedIndex < 0)
            {
                return false;
            }
            var upperCompanyKyosaiKeiyakuCode = _upperCompaniesList[upperCompanySelectedIndex].Get("upper_kyosai_keiyaku_code");
            var upperCompanyBranchCode        = _upperCompaniesList[upperCompanySelectedIndex].Get("upper_branch_code");
            //ここで選択を取りやめた場合は、コンボの情報を古いまま残しますが、
            //工事の選択自体が外れるので、チェックさえ動けば、問題はないと思います。
            var result = _viewModel.CheckSelectionAvailability(firstCompanyKyosaiKeiyakuCode, firstCompanyBranchCode, upperCompanyKyosaiKeiyakuCode, upperCompanyBranchCode);
            uiButtonGenerate.Enabled = result;
            return result;
        }

        /// <summary>
        /// Runs CommonTools.OpenWaitDialog on the UI thread. From another thread it goes through
        /// the synchronous Invoke; on the UI thread it is called directly.
        /// </summary>
        private void OpenWaitDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    CommonTools.OpenWaitDialog(this, message);
                }));
            }
            else
            {
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        ///  VIEW の値を ViewModel にセットする
        /// </summary>
        /// <returns></returns>
        private string ViewToViewModel()
        {
            // 就労報告書作成
            var str = "businessReport";
            // The operation type here, and the report dates below, are written to the view model
            // before the checks that can reject them, so they stay set even when validation fails.
            _viewModel.OutputOperationType = str;
            // Checks run in a fixed order and the code for the first failure is returned. An empty
            // string means every check passed.
            var condition = _viewModel.CurrentCondition;

            // 法人番号の入力を促す
            if (!string.IsNullOrEmpty(condition.ReportingCompanyCorporateNumber))
            {
                return ReturnErrorCode(errorCodeReportingCompanyIsMikanyu);
            }

            // 工事を選択している
            if (string.IsNullOrEmpty(_viewModel.CurrentCondition.SelectedConstructionCode))
            {
                return ReturnErrorCode(errorCodeNotSelectedConstruction);
            }

            // 選択された工事が事務組合の自社工事かをチェックする
            if (_viewModel.IsJimukumiaiOwnConstruction())
            {
                return ReturnErrorCode(errorCodeJimukumiaiOwnConstruction);
            }
            //複数工事集約ステータスチェック：代表工事かどうかをチェック
            if (_viewModel.GetMultipleConstructionAggregationStatus() == ViewModel.BaseViewModel.MultipleConstructionAggregationStatus.Representative)
            {
                return ReturnErrorCode(errorCodeMultipleConstructionAggregationStatusIsRepresentative);
            }

            //報告元会社の紐付けチェック
            if (condition.ReportingCompanyKyosaiKeiyakuCode == "")
            {
                return ReturnErrorCode(errorCodeReportingCompany);
            }
            //対象工事の紐付けチェック
            if (condition.SelectedConstructionCode == "")
            {
                return ReturnErrorCode(errorCodeConstruction);
            }
            //対象管理会社の紐付けチェック
            if (condition.SelectedContractorKyosaiKeiyakuCode == "")
            {
                return ReturnErrorCode(errorCodeContractor);
            }

            // Re-runs the combo pair check, which also updates the generate button. It fails when
            // either combo has no selection.
            if (!CheckSelectionAvailability())
            {
                return ReturnErrorCode(errorCodeSelectionAvailability);
            }

            // 総括ファイル 用の会社は以下の手順で決定する

            var firstCompanyKyosaiKeiyakuCode = "";
            var firstCompanyBranchCode = "";
            var firstCompanyKyosaiKeiyakuName = "";
            var upperCompanyKyosaiKeiyakuCode = "";
            var upperCompanyBranchCode = "";
            var upperCompanyKyosaiKeiyakuName = "";

            string key1;
            string key2;
            string startDate = _comboStartDate.GetSelectedKey();
            string endDate = _comboEndDate.GetSelectedKey();
            _viewModel.ReportStartDate = startDate;
            _viewModel.ReportEndDate = endDate;

            // 日付存在チェック
            if (startDate == "" | endDate == "")
            {
                return ReturnErrorCode(errorCodeSelectedDate);
            }

            // 順序チェック
            if (startDate.CompareTo(endDate) > 0)
            {
                // The keys are compared as strings, which orders them correctly only when both
                // share a fixed-width, year-first form. A start later than the end is rejected.
                return ReturnErrorCode(errorCodeSelectedDateOrder);
            }

            string tempCompanyName;

            // 報告元会社コードと元請会社コードが同じならば、
            // 報告元会社コードと支店コードと報告元会社名をセット
            if (condition.ReportingCompanyKyosaiKeiyakuCode == condition.SelectedContractorKyosaiKeiyakuCode
                && condition.ReportingCompanyBranchCode == condition.SelectedContractorBranchCode)
            {
                // When the reporting company is the contractor itself (same code and branch), the
                // first and upper companies both become the contractor and the combos are ignored.
                firstCompanyKyosaiKeiyakuCode = condition.SelectedContractorKyosaiKeiyakuCode;
                firstCompanyBranchCode = condition.SelectedContractorBranchCode;
                firstCompanyKyosaiKeiyakuName = condition.SelectedContractorKyosaiKeiyakuName;
                upperCompanyKyosaiKeiyakuCode = condition.SelectedContractorKyosaiKeiyakuCode;
                upperCompanyBranchCode = condition.SelectedContractorBranchCode;
                upperCompanyKyosaiKeiyakuName = condition.SelectedContractorKyosaiKeiyakuName;
            }
            else //異なるならば、コンボの値を取得
            {
                // Otherwise the companies come from the combos. Each key is split into its first 7
                // characters and the next 3; for example, key 1234567001 gives code 1234567 and
                // branch 001.
                key1 = _comboFirstCompany.GetSelectedKey();

                // 会社選択有無チェック
                if (key1 == "")
                {
                    return ReturnErrorCode(errorCodeFirstCompany);
                }

                firstCompanyKyosaiKeiyakuCode = Util.SubstringExt(key1, 0, 7);
                firstCompanyBranchCode = Util.SubstringExt(key1, 7, 3);
                tempCompanyName = _comboFirstCompany.GetSelectedValue();
                firstCompanyKyosaiKeiyakuName = Util.SubstringExt(tempCompanyName, errorCodeNoConstructionTreeDataFound, 0);

                key2 = _comboUpperCompany.GetSelectedKey();

                // 会社選択有無チェック
                if (key2 == "")
                {
                    return ReturnErrorCode(errorCodeUpperCompany);
                }

                upperCompanyKyosaiKeiyakuCode = Util.SubstringExt(key2, 0, 7);
                upperCompanyBranchCode = Util.SubstringExt(key2, 7, 3);
                tempCompanyName = _comboUpperCompany.GetSelectedValue();
                upperCompanyKyosaiKeiyakuName = Util.SubstringExt(tempCompanyName, errorCodeNoConstructionTreeDataFound, 0);
            }

            //意味があるかわからないけど、最初に決定した、CurrentContdodition内の工事情報をセットしておく
            condition.SetConstructionAllInformation(condition.SelectedContractorKyosaiKeiyakuCode, condition.SelectedContractorBranchCode, condition.SelectedConstructionCode, condition.SelectedContractorKyosaiKeiyakuName, condition.SelectedContractorCompanyNameAlias, condition.SelectedConstructionName, condition.SelectedConstructionNameAlias, condition.SelectedConstructionStartingDate, condition.SelectedConstructionCompletionDate, condition.SelectedConstructionCutoffDay, condition.SelectedConstructionReportType, firstCompanyKyosaiKeiyakuCode, firstCompanyBranchCode, firstCompanyKyosaiKeiyakuName, "", upperCompanyKyosaiKeiyakuCode, upperCompanyBranchCode, upperCompanyKyosaiKeiyakuName, "", condition.SelectedConstructionElectronicApplicationStatus, condition.SelectedConstructionIcon, condition.SelectedApplicationConstructionCode, "", "", "");

            // 振替先工事が併存しているかチェック
            if (_viewModel.IsProrateDestinationConstruction())
            {
                // This rejection comes after SetConstructionAllInformation has already stored the
                // resolved first and upper companies, so they remain in the condition.
                return ReturnErrorCode(errorCodeProrateDestinationConstruction);
            }

            // Excelファイルを出力
            var str2 = "excel";
            _viewModel.OutputType = str2;

            var folderName = uiTextOutputFolder.Text.Trim();
            _viewModel.FolderName = folderName;
            // An empty or missing folder fails. The trimmed path is stored in FolderName before
            // this check runs.
            if (folderName == "" | Directory.Exists(folderName) == false)
            {
                return ReturnErrorCode(errorCodeDirectoryPath);
            }

            // Last check. When no matching construction and worker data is found, the code is 14,
            // which maps to C0069; GenerateFile then offers to write a template instead.
            if (!_viewModel.FindConstructionAndWorker(condition.SelectedContractorKyosaiKeiyakuCode, condition.SelectedContractorBranchCode, firstCompanyKyosaiKeiyakuCode, firstCompanyBranchCode, upperCompanyKyosaiKeiyakuCode, upperCompanyBranchCode, condition.ReportingCompanyKyosaiKeiyakuCode, condition.ReportingCompanyBranchCode, condition.SelectedConstructionCode))
            {
                return ReturnErrorCode(errorCodeNoWorkerRegistered);
            }
            return noError;
        }


        /// <summary>
        /// Maps internal check numbers to message IDs. Codes 3 and 204 share an ID, and any
        /// unlisted number falls back to a default ID.
        /// </summary>
        private string ReturnErrorCode(int errorNumber)
        {
            switch (errorNumber)
            {
                case errorCodeReportingCompany:
                    return "W0106";
                case errorCodeConstruction:
                    return "W0030";
                case errorCodeContractor:
                    return "W0107";
                case errorCodeFirstCompany:
                    return "W0100";
                case errorCodeUpperCompany:
                    return "W0101";
                case errorCodeSelectedDate:
                    return "W0108";
                case errorCodeSelectedDateOrder:
                    return "W0109";
                case errorCodeDirectoryPath:
                    return "W0099";
                case errorCodeNoConstructionTreeDataFound:
                    return "W0114";
                case errorCodeNoWorkerRegistered:
                    return "C0069";
                case errorCodeReportingCompanyIsMikanyu:
                    return "W0162";
                case errorCodeProrateDestinationConstruction:
                    return "W0295";
                case errorCodeJimukumiaiOwnConstruction:
                    return "W0352";
                case errorCodeNotSelectedConstruction:
                    return "W0030";
                case errorCodeSelectionAvailability:
                    return "W0137";
                case errorCodeMultipleConstructionAggregationStatusIsRepresentative:
                    return "W0441";
                default:
                    return "W0087";
            }
        }


        /// <summary>
        /// 空のファイル作成処理
        /// </summary>
        private void GenerateTemplateFile()
        {
            // ファイル保存時のみ
            var folderName = uiTextOutputFolder.Text.Trim();
            // Template output checks only the folder and the write permission. None of the
            // construction, company or date checks in ViewToViewModel run here.
            _viewModel.FolderName = folderName;
            if (folderName == "" | Directory.Exists(folderName) == false)
            {
                // フォルダの存在チェック
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId("W0099");
                return;
            }
            var outputFilePath = uiTextOutputFolder.Text;
            // Follows the same order as GenerateFile: the folder is handed to the view model, then
            // the permission is checked, then output starts.
            _viewModel.UpdateCurrentCondition(outputFilePath);

            //保存先アクセス権限確認
            if (!_viewModel.HasWritePermission(outputFilePath))
            {
                return;
            }

            // 空のファイル出力
            _viewModel.EventOutputTemplateFile();
        }

        /// <summary>
        /// 会社選択画面を表示する
        /// パラメータに工事の一覧対象会社用のフラグをセット
        /// コールバック用のパラメータに、戻り値取得用のハッシュマップを渡す
        /// </summary>
        private void CallCompanySelectView()
        {
            // 現在の工事をアプリ条件情報に取得
            string oldConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;
            // The construction code captured above lets the same construction be looked up again
            // under the company chosen in this dialog.
            CompanySelectForm companySelectForm = new CompanySelectForm();

            //  戻り値取得用のハッシュマップを登録
            HashMap map = new HashMap();
            // The dialog fills this map with the chosen company. Its fields are read after
            // ShowDialog returns.
            companySelectForm.Map.Put("HashMapForCondition", map);

            // 事務受託対象の会社のみにチェックボタンを配置
            companySelectForm.Map.Put("OnlySelectableCompany", "OnlySelectableCompany");

            // 遷移元フォームの位置を渡す
            companySelectForm.Location = this.Location;

            // The dialog is modal. An empty kyosai_keiyaku_code afterwards is treated as cancel
            // and leaves everything unchanged.
            companySelectForm.ShowDialog();

            string kyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            if (kyosaiKeiyakuCode == "")
            {
                return;
            }

            string branchCode = map.Get("branch_code");
            string branchBusinessCode = map.Get("branch_business_code");
            string kyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            string companyNameAlias = map.Get("company_name_alias");
            var corporateNumber = map.Get("corporate_number");

            // Switches the view model to the chosen company before checking whether the old
            // construction exists under it.
            _viewModel.ChangeCompanyConnection(kyosaiKeiyakuCode, branchCode, branchBusinessCode, kyosaiKeiyakuName, companyNameAlias,corporateNumber);

            bool useSameConstructionFlag = _viewModel.IsExistSameConstruction(oldConstructionCode);

            // 現工事コードが存在しない場合には、以下の情報を更新しない
            if (useSameConstructionFlag)
            {
                // Reads the first row of the DataTable stored in the view model's map under
                // DataTableObject1. This branch relies on that table holding at least one row;
                // otherwise Rows[0] throws.
                DataRow currentRow = ((DataTable)_viewModel.Map.GetObject("DataTableObject1")).Rows[0];

                string KyosaiKeiyakuCode                = currentRow["kyosai_keiyaku_code"].ToString();
                string BranchCode                       = currentRow["branch_code"].ToString();
                string KyosaiKeiyakuName                = currentRow["kyosai_keiyaku_name"].ToString();
                string CompanyNameAlias                 = currentRow["company_name_alias"].ToString();
                string ConstructionName                 = currentRow["construction_name"].ToString();
                string ConstructionNameAlias            = currentRow["construction_name_alias"].ToString();
                string ConstructionStartingDate         = currentRow["construction_starting_date"].ToString();
                string ConstructionCompletionDate       = currentRow["construction_completion_date"].ToString();
                string ConstructionCutoffDay            = currentRow["cutoff_date"].ToString();
                string ConstructionReportType           = currentRow["report_type"].ToString();
                string ConstructionElectronicApplicationStatus = currentRow["electronic_application_status"].ToString();

                // Reconnects the construction under the new company's code and branch. The
                // condition is then rebuilt with the icon and application code looked up for the
                // same keys.
                _viewModel.ChangeConstructionConnection(KyosaiKeiyakuCode, BranchCode, oldConstructionCode);
                // 工事アイコン
                var iconFlag = _viewModel.GetSelectedConstructionIcon(KyosaiKeiyakuCode, BranchCode, oldConstructionCode);
                // 申請工事コード
                var applicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(KyosaiKeiyakuCode, BranchCode, oldConstructionCode);

                _viewModel.CurrentCondition.SetConstructionMainInformation(KyosaiKeiyakuCode, BranchCode, oldConstructionCode, KyosaiKeiyakuName, CompanyNameAlias, ConstructionName, ConstructionNameAlias, ConstructionStartingDate, ConstructionCompletionDate, ConstructionCutoffDay, ConstructionReportType, ConstructionElectronicApplicationStatus, iconFlag, applicationConstructionCode);

                // 関連情報もまとめて取る
                _viewModel.SetConstructionInfoToCurrentCondition();
            }
            else
            {
                // 現工事コードが存在しない場合には、必ず、cutoff_dateを negativeにして、
                // 先頭の月を表示するようにしていまします。
                _viewModel.ResetSelectedCutoffDateYmd();
            }

            // Saves the changed condition. Then _initializing is raised again, so the combo events
            // fired during the rebuild skip the company check.
            _viewModel.ChangeAttachFileAndSaveToXml();

            // 同工事情報を再取得し、画面再構築
            _initializing = true;
            LoadForm();
        }

        /// <summary>
        /// 工事選択画面を表示する
        /// コールバック用のパラメータに、戻り値取得用のハッシュマップを渡す
        /// </summary>
        private void CallConstructionSelectView()
        {
            // 現在の会社に紐付く工事を取得するため、
            // 遷移先に渡すためconditionマップを整形する
            ConstructionSelectForm constructionSelectForm = new ConstructionSelectForm();

            // 遷移元フォームの位置を渡す
            constructionSelectForm.Location = this.Location;

            //  戻り値取得用のハッシュマップを登録
            HashMap map = new HashMap();
            // The dialog returns its choice through this map. Its fields are read after ShowDialog
            // returns.
            constructionSelectForm.Map.Put("HashMapForCondition", map);

            // 変更前に工事を取っておく
            var buffConstructionCode = _viewModel.CurrentCondition.SelectedConstructionCode;

            // The dialog is modal. An empty construction_code afterwards means nothing was chosen,
            // and the method returns without changing anything.
            constructionSelectForm.ShowDialog();

            // 選択された工事情報を渡す際、
            // constructionCodeを条件に検索しているので、
            // 空白が渡ってくると条件が不正となり
            // 全工事が抽出されてしまう。
            // 工事情報が何も取れなかった場合は、何もしない（つまり、取消を押した状態）
            // で対応しようかと思う。
            // パットの良いやり方がわからんので、かえっておかしな動作をする可能性もある。。
            if (map.Get("construction_code") == "")
            {
                return;
            }

            string ConstructionCode = map.Get("construction_code");

            // The stored cutoff date is reset only when a different construction was chosen.
            // Choosing the same one keeps the current period selection on reload.
            if (ConstructionCode != buffConstructionCode)
            {
                // 工事が違う場合、必ず、cutoff_dateを negativeにして、
                // 先頭の月を表示するようにしていまします。
                _viewModel.ResetSelectedCutoffDateYmd();
            }

            string KyosaiKeiyakuCode = map.Get("kyosai_keiyaku_code");
            string BranchCode = map.Get("branch_code");
            string KyosaiKeiyakuName = map.Get("kyosai_keiyaku_name");
            string CompanyNameAlias = map.Get("company_name_alias");
            string ConstructionName = map.Get("construction_name");
            string ConstructionNameAlias = map.Get("construction_name_alias");
            string ConstructionStartingDate = map.Get("construction_starting_date");
            string ConstructionCompletionDate = map.Get("construction_completion_date");
            string ConstructionCutoffDay = map.Get("cutoff_date");
            string ConstructionReportType = map.Get("report_type");
            string electronicApplicationStatus = map.Get("electronic_application_status");
            // 工事アイコン
            var iconFlag = _viewModel.GetSelectedConstructionIcon(KyosaiKeiyakuCode, BranchCode, ConstructionCode);
            // 申請工事コード
            var applicationConstructionCode = _viewModel.GetSelectedApplicationConstructionCode(KyosaiKeiyakuCode, BranchCode, ConstructionCode);

            // Rebuilds the condition from the dialog's values plus the icon and application code,
            // both looked up by company code, branch and construction code.
            _viewModel.CurrentCondition.SetConstructionMainInformation(KyosaiKeiyakuCode, BranchCode, ConstructionCode, KyosaiKeiyakuName, CompanyNameAlias, ConstructionName, ConstructionNameAlias, ConstructionStartingDate, ConstructionCompletionDate, ConstructionCutoffDay, ConstructionReportType, electronicApplicationStatus, iconFlag, applicationConstructionCode);

            // 関連情報もまとめて取る
            _viewModel.SetConstructionInfoToCurrentCondition();

            // Same ending as after company selection: save, raise _initializing, then reload the
            // screen.
            _viewModel.ChangeAttachFileAndSaveToXml();

            // 同工事情報を再取得し、画面再構築
            _initializing = true;
            LoadForm();
        }
        #endregion

        /// <summary>
        /// Disposes the component container when disposing, then lets the base form release its own
        /// resources.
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
        /// Creates and lays out every control and wires all event handlers this form uses. The
        /// sample texts, images and combo items set here are cleared or overwritten by LoadForm
        /// before the user can act on them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Excel5FileExportForm));
            this.uiButtonManual = new Button();
            this.label25 = new Label();
            this.uiLabelTitle = new Label();
            this.uiButtonClose = new Button();
            this.uiTextMainContractCompanyName = new TextBox();
            this.uiTextConstructionName = new TextBox();
            this.uiTextReportingCompany = new TextBox();
            this.uiLabelConstruction = new Label();
            this.uiLabelReportingCompany = new Label();
            this.uiLabelPrimeContractor = new Label();
            this.uiLabelBusinessType = new Label();
            this.uiLabelOutputFolder = new Label();
            this.uiButtonGenerate = new Button();
            this.uiTextOutputFolder = new TextBox();
            this.uiButtonSelectFolder = new Button();
            this.uiComboFirstCompanyName = new ComboBox();
            this.uiLabelFirstConstructor = new Label();
            this.uiLabelDateSeparator = new Label();
            this.uiComboEndDate = new ComboBox();
            this.uiComboUpperCompanyName = new ComboBox();
            this.uiLabelSendTo = new Label();
            this.uiComboStartDate = new ComboBox();
            this.uiLabelDate = new Label();
            this.uiLabelOutputType = new Label();
            this.uiLabelOutputName = new Label();
            this.uiLabelReporType = new Label();
            this.uiTextConstructionCompletionDate = new TextBox();
            this.label1 = new Label();
            this.uiTextConstructionStartingDate = new TextBox();
            this.uiLabelConstructionPeriod = new Label();
            this.uiLabelGuide05 = new Label();
            this.uiLabelGuide04 = new Label();
            this.uiLabelGuide02 = new Label();
            this.uiLabelGuide03 = new Label();
            this.uiLabelGuide01 = new Label();
            this.uiLabelNotNecessary2 = new Label();
            this.uiLabelNotNecessary1 = new Label();
            this.uiButtonTemplateGenerate = new Button();
            this.uiButtonSelectCompany = new Button();
            this.uiButtonSelectConstruction = new Button();
            this.uiPictureCcus = new PictureBox();
            this.uiLabelInstitution = new Label();
            this.uiPicturePosition = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCcus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPicturePosition)).BeginInit();
            this.SuspendLayout();
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonManual.FlatAppearance.BorderSize = 0;
            this.uiButtonManual.FlatStyle = FlatStyle.Flat;
            this.uiButtonManual.Font = new Font("MS UI Gothic", 12F);
            this.uiButtonManual.ForeColor = Color.White;
            this.uiButtonManual.Location = new Point(980, 8);
            this.uiButtonManual.Name = "uiButtonManual";
            this.uiButtonManual.Size = new Size(130, 40);
            this.uiButtonManual.TabIndex = 0;
            this.uiButtonManual.Text = "簡易マニュアル";
            this.uiButtonManual.UseVisualStyleBackColor = false;
            this.uiButtonManual.Click += new EventHandler(this.UiButtonManual_Click);
            // 
            // label25
            // 
            this.label25.BackColor = Color.FromArgb(0, 0, 153);
            this.label25.Enabled = false;
            this.label25.FlatStyle = FlatStyle.Flat;
            this.label25.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.label25.ForeColor = Color.FromArgb(0, 0, 153);
            this.label25.Location = new Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new Size(1235, 1);
            this.label25.TabIndex = 214;
            this.label25.UseMnemonic = false;
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.uiLabelTitle.ForeColor = Color.FromArgb(0, 0, 153);
            this.uiLabelTitle.Location = new Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new Size(280, 33);
            this.uiLabelTitle.TabIndex = 213;
            this.uiLabelTitle.Text = "Excel５号様式作成";
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonClose.FlatAppearance.BorderSize = 0;
            this.uiButtonClose.FlatStyle = FlatStyle.Flat;
            this.uiButtonClose.Font = new Font("MS UI Gothic", 15.75F);
            this.uiButtonClose.ForeColor = Color.White;
            this.uiButtonClose.Location = new Point(1120, 8);
            this.uiButtonClose.Name = "uiButtonClose";
            this.uiButtonClose.Size = new Size(130, 40);
            this.uiButtonClose.TabIndex = 1;
            this.uiButtonClose.Text = "戻る";
            this.uiButtonClose.UseVisualStyleBackColor = false;
            this.uiButtonClose.Click += new EventHandler(this.UiButtonClose_Click);
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextMainContractCompanyName.Location = new Point(230, 244);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new Size(390, 21);
            this.uiTextMainContractCompanyName.TabIndex = 218;
            this.uiTextMainContractCompanyName.TabStop = false;
            // 
            // uiTextConstructionName
            // 
            this.uiTextConstructionName.BackColor = Color.White;
            this.uiTextConstructionName.BorderStyle = BorderStyle.None;
            this.uiTextConstructionName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextConstructionName.Location = new Point(296, 156);
            this.uiTextConstructionName.Name = "uiTextConstructionName";
            this.uiTextConstructionName.ReadOnly = true;
            this.uiTextConstructionName.Size = new Size(390, 21);
            this.uiTextConstructionName.TabIndex = 217;
            this.uiTextConstructionName.TabStop = false;
            this.uiTextConstructionName.Text = "123456789012345 ○×橋";
            // 
            // uiTextReportingCompany
            // 
            this.uiTextReportingCompany.BackColor = Color.White;
            this.uiTextReportingCompany.BorderStyle = BorderStyle.None;
            this.uiTextReportingCompany.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextReportingCompany.Location = new Point(296, 116);
            this.uiTextReportingCompany.Name = "uiTextReportingCompany";
            this.uiTextReportingCompany.ReadOnly = true;
            this.uiTextReportingCompany.Size = new Size(390, 21);
            this.uiTextReportingCompany.TabIndex = 216;
            this.uiTextReportingCompany.TabStop = false;
            this.uiTextReportingCompany.Text = "1004567 000 あいうえお建設";
            // 
            // uiLabelConstruction
            // 
            this.uiLabelConstruction.AutoSize = true;
            this.uiLabelConstruction.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelConstruction.Location = new Point(69, 160);
            this.uiLabelConstruction.Name = "uiLabelConstruction";
            this.uiLabelConstruction.Size = new Size(73, 21);
            this.uiLabelConstruction.TabIndex = 226;
            this.uiLabelConstruction.Text = "工事名";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelReportingCompany.Location = new Point(69, 117);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new Size(115, 21);
            this.uiLabelReportingCompany.TabIndex = 225;
            this.uiLabelReportingCompany.Text = "報告元会社";
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelPrimeContractor.Location = new Point(69, 244);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 223;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelBusinessType
            // 
            this.uiLabelBusinessType.AutoSize = true;
            this.uiLabelBusinessType.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelBusinessType.Location = new Point(69, 74);
            this.uiLabelBusinessType.Name = "uiLabelBusinessType";
            this.uiLabelBusinessType.Size = new Size(94, 21);
            this.uiLabelBusinessType.TabIndex = 221;
            this.uiLabelBusinessType.Text = "業務種別";
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelOutputFolder.Location = new Point(69, 461);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 227;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = FlatStyle.Flat;
            this.uiButtonGenerate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiButtonGenerate.ForeColor = Color.White;
            this.uiButtonGenerate.Location = new Point(232, 588);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new Size(140, 37);
            this.uiButtonGenerate.TabIndex = 10;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BackColor = Color.White;
            this.uiTextOutputFolder.BorderStyle = BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextOutputFolder.Location = new Point(378, 458);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new Size(276, 28);
            this.uiTextOutputFolder.TabIndex = 9;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiButtonSelectFolder.ForeColor = Color.White;
            this.uiButtonSelectFolder.Location = new Point(232, 453);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new Size(140, 37);
            this.uiButtonSelectFolder.TabIndex = 8;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiComboFirstCompanyName
            // 
            this.uiComboFirstCompanyName.BackColor = Color.WhiteSmoke;
            this.uiComboFirstCompanyName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiComboFirstCompanyName.FlatStyle = FlatStyle.Flat;
            this.uiComboFirstCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiComboFirstCompanyName.FormattingEnabled = true;
            this.uiComboFirstCompanyName.IntegralHeight = false;
            this.uiComboFirstCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboFirstCompanyName.Location = new Point(230, 288);
            this.uiComboFirstCompanyName.Name = "uiComboFirstCompanyName";
            this.uiComboFirstCompanyName.Size = new Size(575, 29);
            this.uiComboFirstCompanyName.TabIndex = 4;
            this.uiComboFirstCompanyName.SelectedIndexChanged += new EventHandler(this.UiComboFirstCompanyName_SelectedIndexChanged);
            // 
            // uiLabelFirstConstructor
            // 
            this.uiLabelFirstConstructor.AutoSize = true;
            this.uiLabelFirstConstructor.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelFirstConstructor.Location = new Point(69, 288);
            this.uiLabelFirstConstructor.Name = "uiLabelFirstConstructor";
            this.uiLabelFirstConstructor.Size = new Size(94, 21);
            this.uiLabelFirstConstructor.TabIndex = 358;
            this.uiLabelFirstConstructor.Text = "一次会社";
            // 
            // uiLabelDateSeparator
            // 
            this.uiLabelDateSeparator.AutoSize = true;
            this.uiLabelDateSeparator.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelDateSeparator.Location = new Point(377, 418);
            this.uiLabelDateSeparator.Name = "uiLabelDateSeparator";
            this.uiLabelDateSeparator.Size = new Size(31, 21);
            this.uiLabelDateSeparator.TabIndex = 357;
            this.uiLabelDateSeparator.Text = "～";
            // 
            // uiComboEndDate
            // 
            this.uiComboEndDate.BackColor = Color.WhiteSmoke;
            this.uiComboEndDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiComboEndDate.FlatStyle = FlatStyle.Flat;
            this.uiComboEndDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiComboEndDate.FormattingEnabled = true;
            this.uiComboEndDate.IntegralHeight = false;
            this.uiComboEndDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboEndDate.Location = new Point(414, 415);
            this.uiComboEndDate.Name = "uiComboEndDate";
            this.uiComboEndDate.Size = new Size(142, 29);
            this.uiComboEndDate.TabIndex = 7;
            // 
            // uiComboUpperCompanyName
            // 
            this.uiComboUpperCompanyName.BackColor = Color.WhiteSmoke;
            this.uiComboUpperCompanyName.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiComboUpperCompanyName.FlatStyle = FlatStyle.Flat;
            this.uiComboUpperCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiComboUpperCompanyName.FormattingEnabled = true;
            this.uiComboUpperCompanyName.IntegralHeight = false;
            this.uiComboUpperCompanyName.Items.AddRange(new object[] {
            "3033333 000 いろはに建設株式会社",
            "4123456 000 株式会社ほへと工務店",
            "6025789 000 あの丘工業"});
            this.uiComboUpperCompanyName.Location = new Point(230, 330);
            this.uiComboUpperCompanyName.MaxDropDownItems = 5;
            this.uiComboUpperCompanyName.Name = "uiComboUpperCompanyName";
            this.uiComboUpperCompanyName.Size = new Size(575, 29);
            this.uiComboUpperCompanyName.TabIndex = 5;
            this.uiComboUpperCompanyName.SelectedIndexChanged += new EventHandler(this.UiComboUpperCompanyName_SelectedIndexChanged);
            // 
            // uiLabelSendTo
            // 
            this.uiLabelSendTo.AutoSize = true;
            this.uiLabelSendTo.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelSendTo.Location = new Point(69, 333);
            this.uiLabelSendTo.Name = "uiLabelSendTo";
            this.uiLabelSendTo.Size = new Size(73, 21);
            this.uiLabelSendTo.TabIndex = 356;
            this.uiLabelSendTo.Text = "提出先";
            // 
            // uiComboStartDate
            // 
            this.uiComboStartDate.BackColor = Color.WhiteSmoke;
            this.uiComboStartDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiComboStartDate.FlatStyle = FlatStyle.Flat;
            this.uiComboStartDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiComboStartDate.FormattingEnabled = true;
            this.uiComboStartDate.IntegralHeight = false;
            this.uiComboStartDate.Items.AddRange(new object[] {
            "いろはに建設株式会社",
            "株式会社ほへと工務店"});
            this.uiComboStartDate.Location = new Point(232, 415);
            this.uiComboStartDate.Name = "uiComboStartDate";
            this.uiComboStartDate.Size = new Size(139, 29);
            this.uiComboStartDate.TabIndex = 6;
            // 
            // uiLabelDate
            // 
            this.uiLabelDate.AutoSize = true;
            this.uiLabelDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelDate.Location = new Point(69, 418);
            this.uiLabelDate.Name = "uiLabelDate";
            this.uiLabelDate.Size = new Size(115, 21);
            this.uiLabelDate.TabIndex = 355;
            this.uiLabelDate.Text = "対象年月日";
            // 
            // uiLabelOutputType
            // 
            this.uiLabelOutputType.AutoSize = true;
            this.uiLabelOutputType.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelOutputType.Location = new Point(69, 375);
            this.uiLabelOutputType.Name = "uiLabelOutputType";
            this.uiLabelOutputType.Size = new Size(94, 21);
            this.uiLabelOutputType.TabIndex = 359;
            this.uiLabelOutputType.Text = "作成種別";
            // 
            // uiLabelOutputName
            // 
            this.uiLabelOutputName.AutoSize = true;
            this.uiLabelOutputName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelOutputName.Location = new Point(229, 375);
            this.uiLabelOutputName.Name = "uiLabelOutputName";
            this.uiLabelOutputName.Size = new Size(226, 21);
            this.uiLabelOutputName.TabIndex = 360;
            this.uiLabelOutputName.Text = "事務受託入力様式Excel";
            // 
            // uiLabelReporType
            // 
            this.uiLabelReporType.AutoSize = true;
            this.uiLabelReporType.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelReporType.Location = new Point(226, 74);
            this.uiLabelReporType.Name = "uiLabelReporType";
            this.uiLabelReporType.Size = new Size(243, 21);
            this.uiLabelReporType.TabIndex = 361;
            this.uiLabelReporType.Text = "提出用 Excel5号様式作成";
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.BackColor = Color.White;
            this.uiTextConstructionCompletionDate.BorderStyle = BorderStyle.None;
            this.uiTextConstructionCompletionDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextConstructionCompletionDate.Location = new Point(411, 202);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new Size(139, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 363;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2018/01/21";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.label1.Location = new Point(374, 202);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 21);
            this.label1.TabIndex = 365;
            this.label1.Text = "～";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiTextConstructionStartingDate.Location = new Point(230, 202);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new Size(139, 21);
            this.uiTextConstructionStartingDate.TabIndex = 362;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2018/01/21";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelConstructionPeriod.Location = new Point(69, 202);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 364;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // uiLabelGuide05
            // 
            this.uiLabelGuide05.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide05.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide05.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelGuide05.Location = new Point(381, 596);
            this.uiLabelGuide05.Name = "uiLabelGuide05";
            this.uiLabelGuide05.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide05.Size = new Size(232, 24);
            this.uiLabelGuide05.TabIndex = 370;
            this.uiLabelGuide05.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide05.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide05.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide04.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelGuide04.Location = new Point(659, 458);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new Size(304, 24);
            this.uiLabelGuide04.TabIndex = 369;
            this.uiLabelGuide04.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide04.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelGuide02.Location = new Point(587, 310);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new Size(388, 24);
            this.uiLabelGuide02.TabIndex = 368;
            this.uiLabelGuide02.Text = "提出先が複数存在する場合に選択することができます。";
            this.uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelGuide03.Location = new Point(561, 410);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new Size(414, 40);
            this.uiLabelGuide03.TabIndex = 367;
            this.uiLabelGuide03.Text = "就労報告期間を選択します。\r\n年月を変更することにより、複数月の情報を作成できます。";
            this.uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = Color.FromArgb(255, 255, 192);
            this.uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelGuide01.Location = new Point(482, 71);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new Size(280, 24);
            this.uiLabelGuide01.TabIndex = 366;
            this.uiLabelGuide01.Text = "作成するファイルの種類を表示します。";
            this.uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelNotNecessary2
            // 
            this.uiLabelNotNecessary2.AutoSize = true;
            this.uiLabelNotNecessary2.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelNotNecessary2.Location = new Point(1138, 330);
            this.uiLabelNotNecessary2.Name = "uiLabelNotNecessary2";
            this.uiLabelNotNecessary2.Size = new Size(116, 21);
            this.uiLabelNotNecessary2.TabIndex = 418;
            this.uiLabelNotNecessary2.Text = "（選択不要）";
            this.uiLabelNotNecessary2.Visible = false;
            // 
            // uiLabelNotNecessary1
            // 
            this.uiLabelNotNecessary1.AutoSize = true;
            this.uiLabelNotNecessary1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelNotNecessary1.Location = new Point(1138, 295);
            this.uiLabelNotNecessary1.Name = "uiLabelNotNecessary1";
            this.uiLabelNotNecessary1.Size = new Size(116, 21);
            this.uiLabelNotNecessary1.TabIndex = 417;
            this.uiLabelNotNecessary1.Text = "（選択不要）";
            this.uiLabelNotNecessary1.Visible = false;
            // 
            // uiButtonTemplateGenerate
            // 
            this.uiButtonTemplateGenerate.BackColor = Color.FromArgb(0, 0, 153);
            this.uiButtonTemplateGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonTemplateGenerate.FlatStyle = FlatStyle.Flat;
            this.uiButtonTemplateGenerate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiButtonTemplateGenerate.ForeColor = Color.White;
            this.uiButtonTemplateGenerate.Location = new Point(750, 8);
            this.uiButtonTemplateGenerate.Name = "uiButtonTemplateGenerate";
            this.uiButtonTemplateGenerate.Size = new Size(213, 40);
            this.uiButtonTemplateGenerate.TabIndex = 11;
            this.uiButtonTemplateGenerate.Text = "空のファイルを作成する";
            this.uiButtonTemplateGenerate.UseVisualStyleBackColor = false;
            this.uiButtonTemplateGenerate.Click += new EventHandler(this.UiButtonTemplateGenerate_Click);
            // 
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.BackColor = Color.Gainsboro;
            this.uiButtonSelectCompany.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectCompany.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiButtonSelectCompany.ForeColor = Color.Black;
            this.uiButtonSelectCompany.Location = new Point(817, 114);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new Size(60, 25);
            this.uiButtonSelectCompany.TabIndex = 2;
            this.uiButtonSelectCompany.Text = "選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = false;
            this.uiButtonSelectCompany.Click += new EventHandler(this.UiButtonSelectCompany_Click);
            // 
            // uiButtonSelectConstruction
            // 
            this.uiButtonSelectConstruction.BackColor = Color.Gainsboro;
            this.uiButtonSelectConstruction.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectConstruction.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiButtonSelectConstruction.ForeColor = Color.Black;
            this.uiButtonSelectConstruction.Location = new Point(817, 153);
            this.uiButtonSelectConstruction.Name = "uiButtonSelectConstruction";
            this.uiButtonSelectConstruction.Size = new Size(60, 25);
            this.uiButtonSelectConstruction.TabIndex = 3;
            this.uiButtonSelectConstruction.Text = "選択";
            this.uiButtonSelectConstruction.UseVisualStyleBackColor = false;
            this.uiButtonSelectConstruction.Click += new EventHandler(this.UiButtonSelectConstruction_Click);
            // 
            // uiPictureCcus
            // 
            this.uiPictureCcus.BackgroundImageLayout = ImageLayout.None;
            this.uiPictureCcus.Image = Properties.Resources.ccus;
            this.uiPictureCcus.Location = new Point(230, 156);
            this.uiPictureCcus.Name = "uiPictureCcus";
            this.uiPictureCcus.Size = new Size(24, 24);
            this.uiPictureCcus.SizeMode = PictureBoxSizeMode.StretchImage;
            this.uiPictureCcus.TabIndex = 1004;
            this.uiPictureCcus.TabStop = false;
            // 
            // uiLabelInstitution
            // 
            this.uiLabelInstitution.BackColor = Color.HotPink;
            this.uiLabelInstitution.FlatStyle = FlatStyle.Flat;
            this.uiLabelInstitution.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.uiLabelInstitution.ForeColor = Color.White;
            this.uiLabelInstitution.Location = new Point(260, 152);
            this.uiLabelInstitution.Name = "uiLabelInstitution";
            this.uiLabelInstitution.Size = new Size(30, 30);
            this.uiLabelInstitution.TabIndex = 1003;
            this.uiLabelInstitution.Text = "証";
            this.uiLabelInstitution.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // uiPicturePosition
            // 
            this.uiPicturePosition.BackgroundImageLayout = ImageLayout.None;
            this.uiPicturePosition.Image = Properties.Resources.prime;
            this.uiPicturePosition.Location = new Point(260, 111);
            this.uiPicturePosition.Name = "uiPicturePosition";
            this.uiPicturePosition.Size = new Size(30, 30);
            this.uiPicturePosition.SizeMode = PictureBoxSizeMode.StretchImage;
            this.uiPicturePosition.TabIndex = 1005;
            this.uiPicturePosition.TabStop = false;
            // 
            // Excel5FileExportForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1264, 661);
            this.Controls.Add(this.uiPicturePosition);
            this.Controls.Add(this.uiPictureCcus);
            this.Controls.Add(this.uiLabelInstitution);
            this.Controls.Add(this.uiButtonSelectConstruction);
            this.Controls.Add(this.uiButtonSelectCompany);
            this.Controls.Add(this.uiButtonTemplateGenerate);
            this.Controls.Add(this.uiLabelNotNecessary2);
            this.Controls.Add(this.uiLabelNotNecessary1);
            this.Controls.Add(this.uiLabelGuide05);
            this.Controls.Add(this.uiLabelGuide04);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiLabelReporType);
            this.Controls.Add(this.uiLabelOutputName);
            this.Controls.Add(this.uiLabelOutputType);
            this.Controls.Add(this.uiComboFirstCompanyName);
            this.Controls.Add(this.uiLabelFirstConstructor);
            this.Controls.Add(this.uiLabelDateSeparator);
            this.Controls.Add(this.uiComboEndDate);
            this.Controls.Add(this.uiComboUpperCompanyName);
            this.Controls.Add(this.uiLabelSendTo);
            this.Controls.Add(this.uiComboStartDate);
            this.Controls.Add(this.uiLabelDate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.uiTextConstructionName);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiLabelConstruction);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Controls.Add(this.uiLabelBusinessType);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.Name = "Excel5FileExportForm";
            this.Text = "就労報告書作成ツール - Excel5号様式作成【1004567 000 あいうえお建設】";
            this.FormClosing += new FormClosingEventHandler(this.Excel5FileExportForm_FormClosing);
            this.Load += new EventHandler(this.Excel5FileExportForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiPictureCcus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPicturePosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
