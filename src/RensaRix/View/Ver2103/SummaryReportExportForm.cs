/*
 * Lets the user export a report as Excel or PDF for the construction and prime contractor held in
 * the view model's CurrentCondition. Load fills the read-only fields, the output-type combo and a
 * saved folder; Generate checks the input, asks for confirmation if needed, saves the current
 * state and starts the view model's output. The view model reports back through DelegatedEvent
 * with numeric codes: 101 opens a wait dialog; 1, 3006 and 3009 close it and show the outcome.
 * Closing goes through FormClosing: the first attempt is cancelled and handed to FormHandling, and
 * after that the flag lets the close go through.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RensaRix.Common;
using RensaRix.View.Helper;
using RensaRix.ViewModel;
using RensaRix.ViewModel.Ver2103;
using NLog;
using BrisaTra;
using Thread = System.Threading.Thread;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace RensaRix.View.Ver2103
{
    public class SummaryReportExportForm : Ver2207.SizableBaseForm
    {
        #region フィールド

        /// <summary>
        /// Keys are the combo keys that GetConstructionInformationOnLoad adds and ViewToViewModel
        /// reads back into the view model's OutputType; values are the texts shown in the combo.
        /// </summary>
        public static readonly Dictionary<string, string> OutputTypeDefault = new Dictionary<string, string>() {
            { "excel", "掛金充当実績総括表\u3000EXCEL"},
            { "pdf", "掛金充当実績総括表\u3000PDF" },
        };
        //"作成種別" 置き換えテキスト
        private const string MessageReplaceDestinationCcusCompanyId = "元請会社の事業者ID";
        /// <summary>
        /// Each of these texts replaces %1 in message C0056 in ViewToViewModel, one per
        /// missing-data result from CheckOutputContents.
        /// </summary>
        private const string MessageReplaceDestinationSiteId = "工事情報の現場ID";
        private const string MessageReplaceDestinationOwnerOrContractor = "工事の発注者または受注者";
        private const string MessageReplaceDestinationAdditionalInformation = "工事情報（追加情報）の住所２まで";
        //ログ出力宣言
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        // 簡易マニュアル表示フラグ
        private bool _guideFlag;
        // 画面表示ViewModel
        private readonly SummaryReportExportFormViewModel _viewModel;
        //フォームを閉じるかどうか
        private bool _canCloseForm = false;

        //作成種別
        private ComboBoxHelper _comboOutputType = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SummaryReportExportForm
        /// </summary>
        public SummaryReportExportForm()
        {
            InitializeComponent();
            CancelFirstFlag();
            // The view model must exist before InitializeDelegatedAction subscribes to its event
            // and before Load reads CurrentCondition from it.
            _viewModel = new SummaryReportExportFormViewModel();

            //ViewModelからの委譲イベント初期化
            InitializeDelegatedAction();
        }

        #endregion コンストラクタ end

        #region フォームメソッド

        /// <summary>
        /// フォームのロード時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SummaryReportExportForm_Load(object sender, EventArgs e)
        {

            NLogger.Info("-> SummaryReportExportForm.SummaryReportExportForm_Load ");

            // フォームロード時処理
            this.LoadForm();
        }

        /// <summary>
        /// フォーム閉じる時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SummaryReportExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            NLogger.Info("-> SummaryReportExportForm.SummaryReportExportForm_FormClosing ");

            // A close is let through only after CloseForm has set the flag; otherwise it is
            // cancelled and sent through CloseForm, so closing always passes through FormHandling.
            if (_canCloseForm)
            {
                return;
            }
            e.Cancel = true;
            //フォームを閉じる処理
            CloseForm();
        }

        /// <summary>
        /// 「戻る」ボタンクリック時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SummaryReportExportForm.UiButtonClose_Click ");
            //フォームを閉じる
            this.Close();
        }

        /// <summary>
        /// 「フォルダー選択」ボタンクリック時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {

            NLogger.Info("-> SummaryReportExportForm.UiButtonSelectFolder_Click ");

            // フォルダー選択
            this.SelectFolder();
        }

        /// <summary>
        /// 「簡易マニュアル」ボタンクリック時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SummaryReportExportForm.UiButtonManual_Click ");
            //簡易マニュアル表示非表示
            this.SwitchGuideLabel();
        }

        /// <summary>
        /// 「作成する」ボタンクリック時処理を実行します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> SummaryReportExportForm.UiButtonGenerate_Click ");
            // ファイル作成処理
            this.GenerateFile();
        }
        #endregion フォームメソッド end

        #region 画面メソッド

        #region 委譲

        /// <summary>
        /// ViewModelの委譲をフォームのアクションに関連づけます
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Without this subscription no completion, wait-dialog or error callbacks reach
                // the form.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, then the exception is rethrown so the
                // constructor fails rather than building a form that receives no callbacks.
                NLogger.Error(ex.Message);
                NLogger.Error(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// ViewModelの委譲時のイベント処理を実行します
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            // Codes not listed here are ignored.
            switch (e.DelegateNumber)
            {
                // Invoke is synchronous, so the folder is opened only after the user dismisses the
                // I0001 box; Process.Start on a folder path opens it in the shell.
                case 1: //作成完了
                    CommonTools.CloseWaitDialog();
                    this.Invoke(new MethodInvoker(delegate
                    {
                        ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                    }));
                    System.Diagnostics.Process.Start(uiTextOutputFolder.Text);
                    break;
                case 101: // 待機画面表示
                    // The wait dialog is started from a background thread; OpenWaitDialog then
                    // marshals back to the UI thread through Invoke. IsBackground stops this
                    // thread from keeping the process alive.
                    var OpenWaitDialog = new Thread(new ThreadStart(() =>
                    {
                        this.OpenWaitDialog("Excel/PDFを保存しています...");
                    }));
                    OpenWaitDialog.IsBackground = true;
                    OpenWaitDialog.Start();
                    break;
                
                // Both 3006 and 3009 pass DelegateString on; ShowOutputMessage picks warning or
                // error from that string, not from the case number.
                case 3006:
                    CommonTools.CloseWaitDialog();
                    ShowOutputMessage(e.DelegateString);
                    break;
                case 3009:
                    CommonTools.CloseWaitDialog();
                    ShowOutputMessage(e.DelegateString);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// フォームロード時の処理
        /// </summary>
        private void LoadForm()
        {

            // フォームコントロールの初期設定
            this.InitializeFormControls();

            // 画面表示対象データの取得
            this.GetConstructionInformationOnLoad();

            _comboOutputType.SetSelectedRow("");

        }

        /// <summary>
        /// フォームコントロールの初期設定
        /// </summary>
        private void InitializeFormControls()
        {
            //タイトル表示
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("掛金充当実績総括表作成", true);

            //作成種別
            _comboOutputType = new ComboBoxHelper(uiComboOutputType);

            //ファイル保存先
            this.uiTextOutputFolder.Text = "";
            // フォルダーパスの取得
            string folderPath = _viewModel.CurrentCondition.OutputDirPath;
            // A saved folder is reused only if it still exists; otherwise the box stays empty, and
            // ViewToViewModel will report W0099 on Generate.
            if (!Directory.Exists(folderPath))
            {
                folderPath = "";
            }
            this.uiTextOutputFolder.Text = folderPath;

        }

        /// <summary>
        /// 画面表示対象データの取得 ※ロード時
        /// </summary>
        private void GetConstructionInformationOnLoad()
        {
            CurrentCondition currentCondition = _viewModel.CurrentCondition;

            //選択された下請会社の情報を格納する変数
            var contractorKyosaiKeiyakuCode = currentCondition.SelectedContractorKyosaiKeiyakuCode;
            var contractorBranchCode = currentCondition.SelectedContractorBranchCode;
            var contractorKyosaiKeiyakuName = currentCondition.SelectedContractorKyosaiKeiyakuName;
            var contractorCompanyNameAlias = currentCondition.SelectedContractorCompanyNameAlias;

            //選択された工事情報を格納する変数
            var constructionCode = string.IsNullOrEmpty(currentCondition.SelectedApplicationConstructionCode)
                                 ? currentCondition.SelectedConstructionCode
                                 : currentCondition.SelectedApplicationConstructionCode;
            // constructionCode above prefers SelectedApplicationConstructionCode and falls back to
            // SelectedConstructionCode only when that is null or empty.
            var constructionName = currentCondition.SelectedConstructionName;
            var constructionNameAlias = currentCondition.SelectedConstructionNameAlias;
            string showConstructionName = constructionName;
            if (!string.IsNullOrEmpty(constructionNameAlias))
            {
                //エイリアスがあれば表示に使用するが、データにはエイリアスを使用しない
                showConstructionName = constructionNameAlias;
            }

            // Example: code "123", name "Site", alias "" shows "123 Site"; with alias "S" it shows
            // "123 S".
            uiTextConstructionCodeAndConstructionName.Text = constructionCode + " " + showConstructionName;

            // The contract code is hyphenated first, then combined with branch, name and alias by
            // the shared helper.
            uiTextMainContractCompanyName.Text = ApplicationCommon.GetCompanyCodeAndName(
                ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphen(contractorKyosaiKeiyakuCode),
                contractorBranchCode, contractorKyosaiKeiyakuName, contractorCompanyNameAlias, true);

            //工事開始日
            var startingDate = currentCondition.SelectedConstructionStartingDate;
            //工事終了日
            var completionDate = currentCondition.SelectedConstructionCompletionDate;


            uiTextConstructionStartingDate.Text = SummaryReportExportFormViewModel.YmdStr2DateStr(startingDate);
            uiTextConstructionCompletionDate.Text = SummaryReportExportFormViewModel.YmdStr2DateStr(completionDate);

            //作成種別
            _comboOutputType.Clear();
            // Clearing first keeps repeated loads from duplicating rows; the keys must match those
            // in OutputTypeDefault.
            _comboOutputType.Add("excel", OutputTypeDefault["excel"]);
            _comboOutputType.Add("pdf", OutputTypeDefault["pdf"]);

            _comboOutputType.SetSelectedRow("excel");


        }


        /// <summary>
        /// フォルダー選択処理
        /// </summary>
        private void SelectFolder()
        {
            //FolderBrowserDialogクラスのインスタンスを作成
            FolderBrowserDialog fbd = new FolderBrowserDialog()
            {
                Description = "フォルダーを指定してください。",
                //ルートフォルダを指定する
                //デフォルトでDesktop
                RootFolder = Environment.SpecialFolder.Desktop,
                //ダイアログの左下に表示される「新しいフォルダーを作成する」
                //ボタンを表示する（Vista以降の場合のみ有効)
                ShowNewFolderButton = true
            };

            //ダイアログを表示する
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result changes the box; cancelling keeps the previous path.
                uiTextOutputFolder.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// 簡易マニュアル表示切替
        /// </summary>
        private void SwitchGuideLabel()
        {
            // One flag drives both the button caption and the visibility of all three guide
            // labels, so they always switch together.
            _guideFlag = !_guideFlag;

            if (_guideFlag)
            {
                uiButtonManual.Text = "マニュアル非表示";
            }
            else
            {
                uiButtonManual.Text = "簡易マニュアル";
            }

            this.uiLabelGuide01.Visible = _guideFlag;
            this.uiLabelGuide02.Visible = _guideFlag;
            this.uiLabelGuide03.Visible = _guideFlag;
        }


        /// <summary>
        /// Excel/PDF生成処理
        /// </summary>
        private void GenerateFile()
        {

            //画面をViewModelに渡す
            string messageId = ViewToViewModel();

            //メッセージ表示
            if (messageId != "")
            {
                // Messages starting with "W" only inform and stop generation; anything else,
                // including the C0056 text built in ViewToViewModel, is a yes/no question where No
                // aborts. The empty check above guarantees Substring has a first character.
                if (messageId.Substring(0, 1) == "W")
                {
                    // 警告確認メッセージ 
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(messageId);
                    return;
                }

                //処理継続確認
                if (ApplicationCommon.MessageBoxQuestionYesNo(this, messageId) == DialogResult.No)
                {
                    return;
                }
            }

            // Trimmed the same way as in ViewToViewModel, so both checks and the saved state use
            // the same path.
            string outputFolderPath = this.uiTextOutputFolder.Text.Trim();
            //確認：書込み権限
            if (!_viewModel.HasWritePermission(outputFolderPath))
            {
                // Generation stops here with no further message from this form.
                return;
            }

            //現在の状態を保存
            _viewModel.UpdateCurrentCondition(outputFolderPath);

            // Results come back asynchronously through CallBackDelegatedEvent rather than as a
            // return value.
            _viewModel.EventOutputFile();

        }

        #region 共用

        /// <summary>
        /// 待機画面 Open表示処理
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // When called from the background thread in case 101, the dialog is opened on the
            // form's UI thread; when already on it, it is opened directly.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate ()
                {
                    CommonTools.OpenWaitDialog(this, message);
                });
                return;
            }
            CommonTools.OpenWaitDialog(this, message);
        }


        /// <summary>
        /// View ⇒ ViewModel
        ///  入力チェックなどに影響する左下のを取得して反映させる（現在の状態を保存する前に実行すること）
        /// </summary>
        private string ViewToViewModel()
        {
            string messageId = "";

            // Problems are gathered in order, but only the first decides the message, so a folder
            // problem outranks any result from CheckOutputContents. Example: empty folder plus
            // missing site ID gives W0099.
            List<int> warningIds = new List<int>();

            //ファイル保存先
            string fileSavingDestination = this.uiTextOutputFolder.Text.Trim();
            //ファイル保存先
            _viewModel.FolderName = fileSavingDestination;
            // An empty path or one that does not exist both count as a missing folder.
            if (fileSavingDestination == "" || !Directory.Exists(fileSavingDestination))
            {
                warningIds.Add((int)SummaryReportExportFormViewModel.CheckResult.NotFoundWriteFolder);
            }

            //作成種別
            _viewModel.OutputType = _comboOutputType.GetSelectedKey();

            // 出力対象、ファイル形式 の確認
            int nIdOutput = _viewModel.CheckOutputContents();
            // None means CheckOutputContents found no problem; any other value is queued after the
            // folder check.
            if (nIdOutput != (int)SummaryReportExportFormViewModel.CheckResult.None)
            {
                warningIds.Add(nIdOutput);
            }


            if (warningIds.Count == 0)
            {
                //YesNoメッセージを表示するものなし
                return "";
            }

            // Most cases return a message ID. The C0056 cases return the message text itself, with
            // %1 replaced, and GenerateFile passes that on as a yes/no question.
            switch (warningIds[0])
            {
                case (int)SummaryReportExportFormViewModel.CheckResult.NotFoundWriteFolder:
                    messageId = "W0099";
                    break;
                //そのほか↓
                case (int)SummaryReportExportFormViewModel.CheckResult.RequiredApplicationIdNotExist:
                    // For example, RequiredApplicationIdNotExist puts the prime contractor's
                    // business-ID description in place of %1.
                    messageId = ApplicationCommon.GetMessageString("C0056")
                    .Replace("%1", MessageReplaceDestinationCcusCompanyId);
                    break;
                case (int)SummaryReportExportFormViewModel.CheckResult.RequiredApplicationSiteIdNotExist:
                    messageId = ApplicationCommon.GetMessageString("C0056")
                    .Replace("%1", MessageReplaceDestinationSiteId);
                    break;
                case (int)SummaryReportExportFormViewModel.CheckResult.RequiredConstructionBusinessOwnerNotExist:
                    messageId = ApplicationCommon.GetMessageString("C0056")
                     .Replace("%1", MessageReplaceDestinationOwnerOrContractor);
                    break;
                case (int)SummaryReportExportFormViewModel.CheckResult.RequiredConstructionAdditionalInfomationNotExist:
                    messageId = ApplicationCommon.GetMessageString("C0056")
                    .Replace("%1", MessageReplaceDestinationAdditionalInformation);
                    break;
                // Any other non-None code from CheckOutputContents maps to W0087.
                default:
                    messageId = "W0087";
                    break;
            }

            return messageId;
        }


        /// <summary>
        /// メッセージを表示します
        /// </summary>
        /// <param name="errorCode"></param>
        private void ShowOutputMessage(string errorCode)
        {
            // Only the exact string "3009" gives warning W0144; any other code, such as "3006",
            // shows error E0006. Invoke runs each box on the form's UI thread.
            if (errorCode == "3009")
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                }));

            }
            else {
                this.Invoke(new MethodInvoker(delegate
                {
                    ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0006");
                }));
            }
        }

        /// <summary>
        /// フォームを閉じる
        /// </summary>
        private void CloseForm()
        {
            // The flag is set before the close request so that the FormClosing it raises is not
            // cancelled again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        #endregion

        #endregion 画面メソッド end

        #region デザイナー

        private System.ComponentModel.IContainer components = null;
        private Label uiLabelPrimeContractor;
        private Label uiLabelConstructionCodeAndConstructionName;
        private Label uiTextOutputType;
        private ComboBox uiComboOutputType;
        private Button uiButtonSelectFolder;
        private Label uiLabelOutputFolder;
        private TextBox uiTextOutputFolder;
        private Button uiButtonGenerate;
        private Button uiButtonClose;
        private Label uiLabelTitle;
        private Label label25;
        private TextBox uiTextMainContractCompanyName;
        private TextBox uiTextConstructionStartingDate;
        private Label uiLabelConstructionPeriod;
        private Label label1;
        private TextBox uiTextConstructionCompletionDate;
        private Label uiLabelGuide01;
        private Label uiLabelGuide02;
        private Label uiLabelGuide03;
        private Label uiTextConstructionCodeAndConstructionName;
        private Button uiButtonManual;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only when disposing is true and the container exists;
            // base.Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummaryReportExportForm));
            this.uiLabelPrimeContractor = new Label();
            this.uiLabelConstructionCodeAndConstructionName = new Label();
            this.uiTextOutputType = new Label();
            this.uiComboOutputType = new ComboBox();
            this.uiButtonSelectFolder = new Button();
            this.uiLabelOutputFolder = new Label();
            this.uiTextOutputFolder = new TextBox();
            this.uiButtonGenerate = new Button();
            this.uiButtonClose = new Button();
            this.uiLabelTitle = new Label();
            this.label25 = new Label();
            this.uiTextMainContractCompanyName = new TextBox();
            this.uiTextConstructionStartingDate = new TextBox();
            this.uiLabelConstructionPeriod = new Label();
            this.label1 = new Label();
            this.uiTextConstructionCompletionDate = new TextBox();
            this.uiLabelGuide01 = new Label();
            this.uiLabelGuide02 = new Label();
            this.uiLabelGuide03 = new Label();
            this.uiTextConstructionCodeAndConstructionName = new Label();
            this.uiButtonManual = new Button();
            this.SuspendLayout();
            // 
            // uiLabelPrimeContractor
            // 
            this.uiLabelPrimeContractor.AutoSize = true;
            this.uiLabelPrimeContractor.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelPrimeContractor.Location = new Point(69, 127);
            this.uiLabelPrimeContractor.Name = "uiLabelPrimeContractor";
            this.uiLabelPrimeContractor.Size = new Size(94, 21);
            this.uiLabelPrimeContractor.TabIndex = 36;
            this.uiLabelPrimeContractor.Text = "元請会社";
            // 
            // uiLabelConstructionCodeAndConstructionName
            // 
            this.uiLabelConstructionCodeAndConstructionName.AutoSize = true;
            this.uiLabelConstructionCodeAndConstructionName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionCodeAndConstructionName.Location = new Point(69, 86);
            this.uiLabelConstructionCodeAndConstructionName.Name = "uiLabelConstructionCodeAndConstructionName";
            this.uiLabelConstructionCodeAndConstructionName.Size = new Size(73, 21);
            this.uiLabelConstructionCodeAndConstructionName.TabIndex = 40;
            this.uiLabelConstructionCodeAndConstructionName.Text = "工事名";
            // 
            // uiTextOutputType
            // 
            this.uiTextOutputType.AutoSize = true;
            this.uiTextOutputType.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputType.Location = new Point(69, 215);
            this.uiTextOutputType.Name = "uiTextOutputType";
            this.uiTextOutputType.Size = new Size(94, 21);
            this.uiTextOutputType.TabIndex = 48;
            this.uiTextOutputType.Text = "作成種別";
            // 
            // uiComboOutputType
            // 
            this.uiComboOutputType.AutoCompleteCustomSource.AddRange(new string[] {
            "就労報告作成ツール形式（Zipファイル）",
            "PDF/Excel形式"});
            this.uiComboOutputType.BackColor = Color.WhiteSmoke;
            this.uiComboOutputType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.uiComboOutputType.FlatStyle = FlatStyle.Flat;
            this.uiComboOutputType.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiComboOutputType.FormattingEnabled = true;
            this.uiComboOutputType.IntegralHeight = false;
            this.uiComboOutputType.Items.AddRange(new object[] {
            "就労報告作成ツール形式（Zipファイル）",
            "事務受託様式（２、４、５）、共済契約者別一覧 Excel",
            "事務受託様式（２、４、５）、共済契約者別一覧 PDF"});
            this.uiComboOutputType.Location = new Point(230, 212);
            this.uiComboOutputType.Name = "uiComboOutputType";
            this.uiComboOutputType.Size = new Size(575, 29);
            this.uiComboOutputType.TabIndex = 23;
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = Color.HotPink;
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = Color.White;
            this.uiButtonSelectFolder.Location = new Point(230, 253);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 26;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new Point(69, 260);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 51;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new Point(379, 257);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new Size(426, 28);
            this.uiTextOutputFolder.TabIndex = 27;
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = Color.HotPink;
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = FlatStyle.Flat;
            this.uiButtonGenerate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = Color.White;
            this.uiButtonGenerate.Location = new Point(230, 311);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new Size(139, 35);
            this.uiButtonGenerate.TabIndex = 28;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiButtonClose
            // 
            this.uiButtonClose.BackColor = Color.HotPink;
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
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new Font("MS UI Gothic", 24F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = Color.HotPink;
            this.uiLabelTitle.Location = new Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new Size(378, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "掛金充当実績総括表作成";
            // 
            // label25
            // 
            this.label25.BackColor = Color.HotPink;
            this.label25.Enabled = false;
            this.label25.FlatStyle = FlatStyle.Flat;
            this.label25.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new Size(1235, 1);
            this.label25.TabIndex = 210;
            this.label25.UseMnemonic = false;
            // 
            // uiTextMainContractCompanyName
            // 
            this.uiTextMainContractCompanyName.BackColor = Color.White;
            this.uiTextMainContractCompanyName.BorderStyle = BorderStyle.None;
            this.uiTextMainContractCompanyName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextMainContractCompanyName.Location = new Point(230, 127);
            this.uiTextMainContractCompanyName.Name = "uiTextMainContractCompanyName";
            this.uiTextMainContractCompanyName.ReadOnly = true;
            this.uiTextMainContractCompanyName.Size = new Size(575, 21);
            this.uiTextMainContractCompanyName.TabIndex = 15;
            this.uiTextMainContractCompanyName.TabStop = false;
            this.uiTextMainContractCompanyName.Text = "1000001 000 元請建設";
            // 
            // uiTextConstructionStartingDate
            // 
            this.uiTextConstructionStartingDate.BackColor = Color.White;
            this.uiTextConstructionStartingDate.BorderStyle = BorderStyle.None;
            this.uiTextConstructionStartingDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionStartingDate.Location = new Point(230, 171);
            this.uiTextConstructionStartingDate.Name = "uiTextConstructionStartingDate";
            this.uiTextConstructionStartingDate.ReadOnly = true;
            this.uiTextConstructionStartingDate.Size = new Size(139, 21);
            this.uiTextConstructionStartingDate.TabIndex = 16;
            this.uiTextConstructionStartingDate.TabStop = false;
            this.uiTextConstructionStartingDate.Text = "2021/01/21";
            // 
            // uiLabelConstructionPeriod
            // 
            this.uiLabelConstructionPeriod.AutoSize = true;
            this.uiLabelConstructionPeriod.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelConstructionPeriod.Location = new Point(69, 171);
            this.uiLabelConstructionPeriod.Name = "uiLabelConstructionPeriod";
            this.uiLabelConstructionPeriod.Size = new Size(94, 21);
            this.uiLabelConstructionPeriod.TabIndex = 345;
            this.uiLabelConstructionPeriod.Text = "工事期間";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(375, 171);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 21);
            this.label1.TabIndex = 347;
            this.label1.Text = "～";
            // 
            // uiTextConstructionCompletionDate
            // 
            this.uiTextConstructionCompletionDate.BackColor = Color.White;
            this.uiTextConstructionCompletionDate.BorderStyle = BorderStyle.None;
            this.uiTextConstructionCompletionDate.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCompletionDate.Location = new Point(412, 171);
            this.uiTextConstructionCompletionDate.Name = "uiTextConstructionCompletionDate";
            this.uiTextConstructionCompletionDate.ReadOnly = true;
            this.uiTextConstructionCompletionDate.Size = new Size(139, 21);
            this.uiTextConstructionCompletionDate.TabIndex = 17;
            this.uiTextConstructionCompletionDate.TabStop = false;
            this.uiTextConstructionCompletionDate.Text = "2021/01/21";
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new Point(813, 213);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new Size(304, 24);
            this.uiLabelGuide01.TabIndex = 355;
            this.uiLabelGuide01.Text = "作成するファイルの形式を選択します。";
            this.uiLabelGuide01.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new Point(813, 260);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new Size(304, 24);
            this.uiLabelGuide02.TabIndex = 357;
            this.uiLabelGuide02.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide02.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new Font("ＭＳ Ｐゴシック", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new Point(379, 318);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new Size(232, 24);
            this.uiLabelGuide03.TabIndex = 358;
            this.uiLabelGuide03.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide03.TextAlign = ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiTextConstructionCodeAndConstructionName
            // 
            this.uiTextConstructionCodeAndConstructionName.AutoSize = true;
            this.uiTextConstructionCodeAndConstructionName.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.uiTextConstructionCodeAndConstructionName.Location = new Point(226, 86);
            this.uiTextConstructionCodeAndConstructionName.Name = "uiTextConstructionCodeAndConstructionName";
            this.uiTextConstructionCodeAndConstructionName.Size = new Size(402, 21);
            this.uiTextConstructionCodeAndConstructionName.TabIndex = 11;
            this.uiTextConstructionCodeAndConstructionName.Text = "10000000000000000001\u3000横浜ビル建設工事";
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = Color.HotPink;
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
            // SummaryReportExportForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(1264, 661);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiTextConstructionCodeAndConstructionName);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiTextConstructionCompletionDate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uiTextConstructionStartingDate);
            this.Controls.Add(this.uiLabelConstructionPeriod);
            this.Controls.Add(this.uiTextMainContractCompanyName);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiComboOutputType);
            this.Controls.Add(this.uiTextOutputType);
            this.Controls.Add(this.uiLabelConstructionCodeAndConstructionName);
            this.Controls.Add(this.uiLabelPrimeContractor);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SummaryReportExportForm";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "就労報告書作成ツール - 掛金充当実績総括表作成";
            this.FormClosing += new FormClosingEventHandler(this.SummaryReportExportForm_FormClosing);
            this.Load += new EventHandler(this.SummaryReportExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
