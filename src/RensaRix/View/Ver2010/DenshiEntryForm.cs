/*
 * Lets the user produce an electronic-application usage form as PDF or Excel for a chosen
 * reporting company and output folder. On load, the company comes from the CurrentCondition
 * singleton, and the user can replace it through a modal company picker. The output folder
 * defaults to the saved path, or to the desktop if that path is missing. The generate button
 * validates the screen, copies the company fields, output type and folder into the view model's
 * Map, and asks the view model to produce the file. The view model reports back through
 * DelegatedEvent with numeric codes, which this form turns into a wait dialog, messages, an
 * operation log entry and opening the folder. A close request is cancelled in FormClosing until
 * _canCloseForm is set, and is rerouted through CloseForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrisaTra;
using RensaRix.Common;
using RensaRix.Define;
using RensaRix.ViewModel;
using RensaRix.View.Ver2207;
using RensaRix.View.Helper;
using NLog;
using System.IO;
using System.Threading;

namespace RensaRix.View.Ver2010
{
    /// <summary>
    /// 電子申請利用申込書作成画面
    /// </summary>
    public class DenshiEntryForm : SizableBaseForm
    {
        // プロパティ
        public HashMap Map { get; set; }

        // フィールド
        private bool _canCloseForm;
        /// <summary>
        /// Company fields of the reporting company. ClearValues starts them as empty strings;
        /// ShowConstructionInformation or the company picker fills them; ViewToViewModel copies
        /// them into the view model's Map.
        /// </summary>
        private string kyosaiKeiyakuCode { get; set; }
        private string branchCode { get; set; }
        private string kyosaiKeiyakuName { get; set; }
        private string companyNameAlias { get; set; }
        private string corporateNumber { get; set; }
        private string branchBusinessCode { get; set; }

        /// <summary>
        /// Output type keys mapped to combo box labels. LoadForm reads the "pdf" and "excel"
        /// entries by indexer, so removing either key throws KeyNotFoundException on load. The keys
        /// are what ViewToViewModel stores as OutputFileType and what AddOperationLog compares
        /// against.
        /// </summary>
        public static Dictionary<string, string> OutputTypeDefault = new Dictionary<string, string>
        {
            ["pdf"] = "PDF形式",
            ["excel"] = "EXCEL形式",
        };

        /// <summary>
        /// Class logger; each event handler writes an entry trace line when it starts.
        /// </summary>
        private static readonly Logger NLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// 電子申請利用申込書作成画面 コンストラクタ
        /// </summary>
        public DenshiEntryForm()
        {
            // Controls must exist before anything touches them. The view model is created here
            // because _viewModel is readonly and can only be assigned in the constructor.
            InitializeComponent();
            Map = new HashMap();
            _viewModel = new DenshiEntryFormViewModel();
            ClearValues();
            CancelFirstFlag();
            // Subscribing last means view model callbacks reach a form whose fields are already
            // set. Screen values themselves are filled later, in the Load handler.
            InitializeDelegatedAction();
        }

        /// <summary>
        /// Form が閉じられる前に発生するイベント
        /// </summary>
        /// <param name="sender">イベントの発生源を示すオブジェクト</param>
        /// <param name="e">イベント データを格納している System.ComponentModel.CancelEventArgs</param>
        private void DenshiEntryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.DenshiEntryForm_FormClosing ");
            // True only once CloseForm has run. Any earlier close attempt, including the window's
            // close box and the back button's Close(), is cancelled and handed to CloseForm
            // instead.
            if (_canCloseForm)
            {
                // 通常閉じ
                return;
            }
            // 通常終了以外の場合は戻るボタンと同じ処理
            e.Cancel = true;
            CloseForm();
        }

        /// <summary>
        /// 処理完了後のデリゲート処理を呼び出します
        /// </summary>
        private void InitializeDelegatedAction()
        {
            try
            {
                // Without this subscription, the codes the view model raises after EventOutputFile
                // would never reach CallBackDelegatedEvent, so no wait dialog or result message
                // would appear.
                _viewModel.DelegatedEvent += CallBackDelegatedEvent;
            }
            catch (Exception ex)
            {
                // The exception is only echoed to the console and rethrown, so a failure here
                // still aborts construction.
                Console.WriteLine(ex);
                throw;
            }
        }

        /// <summary>
        /// デリゲート処理：   処理番号を指定してメソッドを呼び出します
        /// </summary>
        /// <param name="e"></param>
        private void CallBackDelegatedEvent(BaseViewModel.MyEventArgs e)
        {
            int delegateNumber = e.DelegateNumber;
            // Codes up to 11 and codes above 11 take separate branches. In the low range only 1
            // acts, and in the high range only 109, 110 and 3009 act. Example: code 5 enters the
            // first branch and does nothing; code 200 reaches the switch and matches no case.
            if (delegateNumber <= 11)
            {
                if (delegateNumber == 1)
                {
                    // The dialog is opened from a background thread that marshals onto the UI
                    // thread, so the code raising the event is not held until the dialog opens.
                    // IsBackground keeps this thread from holding the process open.
                    Thread thread = new Thread(() => OpenWaitDialog(1));
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            else
            {
                switch (delegateNumber)
                {
                    // Failure path: closes the wait dialog opened for code 1, then shows the E0025
                    // error.
                    case 109:
                        {
                            CommonTools.CloseWaitDialog();
                            ShowOutputMessage(e.DelegateString);
                            break;
                        }
                    // Success path, in order: log the operation for the chosen output type, close
                    // the wait dialog, show I0001, then open the output folder text box's path.
                    // Invoke waits and the message box is modal, so the folder opens only after
                    // the user dismisses the message.
                    case 110:
                        {
                            //操作ログ
                            Invoke((MethodInvoker)AddOperationLog);
                            CommonTools.CloseWaitDialog();
                            Invoke((MethodInvoker)delegate
                            {
                                ApplicationCommon.MessageBoxInfoOkOnlyWithMessageId(this, "I0001");
                            });
                            //フォルダを開く
                            System.Diagnostics.Process.Start(uiTextOutputFolder.Text);
                            break;
                        }
                    // Shows warning W0144 on the UI thread; this path does not close the wait
                    // dialog.
                    case 3009:
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, "W0144");
                            });
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// クリア
        /// </summary>
        private void ClearValues()
        {
            kyosaiKeiyakuCode = "";
            branchCode = "";
            kyosaiKeiyakuName = "";
            companyNameAlias = "";
            corporateNumber = "";
            branchBusinessCode = "";
        }

        /// <summary>
        /// 画面初期化処理、必要なパラメーターを全て設定
        /// </summary>
        private void LoadForm()
        {
            // The window title is built by the view model from the reporting company and the
            // screen name, replacing the designer title.
            Text = _viewModel.GetReportingCompanyInformationWithScreenTitle("電子申請利用申込書作成", true);

            // Company fields are loaded before the combo box and folder are set up.
            ShowConstructionInformation();

            // 出力形式コンボボックス列挙
            _comboOutputType = new ComboBoxHelper(uiComboOutputType);
            // The keys are the internal values and the labels come from OutputTypeDefault.
            _comboOutputType.Add("pdf", OutputTypeDefault["pdf"]);
            _comboOutputType.Add("excel", OutputTypeDefault["excel"]);

            // PDF is preselected, so GetSelectedKey in ViewToViewModel returns a key unless the
            // selection is cleared.
            string comboDefaultValue = "pdf";
            _comboOutputType.SetSelectedRow(comboDefaultValue);

            uiTextOutputFolder.Text = "";
            string folder = _viewModel.CurrentCondition.OutputDirPath;
            // Directory.Exists is false for a null, empty or missing path. So a saved folder that
            // has since been removed falls back to the user's Desktop path.
            if (!Directory.Exists(folder))
            {
                folder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
            uiTextOutputFolder.Text = folder;
        }

        /// <summary>
        /// 申請会社情報を画面表示する
        /// </summary>
        private void ShowConstructionInformation()
        {
            // Reads the shared CurrentCondition singleton, so the screen opens with whatever
            // reporting company the application currently holds.
            var currentCondition = CurrentCondition.GetInstance();

            kyosaiKeiyakuCode = currentCondition.ReportingCompanyKyosaiKeiyakuCode;
            branchCode = currentCondition.ReportingCompanyBranchCode;
            kyosaiKeiyakuName = currentCondition.ReportingCompanyKyosaiKeiyakuName;
            companyNameAlias = currentCondition.ReportingCompanyCompanyNameAlias;
            corporateNumber = currentCondition.ReportingCompanyCorporateNumber;
            branchBusinessCode = currentCondition.ReportingCompanyBranchBusinessCode;

            // The contract code text is formatted from the code and the corporate number, then
            // combined with the branch and names into one read-only display line.
            // SelectCompanyButton_Click repeats these two calls.
            string kyosaiKeiyakuCodeWithHyphenOrMikanyu = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber);
            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuCodeWithHyphenOrMikanyu, branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, branchBusinessCode, true, false);
        }

        /// <summary>
        /// 画面を閉じる。
        /// _canCloseForm を True にしてから、スタック最上位の画面を閉じる。
        /// </summary>
        private void CloseForm()
        {
            // The flag is set first. If closing the top stacked form closes this form, FormClosing
            // then lets it through instead of cancelling and calling CloseForm again.
            _canCloseForm = true;
            FormHandling.GetInstance().CloseStackedTopForm();
        }

        /// <summary>
        /// 簡易マニュアルボタン
        /// </summary>
        private void UiButtonManual_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.UiButtonManual_Click ");
            SwitchGuideLabel();
        }

        /// <summary>
        /// ガイドラベルの表示・非表示を切り替える
        /// </summary>
        private void SwitchGuideLabel()
        {
            // Starts false, matching the designer, where all four guide labels are hidden. Each
            // click flips the flag, the button caption and the labels' visibility together.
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
        }

        /// <summary>
        /// 会社選択ボタン
        /// </summary>
        private void SelectCompanyButton_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.SelectCompanyButton_Click ");
            // The picker writes its result into the HashMap passed under HashMapForCondition.
            // ShowDialog blocks, so the map is filled by the time the lines below read it.
            var picker = new CompanySelectForm();
            HashMap hashMapForCondition = new HashMap();
            picker.Map.Put("HashMapForCondition", hashMapForCondition);
            // Opens the picker at this form's position.
            picker.Location = Location;
            picker.ShowDialog();

            var s = hashMapForCondition.Get("kyosai_keiyaku_code");
            // An empty contract code from the picker leaves the current company and its display
            // unchanged.
            if (s == "")
            {
                return;
            }

            kyosaiKeiyakuCode = s;
            // These keys match the ones ViewToViewModel writes to the view model's Map.
            branchCode = hashMapForCondition.Get("branch_code");
            kyosaiKeiyakuName = hashMapForCondition.Get("kyosai_keiyaku_name");
            companyNameAlias = hashMapForCondition.Get("company_name_alias");
            corporateNumber = hashMapForCondition.Get("corporate_number");
            branchBusinessCode = hashMapForCondition.Get("branch_business_code");

            string kyosaiKeiyakuCodeWithHyphenOrMikanyu = ApplicationCommon.GetKyosaiKeiyakuCodeWithHyphenOrMikanyu(kyosaiKeiyakuCode, corporateNumber);
            uiTextReportingCompany.Text = ApplicationCommon.GetCompanyCodeAndName(kyosaiKeiyakuCodeWithHyphenOrMikanyu, branchCode, kyosaiKeiyakuName, companyNameAlias, corporateNumber, branchBusinessCode, true, false);
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        private void UiButtonClose_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.UiButtonClose_Click ");
            // Close raises FormClosing, which cancels it and routes the request through CloseForm.
            Close();
        }

        /// <summary>
        /// フォルダ選択ボタン
        /// </summary>
        private void UiButtonSelectFolder_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.UiButtonSelectFolder_Click ");
            SelectFolder();
        }

        /// <summary>
        /// フォルダ選択
        /// </summary>
        private void SelectFolder()
        {
            var dialog = new FolderBrowserDialog
            {
                Description = "フォルダーを指定してください。",
                RootFolder = Environment.SpecialFolder.Desktop,
                ShowNewFolderButton = true
            };
            // The text box changes only on OK; cancelling keeps the current path.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                uiTextOutputFolder.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// 電子申請利用申込書作成画面Load
        /// </summary>
        private void DenshiEntryForm_Load(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.DenshiEntryForm_Load ");
            LoadForm();
        }

        /// <summary>
        /// 作成するボタンを押下処理
        /// </summary>
        private void UiButtonGenerate_Click(object sender, EventArgs e)
        {
            NLogger.Info("-> DenshiEntryForm.UiButtonGenerate_Click ");
            GenerateFile();
        }

        private void GenerateFile()
        {
            // A non-empty result is a warning message id, and in that case nothing is sent to the
            // view model.
            string errMsgW = ViewToViewModel();
            if (!"".Equals(errMsgW))
            {
                ApplicationCommon.MessageBoxWarningOkOnlyWithMessageId(this, errMsgW);
                return;
            }

            // 固有設定（出力ディレクトリ等）を更新する。
            string outputDir = uiTextOutputFolder.Text.Trim();
            // The folder is stored before the permission check, so it is saved even when writing
            // there is refused.
            _viewModel.UpdateCurrentCondition(outputDir);

            //ディレクトリに書き込み権限があるか確認
            //権限がない場合は処理を抜ける
            if (!_viewModel.HasWritePermission(outputDir))
            {
                // Output is not started when the folder is not writable.
                return;
            }

            // Starts output; progress and results come back through DelegatedEvent and are handled
            // in CallBackDelegatedEvent.
            _viewModel.EventOutputFile();
        }

        /// <summary>
        /// Viewの値をViewModelにセットします。
        /// </summary>
        /// <returns></returns>
        private String ViewToViewModel()
        {
            // Checks run in this order and stop at the first failure: a company with a corporate
            // number (W0162), no output type (W0110), then an empty or missing folder (W0099).
            if (!String.IsNullOrEmpty(corporateNumber))
            {
                return "W0162"; // 法人番号のみの会社が選択された場合
            }

            string output_type = _comboOutputType.GetSelectedKey();

            // 出力形式最終チェック
            if (output_type == "")
            {
                return "W0110";
            }

            // Trimmed, e.g. "  C:\out " becomes "C:\out", both before the existence check and in
            // the stored FOLDER_NAME.
            string newOutputDir = uiTextOutputFolder.Text.Trim(); // フォルダ

            // フォルダ選択
            if ((newOutputDir == "" || !Directory.Exists(newOutputDir)))
            {
                return "W0099"; // 出力ディレクトリを選択する
            }

            // The Map is written only after every check passes, so a failed validation leaves the
            // previous entries in place.
            _viewModel.Map.Put("kyosai_keiyaku_code", kyosaiKeiyakuCode);    //共済契約者コード
            _viewModel.Map.Put("branch_code", branchCode); //支部コード
            _viewModel.Map.Put("kyosai_keiyaku_name", kyosaiKeiyakuName);    //共済契約会社名
            _viewModel.Map.Put("company_name_alias", companyNameAlias);    //共済契約会社名略称
            _viewModel.Map.Put("corporate_number", corporateNumber);    //法人番号
            _viewModel.Map.Put("branch_business_code", branchBusinessCode);    //支部業務コード
            _viewModel.Map.Put("OutputFileType", output_type);    //出力形式
            _viewModel.Map.Put("FOLDER_NAME", newOutputDir);    //出力フォルダ文字列

            return "";
        }

        /// <summary>
        /// 電子申請利用申込書作成の操作ログ追加
        /// </summary>
        private void AddOperationLog()
        {
            // Reads back the type stored by ViewToViewModel; any value other than "pdf" or "excel"
            // records nothing.
            string type = _viewModel.Map.Get("OutputFileType");

            if ("pdf".Equals(type))
            {
                _viewModel.AddActionHistoryOutputRegistrationFormPdf(null);
            }
            else if ("excel".Equals(type))
            {
                _viewModel.AddActionHistoryOutputRegistrationFormExcel(null);
            }
        }
        /// <summary>
        /// Shows error E0025 on the UI thread. It is reached from code 109 after the wait dialog is
        /// closed.
        /// </summary>
        private void ShowOutputMessage(string errorCode)
        {

            Invoke((MethodInvoker)delegate
            {
                ApplicationCommon.MessageBoxErrorWithMessageId(this, "E0025");
            });
        }

        /// <summary>
        /// 処理モードに応じてウェイト画面を表示する
        /// </summary>
        private void OpenWaitDialog(int mode)
        {
            // Only mode 1 has a message; other modes show nothing.
            if (mode == 1)
            {
                OpenWaitDialog("電子申請利用申込書を作成しています...");
            }
        }

        /// <summary>
        /// ウェイト画面を表示する
        /// </summary>
        /// <param name="message"></param>
        private void OpenWaitDialog(string message)
        {
            // ウェイト画面
            if (InvokeRequired)
            {
                // Marshals to the UI thread when called from the background thread started for
                // code 1, and Invoke waits until the dialog call has run.
                Invoke((MethodInvoker)delegate
                {
                    CommonTools.OpenWaitDialog(this, message);
                });
            }
            else
            {
                // Already on the UI thread, so the dialog opens directly.
                CommonTools.OpenWaitDialog(this, message);
            }
        }

        /// <summary>
        /// デザイナ管理のコンポーネント破棄
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windowsフォーム デザイナーで必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DenshiEntryForm));
            this.uiLabelTitle = new System.Windows.Forms.Label();
            this.uiLabelReportingCompany = new System.Windows.Forms.Label();
            this.uiTextReportingCompany = new System.Windows.Forms.TextBox();
            this.uiButtonSelectCompany = new System.Windows.Forms.Button();
            this.uiTextOutputType = new System.Windows.Forms.Label();
            this.uiComboOutputType = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.uiButtonManual = new System.Windows.Forms.Button();
            this.uiButtonClose = new System.Windows.Forms.Button();
            this.uiLabelOutputFolder = new System.Windows.Forms.Label();
            this.uiButtonSelectFolder = new System.Windows.Forms.Button();
            this.uiTextOutputFolder = new System.Windows.Forms.TextBox();
            this.uiButtonGenerate = new System.Windows.Forms.Button();
            this.uiLabelGuide01 = new System.Windows.Forms.Label();
            this.uiLabelGuide02 = new System.Windows.Forms.Label();
            this.uiLabelGuide03 = new System.Windows.Forms.Label();
            this.uiLabelGuide04 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uiLabelTitle
            // 
            this.uiLabelTitle.AutoSize = true;
            this.uiLabelTitle.Font = new System.Drawing.Font("MS UI Gothic", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.uiLabelTitle.Location = new System.Drawing.Point(15, 15);
            this.uiLabelTitle.Name = "uiLabelTitle";
            this.uiLabelTitle.Size = new System.Drawing.Size(378, 33);
            this.uiLabelTitle.TabIndex = 186;
            this.uiLabelTitle.Text = "電子申請利用申込書作成";
            // 
            // uiLabelReportingCompany
            // 
            this.uiLabelReportingCompany.AutoSize = true;
            this.uiLabelReportingCompany.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelReportingCompany.Location = new System.Drawing.Point(69, 117);
            this.uiLabelReportingCompany.Name = "uiLabelReportingCompany";
            this.uiLabelReportingCompany.Size = new System.Drawing.Size(94, 21);
            this.uiLabelReportingCompany.TabIndex = 212;
            this.uiLabelReportingCompany.Text = "申請会社";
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
            // uiButtonSelectCompany
            // 
            this.uiButtonSelectCompany.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectCompany.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectCompany.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectCompany.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectCompany.Location = new System.Drawing.Point(833, 113);
            this.uiButtonSelectCompany.Name = "uiButtonSelectCompany";
            this.uiButtonSelectCompany.Size = new System.Drawing.Size(72, 32);
            this.uiButtonSelectCompany.TabIndex = 14;
            this.uiButtonSelectCompany.Text = "選択";
            this.uiButtonSelectCompany.UseVisualStyleBackColor = false;
            this.uiButtonSelectCompany.Click += new System.EventHandler(this.SelectCompanyButton_Click);
            // 
            // uiTextOutputType
            // 
            this.uiTextOutputType.AutoSize = true;
            this.uiTextOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputType.Location = new System.Drawing.Point(69, 178);
            this.uiTextOutputType.Name = "uiTextOutputType";
            this.uiTextOutputType.Size = new System.Drawing.Size(94, 21);
            this.uiTextOutputType.TabIndex = 48;
            this.uiTextOutputType.Text = "作成種別";
            // 
            // uiComboOutputType
            // 
            this.uiComboOutputType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.uiComboOutputType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiComboOutputType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiComboOutputType.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiComboOutputType.FormattingEnabled = true;
            this.uiComboOutputType.IntegralHeight = false;
            this.uiComboOutputType.Location = new System.Drawing.Point(230, 175);
            this.uiComboOutputType.Name = "uiComboOutputType";
            this.uiComboOutputType.Size = new System.Drawing.Size(186, 29);
            this.uiComboOutputType.TabIndex = 23;
            // 
            // label25
            // 
            this.label25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.label25.Enabled = false;
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label25.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label25.Location = new System.Drawing.Point(15, 55);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(1235, 1);
            this.label25.TabIndex = 210;
            this.label25.UseMnemonic = false;
            // 
            // uiButtonManual
            // 
            this.uiButtonManual.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            this.uiButtonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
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
            // uiLabelOutputFolder
            // 
            this.uiLabelOutputFolder.AutoSize = true;
            this.uiLabelOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelOutputFolder.Location = new System.Drawing.Point(69, 252);
            this.uiLabelOutputFolder.Name = "uiLabelOutputFolder";
            this.uiLabelOutputFolder.Size = new System.Drawing.Size(131, 21);
            this.uiLabelOutputFolder.TabIndex = 51;
            this.uiLabelOutputFolder.Text = "ファイル保存先";
            // 
            // uiButtonSelectFolder
            // 
            this.uiButtonSelectFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonSelectFolder.FlatAppearance.BorderSize = 0;
            this.uiButtonSelectFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonSelectFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonSelectFolder.ForeColor = System.Drawing.Color.White;
            this.uiButtonSelectFolder.Location = new System.Drawing.Point(230, 245);
            this.uiButtonSelectFolder.Name = "uiButtonSelectFolder";
            this.uiButtonSelectFolder.Size = new System.Drawing.Size(139, 35);
            this.uiButtonSelectFolder.TabIndex = 26;
            this.uiButtonSelectFolder.Text = "フォルダー選択";
            this.uiButtonSelectFolder.UseVisualStyleBackColor = false;
            this.uiButtonSelectFolder.Click += new System.EventHandler(this.UiButtonSelectFolder_Click);
            // 
            // uiTextOutputFolder
            // 
            this.uiTextOutputFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTextOutputFolder.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiTextOutputFolder.Location = new System.Drawing.Point(379, 249);
            this.uiTextOutputFolder.Name = "uiTextOutputFolder";
            this.uiTextOutputFolder.Size = new System.Drawing.Size(426, 28);
            this.uiTextOutputFolder.TabIndex = 27;
            // 
            // uiButtonGenerate
            // 
            this.uiButtonGenerate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(153)))));
            this.uiButtonGenerate.FlatAppearance.BorderSize = 0;
            this.uiButtonGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiButtonGenerate.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiButtonGenerate.ForeColor = System.Drawing.Color.White;
            this.uiButtonGenerate.Location = new System.Drawing.Point(230, 303);
            this.uiButtonGenerate.Name = "uiButtonGenerate";
            this.uiButtonGenerate.Size = new System.Drawing.Size(139, 35);
            this.uiButtonGenerate.TabIndex = 28;
            this.uiButtonGenerate.Text = "作成する";
            this.uiButtonGenerate.UseVisualStyleBackColor = false;
            this.uiButtonGenerate.Click += new System.EventHandler(this.UiButtonGenerate_Click);
            // 
            // uiLabelGuide01
            // 
            this.uiLabelGuide01.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide01.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide01.Location = new System.Drawing.Point(934, 117);
            this.uiLabelGuide01.Name = "uiLabelGuide01";
            this.uiLabelGuide01.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide01.Size = new System.Drawing.Size(316, 24);
            this.uiLabelGuide01.TabIndex = 351;
            this.uiLabelGuide01.Text = "電子申請利用申込を行う会社を選択します。";
            this.uiLabelGuide01.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide01.Visible = false;
            // 
            // uiLabelGuide02
            // 
            this.uiLabelGuide02.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide02.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide02.Location = new System.Drawing.Point(463, 178);
            this.uiLabelGuide02.Name = "uiLabelGuide02";
            this.uiLabelGuide02.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide02.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide02.TabIndex = 355;
            this.uiLabelGuide02.Text = "作成するファイルの形式を選択します。";
            this.uiLabelGuide02.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide02.Visible = false;
            // 
            // uiLabelGuide03
            // 
            this.uiLabelGuide03.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide03.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide03.Location = new System.Drawing.Point(813, 252);
            this.uiLabelGuide03.Name = "uiLabelGuide03";
            this.uiLabelGuide03.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide03.Size = new System.Drawing.Size(304, 24);
            this.uiLabelGuide03.TabIndex = 357;
            this.uiLabelGuide03.Text = "ファイルの保存先フォルダーを指定します。";
            this.uiLabelGuide03.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide03.Visible = false;
            // 
            // uiLabelGuide04
            // 
            this.uiLabelGuide04.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.uiLabelGuide04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiLabelGuide04.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.uiLabelGuide04.Location = new System.Drawing.Point(379, 310);
            this.uiLabelGuide04.Name = "uiLabelGuide04";
            this.uiLabelGuide04.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiLabelGuide04.Size = new System.Drawing.Size(232, 24);
            this.uiLabelGuide04.TabIndex = 358;
            this.uiLabelGuide04.Text = "ファイルの作成を開始します。";
            this.uiLabelGuide04.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.uiLabelGuide04.Visible = false;
            // 
            // DenshiEntryForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1264, 661);
            this.Controls.Add(this.uiLabelTitle);
            this.Controls.Add(this.uiLabelReportingCompany);
            this.Controls.Add(this.uiTextReportingCompany);
            this.Controls.Add(this.uiButtonSelectCompany);
            this.Controls.Add(this.uiTextOutputType);
            this.Controls.Add(this.uiComboOutputType);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.uiButtonManual);
            this.Controls.Add(this.uiButtonClose);
            this.Controls.Add(this.uiLabelOutputFolder);
            this.Controls.Add(this.uiButtonSelectFolder);
            this.Controls.Add(this.uiTextOutputFolder);
            this.Controls.Add(this.uiButtonGenerate);
            this.Controls.Add(this.uiLabelGuide01);
            this.Controls.Add(this.uiLabelGuide02);
            this.Controls.Add(this.uiLabelGuide03);
            this.Controls.Add(this.uiLabelGuide04);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DenshiEntryForm";
            this.Text = "就労報告書作成ツール - 電子申請利用申込書作成";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DenshiEntryForm_FormClosing);
            this.Load += new System.EventHandler(this.DenshiEntryForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region デザイナ管理のフィールド

        /// <summary>
        /// Whether the guide labels are shown; SwitchGuideLabel toggles it.
        /// </summary>
        private bool _guideFlag;
        /// <summary>
        /// Holds Map, CurrentCondition, the output logic and DelegatedEvent; created once in the
        /// constructor.
        /// </summary>
        private readonly DenshiEntryFormViewModel _viewModel;
        /// <summary>
        /// Wraps uiComboOutputType. It is created in LoadForm, so it is null until the Load event
        /// runs.
        /// </summary>
        private ComboBoxHelper _comboOutputType;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label uiLabelTitle;
        private System.Windows.Forms.Label uiLabelReportingCompany;
        /// <summary>
        /// Read-only display of the selected company; its designer text is replaced when the form
        /// loads.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextReportingCompany;
        private System.Windows.Forms.Button uiButtonSelectCompany;
        private System.Windows.Forms.Label uiTextOutputType;
        private System.Windows.Forms.ComboBox uiComboOutputType;
        /// <summary>
        /// A one-pixel-high strip below the title that serves as a divider line.
        /// </summary>
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button uiButtonManual;
        private System.Windows.Forms.Button uiButtonClose;
        private System.Windows.Forms.Label uiLabelOutputFolder;
        private System.Windows.Forms.Button uiButtonSelectFolder;
        /// <summary>
        /// Editable path: LoadForm fills it, SelectFolder overwrites it, and generation trims and
        /// validates it.
        /// </summary>
        private System.Windows.Forms.TextBox uiTextOutputFolder;
        private System.Windows.Forms.Button uiButtonGenerate;
        private System.Windows.Forms.Label uiLabelGuide01;
        private System.Windows.Forms.Label uiLabelGuide02;
        private System.Windows.Forms.Label uiLabelGuide03;
        private System.Windows.Forms.Label uiLabelGuide04;
        #endregion
    }
}
